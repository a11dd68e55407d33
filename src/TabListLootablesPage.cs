/*
 * Hooks up the lootables page tabs: the welcome and all items buttons each load a scene by build
 * index, and the lootables tab is left without a listener.
 */
using UnityEngine.UI;
using TMPro;
using System.Security.Policy;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TabListLootablesPage : MonoBehaviour
{
    [SerializeField] private Button welcomeTabButton;
    [SerializeField] private Button lootablesTabButton;
    [SerializeField] private Button allItemsTabButton;

    private void Awake()
    {
        Debug.Log("Lootables page");
        //2 buttons, each loads another page's scene
        welcomeTabButton.onClick.AddListener(() =>
        {

            Debug.Log("WelcomeTab onClick");
            SceneManager.LoadScene(0);
        });
        allItemsTabButton.onClick.AddListener(() =>
        {
            Debug.Log("allItemsTab onClick");
            // This loads index 2 directly rather than through Loader, so no loading screen is
            // shown in between.
            SceneManager.LoadScene(2);

        });


    }
}
