/*
 * Reads ship controls from GameInput each frame and turns them into actions on the injected Vessel
 * or into inspector events. Speed-up and speed-down buttons move the current gear by one step. The
 * exit button turns off steering and then raises OnExit, and the camera switch button raises
 * OnSwitchCamera.
 */
using Sellaro.Core;
using Sellaro.DeadliestCatch.Systems.Input;
using UnityEngine;
using UnityEngine.Events;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Ship
{
    public sealed class VesselInputHandler : MonoBehaviour
    {
        [UsedInInspector] public UnityEvent OnExit;
        [UsedInInspector] public UnityEvent OnSwitchCamera;
        
        [Inject] private Vessel.Vessel _Vessel;
        [Inject] private GameInput _GameInput;
        
        private void Update()
        {
            if (_GameInput.ShipSpeedUpButtonDown)
            {
                    // Any limit on the gear range is left to the Vessel's CurrentGear setter.
                    _Vessel.CurrentGear++;
            }

            if (_GameInput.ShipSpeedDownButtonDown)
            {
                _Vessel.CurrentGear--;
            }

            if (_GameInput.ShipExitButtonDown)
            {
                // Steering is turned off before OnExit listeners run, so they already see the
                // vessel without steering.
                _Vessel.SteeringEnabled = false;
                OnExit?.Invoke();
            }

            _ = _GameInput.ShipFastTravelMapButtonDown;
            _ = _GameInput.ShipRotateCameraButton;
        
            if (_GameInput.ShipSwitchCameraButtonDown)
            {
                OnSwitchCamera?.Invoke();
            }
        }
    }
}
