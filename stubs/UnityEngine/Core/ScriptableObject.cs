// Stand-in for UnityEngine's ScriptableObject (engine not available here).
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        internal bool m_Live;
        internal LifecycleMethods m_Methods;

        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type) => Create(type, null);

        public static ScriptableObject CreateInstance(string className)
        {
            foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (Type t in a.GetTypes())
                {
                    if (t.Name == className && typeof(ScriptableObject).IsAssignableFrom(t)) return CreateInstance(t);
                }
            }
            return null;
        }

        internal static ScriptableObject Create(Type type, Action<ScriptableObject> populate)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            SerializedFields.FillDefaults(so);
            populate?.Invoke(so);
            Init(so);
            return so;
        }

        internal static void Init(ScriptableObject so)
        {
            so.m_Methods = LifecycleMethods.For(so.GetType());
            EngineCore.RegisterScriptableObject(so);
            EngineCore.Call(so, so.m_Methods.Awake);
            if (so.m_Destroyed) return;
            so.m_Live = true;
            EngineCore.Call(so, so.m_Methods.OnEnable);
        }

        /// <summary>
        /// Does nothing here; Unity's SetDirty marks the object as changed so the Editor saves it.
        /// </summary>
        public void SetDirty() { }
    }
}
