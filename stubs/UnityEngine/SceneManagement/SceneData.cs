// Stand-in for the engine's scene registry and loading queue (engine not available here).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal sealed class SceneData
    {
        static int s_NextHandle;
        static SceneData s_DontDestroyOnLoad;
        static readonly Stack<SceneData> s_Populating = new Stack<SceneData>();
        static readonly List<Operation> s_Queue = new List<Operation>();

        internal static readonly List<SceneData> Loaded = new List<SceneData>();
        internal static SceneData Active;

        public readonly int Handle = ++s_NextHandle;
        public string Name;
        public string Path;
        public int BuildIndex = -1;
        public bool IsLoaded;
        public bool Valid = true;

        sealed class Operation
        {
            public AsyncOperation Op;
            public int BuildIndex;
            public LoadSceneMode Mode;
            public SceneData Unload;
            public int FramesDone;
            public bool Async;
        }

        internal static SceneData DontDestroyOnLoad => s_DontDestroyOnLoad ??= new SceneData { Name = "DontDestroyOnLoad", Path = "", IsLoaded = true };

        internal static SceneData CreationTarget() => s_Populating.Count > 0 ? s_Populating.Peek() : Active;

        internal static int BuildIndexOf(string nameOrPath)
        {
            string[] list = Stubs.Engine.Scenes.BuildList;
            for (int i = 0; i < list.Length; i++)
            {
                if (list[i] == nameOrPath || NameOf(list[i]) == nameOrPath) return i;
            }
            return -1;
        }

        static string NameOf(string path) => System.IO.Path.GetFileNameWithoutExtension(path);

        internal static void SetActive(SceneData scene)
        {
            if (ReferenceEquals(Active, scene)) return;
            SceneData previous = Active;
            Active = scene;
            SceneManager.RaiseActiveChanged(new Scene(previous), new Scene(scene));
        }

        internal static SceneData Create(string path, int buildIndex)
        {
            SceneData scene = new SceneData { Name = NameOf(path), Path = path, BuildIndex = buildIndex };
            Loaded.Add(scene);
            return scene;
        }

        internal static void Populate(SceneData scene, Action<Scene> build)
        {
            s_Populating.Push(scene);
            EngineCore.BeginDefer();
            try
            {
                build?.Invoke(new Scene(scene));
            }
            finally
            {
                s_Populating.Pop();
                EngineCore.EndDefer();
            }
        }

        internal static AsyncOperation QueueLoad(int buildIndex, string label, LoadSceneMode mode, bool async)
        {
            if (buildIndex < 0 || buildIndex >= Stubs.Engine.Scenes.BuildList.Length)
            {
                Debug.LogError("Scene '" + label + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return null;
            }
            Operation op = new Operation { Op = new AsyncOperation(), BuildIndex = buildIndex, Mode = mode, Async = async };
            s_Queue.Add(op);
            return op.Op;
        }

        internal static AsyncOperation QueueUnload(SceneData scene)
        {
            if (scene == null || !scene.IsLoaded)
            {
                Debug.LogError("Scene to unload is invalid");
                return null;
            }
            if (Loaded.Count <= 1)
            {
                Debug.LogError("Unloading the last loaded scene " + scene.Path + "(" + scene.Name + "), is not supported.");
                return null;
            }
            Operation op = new Operation { Op = new AsyncOperation(), Unload = scene, Async = true };
            s_Queue.Add(op);
            return op.Op;
        }

        // Called once per frame by the player loop: the head of the queue makes progress.
        internal static void ProcessQueue()
        {
            // A load held at 0.9 (allowSceneActivation false) lets the operations behind it go on.
            for (int i = 0; i < s_Queue.Count; i++)
            {
                Operation op = s_Queue[i];
                if (op.Unload != null)
                {
                    s_Queue.RemoveAt(i);
                    UnloadNow(op.Unload);
                    op.Op.Complete();
                    return;
                }
                int frames = op.Async ? Math.Max(1, Stubs.Engine.Scenes.LoadFrames) : 0;
                if (op.FramesDone < frames)
                {
                    op.FramesDone++;
                    op.Op.progress = op.FramesDone == frames ? 0.9f : 0.9f * op.FramesDone / frames;
                    return;
                }
                op.Op.progress = 0.9f;
                // Letting later operations pass a held load differs from Unity, where an async
                // load kept at 0.9 by allowSceneActivation blocks the operations queued after it.
                if (!op.Op.allowSceneActivation) continue;
                s_Queue.RemoveAt(i--);
                LoadNow(op.BuildIndex, op.Mode);
                op.Op.Complete();
                if (op.Async) return;
            }
        }

        static void LoadNow(int buildIndex, LoadSceneMode mode)
        {
            SceneData previous = Active;
            if (mode == LoadSceneMode.Single)
            {
                Active = null;
                foreach (SceneData old in Loaded.ToArray()) UnloadNow(old);
                Time.LevelLoadTime = Time.time;
            }
            SceneData scene = Create(Stubs.Engine.Scenes.BuildList[buildIndex], buildIndex);
            scene.IsLoaded = true;
            if (Active == null)
            {
                Active = scene;
                SceneManager.RaiseActiveChanged(new Scene(previous), new Scene(scene));
            }
            Populate(scene, Stubs.Engine.Scenes.Populate);
            SceneManager.RaiseLoaded(new Scene(scene), mode);
        }

        // After a quit: no scene stays loaded and no load stays queued.
        internal static void CloseAll()
        {
            s_Queue.Clear();
            foreach (SceneData scene in Loaded) scene.IsLoaded = scene.Valid = false;
            Loaded.Clear();
            Active = null;
        }

        static void UnloadNow(SceneData scene)
        {
            EngineCore.DestroyScene(scene);
            scene.IsLoaded = false;
            scene.Valid = false;
            Loaded.Remove(scene);
            if (ReferenceEquals(Active, scene))
            {
                Active = null;
                if (Loaded.Count > 0) SetActive(Loaded[0]);
            }
            SceneManager.RaiseUnloaded(new Scene(scene));
        }
    }
}
