/*
 * Lets the player pick up a bait block by hand and builds the on-screen prompt for it. OnUse grabs
 * the block's entity only when the hand is free and the block is not already held. The presenter
 * reports itself inactive while the block's world state is Grinding.
 */
using JetBrains.Annotations;
using Sellaro.Core;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    [RequireComponent(typeof(BaitBlockComponent))]
    public class BaitBlockPresenter : PresenterBehaviour
    {
        [SerializeField]
        private GameData.Shared.ActionText _ActionText;

        [SerializeField]
        private BaitBlockComponent _BaitBlockComponent;

        [Inject, UsedImplicitly]
        private Gameplay.Interaction.PlayerInteractionHand _PlayerHand;

        [Inject, UsedImplicitly]
        private Gameplay.Facade.GameFacade _GameFacade;

        public override void OnUse(Rewired.Player player)
        {
            // The IsInHand check stops a second use from grabbing a block that is already held,
            // and an occupied hand also blocks the grab.
            if (_PlayerHand.CurrentItem == null && !((Gameplay.Interaction.IPickableItem)_BaitBlockComponent.Entity).IsInHand)
            {
                _PlayerHand.Grab(_BaitBlockComponent.Entity);
            }
        }

        [UsedImplicitly, UsedInInspector]
        public void OnSubmersionStateChanged()
        {
        }

        [UsedImplicitly]
        private void Awake()
        {
        }

        protected override bool _IsPresenterActive
        {
            // Only the Grinding state deactivates the presenter; every other world state keeps it
            // active.
            get { return !(_BaitBlockComponent.Entity.WorldState == BaitBlock.WorldStateEnum.Grinding); }
        }

        protected override string EvaluateAvailableAction()
        {
            // Without an assigned ActionText, the suffix after the button name falls back to a
            // fixed " to use" string.
            return _GameFacade.ActionButtonString + (_ActionText == null ? " to use" : _ActionText.StringVariable);
        }
    }
}
