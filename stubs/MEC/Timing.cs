// Stand-in for More Effective Coroutines' Timing: coroutines stepped by the engine loop, one segment at a time.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MEC
{
    public enum Segment
    {
        Invalid = -1,
        Update,
        FixedUpdate,
        LateUpdate,
        SlowUpdate,
        RealtimeUpdate,
        EndOfFrame
    }

    public enum SingletonBehavior
    {
        Abort,
        Overwrite,
        Wait,
        AbortAndUnpause
    }

    /// <summary>
    /// A coroutine's first step runs inside RunCoroutine, later steps once per frame in its segment.
    /// A yielded value is the segment's local time to sleep until; NaN means "wait for what was just
    /// set up" (WaitUntilDone / WaitUntilTrue / WaitUntilFalse).
    /// </summary>
    public sealed class Timing
    {
        public const float WaitForOneFrame = float.NegativeInfinity;

        public static float TimeBetweenSlowUpdateCalls = 1f / 7f;

        /// <summary>
        /// Here Timing is a plain object with one static instance, stepped by the stub engine's
        /// PlayerLoop events that the static constructor hooks. In MEC, Timing is a MonoBehaviour,
        /// and Instance puts one on a GameObject when none exists, so its segments run from Unity's
        /// own update messages.
        /// </summary>
        public static Timing Instance { get; } = new Timing();

        private sealed class Routine
        {
            public int Id;
            public IEnumerator<float> Enumerator;
            public Segment Segment;
            public GameObject Layer;
            public double ResumeAt = double.NegativeInfinity;
            public Func<bool> WaitWhile;
            public bool Paused;
            public bool Dead;
        }

        private const int _SegmentCount = 6;

        private static readonly List<Routine> _Routines = new List<Routine>();
        private static readonly Dictionary<int, Routine> _ById = new Dictionary<int, Routine>();
        private static readonly double[] _LocalTime = new double[_SegmentCount];
        private static readonly float[] _DeltaTime = new float[_SegmentCount];
        private static int _NextId = 1;
        private static Segment _CurrentSegment = Segment.Update;
        private static Func<bool> _PendingWait;
        private static float _SlowUpdateAccumulator = float.MaxValue;

        static Timing()
        {
            Stubs.Engine.PlayerLoop.Update += OnUpdate;
            Stubs.Engine.PlayerLoop.FixedUpdate += OnFixedUpdate;
            Stubs.Engine.PlayerLoop.LateUpdate += OnLateUpdate;
        }

        private Timing()
        {
        }

        public static float LocalTime => (float)_LocalTime[(int)_CurrentSegment];
        public static float DeltaTime => _DeltaTime[(int)_CurrentSegment];
        public static Segment CurrentSegment => _CurrentSegment;

        #region Running

        public static CoroutineHandle RunCoroutine(IEnumerator<float> coroutine)
        {
            return RunCoroutine(coroutine, Segment.Update);
        }

        public static CoroutineHandle RunCoroutine(IEnumerator<float> coroutine, Segment segment)
        {
            return Start(coroutine, segment, null, null);
        }

        public static CoroutineHandle RunCoroutine(IEnumerator<float> coroutine, Segment segment, GameObject gameObj)
        {
            return Start(coroutine, segment, gameObj, null);
        }

        public static CoroutineHandle RunCoroutineSingleton(IEnumerator<float> coroutine, CoroutineHandle handle, SingletonBehavior behaviorOnCollision)
        {
            return RunCoroutineSingleton(coroutine, handle, Segment.Update, behaviorOnCollision);
        }

        public static CoroutineHandle RunCoroutineSingleton(IEnumerator<float> coroutine, CoroutineHandle handle, Segment segment,
                                                            SingletonBehavior behaviorOnCollision)
        {
            if (coroutine == null)
                return default;

            if (IsRunning(handle))
            {
                switch (behaviorOnCollision)
                {
                    case SingletonBehavior.Abort:
                        return handle;
                    case SingletonBehavior.AbortAndUnpause:
                        ResumeCoroutines(handle);
                        return handle;
                    case SingletonBehavior.Overwrite:
                        KillCoroutines(handle);
                        break;
                    case SingletonBehavior.Wait:
                        var other = handle;
                        return Start(coroutine, segment, null, () => IsRunning(other));
                }
            }

            return Start(coroutine, segment, null, null);
        }

        public static CoroutineHandle CallDelayed(float delay, Action action)
        {
            return CallDelayed(delay, action, Segment.Update);
        }

        public static CoroutineHandle CallDelayed(float delay, Action action, Segment segment)
        {
            return action == null ? default : RunCoroutine(DelayedCall(delay, action), segment);
        }

        public static CoroutineHandle CallContinuously(float timeframe, Action onUpdate, Segment segment = Segment.Update, Action onDone = null)
        {
            return onUpdate == null ? default : RunCoroutine(ContinuousCall(timeframe, onUpdate, onDone), segment);
        }

        private static IEnumerator<float> DelayedCall(float delay, Action action)
        {
            yield return WaitForSeconds(delay);
            action();
        }

        private static IEnumerator<float> ContinuousCall(float timeframe, Action onUpdate, Action onDone)
        {
            double startTime = _LocalTime[(int)_CurrentSegment];
            while (_LocalTime[(int)_CurrentSegment] <= startTime + timeframe)
            {
                yield return WaitForOneFrame;
                onUpdate();
            }

            onDone?.Invoke();
        }

        private static CoroutineHandle Start(IEnumerator<float> coroutine, Segment segment, GameObject layer, Func<bool> waitWhile)
        {
            if (coroutine == null || segment == Segment.Invalid)
                return default;

            var routine = new Routine { Id = _NextId++, Enumerator = coroutine, Segment = segment, Layer = layer, WaitWhile = waitWhile };
            _Routines.Add(routine);
            _ById.Add(routine.Id, routine);

            if (waitWhile == null)
                Step(routine);

            return new CoroutineHandle(routine.Id);
        }

        #endregion

        #region Yield values

        public static float WaitForSeconds(float waitTime)
        {
            if (float.IsNaN(waitTime))
                waitTime = 0f;
            return (float)(_LocalTime[(int)_CurrentSegment] + waitTime);
        }

        public static float WaitUntilDone(CoroutineHandle otherCoroutine)
        {
            if (!IsRunning(otherCoroutine))
                return 0f;
            _PendingWait = () => IsRunning(otherCoroutine);
            return float.NaN;
        }

        public static float WaitUntilDone(IEnumerator<float> newCoroutine)
        {
            return WaitUntilDone(newCoroutine, _CurrentSegment);
        }

        public static float WaitUntilDone(IEnumerator<float> newCoroutine, Segment segment)
        {
            return WaitUntilDone(RunCoroutine(newCoroutine, segment));
        }

        public static float WaitUntilDone(AsyncOperation operation)
        {
            if (operation == null || operation.isDone)
                return 0f;
            _PendingWait = () => !operation.isDone;
            return float.NaN;
        }

        public static float WaitUntilTrue(Func<bool> evaluatorFunc)
        {
            if (evaluatorFunc == null || evaluatorFunc())
                return 0f;
            _PendingWait = () => !evaluatorFunc();
            return float.NaN;
        }

        public static float WaitUntilFalse(Func<bool> evaluatorFunc)
        {
            if (evaluatorFunc == null || !evaluatorFunc())
                return 0f;
            _PendingWait = evaluatorFunc;
            return float.NaN;
        }

        #endregion

        #region Control

        public static bool IsRunning(CoroutineHandle handle) => _ById.ContainsKey(handle.Id);

        public static bool IsAliveAndPaused(CoroutineHandle handle) => _ById.TryGetValue(handle.Id, out var routine) && routine.Paused;

        public static int KillCoroutines()
        {
            int count = _ById.Count;
            foreach (var routine in _Routines)
                routine.Dead = true;
            _ById.Clear();
            return count;
        }

        public static int KillCoroutines(CoroutineHandle handle)
        {
            if (!_ById.TryGetValue(handle.Id, out var routine))
                return 0;
            Finish(routine);
            return 1;
        }

        public static int PauseCoroutines(CoroutineHandle handle)
        {
            if (!_ById.TryGetValue(handle.Id, out var routine))
                return 0;
            routine.Paused = true;
            return 1;
        }

        public static int ResumeCoroutines(CoroutineHandle handle)
        {
            if (!_ById.TryGetValue(handle.Id, out var routine))
                return 0;
            routine.Paused = false;
            return 1;
        }

        public int KillCoroutinesOnInstance(GameObject gameObj)
        {
            int count = 0;
            foreach (var routine in _Routines)
            {
                if (!routine.Dead && gameObj is object && ReferenceEquals(routine.Layer, gameObj))
                {
                    Finish(routine);
                    count++;
                }
            }

            return count;
        }

        #endregion

        #region Loop

        private static void OnUpdate()
        {
            Advance(Segment.Update, Time.deltaTime);
            RunSegment(Segment.Update);

            Advance(Segment.RealtimeUpdate, Time.unscaledDeltaTime);
            RunSegment(Segment.RealtimeUpdate);

            if (_SlowUpdateAccumulator == float.MaxValue)
                _SlowUpdateAccumulator = TimeBetweenSlowUpdateCalls;
            else
                _SlowUpdateAccumulator += Time.unscaledDeltaTime;

            if (_SlowUpdateAccumulator >= TimeBetweenSlowUpdateCalls)
            {
                Advance(Segment.SlowUpdate, _SlowUpdateAccumulator);
                _SlowUpdateAccumulator = 0f;
                RunSegment(Segment.SlowUpdate);
            }
        }

        private static void OnFixedUpdate()
        {
            Advance(Segment.FixedUpdate, Time.fixedDeltaTime);
            RunSegment(Segment.FixedUpdate);
        }

        private static void OnLateUpdate()
        {
            Advance(Segment.LateUpdate, Time.deltaTime);
            RunSegment(Segment.LateUpdate);

            // In this stub EndOfFrame steps straight after LateUpdate and advances by
            // Time.deltaTime. MEC runs that segment from a Unity coroutine waiting on
            // WaitForEndOfFrame, after the frame is rendered.
            Advance(Segment.EndOfFrame, Time.deltaTime);
            RunSegment(Segment.EndOfFrame);
        }

        private static void Advance(Segment segment, float deltaTime)
        {
            _LocalTime[(int)segment] += deltaTime;
            _DeltaTime[(int)segment] = deltaTime;
        }

        private static void RunSegment(Segment segment)
        {
            var previousSegment = _CurrentSegment;
            _CurrentSegment = segment;
            try
            {
                var routines = _Routines.ToArray();
                foreach (var routine in routines)
                {
                    if (routine.Dead || routine.Paused || routine.Segment != segment)
                        continue;

                    if (routine.WaitWhile != null)
                    {
                        if (routine.WaitWhile())
                            continue;
                        routine.WaitWhile = null;
                    }

                    if (routine.ResumeAt > _LocalTime[(int)segment])
                        continue;

                    Step(routine);
                }

                _Routines.RemoveAll(r => r.Dead);
            }
            finally
            {
                _CurrentSegment = previousSegment;
            }
        }

        private static void Step(Routine routine)
        {
            var previousSegment = _CurrentSegment;
            _CurrentSegment = routine.Segment;
            _PendingWait = null;
            bool alive;
            try
            {
                alive = routine.Enumerator.MoveNext();
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
                alive = false;
            }
            finally
            {
                _CurrentSegment = previousSegment;
            }

            var pending = _PendingWait;
            _PendingWait = null;

            if (!alive || routine.Dead)
            {
                Finish(routine);
                return;
            }

            float value = routine.Enumerator.Current;
            if (float.IsNaN(value))
            {
                routine.WaitWhile = pending;
                routine.ResumeAt = double.NegativeInfinity;
            }
            else
            {
                routine.ResumeAt = value;
            }
        }

        private static void Finish(Routine routine)
        {
            routine.Dead = true;
            _ById.Remove(routine.Id);
        }

        #endregion
    }
}
