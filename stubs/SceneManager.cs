// Stand-in for Unity's scene loading (UnityEngine.SceneManagement). As in Unity, the load takes place
// at the start of the next frame: the player loop then unloads the scene and hands the name to the
// host's Engine.SceneLoader.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.Report("load scene " + sceneName);
            Engine.pendingScene = sceneName;
        }
    }
}
