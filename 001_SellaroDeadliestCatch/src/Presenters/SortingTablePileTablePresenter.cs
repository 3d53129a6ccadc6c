/*
 * Makes one pile of the sorting table usable, good or bad as chosen in the inspector. An empty
 * hand takes a single crab from the pile, and a held crab container takes all of its crabs. The
 * box collider is re-evaluated on enable and whenever a crab is added or sorting starts or ends. A
 * prompt appears only when the pile has crabs and the hand is empty or holds a container.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.CrabContainer;
using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class SortingTablePileTablePresenter : PresenterBehaviour
    {
        [SerializeField]
        private SortingTable.Pile _Pile;

        [SerializeField]
        private GameData.Shared.ActionText _ActionText;

        [SerializeField]
        private SortingTableComponent _SortingTableComponent;

        [SerializeField]
        private BoxCollider _BoxCollider;

        [SerializeField]
        private HighlightingSystem.Highlighter _Highlighter;

        [Inject, UsedImplicitly]
        private Gameplay.Interaction.PlayerInteractionHand _PlayerHand;

        [Inject, UsedImplicitly]
        private SortingTable _SortingTable;

        [Inject, UsedImplicitly]
        private Gameplay.Facade.GameFacade _GameFacade;

        public override bool IsBlocking => false;

        public override void OnUse(Rewired.Player player)
        {
            // The crab count is read from the pile this presenter is set to; any value other than
            // Pile.Good reads the bad pile.
            var crabAmount = _Pile == SortingTable.Pile.Good ? _SortingTable.GoodPileCrabAmount : _SortingTable.BadPileCrabAmount;

            // With an empty hand and an empty pile, the else-if below also fails because
            // CurrentItem is null, so the use does nothing.
            if (_PlayerHand.CurrentItem == null && crabAmount != 0)
            {
                // During the tutorial, an empty hand cannot take crabs from the pile.
                if (!_GameFacade.IsTutorial)
                {
                    var crabComponent = _SortingTableComponent.GetSingleCrab(_Pile);
                    _PlayerHand.Grab(crabComponent.Entity);
                    // Taking a crab can empty the pile, so the collider and highlight are
                    // refreshed right after.
                    RefreshCollider();
                    _Highlighter.SetDirty();
                }
            }
            else if (_PlayerHand.CurrentItem?.Type == EntityType.CrabContainer)
            {
                _SortingTable.InvokeCrabContainerUsedOnCrabPile(_Pile);
                // The pile's crabs go into the held container; then the collider and highlight
                // update and CrabsRemovedFromTable is raised for listeners.
                _SortingTableComponent.MoveCrabsToContainer(_Pile, (Gameplay.CrabContainer.CrabContainer)_PlayerHand.CurrentItem);
                RefreshCollider();
                _Highlighter.SetDirty();
                _SortingTable.CrabsRemovedFromTable?.Invoke(this, new SortingTable.CrabsRemovedFromTableArgs());
            }
        }

        private void OnEnable()
        {
            _SortingTable.CrabAddedToPile += RefreshColliderDelegate;
            _SortingTable.SortingStarted += OnSortingStartedDelegate;
            _SortingTable.SortingEnded += OnSortingEndedDelegate;
            // Syncs the collider as soon as the component is enabled, instead of waiting for the
            // next table event.
            RefreshCollider();
        }

        private void OnDisable()
        {
            _SortingTable.CrabAddedToPile -= RefreshColliderDelegate;
            _SortingTable.SortingStarted -= OnSortingStartedDelegate;
            _SortingTable.SortingEnded -= OnSortingEndedDelegate;
        }

        private void RefreshColliderDelegate(object sender, Gameplay.GameEvents.SortingTableArgs.CrabAddedToPile args)
        {
            RefreshCollider();
        }

        private void OnSortingStartedDelegate(object sender, SortingTable.SortingStartedArgs e)
        {
            RefreshCollider();
        }

        private void OnSortingEndedDelegate(object sender, SortingTable.SortingEndedArgs e)
        {
            RefreshCollider();
        }

        private void RefreshCollider()
        {
            // Order matters: story inactivity wins first, then active sorting keeps the collider
            // on even for an empty pile, and only otherwise does pile emptiness decide.
            if (!_ActiveByStory)
            {
                _BoxCollider.enabled = false;
                return;
            }

            if (_SortingTableComponent.SortingActive)
            {
                _BoxCollider.enabled = true;
                return;
            }

            _BoxCollider.enabled = !EmptyPile();
        }

        protected override string EvaluateAvailableAction()
        {
            // Holding anything other than a crab container hides the prompt, which matches OnUse
            // ignoring such items.
            if (_PlayerHand.CurrentItem != null && _PlayerHand.CurrentItem.Type != EntityType.CrabContainer)
            {
                return "";
            }

            if (EmptyPile())
            {
                return "";
            }

            return _GameFacade.ActionButtonString + (_ActionText == null ? I2.Loc.LocalizationManager.GetTranslation(@"TOOLTIPS/TO_USE") : _ActionText.StringVariable);
        }

        private bool EmptyPile()
        {
            if (_Pile == SortingTable.Pile.Good)
            {
                return _SortingTable.GoodPileCrabAmount == 0;
            }

            return _SortingTable.BadPileCrabAmount == 0;
        }
    }
}
