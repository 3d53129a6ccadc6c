/*
 * Game state asset for crab sorting. On enter it swaps input maps, moves the camera to the
 * configured group unless preserveCamera is set, starts sorting on the injected SortingTable and
 * shows a custom, unlocked cursor. On exit it restores the default cursor, applies the exit maps
 * and camera group, then locks and hides the cursor.
 */
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;
using Sellaro.DeadliestCatch.Gameplay.GameState;
using Sellaro.DeadliestCatch.Systems.CameraManager;
using Sellaro.DeadliestCatch.Systems.Input;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.GameData.GameState
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Game State/States/Crab Sorting")]
    public sealed class CrabSortingState : BaseGameState
    {
        public override GameStates GameState => GameStates.CrabSorting;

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

        /// <summary>
        /// Cursor image shown while sorting. Its hotspot is the image's top-left corner because
        /// Vector2.zero is passed.
        /// </summary>
        [SerializeField]
        private Texture2D _Cursor;

        // Inject Variables ----------------------------

        [Inject] private GameInput _GameInput;
        [Inject] private CameraManager _CameraManager;
        [Inject] private SortingTable _SortingTable;

        // Public Methods ------------------------------

        public override void EnterState(bool preserveCamera = false)
        {
            _GameInput.SetMaps(_EnterGameInputCategories);

            // When preserveCamera is true the camera group stays as it is; input maps and sorting
            // start still apply.
            if (!preserveCamera)
            {
                _CameraManager.SetCurrentCameraGroup(_EnterCameraManagerGroup);    
            }
            
            _SortingTable.InvokeTriggerSortingStart();
            // Sets the custom image, then unlocks and shows the system cursor; ExitState reverses
            // all three settings.
            Cursor.SetCursor(_Cursor, Vector2.zero, CursorMode.Auto);
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }

        public override void ExitState(bool preserveCamera = false)
        {
            // Passing null restores the system default cursor image.
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
            _GameInput.SetMaps(_ExitGameInputCategories);

            if (!preserveCamera)
            {
                _CameraManager.SetCurrentCameraGroup(_ExitCameraManagerGroup);
            }
            
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }
    }
}
