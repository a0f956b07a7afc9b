// Stand-in for the Unity engine's scene loading: a scene is a builder that the host registers with
// Engine.RegisterScene. Also holds the empty namespaces UnityEngine.Analytics and UnityEngine.SocialPlatforms that
// the game's files name.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine._activeScene };
        }

        /// <summary>Ends every object not kept by DontDestroyOnLoad, makes the scene active and runs its builder.</summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            Engine.LoadScene(sceneName);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            Engine.LoadScene(sceneName);
            return new AsyncOperation();
        }
    }
}

namespace UnityEngine.Analytics
{
    static class AnalyticsNamespace
    {
    }
}

namespace UnityEngine.SocialPlatforms
{
    static class SocialPlatformsNamespace
    {
    }
}
