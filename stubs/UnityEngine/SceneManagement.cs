// Stand-in for Unity (UnityEngine.SceneManagement): one active scene; loading destroys the roots not kept across loads.
// A scene whose file (<name>.unity under Application.dataPath) is shipped as text, in the view format, builds its roots.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal int m_Index;
        internal string m_Name;
        public string name => m_Name;
        public int buildIndex => m_Index;
        public string path => "Assets/Scenes/" + m_Name + ".unity";
        public bool isLoaded => true;
        public bool IsValid() => m_Name != null;
        public int rootCount => GetRootGameObjects().Length;
        public GameObject[] GetRootGameObjects() => GameObject.s_All.FindAll(g => !g.m_Destroyed && g.transform.parent == null && !g.m_DontDestroyOnLoad).ToArray();
        public static bool operator ==(Scene a, Scene b) => a.m_Name == b.m_Name;
        public static bool operator !=(Scene a, Scene b) => a.m_Name != b.m_Name;
        public override bool Equals(object o) => o is Scene s && s == this;
        public override int GetHashCode() => m_Name?.GetHashCode() ?? 0;
    }

    public static class SceneManager
    {
        static Scene s_Active = new Scene { m_Name = "Main", m_Index = 0 };
        /// <summary>Scene names by build index (the host may fill this).</summary>
        public static readonly List<string> buildScenes = new List<string>();
        public static event UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityEngine.Events.UnityAction<Scene> sceneUnloaded;
        public static event UnityEngine.Events.UnityAction<Scene, Scene> activeSceneChanged;
        public static int sceneCount => 1;
        public static int sceneCountInBuildSettings => Math.Max(1, buildScenes.Count);
        public static Scene GetActiveScene() => s_Active;
        public static Scene GetSceneAt(int index) => s_Active;
        /// <summary>
        /// Returns true but leaves the active scene as it is, and GetSceneAt ignores its index,
        /// unlike Unity, where SetActiveScene switches the active scene.
        /// </summary>
        public static bool SetActiveScene(Scene scene) => true;

        public static void LoadScene(int sceneBuildIndex) => LoadScene(NameOf(sceneBuildIndex), LoadSceneMode.Single);
        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => LoadScene(NameOf(sceneBuildIndex), mode);
        // as in the engine, the load happens at the start of the next frame
        public static void LoadScene(string sceneName, LoadSceneMode mode) => EngineLoop.Post(() => Load(sceneName, mode));
        static void Load(string sceneName, LoadSceneMode mode)
        {
            var old = s_Active;
            var scene = new Scene { m_Name = sceneName, m_Index = buildScenes.IndexOf(sceneName) };
            if (mode == LoadSceneMode.Single)
            {
                foreach (var go in old.GetRootGameObjects()) go.DestroyNow();
                s_Active = scene;
                Time.s_LevelLoadTime = Time.time;
                sceneUnloaded?.Invoke(old);
                activeSceneChanged?.Invoke(old, scene);
            }
            var file = Directory.Exists(Application.dataPath) ? Directory.GetFiles(Application.dataPath, sceneName + ".unity", SearchOption.AllDirectories).FirstOrDefault() : null;
            if (file != null)
                foreach (var root in File.ReadAllLines(file).Where(l => l.Trim().Length > 0).GroupBy(l => l.Split('/', ' ')[0]))
                {
                    var asset = Resources.BuildView(root.ToArray(), root.Key);
                    Object.Instantiate(asset).name = root.Key;
                    Object.DestroyImmediate(asset, true);
                }
            sceneLoaded?.Invoke(scene, mode);
        }
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync(NameOf(sceneBuildIndex), LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) => LoadSceneAsync(NameOf(sceneBuildIndex), mode);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            EngineLoop.Post(() => { Load(sceneName, mode); op.Complete(); });
            return op;
        }
        /// <summary>
        /// Completes at once without unloading anything, unlike Unity, where the scene's objects
        /// are destroyed.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName) { var op = new AsyncOperation(); op.Complete(); return op; }
        static string NameOf(int index) => index >= 0 && index < buildScenes.Count ? buildScenes[index] : "Scene" + index;
    }
}

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; private set; }
        public float progress => isDone ? 1f : 0f;
        public int priority { get; set; }
        /// <summary>
        /// Kept but never read, so loads always finish and progress jumps from 0 to 1, unlike
        /// Unity, where loading pauses at 0.9 while allowSceneActivation is false.
        /// </summary>
        public bool allowSceneActivation { get; set; } = true;
        Action<AsyncOperation> m_Completed;
        public event Action<AsyncOperation> completed
        {
            add { if (isDone) value?.Invoke(this); else m_Completed += value; }
            remove => m_Completed -= value;
        }
        protected internal void Complete()
        {
            if (isDone) return;
            isDone = true;
            var c = m_Completed; m_Completed = null;
            c?.Invoke(this);
        }
    }
}
