// Stand-in for the Unity engine: scene loading as the scripts call it.
namespace UnityEngine.SceneManagement;

public struct Scene
{
    public string name;
}

public static class SceneManager
{
    // loaded at the end of the frame
    public static void LoadScene(string sceneName) => Engine.pending = sceneName;
    public static Scene GetActiveScene() => new Scene { name = Engine.scene };
}
