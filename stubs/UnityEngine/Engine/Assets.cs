// Host-facing asset helpers: prefabs, ScriptableObject assets and the Resources registry.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Stubs.Engine
{
    public static class Assets
    {
        /// <summary>A prefab asset: in no scene, never active in the hierarchy, so its components never run; Instantiate makes live copies.
        /// Pass a parent (itself inside a prefab) to make a child of it.</summary>
        public static GameObject NewPrefab(string name, Transform parent = null)
        {
            GameObject go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent, false);
            else
            {
                go.m_IsAsset = true;
                go.m_Scene = null;
            }
            return go;
        }

        /// <summary>Creates a ScriptableObject asset, lets populate fill its fields, then runs Awake/OnEnable.</summary>
        public static T CreateScriptableObject<T>(Action<T> populate = null) where T : ScriptableObject
            => (T)ScriptableObject.Create(typeof(T), so => populate?.Invoke((T)so));

        public static ScriptableObject CreateScriptableObject(Type type, Action<ScriptableObject> populate = null) => ScriptableObject.Create(type, populate);
    }

    public static class Resources
    {
        internal static readonly List<KeyValuePair<string, UnityEngine.Object>> s_Entries = new List<KeyValuePair<string, UnityEngine.Object>>();

        /// <summary>Makes an object loadable by Resources.Load(path) (path relative to a Resources folder, without extension).</summary>
        public static void Register(string path, UnityEngine.Object asset) => s_Entries.Add(new KeyValuePair<string, UnityEngine.Object>(path.Replace('\\', '/').Trim('/'), asset));

        /// <summary>Unloads the registered objects (an instance kept from them reads as destroyed) and forgets them.</summary>
        public static void Clear()
        {
            foreach (KeyValuePair<string, UnityEngine.Object> entry in s_Entries)
            {
                UnityEngine.Object.DestroyImmediate(entry.Value, true);
            }
            s_Entries.Clear();
        }
    }

    public static class Events
    {
        /// <summary>A call set in the editor: target's method, with the event's arguments or with one fixed argument.</summary>
        public static void AddPersistent(UnityEngine.Events.UnityEventBase unityEvent, UnityEngine.Object target, string method, string argument = null)
            => unityEvent.m_PersistentCalls.Add(new UnityEngine.Events.PersistentCall { m_Target = target, m_MethodName = method, m_Argument = argument });
    }

    public static class AppSettings
    {
        static string s_PersistentDataPath;

        /// <summary>Application.persistentDataPath; defaults to ~/.local/share/crab-game, created on demand.</summary>
        public static string PersistentDataPath
        {
            get
            {
                if (s_PersistentDataPath == null)
                {
                    string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                    s_PersistentDataPath = System.IO.Path.Combine(home, ".local", "share", "crab-game");
                }
                System.IO.Directory.CreateDirectory(s_PersistentDataPath);
                return s_PersistentDataPath;
            }
            set => s_PersistentDataPath = value;
        }

        public static string DataPath { get; set; } = System.IO.Path.Combine(AppContext.BaseDirectory, "Data");
        public static string StreamingAssetsPath { get; set; } = System.IO.Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static string Version { get; set; } = "1.0";
        public static string ProductName { get; set; } = "Crab Game";
        public static string CompanyName { get; set; } = "";
        public static SystemLanguage SystemLanguage { get; set; } = SystemLanguage.English;
    }
}
