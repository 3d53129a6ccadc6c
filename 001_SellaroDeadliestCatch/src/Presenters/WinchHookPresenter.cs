/*
 * Handles the winch hook. Use with a player picks the hook up when the hand is empty and the hook
 * is not held, and only logs whether something is attached. The parameterless use detaches
 * whatever the hook holds, or logs and returns when it holds nothing. Attach state is read through
 * the hook's IWinchAttacher view.
 */
using I2.Loc;
using Sellaro.Core;
using Sellaro.DeadliestCatch.GameData.Shared;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Facade;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using JetBrains.Annotations;
using Rewired;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    [RequireComponent(typeof(WinchHookComponent))]
    public sealed class WinchHookPresenter : PresenterBehaviour
    {
        [SerializeField] private ActionText _ActionText;

        [Inject, UsedImplicitly] private PlayerInteractionHand _PlayerHand;
        [Inject, UsedImplicitly] private GameFacade _GameFacade;

        [Inject] private WinchHook _WinchHook;

        /// <summary>
        /// Exposes the same injected hook through its IWinchAttacher interface.
        /// </summary>
        private IWinchAttacher _Attacher => _WinchHook;

        public override void OnUse()
        {
            // Guard: with nothing attached, TryDetach is never called.
            if (!_Attacher.IsUsed)
            {
                Debug.Log("You have nothing to detach from Winch Hook.");
                return;
            }
            
            _Attacher.TryDetach();
        }

        public override void OnUse(Player player)
        {
            Debug.Log("Using Winch Hook.");
            if (_PlayerHand.CurrentItem == null && !((IPickableItem) _WinchHook).IsInHand)
                _PlayerHand.Grab(_WinchHook);

            // Only logs; this overload never detaches an attached item.
            if (_Attacher.IsUsed)
            {
                Debug.Log("Item is attached.");
            }
        }
        
        public override void OnFocusIn()
        {
            // Focus is skipped only when the hand holds an item whose type is NONE. An empty hand
            // or any typed item continues to the base behaviour.
            if (!_GameFacade.IsHandEmpty() && _PlayerHand.CurrentItem.Type == EntityType.NONE)
                return;

            base.OnFocusIn();
        }

        protected override string EvaluateAvailableAction()
        {
            // A missing ActionText falls back to the localized generic "use" term.
            return _GameFacade.ActionButtonString + (_ActionText == null ? LocalizationManager.GetTranslation("TOOLTIPS/TO_USE") : _ActionText.StringVariable);
        }
    }
}
