/*
 * Game state asset for steering the vessel. Entering swaps input maps, switches the camera group
 * unless preserveCamera is true, then sets SteeringEnabled on the injected Vessel. Exiting does
 * the same with the 'On Exit' settings and clears SteeringEnabled. The cursor is left alone.
 */
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Gameplay.GameState;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using Sellaro.DeadliestCatch.Systems.CameraManager;
using Sellaro.DeadliestCatch.Systems.Input;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.GameData.GameState
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Game State/States/Ship Steering")]
    internal sealed class VesselSteeringState : BaseGameState
    {
        public override GameStates GameState => GameStates.ShipSteering;

        // Private Variables ---------------------------

        [BoxGroup("On Enter")]
        [SerializeField]
        private CameraManager.CameraGroupType _EnterCameraManagerGroup;
        
        [BoxGroup("On Enter")]
        [SerializeField]
        private List<GameInputCategory> _EnterGameInputCategories = new List<GameInputCategory>();
        
        [BoxGroup("On Exit")]
        [SerializeField]
        private CameraManager.CameraGroupType _ExitCameraManagerGroup;

        [BoxGroup("On Exit")]
        [SerializeField]
        private List<GameInputCategory> _ExitGameInputCategories = new List<GameInputCategory>();

        // Inject Variables ----------------------------

        [Inject] private GameInput _GameInput;
        /// <summary>
        /// Used only when preserveCamera is false.
        /// </summary>
        [Inject] private CameraManager _CameraManager;
        /// <summary>
        /// Vessel whose SteeringEnabled flag this state turns on in EnterState and off in
        /// ExitState.
        /// </summary>
        [Inject] private Vessel _Vessel;

        // Public Methods ------------------------------

        public override void EnterState(bool preserveCamera = false)
        {
            _GameInput.SetMaps(_EnterGameInputCategories);
            
            // With preserveCamera true the current camera group is kept, but steering is enabled
            // either way.
            if (!preserveCamera)
            {
                _CameraManager.SetCurrentCameraGroup(_EnterCameraManagerGroup); 
            }
            
            _Vessel.SteeringEnabled = true;
        }

        public override void ExitState(bool preserveCamera = false)
        {
            _GameInput.SetMaps(_ExitGameInputCategories);

            if (!preserveCamera)
            {
                _CameraManager.SetCurrentCameraGroup(_ExitCameraManagerGroup);
            }
            
            // Steering is disabled whatever preserveCamera is.
            _Vessel.SteeringEnabled = false;
        }
    }
}
