/*
 * Turns the wheelhouse rudder lever to match the vessel's rudder angle. While enabled it listens
 * to RudderAngleChanged and sets the lever's local Y angle to the rudder value times the maximum
 * angle.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using UnityEngine;
using Zenject;
using Vector3 = UnityEngine.Vector3;

namespace Sellaro.DeadliestCatch.Gameplay.Ship.Wheelhouse
{
    public sealed class RudderLeverComponent : MonoBehaviour
    {
        [SerializeField] private Transform _LeverTransform;
        [SerializeField] private float _MaxAngle;

        [Inject, UsedImplicitly] private Vessel.Vessel _Vessel;
    
        private void OnEnable()
        {
            _Vessel.RudderAngleChanged += VesselOnRudderAngleChanged;
            // Applies the current angle right away, so the lever is correct at once and does not
            // wait for the next change.
            VesselOnRudderAngleChanged(this, new Vessel.Vessel.RudderAngleChangedArgs(_Vessel.RudderAngle));
        }

        private void OnDisable()
        {
            _Vessel.RudderAngleChanged -= VesselOnRudderAngleChanged;
        }

        private void VesselOnRudderAngleChanged(object sender, Vessel.Vessel.RudderAngleChangedArgs args)
        {
            SetRudderLeverAngle(args.Angle);
        }

        private void SetRudderLeverAngle(float anglePercent)
        {
            // Sets the local Y euler angle only, keeping the lever's own X and Z rotation.
            Vector3 localAngles = _LeverTransform.localEulerAngles;
            // The angle is scaled, not clamped: with _MaxAngle 40 and a rudder value of 0.5 the
            // lever turns to 20 degrees.
            localAngles.y = _MaxAngle * anglePercent;
            _LeverTransform.localEulerAngles = localAngles;
        }
    }

}
