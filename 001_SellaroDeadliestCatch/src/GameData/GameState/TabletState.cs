/*
 * Tablet game state asset. Entering swaps input maps and replaces Cinemachine's global input-axis
 * delegate with one that always returns zero, then frees the cursor. Exiting swaps to the exit
 * maps, puts the saved delegate back and locks and hides the cursor.
 */
using System.Collections.Generic;
using Cinemachine;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.GameState;
using Sellaro.DeadliestCatch.Systems.Input;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.GameData.GameState
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Game State/States/Tablet")]
    public sealed class TabletState : BaseGameState
    {
        public override GameStates GameState => GameStates.TabletState;

        // Inject Variables ----------------------------

        [Inject, UsedImplicitly] private GameInput _GameInput;

        // Serialized Variables ------------------------

        [BoxGroup("On Enter")]
        [SerializeField]
        private List<GameInputCategory> _EnterGameInputCategories = new List<GameInputCategory>();

        [BoxGroup("On Exit")]
        [SerializeField]
        private List<GameInputCategory> _ExitGameInputCategories = new List<GameInputCategory>();

        // Private Variables ---------------------------

        private CinemachineCore.AxisInputDelegate _AxisInputDelegate;
        
        // Public Methods ------------------------------

        public override void EnterState(bool preserveCamera = false)
        {
            _GameInput.SetMaps(_EnterGameInputCategories);

            // The current delegate must be saved before it is replaced, otherwise ExitState would
            // have nothing to restore.
            _AxisInputDelegate = CinemachineCore.GetInputAxis;
            CinemachineCore.GetInputAxis = GetAxisCustom;
            
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }

        public override void ExitState(bool preserveCamera = false)
        {
            _GameInput.SetMaps(_ExitGameInputCategories);
            CinemachineCore.GetInputAxis = _AxisInputDelegate;
     
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }

        /// <summary>
        /// Returns 0 for any axis name, so Cinemachine cameras that read input through
        /// CinemachineCore get no axis movement while this state is active.
        /// </summary>
        public float GetAxisCustom(string axisName)
        {
            return 0f;
        }
    }
}
