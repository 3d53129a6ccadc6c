/*
 * A ScriptableObject asset that holds tuning for a rope coiler, created from the editor's asset
 * menu. It keeps three animation curves for the start, in-move and end phases of the rope, lengths
 * for the start and end phases, a pull speed, a stopping distance buffer and a rope offset speed.
 * All of it is read-only at runtime: the Evaluate methods sample a curve and the properties return
 * the stored values.
 */
using Sirenix.Utilities;
using UnityEngine;
using Sirenix.OdinInspector;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    [CreateAssetMenu(fileName = "CoilerSettings", menuName = "Deadliest Catch/Game Data/Coiler Settings")]
    public sealed class CoilerSettings : ScriptableObject
    {
        [SerializeField, BoxGroup("Start animation")] private AnimationCurve _StartRopeAnimation;
        [SerializeField, BoxGroup("Start animation")] private float _StartAnimationLength;
        [SerializeField, BoxGroup("Main animation")] private AnimationCurve _InMoveRopeAnimation;
        [SerializeField, BoxGroup("End animation")] private AnimationCurve _EndRopeAnimation;
        [SerializeField, BoxGroup("End animation")] private float _EndAnimationLength;

        [Tooltip("How fast coiler is pulling the rope."), SerializeField]
        private float _PullSpeed;
        [Tooltip("What distance is enough to stop coiling."), SerializeField]
        private float _PullDistanceBuffer;
        
        [SerializeField] private float _RopeOffsetSpeed;

        /// <summary>
        /// The time is passed straight to AnimationCurve.Evaluate, and outside the curve's keys the
        /// result follows the curve's wrap modes. The phase lengths are separate values and are not
        /// applied here, so the caller decides what time scale it passes in.
        /// </summary>
        public float EvaluateStartRopeAnim(float time)
        {
            return _StartRopeAnimation.Evaluate(time);
        }
        public float EvaluateInMoveRopeAnimation(float time)
        {
            return _InMoveRopeAnimation.Evaluate(time);
        }
        public float EvaluateEndRopeAnimation(float time)
        {
            return _EndRopeAnimation.Evaluate(time);
        }

        public float StartRopeAnimLength => _StartAnimationLength;

        public float EndAnimationLength => _EndAnimationLength;

        public float PullSpeed => _PullSpeed;
        public float PullDistanceBuffer => _PullDistanceBuffer;
        public float RopeOffsetSpeed => _RopeOffsetSpeed;
    }
}
