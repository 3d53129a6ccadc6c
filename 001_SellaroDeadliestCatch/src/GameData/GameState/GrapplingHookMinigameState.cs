/*
 * Game state asset for the grappling hook minigame. Entering and exiting each swap the input maps
 * to the matching inspector list. Unless preserveCamera is true, each also switches CameraManager
 * to the matching camera group. The cursor and time scale are left alone.
 */
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Gameplay.GameState;
using Sellaro.DeadliestCatch.Systems.CameraManager;
using Sellaro.DeadliestCatch.Systems.Input;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.GameData.GameState
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Game State/States/GrapplingHookMinigameState")]
    internal sealed class GrapplingHookMinigameState : BaseGameState
    {
        public override GameStates GameState => GameStates.GrapplingHookMinigame;

        // Private Variables ---------------------------

        [BoxGroup("On Enter")]
        [SerializeField]
        private CameraManager.CameraGroupType _EnterCameraManagerGroup;
        
        [BoxGroup("On Enter")]
        [SerializeField]
        private List<GameInputCategory> _EnterGameInputCategories = new List<GameInputCategory>();
        
        /// <summary>
        /// Camera group applied on exit. It is skipped when ExitState gets preserveCamera true.
        /// </summary>
        [BoxGroup("On Exit")]
        [SerializeField]
        private CameraManager.CameraGroupType _ExitCameraManagerGroup;

        [BoxGroup("On Exit")]
        [SerializeField]
        private List<GameInputCategory> _ExitGameInputCategories = new List<GameInputCategory>();

        // Inject Variables ----------------------------

        [Inject] private GameInput _GameInput;
        [Inject] private CameraManager _CameraManager;

        // Public Methods ------------------------------

        public override void EnterState(bool preserveCamera = false)
        {
            _GameInput.SetMaps(_EnterGameInputCategories);

            // With preserveCamera true, the current camera group carries over into this state; the
            // input maps are still switched.
            if (!preserveCamera)
            {
                _CameraManager.SetCurrentCameraGroup(_EnterCameraManagerGroup);    
            }
        }

        public override void ExitState(bool preserveCamera = false)
        {
            _GameInput.SetMaps(_ExitGameInputCategories);

            // Exit mirrors enter: preserveCamera true keeps the camera group, otherwise the 'On
            // Exit' group is applied.
            if (!preserveCamera)
            {
                _CameraManager.SetCurrentCameraGroup(_ExitCameraManagerGroup);
            }
        }
    }
}
