/*
 * Dutch Harbor game state asset. On enter it applies the 'On Enter' input categories and frees the
 * cursor. On exit it applies the 'On Exit' categories and locks and hides the cursor again. The
 * camera is left alone whatever preserveCamera is.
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
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Game State/States/Dutch Harbor")]
    internal sealed class DutchHarborState : BaseGameState
    {
        public override GameStates GameState => GameStates.DutchHarbor;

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
            _GameInput.SetMaps(_EnterGameInputCategories);

            // CursorLockMode.None lets the pointer move freely, and visible true draws it, so the
            // mouse can be used while in this state.
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }

        public override void ExitState(bool preserveCamera = false)
        {
            _GameInput.SetMaps(_ExitGameInputCategories);

            // Locked keeps the pointer at the window centre, and with visible false this undoes
            // both EnterState cursor settings.
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }
    }
}
