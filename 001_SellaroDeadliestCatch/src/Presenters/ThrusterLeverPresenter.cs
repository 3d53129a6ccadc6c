/*
 * Mirrors the vessel's gear onto the ThrusterLever on the same GameObject. While enabled it
 * listens to the injected Vessel's OnGearChanged and passes each new gear to SetLeverPosition. The
 * lever is fetched in Awake, which Unity runs before OnEnable, so it is available before the first
 * event.
 */
using Sellaro.DeadliestCatch.Gameplay.Ship.Wheelhouse;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters {

    [RequireComponent(typeof(ThrusterLever))]
    public sealed class ThrusterLeverPresenter : MonoBehaviour {

        [Inject]
        Vessel _Vessel;

        ThrusterLever _ThrusterLever;
        
        #region UnityMethods

        void Awake() {
            _ThrusterLever = GetComponent<ThrusterLever>();
        }

        void OnEnable() {
            _Vessel.OnGearChanged += OnGearChanged;
        }

        void OnDisable() {
            _Vessel.OnGearChanged -= OnGearChanged;
        }

        #endregion

        void OnGearChanged(object obj, Vessel.GearChanged args) {
            _ThrusterLever.SetLeverPosition(args.Gear);
        }
    }
}
