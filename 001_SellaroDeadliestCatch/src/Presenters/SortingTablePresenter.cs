/*
 * Handles the sorting table itself. An empty-handed use enters crab sorting, a long use with a
 * suitable repair tool repairs the table, and the prompt switches between sorting and repair text
 * depending on whether the hand is empty. _CrabSortingIsActive is set when sorting is entered and
 * cleared by the table's SortingEnded event; while it is set, the presenter is inactive for an
 * empty-handed player. The UnityEvents let scene objects react to entering and leaving sorting.
 */
using JetBrains.Annotations;
using Sellaro.Core;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Events;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    [RequireComponent(typeof(SortingTable))]
    public sealed class SortingTablePresenter : PresenterBehaviour
    {
        [SerializeField]
        private GameData.Shared.ActionText _ActionText;

        [SerializeField]
        private GameData.Shared.ActionText _RepairActionText;

        [SerializeField, BoxGroup("Notifications")]
        private GameData.Notifications.Notification _MoveTableBackwardNotification;

        public UnityEvent OnEnterCrabSorting;
        public UnityEvent OnExitCrabSorting;

        [Inject, UsedImplicitly]
        private Gameplay.Interaction.PlayerInteractionHand _PlayerHand;

        [Inject, UsedImplicitly]
        private SortingTable _SortingTable;

        [Inject, UsedImplicitly]
        private Gameplay.Facade.GameFacade _GameFacade;

        [Inject, UsedImplicitly]
        private RepairableToolEvents _RepairableToolEvents;

        private SortingTableComponent _SortingTableComponent;

        /// <summary>
        /// True from EnterCrabSortingState until SortingEnded fires; it decides interactability
        /// when the hand is empty.
        /// </summary>
        private bool _CrabSortingIsActive;

        public override bool IsBlocking => false;

        public override void OnFocusIn()
        {
            foreach (var extension in _Extensions)
            {
                if (extension is DescriptionExtension)
                {
                    extension.Activate();
                }
                else if (IsInteractable())
                {
                    extension.Activate();
                }
            }

            ShowAvailableAction();
        }

        public override void OnUse(Rewired.Player player)
        {
            if (_PlayerHand.CurrentItem == null)
            {
                // Sorting can only start while the table is not in the Open state and not busy;
                // otherwise the player is shown the move-table-backward notification.
                if (_SortingTableComponent.State != SortingTable.SortingTableState.Open
                    && !_SortingTableComponent.IsBusy)
                {
                    EnterCrabSortingState();
                }
                else
                {
                    SendNotification(_MoveTableBackwardNotification);
                }
            }
        }

        public override void OnLongUse(Rewired.Player player)
        {
            if (IsInteractable())
            {
                // With an empty hand IsInteractable can still be true, so this cast may yield
                // null; Validate then returns false and no repair is attempted.
                var tool = (IRepairTool)_PlayerHand.CurrentItem;
                if (Validate(tool))
                {
                    tool.Repair(_SortingTable);
                    _RepairableToolEvents.InvokeOnToolRepair(_SortingTable);
                }
            }
            else
            {
                OnFocusOut();
            }
        }

        [UsedImplicitly, UsedInInspector]
        public void EnterCrabSortingState()
        {
            // Can also be triggered from inspector events, which bypasses the State and IsBusy
            // checks made in OnUse.
            OnEnterCrabSorting?.Invoke();
            _CrabSortingIsActive = true;
        }

        private void Awake()
        {
            _SortingTableComponent = GetComponent<SortingTableComponent>();
        }

        private void OnEnable()
        {
            // The handler is subscribed only while enabled, so a SortingEnded raised while this
            // component is disabled leaves _CrabSortingIsActive set.
            _SortingTable.SortingEnded += ExitCrabSorting;
        }

        private void OnDisable()
        {
            _SortingTable.SortingEnded -= ExitCrabSorting;
        }

        /// <summary>
        /// For example, the presenter reports itself inactive during sorting with an empty hand, or
        /// while the hand holds an item that is not a repair tool.
        /// </summary>
        protected override bool _IsPresenterActive => IsInteractable();

        protected override string EvaluateAvailableAction()
        {
            return GetActionString();
        }

        private void ExitCrabSorting(object sender, SortingTable.SortingEndedArgs sortingEndedArgs)
        {
            OnExitCrabSorting?.Invoke();
            _CrabSortingIsActive = false;
        }

        private bool Validate(IRepairTool repairTool)
        {
            // Full durability, within float tolerance of 1.0, means there is nothing to repair.
            if (Mathf.Approximately(((IDurableEquipment)_SortingTable).Durability, 1.0f))
            {
                return false;
            }

            if (repairTool == null)
            {
                return false;
            }

            return true;
        }

        private bool IsInteractable()
        {
            if (!_ActiveByStory)
            {
                return false;
            }

            if (_PlayerHand.CurrentItem == null)
            {
                // An empty hand counts as interactable only outside of sorting.
                return !_CrabSortingIsActive;
            }

            var handItem = _PlayerHand.CurrentItem as IRepairTool;
            var repairTool = handItem;
            if (handItem != null && repairTool.IsAbleToRepair(_SortingTable))
            {
                return true;
            }

            return false;
        }

        private string GetActionString()
        {
            // Any held item switches the prompt to the repair text; an empty hand gets the sorting
            // text.
            var actionString = _PlayerHand.CurrentItem == null ? _ActionText.StringVariable : _RepairActionText.StringVariable;
            return _GameFacade.ActionButtonString + actionString;
        }
    }
}
