// Stand-in for UnityEngine.SceneManagement's Scene and SceneManager (engine not available here).
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    public enum UnloadSceneOptions
    {
        None = 0,
        UnloadAllEmbeddedSceneObjects = 1
    }

    public struct Scene : IEquatable<Scene>
    {
        internal readonly SceneData m_Data;

        internal Scene(SceneData data) => m_Data = data;

        public int handle => m_Data?.Handle ?? 0;
        public string name => m_Data?.Name;
        public string path => m_Data?.Path;
        public int buildIndex => m_Data?.BuildIndex ?? -1;
        public bool isLoaded => m_Data != null && m_Data.IsLoaded;
        public bool isDirty => false;
        public int rootCount => m_Data == null ? 0 : EngineCore.RootObjects(m_Data).Count;

        public bool IsValid() => m_Data != null && m_Data.Valid;

        /// <summary>
        /// Both overloads give no roots for a default Scene and do return roots for a scene that is
        /// no longer loaded; Unity throws ArgumentException when the scene is not loaded.
        /// </summary>
        public GameObject[] GetRootGameObjects() => m_Data == null ? new GameObject[0] : EngineCore.RootObjects(m_Data).ToArray();

        public void GetRootGameObjects(List<GameObject> rootGameObjects)
        {
            rootGameObjects.Clear();
            if (m_Data != null) rootGameObjects.AddRange(EngineCore.RootObjects(m_Data));
        }

        public static bool operator ==(Scene lhs, Scene rhs) => lhs.handle == rhs.handle;
        public static bool operator !=(Scene lhs, Scene rhs) => lhs.handle != rhs.handle;
        public bool Equals(Scene other) => handle == other.handle;
        public override bool Equals(object other) => other is Scene s && Equals(s);
        public override int GetHashCode() => handle;
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        public static int sceneCount => SceneData.Loaded.Count;
        public static int sceneCountInBuildSettings => Stubs.Engine.Scenes.BuildList.Length;

        public static Scene GetActiveScene() => new Scene(SceneData.Active);

        public static bool SetActiveScene(Scene scene)
        {
            if (scene.m_Data == null || !scene.m_Data.IsLoaded) return false;
            SceneData.SetActive(scene.m_Data);
            return true;
        }

        public static Scene GetSceneAt(int index) => new Scene(SceneData.Loaded[index]);

        public static Scene GetSceneByName(string name)
        {
            foreach (SceneData s in SceneData.Loaded)
            {
                if (s.Name == name || s.Path == name) return new Scene(s);
            }
            return default;
        }

        public static Scene GetSceneByPath(string scenePath) => GetSceneByName(scenePath);

        public static Scene GetSceneByBuildIndex(int buildIndex)
        {
            foreach (SceneData s in SceneData.Loaded)
            {
                if (s.BuildIndex == buildIndex) return new Scene(s);
            }
            return default;
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => SceneData.QueueLoad(SceneData.BuildIndexOf(sceneName), sceneName, mode, false);
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) => SceneData.QueueLoad(sceneBuildIndex, "#" + sceneBuildIndex, mode, false);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => SceneData.QueueLoad(SceneData.BuildIndexOf(sceneName), sceneName, mode, true);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) => SceneData.QueueLoad(sceneBuildIndex, "#" + sceneBuildIndex, mode, true);

        public static AsyncOperation UnloadSceneAsync(Scene scene) => SceneData.QueueUnload(scene.m_Data);
        public static AsyncOperation UnloadSceneAsync(string sceneName) => SceneData.QueueUnload(GetSceneByName(sceneName).m_Data);
        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex) => SceneData.QueueUnload(GetSceneByBuildIndex(sceneBuildIndex).m_Data);

        internal static void RaiseLoaded(Scene scene, LoadSceneMode mode) => sceneLoaded?.Invoke(scene, mode);
        internal static void RaiseUnloaded(Scene scene) => sceneUnloaded?.Invoke(scene);
        internal static void RaiseActiveChanged(Scene previous, Scene next) => activeSceneChanged?.Invoke(previous, next);
    }

    public static class SceneUtility
    {
        public static string GetScenePathByBuildIndex(int buildIndex)
        {
            string[] list = Stubs.Engine.Scenes.BuildList;
            return buildIndex >= 0 && buildIndex < list.Length ? list[buildIndex] : "";
        }

        public static int GetBuildIndexByScenePath(string scenePath) => SceneData.BuildIndexOf(scenePath);
    }
}
