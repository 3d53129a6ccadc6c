/*
 * On entry this state switches input to its enter categories, pauses game time and frees the mouse
 * cursor. On exit it applies its exit categories, resumes time and locks and hides the cursor
 * again. Both services arrive by field injection, so the asset must be injected before either hook
 * runs.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.GameState;
using Sellaro.DeadliestCatch.Systems.Input;
using Sellaro.DeadliestCatch.Systems.TimeScale;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.GameState
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Game State/States/ManualState")]
    public sealed class ManualState : BaseGameState
    {
        [Inject, UsedImplicitly]
        private GameInput _GameInput;
        
        [Inject, UsedImplicitly]
        private GameTimeScale _GameTimeScale;

        [SerializeField]
        [BoxGroup("On Enter")]
        private List<GameInputCategory> _EnterGameInputCategories = new List<GameInputCategory>();
        [SerializeField]
        [BoxGroup("On Exit")]
        private List<GameInputCategory> _ExitGameInputCategories = new List<GameInputCategory>();
        
        
        public override GameStates GameState => GameStates.ManualState;
        

        public override void EnterState(bool preserveCamera = false)
        {
            _GameInput.SetMaps(_EnterGameInputCategories);
            // Paired with the Resume(true) call in ExitState.
            _GameTimeScale.Pause(true);
            // CursorLockMode.None lets the pointer move freely, while ExitState sets Locked, which
            // keeps it centred in the game window.
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }
        public override void ExitState(bool preserveCamera = false)
        {
            _GameInput.SetMaps(_ExitGameInputCategories);
            _GameTimeScale.Resume(true);
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }
    }
}
