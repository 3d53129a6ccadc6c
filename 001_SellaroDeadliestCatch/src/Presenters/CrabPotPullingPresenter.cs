/*
 * Starts the crab pot pulling mini-game when the player uses this object with a usable grappling
 * hook, and cleans up when it ends. OnUse checks, in order, that the mini-game is not locked, the
 * coiler is idle, a grappling hook is held and its durability is above zero. Only then does it
 * create an activator, subscribe to the throw event and open the mini-game. The close handler
 * hands the outcome to that activator and drops both the activator and the throw subscription. The
 * collider is enabled while a hook is grabbed and disabled when one is dropped.
 */
using I2.Loc;
using Sellaro.DeadliestCatch.GameData.Notifications;
using Sellaro.DeadliestCatch.GameData.Shared;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Facade;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling;
using Rewired;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class CrabPotPullingPresenter : PresenterBehaviour
    {
        [SerializeField] private Collider _Collider;
        [SerializeField] private ActionText _ActionText;
        [SerializeField] private Notification _DamagedHookNotification;

        [Inject] private readonly PlayerInteractionHand _PlayerHand;
        [Inject] private readonly GameFacade _GameFacade;
        [Inject] private readonly CrabPotPullingFacade _MiniGame;
        [Inject] private readonly GrapplingHookSlot _Slot;
        /// <summary>
        /// Optional injection leaves this null when no binding exists, so it is checked before use.
        /// </summary>
        [Inject(Optional = true)] private readonly UsageDeterioration _UsageDeterioration;
        [Inject] private readonly Coiler _Coiler;

        /// <summary>
        /// Non-null only between a successful OnUse and the mini-game closing; the throw and close
        /// handlers use it as the marker of a session started here.
        /// </summary>
        private CrabPotPullingActivator _Activator;

        #region Overrides of PresenterBehaviour

        public override void OnUse(Player player)
        {
            if (_MiniGame.IsLocked)
            {
                return;
            }

            // Coil should not be deployed
            if (_Coiler.WorldState != Coiler.WorldStateEnum.Idle)
            {
                return;
            }

            // Player should have a grappling hook in his hand
            if (_PlayerHand.CurrentItem == null ||
                _PlayerHand.CurrentItem.Type != EntityType.GrapplingHook)
            {
                return;
            }

            // Grappling hook needs to be in condition
            if (_PlayerHand.CurrentItem is IDeteriorable deterioration && deterioration.Durability <= 0f)
            {
                // A worn-out hook shows the inspector notification instead of opening the game;
                // SendNotification ignores a null or empty notification.
                SendNotification(_DamagedHookNotification);
                return;
            }

            _Activator = new CrabPotPullingActivator(_Collider, _PlayerHand);
            _Activator.OnMiniGameOpen();
            // Subscribed per session and removed in OnMiniGameClosed, so throws are counted only
            // while this presenter's session is open.
            _MiniGame.ThrowCompleted += OnThrowCompleted;
            _MiniGame.Open(true);
        }

        #endregion

        #region Unity Lifecycle

        /// <summary>
        /// Paired with OnDisable so that a disabled presenter receives no mini-game or hand events.
        /// </summary>
        private void OnEnable()
        {
            _MiniGame.MiniGameClose += OnMiniGameClosed;
            _MiniGame.CatchingEnded += OnMiniGameCatchingEnded;
            _PlayerHand.ItemGrabbed += OnPlayerHandGrabItem;
            _PlayerHand.ItemDropped += OnPlayerHandDropItem;
        }

        private void OnDisable()
        {
            _MiniGame.MiniGameClose -= OnMiniGameClosed;
            _MiniGame.CatchingEnded -= OnMiniGameCatchingEnded;
            _PlayerHand.ItemGrabbed -= OnPlayerHandGrabItem;
            _PlayerHand.ItemDropped -= OnPlayerHandDropItem;
        }

        #endregion

        #region Overrides of PresenterBehaviour

        protected override string EvaluateAvailableAction()
        {
            if (_PlayerHand.CurrentItem == null || _PlayerHand.CurrentItem.Type != EntityType.GrapplingHook)
            {
                return string.Empty;
            }

            return _GameFacade.ActionButtonString +
                   (_ActionText == null ? LocalizationManager.GetTranslation("TOOLTIPS/TO_USE") : _ActionText.StringVariable);
        }

        #endregion

        #region Event Handlers

        private void OnMiniGameClosed(object sender, CrabPotPullingController.OnCloseArgs args)
        {
            if (_Activator == null)
            {
                // Reached when a close arrives with no session opened by this presenter's OnUse.
                Debug.LogWarning("Mini Game was closed but the activator is null");
                return;
            }

            _Activator.OnMiniGameClosed(args.HookRecovered);
            _Activator = null;
            _MiniGame.ThrowCompleted -= OnThrowCompleted;
        }

        private void OnMiniGameCatchingEnded(object sender, System.EventArgs args)
        {
            // If crewmen removed the grappling hook for themselves
            if (_PlayerHand.CurrentItem == null)
            {
                return;
            }

            // Returns a hook still in the hand to its slot once catching ends.
            _Slot.PutAwayGrapplingHook(_PlayerHand);
        }

        private void OnPlayerHandGrabItem(object sender, Interactions.ItemGrabbedArgs args)
        {
            if (args.Item.Type == EntityType.GrapplingHook)
            {
                _Collider.enabled = true;
            }
        }

        private void OnThrowCompleted(object sender, System.EventArgs args)
        {
            if (_Activator == null)
            {
                return;
            }

            // Each completed throw deteriorates the held hook once, if it is deteriorable and a
            // deterioration service is bound.
            if (_PlayerHand.CurrentItem is IDeteriorable deteriorable && _UsageDeterioration != null)
            {
                _UsageDeterioration.Deteriorate(deteriorable);
            }
        }

        private void OnPlayerHandDropItem(object sender, Interactions.ItemDroppedArgs args)
        {
            if (args.Item.Type == EntityType.GrapplingHook)
            {
                _Collider.enabled = false;
            }
        }

        #endregion
    }
}
