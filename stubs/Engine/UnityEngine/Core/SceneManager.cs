// Stand-in for the engine's UnityEngine.SceneManagement: scenes are not written, so a load only destroys what is not kept by DontDestroyOnLoad.
using System;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        internal Scene(string name, int index) { this.name = name; buildIndex = index; }
        public string name { get; }
        public int buildIndex { get; }
        public override string ToString() => name;
    }

    public static class SceneManager
    {
        internal static Scene s_active = new Scene("", 0);
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => s_active;

        /// <summary>The load happens at the end of the current frame (as in the engine): every root object not kept is destroyed, then sceneLoaded is raised.</summary>
        public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            Runtime.QueueSceneLoad(() => Load(sceneName, mode, op));
            return op;
        }

        static void Load(string sceneName, LoadSceneMode mode, AsyncOperation op)
        {
            var old = s_active;
            if (mode == LoadSceneMode.Single)
            {
                Runtime.UnloadScene();
                s_active = new Scene(sceneName, old.buildIndex + 1);
            }
            Debug.Log("Scene loaded: " + sceneName);
            op.Complete();
            sceneLoaded?.Invoke(new Scene(sceneName, s_active.buildIndex), mode);
        }

        internal static void Reset() { s_active = new Scene("", 0); sceneLoaded = null; }
    }
}
