/*
 * Each frame, the sorting-crab flashlight input calls Use on the serialized
 * FlashlightSortingTable. While enabled, the presenter listens for GameInput category changes. On
 * a change that leaves the ModellingTable category inactive, it calls Use again on a table that
 * reports IsEnabled.
 */
using Sellaro.DeadliestCatch.Gameplay.Flashlight;
using Sellaro.DeadliestCatch.Systems.Input;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class FlashlightSortingTablePresenter : MonoBehaviour
    {
        [SerializeField]
        FlashlightSortingTable _FlashlightSortingTable;

        [Inject]
        GameInput _GameInput;

        #region UnityMethods

        void Update()
        {
            if (_GameInput.SortingCrabFlashlight)
            {
                _FlashlightSortingTable.Use();
            }
        }

        void OnEnable()
        {
            _GameInput.OnCategoryChange += OnCategoryChange;
        }

        void OnDisable()
        {
            _GameInput.OnCategoryChange -= OnCategoryChange;
        }

        #endregion

        /// <summary>
        /// While ModellingTable controls are active the table flashlight is left as it is.
        /// </summary>
        void OnCategoryChange()
        {
            if (_GameInput.IsCategoryActive(ActionCategory.ModellingTable))
            {
                return;
            }

            if (_FlashlightSortingTable.IsEnabled)
            {
                _FlashlightSortingTable.Use();
            }
        }
    }
}
