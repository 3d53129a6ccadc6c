// Stand-in for UnityEngine.Events (engine not available here).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

    [Serializable]
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> m_Calls = new List<Delegate>();

        // The calls set in the editor: copied (and remapped to the copy) when their object is instantiated.
        [SerializeField] internal List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();

        protected void AddCall(Delegate call)
        {
            if (call != null) m_Calls.Add(call);
        }

        protected void RemoveCall(Delegate call)
        {
            int i = m_Calls.LastIndexOf(call);
            if (i >= 0) m_Calls.RemoveAt(i);
        }

        protected Delegate[] Calls() => m_Calls.ToArray();

        protected void InvokePersistent(params object[] args)
        {
            foreach (PersistentCall call in m_PersistentCalls.ToArray()) call.Invoke(args);
        }

        public void RemoveAllListeners() => m_Calls.Clear();

        public int GetPersistentEventCount() => m_PersistentCalls.Count;
    }

    /// <summary>A method of an object, called with the event's arguments or with one fixed argument.</summary>
    [Serializable]
    internal class PersistentCall
    {
        public Object m_Target;
        public string m_MethodName;
        public string m_Argument;

        internal void Invoke(object[] args)
        {
            if (!m_Target) return;
            System.Reflection.MethodInfo[] methods = m_Target.GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            System.Reflection.MethodInfo method = Array.Find(methods, m => m.Name == m_MethodName && m_Argument == null && m.GetParameters().Length == args.Length)
                ?? Array.Find(methods, m => m.Name == m_MethodName && m.GetParameters().Length == (m_Argument == null ? 0 : 1));
            if (method == null) throw new MissingMethodException(m_Target.GetType().Name, m_MethodName);
            System.Reflection.ParameterInfo[] parameters = method.GetParameters();
            object[] values = parameters.Length == 0 ? null
                : m_Argument == null ? args
                : new[] { parameters[0].ParameterType.IsEnum ? Enum.Parse(parameters[0].ParameterType, m_Argument, true)
                    : Convert.ChangeType(m_Argument, parameters[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture) };
            method.Invoke(m_Target, values);
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => AddCall(call);
        public void RemoveListener(UnityAction call) => RemoveCall(call);

        public void Invoke()
        {
            // The calls are taken before any runs, so a listener removed on the way still runs this time.
            Delegate[] calls = Calls();
            InvokePersistent();
            foreach (Delegate d in calls) ((UnityAction)d)();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => AddCall(call);
        public void RemoveListener(UnityAction<T0> call) => RemoveCall(call);

        public void Invoke(T0 arg0)
        {
            // The calls are taken before any runs, so a listener removed on the way still runs this time.
            Delegate[] calls = Calls();
            InvokePersistent(arg0);
            foreach (Delegate d in calls) ((UnityAction<T0>)d)(arg0);
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) => AddCall(call);
        public void RemoveListener(UnityAction<T0, T1> call) => RemoveCall(call);

        public void Invoke(T0 arg0, T1 arg1)
        {
            // The calls are taken before any runs, so a listener removed on the way still runs this time.
            Delegate[] calls = Calls();
            InvokePersistent(arg0, arg1);
            foreach (Delegate d in calls) ((UnityAction<T0, T1>)d)(arg0, arg1);
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call) => AddCall(call);
        public void RemoveListener(UnityAction<T0, T1, T2> call) => RemoveCall(call);

        public void Invoke(T0 arg0, T1 arg1, T2 arg2)
        {
            // The calls are taken before any runs, so a listener removed on the way still runs this time.
            Delegate[] calls = Calls();
            InvokePersistent(arg0, arg1, arg2);
            foreach (Delegate d in calls) ((UnityAction<T0, T1, T2>)d)(arg0, arg1, arg2);
        }
    }
}
