/*
 * Game state asset for steering the crane. Entering swaps input maps, switches the camera group
 * unless the previous state was Pause or preserveCamera is set, and signals SetActiveLauncherGhost
 * with Active true. Exiting swaps to the exit maps, switches the camera unless preserveCamera is
 * set, and signals Active false.
 */
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.GameState;
using static Sellaro.DeadliestCatch.Gameplay.LauncherGhost;
using Sellaro.DeadliestCatch.Systems.CameraManager;
using Sellaro.DeadliestCatch.Systems.Input;
using Sellaro.Messages;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.GameData.GameState
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Game State/States/CraneSteeringState")]
    public sealed class CraneSteeringState : BaseGameState
    {
        public override GameStates GameState => GameStates.CraneSteering;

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
        [Inject] private CameraManager _CameraManager;
        [Inject] private Crane _Crane;
        /// <summary>
        /// Read only for PreviousState, to tell a return from Pause apart from any other entry.
        /// </summary>
        [Inject] private GameStateManager _GameStateManager;

        // Public Methods ------------------------------

        public override void EnterState(bool preserveCamera = false)
        {
            _GameInput.SetMaps(_EnterGameInputCategories);

            // A return from Pause skips the camera switch even when preserveCamera is false.
            // Example: with PreviousState Pause and preserveCamera false the condition is false
            // and the camera group is left alone. PauseState's own methods never change the
            // camera.
            if (_GameStateManager.PreviousState != GameStates.Pause && !preserveCamera)
            {
                _CameraManager.SetCurrentCameraGroup(_EnterCameraManagerGroup);    
            }

            // Sent through MessageDispatcher with this asset as the sender. ExitState sends the
            // matching message with Active false.
            MessageDispatcher.Signal(new SetActiveLauncherGhost { Active = true }, this);
        }

        public override void ExitState(bool preserveCamera = false)
        {
            _GameInput.SetMaps(_ExitGameInputCategories);

            if (!preserveCamera)
            {
                _CameraManager.SetCurrentCameraGroup(_ExitCameraManagerGroup);
            }

            MessageDispatcher.Signal(new SetActiveLauncherGhost { Active = false }, this);
        }
    }
}
