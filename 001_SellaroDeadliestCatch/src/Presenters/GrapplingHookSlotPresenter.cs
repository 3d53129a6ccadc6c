/*
 * Handles interaction with a grappling hook slot. The main use starts the crab pot pulling
 * minigame or stores a held hook, the alternative use takes the hook out, and the prompt text
 * follows the slot and hand state. Every branch depends on two facts: whether the slot holds a
 * hook and whether the player's hand holds anything. When both are true, neither use does
 * anything, so focus deactivates the extensions and the prompt is empty.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Facade;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling;
using Sellaro.DeadliestCatch.GameData.Notifications;
using Sellaro.DeadliestCatch.GameData.Shared;
using Rewired;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class GrapplingHookSlotPresenter : PresenterBehaviour
    {
        #region Internal

        [SerializeField] [BoxGroup("Action Texts")]
        private ActionText _TakeHookActionText;

        [SerializeField] [BoxGroup("Action Texts")]
        private ActionText _PutAwayHookActionText;

        [SerializeField] [BoxGroup("Action Texts")]
        private ActionText _NoHookActionText;

        [SerializeField] [BoxGroup("Action Texts")]
        private ActionText _StartMinigameActionText;

        [SerializeField] [BoxGroup("Notifications")]
        private Notification _CantPutItHereNotification;

        [SerializeField] [BoxGroup("Notifications")]
        private Notification _ActionUnavailableNotification;

        #endregion

        #region External

        [Inject] private GrapplingHookSlot _Slot;
        [Inject, UsedImplicitly] private PlayerInteractionHand _PlayerHand;
        [Inject, UsedImplicitly] private GameFacade _GameFacade;

        #endregion

        /// <inheritdoc />
        public override void OnFocusIn()
        {
            // Extensions are deactivated only when the slot has a hook and the hand is full. Every
            // other combination activates them.
            foreach (var extension in _Extensions)
            {
                if (_Slot.ContainsGrapplingHook && _PlayerHand.CurrentItem != null)
                {
                    extension.Deactivate();
                }
                else
                {
                    extension.Activate();
                }
            }

            ShowAvailableAction();
        }

        /// <inheritdoc />
        public override void OnUse(Rewired.Player player)
        {
            if (_PlayerHand.CurrentItem == null)
            {
                // With an empty hand and a hook in the slot, the minigame starts with the hand and
                // the Rewired player, and focus is released. An empty hand with no hook does
                // nothing.
                if (_Slot.ContainsGrapplingHook)
                {
                    _Slot.StartMinigame(_PlayerHand, player);
                    OnFocusOut();

                    return;
                }
            }

            if (_PlayerHand.CurrentItem != null)
            {
                if (!_Slot.ContainsGrapplingHook)
                {
                    // Only an item of type GrapplingHook can be stored, and the prompt is
                    // refreshed afterwards. Any other held item triggers the can't-put-it-here
                    // notification.
                    if (_PlayerHand.CurrentItem.Type == EntityType.GrapplingHook)
                    {
                        _Slot.PutAwayGrapplingHook(_PlayerHand);
                        ShowAvailableAction();
                    }
                    else
                    {
                        SendNotification(_CantPutItHereNotification);
                    }
                }
            }
        }

        /// <inheritdoc />
        public override void OnAlternativeUse(Rewired.Player player)
        {
            if (_PlayerHand.CurrentItem == null)
            {
                if (_Slot.ContainsGrapplingHook)
                {
                    // Taking the hook is blocked during the tutorial with an action-unavailable
                    // notification.
                    if (_GameFacade.IsTutorial)
                    {
                        SendNotification(_ActionUnavailableNotification);
                    }
                    else
                    {
                        _Slot.TakeGrapplingHook(_PlayerHand);
                        ShowAvailableAction();
                    }
                }
            }
        }

        /// <inheritdoc />
        protected override string EvaluateAvailableAction() => GetActionText();

        /// <summary>
        /// No hook with any held item gives the put-away prompt. No hook with an empty hand gives
        /// the no-hook text, with no button prefix. A hook with an empty hand lists both actions
        /// separated by a comma. A hook with a held item gives an empty string.
        /// </summary>
        private string GetActionText()
        {
            if (!_Slot.ContainsGrapplingHook)
            {
                if (_PlayerHand.CurrentItem != null)
                {
                    return _GameFacade.ActionButtonString + _PutAwayHookActionText.StringVariable;
                }

                return _NoHookActionText.StringVariable;
            }

            if (_PlayerHand.CurrentItem == null)
            {
                return _GameFacade.ActionButtonString + _StartMinigameActionText.StringVariable + ", "
                                                                                                     + _GameFacade
                                                                                                         .AltenativeActionButtonString
                                                                                                     + _TakeHookActionText
                                                                                                         .StringVariable;
            }

            return string.Empty;
        }
    }
}
