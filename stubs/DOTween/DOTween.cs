// Stand-in for DOTween's DOTween class: keeps the running tweens and advances them on the stand-in engine loop.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tween> _Tweens = new List<Tween>();

        static DOTween() => Stubs.Engine.PlayerLoop.Update += Update;

        public static Sequence Sequence() => new Sequence();

        internal static void Add(Tween tween) => _Tweens.Add(tween);

        internal static void Remove(Tween tween) => _Tweens.Remove(tween);

        /// <summary>Advances every top-level tween in creation order; a tween whose target object was destroyed is killed (DOTween's safe mode).</summary>
        private static void Update()
        {
            if (_Tweens.Count == 0) return;
            foreach (Tween tween in _Tweens.ToArray())
            {
                if (!tween.IsActive()) continue;
                if (tween.Target is Object target && target == null)
                {
                    tween.Kill();
                    continue;
                }
                tween.Advance(tween.IsIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
            }
        }
    }
}
