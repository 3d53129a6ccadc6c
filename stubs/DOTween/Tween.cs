// Stand-in for DOTween's Tween, Tweener and Sequence (tweens run on the stand-in engine loop).
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>Linear and the quad eases; Unset uses DOTween's default (OutQuad).</summary>
    public enum Ease { Unset, Linear, InQuad, OutQuad, InOutQuad }

    public abstract class Tween
    {
        public TweenCallback onComplete;
        public TweenCallback onKill;
        public TweenCallback onStart;

        internal object Target;
        internal float Duration;
        internal Ease EaseType = Ease.OutQuad;
        internal bool IsIndependentUpdate;
        internal Sequence Parent;

        private bool _Active = true;
        private bool _Playing = true;
        private bool _Started;
        private bool _Completed;
        private float _Elapsed;

        internal Tween(object target, float duration)
        {
            Target = target;
            Duration = Math.Max(0f, duration);
            DOTween.Add(this);
        }

        public bool IsActive() => _Active;

        public bool IsPlaying() => _Active && _Playing && !_Completed;

        public void Play() => _Playing = true;

        /// <summary>Stops the tween where it is; with complete=true it first jumps to the end (firing onComplete).</summary>
        public void Kill(bool complete = false)
        {
            if (!_Active) return;
            if (complete) Goto(Duration);
            _Active = false;
            DOTween.Remove(this);
            OnKilled();
            onKill?.Invoke();
        }

        internal void Advance(float deltaTime)
        {
            if (!_Active || !_Playing || _Completed) return;
            _Elapsed += deltaTime;
            Goto(_Elapsed);
        }

        /// <summary>Sets the tween to its state at the given time since start (start values are taken on the first call).</summary>
        internal void Goto(float time)
        {
            if (!_Active || _Completed) return;
            if (!_Started)
            {
                _Started = true;
                Startup();
                onStart?.Invoke();
            }
            float progress = Duration <= 0f ? 1f : Math.Min(Math.Max(time / Duration, 0f), 1f);
            Apply(Evaluate(EaseType, progress));
            if (progress < 1f) return;
            _Completed = true;
            onComplete?.Invoke();
            if (Parent == null) Kill();
        }

        internal abstract void Startup();

        internal abstract void Apply(float easedProgress);

        internal virtual void OnKilled() { }

        private static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
                default: return 1f - (1f - t) * (1f - t);
            }
        }
    }

    public class Tweener : Tween
    {
        private readonly Action _Startup;
        private readonly Action<float> _Apply;

        internal Tweener(object target, float duration, Action startup, Action<float> apply) : base(target, duration)
        {
            _Startup = startup;
            _Apply = apply;
        }

        internal override void Startup() => _Startup();

        internal override void Apply(float easedProgress) => _Apply(easedProgress);

        /// <summary>Interpolates from the value read at start to <paramref name="end"/> through the setter.</summary>
        internal static Tweener Create<T>(object target, Func<T> getter, Action<T> setter, T end, float duration, Func<T, T, float, T> lerp)
        {
            T start = default;
            return new Tweener(target, duration, () => start = getter(), p => setter(lerp(start, end, p)));
        }
    }

    public sealed class Sequence : Tween
    {
        private readonly List<KeyValuePair<float, Tween>> _Items = new List<KeyValuePair<float, Tween>>();
        private float _LastAppendTime;

        internal Sequence() : base(null, 0f) => EaseType = Ease.Linear;

        /// <summary>Runs the tween alongside the last appended one (at 0 in an empty sequence); the sequence drives it from now on.</summary>
        public Sequence Join(Tween tween)
        {
            DOTween.Remove(tween);
            tween.Parent = this;
            _Items.Add(new KeyValuePair<float, Tween>(_LastAppendTime, tween));
            Duration = Math.Max(Duration, _LastAppendTime + tween.Duration);
            return this;
        }

        internal override void Startup() { }

        internal override void Apply(float easedProgress)
        {
            float time = easedProgress * Duration;
            foreach (var item in _Items.ToArray())
                if (time >= item.Key) item.Value.Goto(time - item.Key);
        }

        internal override void OnKilled()
        {
            foreach (var item in _Items) item.Value.Kill();
        }
    }
}
