/*
 * Main menu game state asset. On enter it applies the 'On Enter' input categories and shows a free
 * cursor. On exit it applies the 'On Exit' categories and locks and hides the cursor. The state
 * does not touch the camera.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.GameState;
using Sellaro.DeadliestCatch.Systems.Input;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.GameData.GameState
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Game State/States/Main Menu")]
    internal sealed class MainMenuState : BaseGameState
    {
        public override GameStates GameState => GameStates.MainMenu;

        // Inject Variables ----------------------------

        [Inject, UsedImplicitly] private GameInput _GameInput;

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
            // SetMaps receives the inspector list as it is, so an empty list is passed when no
            // categories are configured.
            _GameInput.SetMaps(_EnterGameInputCategories);
            
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }

        public override void ExitState(bool preserveCamera = false)
        {
            _GameInput.SetMaps(_ExitGameInputCategories);
            
            // The cursor is left locked and hidden, so the next state must set it again if it
            // needs a visible pointer.
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }
    }
}
