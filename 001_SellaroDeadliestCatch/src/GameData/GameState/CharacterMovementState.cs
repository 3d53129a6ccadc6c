/*
 * Game state asset for character movement. Entering and leaving only switch the active input maps
 * through the injected GameInput, using the category lists set in the inspector. The state does
 * not touch the camera or cursor, so preserveCamera has no effect here.
 */
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Gameplay.GameState;
using Sellaro.DeadliestCatch.Systems.Input;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.GameData.GameState
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Game State/States/Character Movement")]
    internal sealed class CharacterMovementState : BaseGameState
    {
        public override GameStates GameState => GameStates.CharacterMovement;

        // Inject Variables ----------------------------

        [Inject] private GameInput _GameInput;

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
            // Applies the 'On Enter' categories. The list starts empty, so an unconfigured asset
            // passes an empty list to SetMaps.
            _GameInput.SetMaps(_EnterGameInputCategories); 
        }

        public override void ExitState(bool preserveCamera = false)
        {
            _GameInput.SetMaps(_ExitGameInputCategories);
        }
    }
}
