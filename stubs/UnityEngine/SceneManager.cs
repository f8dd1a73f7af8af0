// Stand-in for the engine's scene loading: records the name asked for.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static string sceneAsked;
    public static void LoadScene(string sceneName) => sceneAsked = sceneName;
}
