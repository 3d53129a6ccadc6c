/*
 * Animates the wheelhouse thruster lever to the position for a gear. Forward gears spread the
 * lever evenly up to the maximum angle, and any reverse gear sends it to the maximum on the other
 * side.
 */
using DG.Tweening;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Ship.Wheelhouse
{
    public sealed class ThrusterLever : MonoBehaviour
    {
        [Inject, UsedImplicitly] private Vessel.Vessel _Vessel;

        [SerializeField] private float _MaxAngle;
        [SerializeField] private Transform _LeverTransform;
        [SerializeField] private float _LeverAnimationSpeed;
        private float _AngleByStep;

        /// <summary>
        /// _LeverAnimationSpeed is used as the tween duration. Calls made before Start find
        /// _AngleByStep still zero, so forward gears then send the lever to zero.
        /// </summary>
        public void SetLeverPosition(int gear)
        {
            if (gear < 0)
            {
                _LeverTransform.DOLocalRotate(Vector3.right * _MaxAngle, _LeverAnimationSpeed);
            }
            else
            {
                float newAngle = _AngleByStep * gear;
                // With _MaxAngle 60 and three forward gears, each step is 20, so gear 2 rotates
                // the lever to -40 on local X.
                _LeverTransform.DOLocalRotate(Vector3.left * newAngle, _LeverAnimationSpeed);
            }
        }

        private void Start()
        {
            _AngleByStep = _MaxAngle / _Vessel.Gearbox.ForwardGearCount;
        }
    }
}
