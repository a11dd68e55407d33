/*
 * Sets up the welcome page tabs so the lootables and all items buttons load build indices 1 and 2,
 * and the welcome tab stays unwired.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TabListWelcomePage : MonoBehaviour
{
    [SerializeField] private Button welcomeTabButton;
    [SerializeField] private Button lootablesTabButton;
    [SerializeField] private Button allItemsTabButton;
    private void Awake()
    {

         lootablesTabButton.onClick.AddListener(() =>
        {
            Debug.Log("WelcomeTab onClick");
            SceneManager.LoadScene(1);
        });
        allItemsTabButton.onClick.AddListener(() =>
        {
            Debug.Log("lootablesTab onClick");
            // These scene changes skip Loader, so no loading screen appears.
            SceneManager.LoadScene(2);

        });


    }
}
