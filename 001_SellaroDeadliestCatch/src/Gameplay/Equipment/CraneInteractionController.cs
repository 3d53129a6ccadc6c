/*
 * Turns player input into crane commands each frame: the stick and up/down buttons become Crane
 * moves relative to the crane base, the use button requests a pick, the exit button fires the exit
 * event, and the camera button toggles between two axis mappings and advances the camera. The exit
 * event hides the arm target projector and ends player control through listeners added in Start.
 */
using JetBrains.Annotations;
using Sellaro.Core;
using Sellaro.DeadliestCatch.Systems.CameraManager;
using Sellaro.DeadliestCatch.Systems.Input;
using UnityEngine;
using UnityEngine.Events;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public class CraneInteractionController : MonoBehaviour
    {
        /// <summary>
        /// Chooses how the two stick axes map to crane directions; the cast in the int overload
        /// gives 0 for Top and 1 for Side.
        /// </summary>
        public enum CraneMode
        {
            Top,
            Side
        }

        [Inject] private Crane     _Crane;
        [Inject] private GameInput _GameInput;
        
        [SerializeField] private CraneComponent _CraneComponent;
        
        
        [SerializeField] private UnityEvent _OnExitCrane;

        [SerializeField] private CameraManagerEventHandler _CameraManagerEventHandler;
        
        [SerializeField] private Transform _CraneArmTargetProjector;

        private CraneMode _CraneMode;


        /// <summary>
        /// Shows the target projector, reports player control as started and stores the opposite of
        /// the given mode, so passing the current mode toggles it, as the camera button does.
        /// </summary>
        [UsedImplicitly, Core.UsedInInspector]
        public void SwitchCraneMode(CraneMode craneMode)
        {
            EnableTargetProjector();
            _Crane.PlayerControlStarted();
            _CraneMode = craneMode == CraneMode.Side ? CraneMode.Top : CraneMode.Side;
        }

        [UsedImplicitly, Core.UsedInInspector]
        public void SwitchCraneMode(int craneMode)
        {
            SwitchCraneMode((CraneMode) craneMode);
        }

        [UsedImplicitly, Core.UsedInInspector]
        public void EnableTargetProjector()
        {
            _CraneArmTargetProjector.gameObject.SetActive(true);
        }

        [UsedImplicitly, Core.UsedInInspector]
        public void DisableTargetProjector()
        {
            _CraneArmTargetProjector.gameObject.SetActive(false);
        }


        /// <summary>
        /// Both exit listeners are added here and removed in OnDestroy; the projector starts
        /// hidden.
        /// </summary>
        private void Start()
        {
            _OnExitCrane.AddListener(DisableTargetProjector);
            _OnExitCrane.AddListener(_Crane.PlayerControlEnded);
            DisableTargetProjector();
        }

        private void OnDestroy()
        {
            _OnExitCrane.RemoveListener(DisableTargetProjector);
            _OnExitCrane.RemoveListener(_Crane.PlayerControlEnded);
        }

        /// <summary>
        /// Side mode: vertical moves forward and back, horizontal left and right. Top mode turns
        /// the mapping a quarter: vertical up goes left and down goes right, horizontal left goes
        /// backward and right goes forward. Each axis acts by its sign, and both axes can act in
        /// the same frame.
        /// </summary>
        private void Update()
        {
            if (_GameInput.CraneVertical > 0)
            {
                if (_CraneMode == CraneMode.Side)
                {
                    _Crane.MoveForward(_CraneComponent.MovementRoot);
                }
                else
                {
                    _Crane.MoveLeft(_CraneComponent.MovementRoot);
                }
            }

            if (_GameInput.CraneVertical < 0)
            {
                if (_CraneMode == CraneMode.Side)
                {
                    _Crane.MoveBackward(_CraneComponent.MovementRoot);
                }
                else
                {
                    _Crane.MoveRight(_CraneComponent.MovementRoot);
                }
            }

            if (_GameInput.CraneHorizontal < 0)
            {
                if (_CraneMode == CraneMode.Side)
                {
                    _Crane.MoveLeft(_CraneComponent.MovementRoot);
                }
                else
                {
                    _Crane.MoveBackward(_CraneComponent.MovementRoot);
                }
            }

            if (_GameInput.CraneHorizontal > 0)
            {
                if (_CraneMode == CraneMode.Side)
                {
                    _Crane.MoveRight(_CraneComponent.MovementRoot);
                }
                else
                {
                    _Crane.MoveForward(_CraneComponent.MovementRoot);
                }
            }

            if (_GameInput.CraneMoveUpButton)
            {
                _Crane.MoveUp(_CraneComponent.MovementRoot);
            }

            if (_GameInput.CraneMoveDownButton)
            {
                _Crane.MoveDown(_CraneComponent.MovementRoot);
            }

            if (_GameInput.CraneExitButtonDown)
            {
                _OnExitCrane?.Invoke();
            }

            // Passing the current mode flips it; the camera is stepped alongside so view and
            // mapping change together.
            if (_GameInput.CraneSwitchCameraButtonDown)
            {
                SwitchCraneMode(_CraneMode);
                _CameraManagerEventHandler.NextCamera();
            }

            if (_GameInput.CraneUseButtonDown)
            {
                _Crane.Pick();
            }
        }

        private void HeightLimit()
        {
            Debug.Log("Height limit achieved!");
        }

        private void RadiusLimit()
        {
            Debug.Log("Radius limit achieved!");
        }

        private void StartMoving()
        {
            Debug.Log("Started moving.");
        }
        
        private void StopMoving()
        {
            Debug.Log("Stopped moving.");
        }

        private void Collided(Collider collider)
        {
            Debug.Log($"Collided with {collider.name}");
        }
    }
}
