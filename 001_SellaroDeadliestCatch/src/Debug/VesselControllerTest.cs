/*
 * Switches input to the ship map at start. Each frame it then changes the vessel's gear with the
 * speed buttons and toggles steering with the exit button, logging each change.
 */
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using Sellaro.DeadliestCatch.Systems.Input;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Debug
{
    public class VesselControllerTest : MonoBehaviour
    {
        [Inject] private Vessel _Vessel;
        [Inject] private GameInput _GameInput;

        private void Start()
        {
            _GameInput.SetMaps((int) GameInput.MapCategory.Ship);
        }

        private void Update()
        {
            if (_GameInput.ShipSpeedUpButtonDown)
            {
                // The gear is changed by one with no bounds checked here, and the value is read
                // back for the log.
                _Vessel.CurrentGear++;
                UnityEngine.Debug.Log($"Current gear: {_Vessel.CurrentGear}");
            }

            if (_GameInput.ShipSpeedDownButtonDown)
            {
                _Vessel.CurrentGear--;
                UnityEngine.Debug.Log($"Current gear: {_Vessel.CurrentGear}");
            }

            if (_GameInput.ShipExitButtonDown)
            {
                // The log runs before the toggle, so it names the action being taken. For example,
                // when steering is on it prints "Stop engine" and then turns steering off.
                UnityEngine.Debug.Log(_Vessel.SteeringEnabled ? "Stop engine" : "Start engine");
                _Vessel.SteeringEnabled = !_Vessel.SteeringEnabled;
            }
        }
    }
}
