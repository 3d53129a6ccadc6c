/*
 * Each frame, a press of the player flashlight button calls Use on the serialized Flashlight.
 * While enabled, the presenter also listens for input category changes from the injected
 * GameInput. On a change that leaves neither the FishingPlayer nor the Winch category active, it
 * calls Use once more, but only if the flashlight reports IsEnabled.
 */
using Sellaro.DeadliestCatch.Gameplay.Flashlight;
using Sellaro.DeadliestCatch.Systems.Input;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class FlashlightPresenter : MonoBehaviour
    {
        [SerializeField]
        Flashlight _Flashlight;

        [Inject]
        GameInput _GameInput;

        #region UnityMethods

        void Update()
        {
            if (_GameInput.PlayerFlashlightButtonDown)
            {
                _Flashlight.Use();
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
        /// Either early return leaves the flashlight untouched, so it keeps its state while fishing
        /// or winch controls are active.
        /// </summary>
        void OnCategoryChange()
        {
            if (_GameInput.IsCategoryActive(ActionCategory.FishingPlayer))
            {
                return;
            }
            
            if (_GameInput.IsCategoryActive(ActionCategory.Winch))
            {
                return;
            }

            if (_Flashlight.IsEnabled)
            {
                _Flashlight.Use();
            }
        }
    }
}
