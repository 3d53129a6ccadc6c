// Stand-in for DOTween's shortcut extensions (DOMove, DORotate, DOFade, …) and tween settings (SetEase, OnComplete, …).
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) =>
            Tweener.Create(target, () => target.position, v => target.position = v, endValue, duration, Vector3.LerpUnclamped);

        public static Tweener DOMoveY(this Transform target, float endValue, float duration) =>
            Tweener.Create(target, () => target.position.y, y => target.position = WithY(target.position, y), endValue, duration, Mathf.LerpUnclamped);

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) =>
            Tweener.Create(target, () => target.localPosition.y, y => target.localPosition = WithY(target.localPosition, y), endValue, duration, Mathf.LerpUnclamped);

        public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration) =>
            Tweener.Create(target, () => target.localPosition.z, z => { Vector3 p = target.localPosition; p.z = z; target.localPosition = p; }, endValue, duration, Mathf.LerpUnclamped);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            Tweener.Create(target, () => target.localScale, v => target.localScale = v, endValue, duration, Vector3.LerpUnclamped);

        /// <summary>Rotates the shortest way to the given euler angles.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration) =>
            Tweener.Create(target, () => target.rotation, q => target.rotation = q, Quaternion.Euler(endValue), duration, Quaternion.Slerp);

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration) =>
            Tweener.Create(target, () => target.localRotation, q => target.localRotation = q, Quaternion.Euler(endValue), duration, Quaternion.Slerp);

        /// <summary>Turns to face the point; the facing rotation is taken when the tween starts.</summary>
        public static Tweener DOLookAt(this Transform target, Vector3 towards, float duration)
        {
            Quaternion? end = null;
            return Tweener.Create(target, () => target.rotation, q => target.rotation = q, Quaternion.identity, duration,
                (start, _, p) => Quaternion.Slerp(start, end ??= Quaternion.LookRotation(towards - target.position), p));
        }

        /// <summary>Linear path from the current position through the waypoints at constant speed.</summary>
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration) =>
            Tweener.Create(target, () => target.position, v => target.position = v, Vector3.zero, duration, (start, _, p) => PathPoint(start, path, p));

        public static Tweener DOFade(this Image target, float endValue, float duration) =>
            Tweener.Create(target, () => target.color.a, a => { Color c = target.color; c.a = a; target.color = c; }, endValue, duration, Mathf.LerpUnclamped);

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) =>
            Tweener.Create(target, () => target.alpha, a => target.alpha = a, endValue, duration, Mathf.LerpUnclamped);

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration) =>
            Tweener.Create(target, () => target.anchoredPosition.x, x => { Vector2 p = target.anchoredPosition; p.x = x; target.anchoredPosition = p; }, endValue, duration, Mathf.LerpUnclamped);

        private static Vector3 WithY(Vector3 v, float y)
        {
            v.y = y;
            return v;
        }

        private static Vector3 PathPoint(Vector3 start, Vector3[] path, float progress)
        {
            float total = 0f;
            Vector3 previous = start;
            foreach (Vector3 point in path)
            {
                total += Vector3.Distance(previous, point);
                previous = point;
            }
            if (path.Length == 0) return start;
            float remaining = total * progress;
            previous = start;
            foreach (Vector3 point in path)
            {
                float length = Vector3.Distance(previous, point);
                if (remaining <= length && length > 0f) return Vector3.LerpUnclamped(previous, point, remaining / length);
                remaining -= length;
                previous = point;
            }
            return path[path.Length - 1];
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.EaseType = ease == Ease.Unset ? Ease.OutQuad : ease;
            return t;
        }

        /// <summary>true: the tween runs on unscaled time (ignores Time.timeScale).</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.IsIndependentUpdate = isIndependentUpdate;
            return t;
        }

        /// <summary>Rotation tweens here always take the shortest route, so this changes nothing.</summary>
        public static Tweener SetOptions(this Tweener t, bool useShortest360Route) => t;

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onStart = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onKill = action;
            return t;
        }
    }
}
