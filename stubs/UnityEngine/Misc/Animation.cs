// Stand-in for UnityEngine's Animator and Animation (engine not available here): the Animator plays its controller's states (data) for their length and raises their clips' events; Animation stores what it plays.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal int m_Hash;
        internal float m_NormalizedTime;
        internal float m_Length;
        internal bool m_Loop;

        public int fullPathHash => m_Hash;
        public int shortNameHash => m_Hash;
        public float normalizedTime => m_NormalizedTime;
        public float length => m_Length;
        public bool loop => m_Loop;
        public bool IsName(string name) => Animator.StringToHash(name) == m_Hash;
    }

    public enum AnimatorCullingMode
    {
        AlwaysAnimate = 0,
        CullUpdateTransforms = 1,
        CullCompletely = 2
    }

    public enum AnimatorUpdateMode
    {
        Normal = 0,
        AnimatePhysics = 1,
        UnscaledTime = 2
    }

    /// <summary>A clip's event: the method named is called on the behaviours of the Animator's object when the clip's time passes time.</summary>
    [Serializable]
    public sealed class AnimationEvent
    {
        public float time;
        public string functionName;
        public string stringParameter;
        public float floatParameter;
        public int intParameter;
    }

    /// <summary>
    /// The controller as data: its states (the first is the default), each a clip of a length in seconds, looping or not, with
    /// its events; and the transitions between them, taken on a parameter's condition and/or once the state's normalized time
    /// reaches exitTime.
    /// </summary>
    public class RuntimeAnimatorController : ScriptableObject
    {
        [Serializable]
        public sealed class State
        {
            public string name;
            public float length = 1f;
            public bool loop;
            public List<AnimationEvent> events = new List<AnimationEvent>();
        }

        [Serializable]
        public sealed class Transition
        {
            /// <summary>The state it leaves; empty for any state (but not into itself).</summary>
            public string from;
            public string to;
            /// <summary>Empty for none (then exitTime alone decides).</summary>
            public string parameter;
            /// <summary>If (trigger set or bool true; a trigger is used up), IfNot, Greater, Less, Equals, NotEqual (float or int against threshold).</summary>
            public string mode = "If";
            public float threshold;
            public float exitTime;
        }

        public List<State> states = new List<State>();
        public List<Transition> transitions = new List<Transition>();
    }

    public class Animator : Behaviour
    {
        // Runtime state lives outside the instance (as on the engine's native side), so field-copying tools do not share it.
        sealed class Runtime
        {
            public readonly Dictionary<int, float> Floats = new Dictionary<int, float>();
            public readonly Dictionary<int, int> Ints = new Dictionary<int, int>();
            public readonly Dictionary<int, bool> Bools = new Dictionary<int, bool>();
            public readonly HashSet<int> Triggers = new HashSet<int>();
            public RuntimeAnimatorController.State State;
            public float Time;
        }

        static readonly ConditionalWeakTable<Animator, Runtime> s_Runtimes = new ConditionalWeakTable<Animator, Runtime>();

        [SerializeField] RuntimeAnimatorController m_Controller;

        public Animator() => LiveComponents.s_All.Add(this);

        Runtime Data => s_Runtimes.GetValue(this, _ => new Runtime());
        Dictionary<int, float> m_Floats => Data.Floats;
        Dictionary<int, int> m_Ints => Data.Ints;
        Dictionary<int, bool> m_Bools => Data.Bools;
        HashSet<int> m_Triggers => Data.Triggers;

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get => m_Controller;
            set
            {
                if (m_Controller != value) Data.State = null;
                m_Controller = value;
            }
        }

        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }
        public bool logWarnings { get; set; } = true;
        public int layerCount => 1;

        public static int StringToHash(string name)
        {
            unchecked
            {
                uint h = 2166136261;
                foreach (char c in name ?? "") h = (h ^ c) * 16777619;
                return (int)h;
            }
        }

        public void SetFloat(string name, float value) => m_Floats[StringToHash(name)] = value;
        public void SetFloat(int id, float value) => m_Floats[id] = value;
        public void SetFloat(string name, float value, float dampTime, float deltaTime) => SetFloat(name, value);
        public void SetFloat(int id, float value, float dampTime, float deltaTime) => SetFloat(id, value);
        public float GetFloat(string name) => GetFloat(StringToHash(name));
        public float GetFloat(int id) => m_Floats.TryGetValue(id, out float v) ? v : 0f;
        public void SetInteger(string name, int value) => m_Ints[StringToHash(name)] = value;
        public void SetInteger(int id, int value) => m_Ints[id] = value;
        public int GetInteger(string name) => GetInteger(StringToHash(name));
        public int GetInteger(int id) => m_Ints.TryGetValue(id, out int v) ? v : 0;
        public void SetBool(string name, bool value) => m_Bools[StringToHash(name)] = value;
        public void SetBool(int id, bool value) => m_Bools[id] = value;
        public bool GetBool(string name) => GetBool(StringToHash(name));
        public bool GetBool(int id) => m_Bools.TryGetValue(id, out bool v) && v;
        public void SetTrigger(string name) => m_Triggers.Add(StringToHash(name));
        public void SetTrigger(int id) => m_Triggers.Add(id);
        public void ResetTrigger(string name) => m_Triggers.Remove(StringToHash(name));
        public void ResetTrigger(int id) => m_Triggers.Remove(id);

        public void Play(string stateName, int layer = -1, float normalizedTime = 0f) => Play(StringToHash(stateName), layer, normalizedTime);

        public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0f)
        {
            RuntimeAnimatorController.State state = m_Controller != null ? m_Controller.states.Find(s => StringToHash(s.name) == stateNameHash) : null;
            if (state == null) Debug.LogWarning("Animator.GotoState: State could not be found");
            else Enter(state, normalizedTime * state.length);
        }

        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer = -1) => Play(stateName, layer);
        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration, int layer = -1) => Play(stateName, layer);

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            Runtime d = Data;
            if (d.State == null) return default;
            return new AnimatorStateInfo { m_Hash = StringToHash(d.State.name), m_NormalizedTime = Mathf.Max(0f, d.Time) / Mathf.Max(d.State.length, 1e-4f), m_Length = d.State.length, m_Loop = d.State.loop };
        }

        public void SetLayerWeight(int layerIndex, float weight) { }
        public float GetLayerWeight(int layerIndex) => layerIndex == 0 ? 1f : 0f;
        public void Rebind() => Data.State = null;

        void Enter(RuntimeAnimatorController.State state, float time)
        {
            Data.State = state;
            // Just before the start, so events at time 0 are raised.
            Data.Time = time - 1e-5f;
        }

        /// <summary>Each frame after Update (in the fixed step for AnimatePhysics), for every active and enabled animator.</summary>
        internal static void TickAll(bool fixedStep)
        {
            LiveComponents.s_All.RemoveAll(a => a == null || a.m_Destroyed);
            foreach (Animator a in LiveComponents.s_All.ToArray())
            {
                if (a.isActiveAndEnabled && (a.updateMode == AnimatorUpdateMode.AnimatePhysics) == fixedStep)
                {
                    a.Update(a.updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime);
                }
            }
        }

        /// <summary>Advances the current state, raising the events its clip passes, then takes the first transition whose condition holds.</summary>
        public void Update(float deltaTime)
        {
            if (m_Controller == null || m_Controller.states.Count == 0) return;
            Runtime d = Data;
            if (d.State == null) Enter(m_Controller.states[0], 0f);
            RuntimeAnimatorController.State state = d.State;
            float length = Mathf.Max(state.length, 1e-4f), from = d.Time, to = d.Time + deltaTime * speed;
            d.Time = to;
            foreach (AnimationEvent e in state.events.ToArray())
            {
                float last = state.loop ? Mathf.Floor(to / length) : 0f;
                for (float k = state.loop ? Mathf.Max(0f, Mathf.Floor(from / length)) : 0f; k <= last; k++)
                {
                    if (k * length + e.time > from && k * length + e.time <= to) Raise(e);
                    if (d.State != state) return;
                }
            }
            foreach (RuntimeAnimatorController.Transition t in m_Controller.transitions)
            {
                bool any = string.IsNullOrEmpty(t.from);
                if ((any ? t.to == state.name : t.from != state.name) || !Holds(t, d, Mathf.Max(0f, to) / length)) continue;
                if (!string.IsNullOrEmpty(t.parameter)) d.Triggers.Remove(StringToHash(t.parameter));
                RuntimeAnimatorController.State next = m_Controller.states.Find(s => s.name == t.to);
                if (next != null) Enter(next, 0f);
                else Debug.LogWarning("Animator: no state " + t.to + " in " + m_Controller.name);
                return;
            }
        }

        static bool Holds(RuntimeAnimatorController.Transition t, Runtime d, float normalizedTime)
        {
            if (t.exitTime > 0f && normalizedTime < t.exitTime) return false;
            if (string.IsNullOrEmpty(t.parameter)) return t.exitTime > 0f;
            int id = StringToHash(t.parameter);
            float value = d.Floats.TryGetValue(id, out float f) ? f : d.Ints.TryGetValue(id, out int i) ? i : 0f;
            switch (t.mode)
            {
                case "IfNot": return !(d.Bools.TryGetValue(id, out bool b) && b);
                case "Greater": return value > t.threshold;
                case "Less": return value < t.threshold;
                case "Equals": return value == t.threshold;
                case "NotEqual": return value != t.threshold;
                default: return d.Triggers.Contains(id) || (d.Bools.TryGetValue(id, out bool set) && set);
            }
        }

        /// <summary>As SendMessage: every behaviour of the object with a method of that name gets the parameter its signature takes.</summary>
        void Raise(AnimationEvent e)
        {
            bool received = false;
            foreach (Component c in gameObject.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.m_Destroyed) continue;
                EngineCore.InvokeByName(mb, e.functionName, type => type == typeof(string) ? e.stringParameter : type == typeof(int) ? e.intParameter
                    : type == typeof(float) ? e.floatParameter : type == typeof(AnimationEvent) ? e : null, out bool found);
                received |= found;
            }
            if (!received) Debug.LogError("AnimationEvent '" + e.functionName + "' on " + name + " has no receiver!");
        }
    }

    public sealed class AnimationClip : Object
    {
        public float length { get; set; }
        public bool legacy { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    public sealed class Animation : Behaviour
    {
        string m_Playing;

        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool isPlaying => m_Playing != null;

        public bool Play() => Play(clip != null ? clip.name : "");

        public bool Play(string animation)
        {
            m_Playing = animation;
            return true;
        }

        public void Stop() => m_Playing = null;
        public bool IsPlaying(string name) => m_Playing == name;
    }

    // The live animators, colliders and bodies, kept outside their classes so that code reflecting over a component's
    // fields (static ones too) doesn't reach them.
    internal static class LiveComponents
    {
        internal static readonly List<Animator> s_All = new List<Animator>();
        internal static readonly List<Collider> s_Colliders = new List<Collider>();
        internal static readonly List<Rigidbody> s_Bodies = new List<Rigidbody>();
    }
}
