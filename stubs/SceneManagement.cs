// Stand-in for Unity's UnityEngine.SceneManagement: a load is carried out by Engine at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            Engine.RequestLoad(sceneName, mode == LoadSceneMode.Additive);
        }
    }
}
