using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Two-step load: show the loading scene first, then switch to the target on the loading scene's
/// first frame.
/// </summary>
public static class Loader
{
    //loads the loading screen scene first, then the target scene from the loader callback
    private static Scene targetScene;
    public static void Load(Scene targetScene)
    {
        Loader.targetScene = targetScene;
        // Scenes are loaded by enum name, so each enum member must match a scene name in the
        // build.
        SceneManager.LoadScene(Scene.LoadingScreen.ToString());
        Debug.Log("Here");
    }
    public static void LoaderCallback()
    {
        Debug.Log("Here2");
        SceneManager.LoadScene(targetScene.ToString());
        Debug.Log("Here3");
    }

    public enum Scene
    {
        WelcomePage,
        LootablesPage,
        AllItemsPage,
        LoadingScreen,
    }
}
