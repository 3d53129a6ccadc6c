// Stand-in for UnityEngine's Resources (engine not available here): looks up what the host registered with Stubs.Engine.Resources.Register.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        public static Object Load(string path) => Load(path, typeof(Object));

        public static Object Load(string path, Type systemTypeInstance)
        {
            path = path.Replace('\\', '/').Trim('/');
            foreach (KeyValuePair<string, Object> e in Stubs.Engine.Resources.s_Entries)
            {
                if (e.Key == path && e.Value && systemTypeInstance.IsInstanceOfType(e.Value)) return e.Value;
            }
            return null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = path.Replace('\\', '/').Trim('/');
            List<T> result = new List<T>();
            foreach (KeyValuePair<string, Object> e in Stubs.Engine.Resources.s_Entries)
            {
                bool inFolder = folder.Length == 0 || e.Key.StartsWith(folder + "/", StringComparison.Ordinal) || e.Key == folder;
                if (inFolder && e.Value is T t && e.Value) result.Add(t);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Unloads nothing and returns an operation that is already complete; Unity frees
        /// unreferenced assets asynchronously.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation op = new AsyncOperation();
            op.Complete();
            return op;
        }
    }
}
