// Stand-in for UnityEngine.SceneManagement (not Unity itself): scenes are names; the engine's scene files are not
// rebuilt, so a loaded scene starts empty. Loading a scene alone destroys every root object that
// DontDestroyOnLoad does not keep.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        internal readonly int m_Handle;
        internal Scene(int handle) { m_Handle = handle; }

        public string name { get { return SceneManager.NameOf(m_Handle); } }
        public int handle { get { return m_Handle; } }
        /// <summary>
        /// Always -1 in this stub, whereas Unity gives the scene's index in the build settings and
        /// -1 only for a scene that is not in them.
        /// </summary>
        public int buildIndex { get { return -1; } }
        public bool isLoaded { get { return SceneManager.s_Loaded.Contains(m_Handle); } }
        public bool IsValid() { return m_Handle != 0; }
        public GameObject[] GetRootGameObjects()
        {
            var roots = new List<GameObject>();
            foreach (var go in GameObject.s_Live) if (go.transform.parent == null && go.scene.m_Handle == m_Handle) roots.Add(go);
            return roots.ToArray();
        }
        public static bool operator ==(Scene a, Scene b) { return a.m_Handle == b.m_Handle; }
        public static bool operator !=(Scene a, Scene b) { return a.m_Handle != b.m_Handle; }
        public override bool Equals(object o) { return o is Scene s && s.m_Handle == m_Handle; }
        public override int GetHashCode() { return m_Handle; }
    }

    public static class SceneManager
    {
        static readonly Dictionary<int, string> s_Names = new Dictionary<int, string> { { 1, "Main" } };
        internal static readonly List<int> s_Loaded = new List<int> { 1 };
        static int s_Active = 1, s_NextHandle = 1;
        internal const int DontDestroyOnLoadHandle = -1;


        internal static string NameOf(int handle) { return handle == DontDestroyOnLoadHandle ? "DontDestroyOnLoad" : s_Names.TryGetValue(handle, out var n) ? n : null; }
        internal static int ActiveHandle { get { return s_Active; } }

        public static int sceneCount { get { return s_Loaded.Count; } }
        public static Scene GetSceneAt(int index) { return new Scene(s_Loaded[index]); }
        public static Scene GetActiveScene() { return new Scene(s_Active); }
        public static bool SetActiveScene(Scene scene) { if (!scene.isLoaded) return false; s_Active = scene.m_Handle; return true; }
        public static Scene GetSceneByName(string name)
        {
            foreach (var h in s_Loaded) if (s_Names[h] == name) return new Scene(h);
            return new Scene(0);
        }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        /// <summary>
        /// Loads a scene named "Scene" plus the index, whereas Unity loads the scene at that index
        /// in the build settings.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) { LoadScene("Scene" + sceneBuildIndex, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { PlayerLoop.After(0f, () => Load(sceneName, mode)); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync("Scene" + sceneBuildIndex, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return new AsyncOperation().FinishNextFrame(() => Load(sceneName, mode)); }

        static void Load(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                foreach (var h in s_Loaded.ToArray()) Unload(h);
            int handle = ++s_NextHandle;
            s_Names[handle] = sceneName;
            s_Loaded.Add(handle);
            if (mode == LoadSceneMode.Single) { s_Active = handle; Time.LevelLoadTime = Time.time; }
        }

        static bool Unload(int handle)
        {
            // Lets the last loaded scene go too, leaving no active scene (handle 0), whereas Unity
            // refuses to unload the last loaded scene.
            if (!s_Loaded.Contains(handle)) return false;
            foreach (var go in new Scene(handle).GetRootGameObjects()) Object.DestroyImmediate(go);
            s_Loaded.Remove(handle);
            if (s_Active == handle) s_Active = s_Loaded.Count > 0 ? s_Loaded[0] : 0;
            return true;
        }
        public static bool UnloadScene(string sceneName) { return Unload(GetSceneByName(sceneName).m_Handle); }
        public static bool UnloadScene(Scene scene) { return Unload(scene.m_Handle); }
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            int h = GetSceneByName(sceneName).m_Handle;
            return new AsyncOperation().FinishNextFrame(() => Unload(h));
        }
    }
}
