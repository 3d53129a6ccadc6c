/*
 * Shows the vessel's current gear as text and spins a propeller image whose speed follows gear and
 * game time scale. The gear text is set once at Start from the current gear and then again on each
 * gear change event, which is subscribed only while enabled. The rotation is applied every frame
 * from the same gear value.
 */
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using TMPro;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters.Radar
{
    public sealed class EnginePower : MonoBehaviour
    {
        [SerializeField] [Range(1, 150)] private float _BaseSpeed;
        [SerializeField] private RectTransform _PropellerImage;
        [SerializeField] private TMP_Text _GearText;
        
        [Inject] private Gameplay.Vessel.Vessel _Vessel;
        [Inject] private IGameDateTimeInfo _GameDateTime;
        
        /// <summary>
        /// The event fires only on change, so the starting gear is shown by calling the handler
        /// directly.
        /// </summary>
        private void Start() =>
            OnGearChanged(_Vessel, new Gameplay.Vessel.Vessel.GearChanged(_Vessel.CurrentGear)); 

        private void OnEnable() => 
            _Vessel.OnGearChanged += OnGearChanged;

        private void OnDisable() => 
            _Vessel.OnGearChanged -= OnGearChanged;

        private void Update() =>
            RotatePropegator();

        private void OnGearChanged(object obj, Gameplay.Vessel.Vessel.GearChanged args) =>
            _GearText.text = ResolveGear(args.Gear);

        /// <summary>
        /// Forward gears show their number, zero shows N and any reverse gear shows R; e.g. -1
        /// gives "R" and 3 gives "3".
        /// </summary>
        private string ResolveGear(int gearNumber) =>
            gearNumber switch
            {
                var number when number > 0 => number.ToString(),
                var number when number == 0 => "N",
                var number when number < 0 => "R",
                _ => string.Empty
            };

        private void RotatePropegator()
        {
            // No rotation in neutral or while game time is stopped, in either direction.
            if (_Vessel.CurrentGear == 0 ||
                Mathf.Abs(_GameDateTime.TimeScale) <= Mathf.Epsilon)
                return;
            
                // Each frame the image turns base speed times gear times time scale degrees about
                // Z, e.g. 10 × 2 × 1 = 20; reverse gears are negative and turn it the other way.
                _PropellerImage.Rotate(
                    0, 
                    0, 
                    _BaseSpeed * (_Vessel.CurrentGear) * _GameDateTime.TimeScale);
        }
    }
}
