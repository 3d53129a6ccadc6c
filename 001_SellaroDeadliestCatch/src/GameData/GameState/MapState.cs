/*
 * Map game state asset. Entering applies the 'On Enter' input categories, pauses game time through
 * GameTimeScale and frees the cursor. Exiting applies the 'On Exit' categories, resumes game time
 * and locks and hides the cursor. Its steps are the same as PauseState's. The two differ only in
 * their GameStates value, menu path and configured lists.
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
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Game State/States/MapState")]
    public class MapState : BaseGameState
    {
        public override GameStates GameState => GameStates.MapState;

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
            // Paired with the Resume in ExitState, so game time stays paused for as long as this
            // state is active.
            _GameTimeScale.Pause();
            
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }

        public override void ExitState(bool preserveCamera = false)
        {
            // Uses the exit map list on exit.
            _GameInput.SetMaps(_ExitGameInputCategories);
            // Resumes the game time paused in EnterState; this is called on every exit.
            _GameTimeScale.Resume();
            
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }
    }
}
