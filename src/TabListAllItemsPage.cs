/*
 * Wires the all items page tabs to load scenes by build index. allItemsTabButton gets no listener,
 * so pressing it does nothing.
 */
using UnityEngine.UI;
using TMPro;
using System.Security.Policy;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TabListAllItemsPage : MonoBehaviour
{
    [SerializeField] private Button welcomeTabButton;
    [SerializeField] private Button lootablesTabButton;
    [SerializeField] private Button allItemsTabButton;
    private void Awake()
    {
        //pressing buttons load the scenes they need to take me to
        welcomeTabButton.onClick.AddListener(() =>
        {
            Debug.Log("WelcomeTab onClick");
            // These load by build index, not by Loader.Scene names, so they depend on the scene
            // order in the build settings.
            SceneManager.LoadScene(0);
        });
        lootablesTabButton.onClick.AddListener(() =>
        {
            Debug.Log("lootablesTab onClick");
            SceneManager.LoadScene(1);
        });
    }
}
