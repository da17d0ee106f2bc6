// Stand-in for UnityEngine.SceneManagement.SceneManager (Unity engine): LoadScene takes effect at the end
// of the frame, when every object not kept with DontDestroyOnLoad is destroyed and sceneLoaded is raised
// for the host to build what the new scene holds.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName)
        {
            Engine.LoadScene(sceneName);
        }

        internal static void Loaded(string sceneName)
        {
            sceneLoaded?.Invoke(new Scene(sceneName), LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            sceneLoaded = null;
        }
    }
}
