// Stand-in for Unity's UnityEngine.SceneManagement (engine not available here): scenes are built by the host from
// scenes.txt; LoadScene(Async) from a script takes effect at the end of the frame.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    internal sealed class SceneData
    {
        internal string name; internal int index = -1;
        internal readonly List<GameObject> roots = new List<GameObject>();
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal readonly SceneData d;
        internal Scene(SceneData d) { this.d = d; }
        public string name => d?.name;
        public int buildIndex => d?.index ?? -1;
        public bool isLoaded => d != null && (Host.scenes.Contains(d) || d == Host.ddol);
        public GameObject[] GetRootGameObjects() => d == null ? new GameObject[0] : d.roots.ToArray();
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        internal static void Loaded(SceneData s, LoadSceneMode m) => sceneLoaded?.Invoke(new Scene(s), m);
        internal static void Reset() => sceneLoaded = null;
        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => Host.Request(sceneName, -1, mode, null);
        public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex, LoadSceneMode.Single);
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => Host.Request(null, sceneBuildIndex, mode, null);
        public static AsyncOperation LoadSceneAsync(string sceneName) { var op = new AsyncOperation(); Host.Request(sceneName, -1, LoadSceneMode.Single, op); return op; }
        public static Scene GetActiveScene() => new Scene(Host.ActiveScene());
        public static void MoveGameObjectToScene(GameObject go, Scene scene)
        {
            // In this stub, a GameObject that has a parent is silently left where it is. Unity
            // moves only root objects and reports an error for any other.
            if (!go || scene.d == null || go.tr.par != null) return;
            go.sd?.roots.Remove(go); scene.d.roots.Add(go); Host.SetScene(go, scene.d);
        }
    }
}
