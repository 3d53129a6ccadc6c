// Stand-in for UnityEngine's Animator and Animation (engine not available here): parameters and played states are stored.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal int m_Hash;
        internal float m_NormalizedTime;

        public int fullPathHash => m_Hash;
        public int shortNameHash => m_Hash;
        public float normalizedTime => m_NormalizedTime;
        public float length => 1f;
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

    public class Animator : Behaviour
    {
        // Parameter state lives outside the instance (as on the engine's native side), so field-copying tools do not share it.
        sealed class State
        {
            public readonly Dictionary<int, float> Floats = new Dictionary<int, float>();
            public readonly Dictionary<int, int> Ints = new Dictionary<int, int>();
            public readonly Dictionary<int, bool> Bools = new Dictionary<int, bool>();
            public readonly HashSet<int> Triggers = new HashSet<int>();
            public readonly Dictionary<int, int> States = new Dictionary<int, int>();
        }

        static readonly ConditionalWeakTable<Animator, State> s_States = new ConditionalWeakTable<Animator, State>();

        State Data => s_States.GetValue(this, _ => new State());
        Dictionary<int, float> m_Floats => Data.Floats;
        Dictionary<int, int> m_Ints => Data.Ints;
        Dictionary<int, bool> m_Bools => Data.Bools;
        HashSet<int> m_Triggers => Data.Triggers;
        Dictionary<int, int> m_States => Data.States;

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
        public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0f) => m_States[layer < 0 ? 0 : layer] = stateNameHash;
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer = -1) => Play(stateName, layer);
        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration, int layer = -1) => Play(stateName, layer);

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
            => new AnimatorStateInfo { m_Hash = m_States.TryGetValue(layerIndex, out int h) ? h : 0 };

        public void SetLayerWeight(int layerIndex, float weight) { }
        public float GetLayerWeight(int layerIndex) => layerIndex == 0 ? 1f : 0f;
        public void Rebind() { }
        public void Update(float deltaTime) { }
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
}
