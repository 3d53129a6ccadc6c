// Stand-in for More Effective Coroutines' CoroutineHandle and its IEnumerator<float> extensions (CancelWith, Append, Delay).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MEC
{
    public struct CoroutineHandle : IEquatable<CoroutineHandle>
    {
        internal CoroutineHandle(int id)
        {
            Id = id;
        }

        internal int Id { get; }

        public bool IsValid => Id != 0;

        /// <summary>
        /// Setting false kills the coroutine.
        /// </summary>
        public bool IsRunning
        {
            get => Timing.IsRunning(this);
            set
            {
                if (!value)
                    Timing.KillCoroutines(this);
            }
        }

        public bool IsAliveAndPaused
        {
            get => Timing.IsAliveAndPaused(this);
            set
            {
                if (value)
                    Timing.PauseCoroutines(this);
                else
                    Timing.ResumeCoroutines(this);
            }
        }

        public bool Equals(CoroutineHandle other) => Id == other.Id;
        public override bool Equals(object obj) => obj is CoroutineHandle other && Equals(other);
        public override int GetHashCode() => Id;
        public static bool operator ==(CoroutineHandle a, CoroutineHandle b) => a.Id == b.Id;
        public static bool operator !=(CoroutineHandle a, CoroutineHandle b) => a.Id != b.Id;
    }
}

public static class MECExtensionMethods
{
    /// <summary>
    /// Ends the coroutine once the object is destroyed or inactive in the hierarchy.
    /// </summary>
    public static IEnumerator<float> CancelWith(this IEnumerator<float> coroutine, GameObject gameObject)
    {
        while (gameObject != null && gameObject.activeInHierarchy && coroutine.MoveNext())
            yield return coroutine.Current;
    }

    public static IEnumerator<float> CancelWith(this IEnumerator<float> coroutine, Component component)
    {
        while (component != null && component.gameObject.activeInHierarchy && coroutine.MoveNext())
            yield return coroutine.Current;
    }

    public static IEnumerator<float> Append(this IEnumerator<float> coroutine, IEnumerator<float> nextCoroutine)
    {
        while (coroutine.MoveNext())
            yield return coroutine.Current;
        if (nextCoroutine == null)
            yield break;
        while (nextCoroutine.MoveNext())
            yield return nextCoroutine.Current;
    }

    public static IEnumerator<float> Append(this IEnumerator<float> coroutine, System.Action onDone)
    {
        while (coroutine.MoveNext())
            yield return coroutine.Current;
        onDone?.Invoke();
    }

    /// <summary>
    /// Waits the given seconds (from when the wrapper first runs) before the coroutine's first step.
    /// </summary>
    public static IEnumerator<float> Delay(this IEnumerator<float> coroutine, float timeToDelay)
    {
        yield return MEC.Timing.WaitForSeconds(timeToDelay);
        while (coroutine.MoveNext())
            yield return coroutine.Current;
    }
}
