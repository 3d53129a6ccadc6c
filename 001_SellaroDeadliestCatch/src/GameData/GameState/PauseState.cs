/*
 * Pause game state asset. Entering applies the 'On Enter' input categories, pauses game time and
 * frees the cursor. Exiting applies the 'On Exit' categories, resumes time and locks and hides the
 * cursor. The camera is never touched. CraneSteeringState checks for Pause as the previous state
 * and then skips its own camera switch.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.GameState;
using Sellaro.DeadliestCatch.Systems.Input;
using Sellaro.DeadliestCatch.Systems.TimeScale;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.GameData.GameState
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Game State/States/Pause")]
    public sealed class PauseState : BaseGameState
    {
        public override GameStates GameState => GameStates.Pause;

        // Inject Variables ----------------------------

        [Inject, UsedImplicitly] private GameInput _GameInput;
        [Inject, UsedImplicitly] private GameTimeScale _GameTimeScale;

        // Serialized Variables ------------------------

        [BoxGroup("On Enter")]
        [SerializeField]
        private List<GameInputCategory> _EnterGameInputCategories = new List<GameInputCategory>();

        [BoxGroup("On Exit")]
        [SerializeField]
        private List<GameInputCategory> _ExitGameInputCategories = new List<GameInputCategory>();
        
        // Public Methods ------------------------------

        public override void EnterState(bool preserveCamera = false)
        {
            _GameInput.SetMaps(_EnterGameInputCategories);
            // Game time stays paused until ExitState calls Resume.
            _GameTimeScale.Pause();
            
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }

        public override void ExitState(bool preserveCamera = false)
        {
            // Uses the exit map list on exit.
            _GameInput.SetMaps(_ExitGameInputCategories);
            // Resume is called on every exit, undoing the Pause from EnterState.
            _GameTimeScale.Resume();
            
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }
    }
}
