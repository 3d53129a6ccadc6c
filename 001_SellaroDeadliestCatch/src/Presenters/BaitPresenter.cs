/*
 * Lets the player pick up a bait item with an empty hand, and builds the localized use prompt
 * shown for it.
 */
using JetBrains.Annotations;
using Sellaro.Core;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class BaitPresenter : PresenterBehaviour
    {
        [SerializeField]
        private GameData.Shared.ActionText _ActionText;

        [SerializeField]
        private BaitComponent _BaitComponent;

        [Inject, UsedImplicitly]
        private Gameplay.Interaction.PlayerInteractionHand _PlayerHand;

        [Inject, UsedImplicitly]
        private Gameplay.Facade.GameFacade _GameFacade;

        public override void OnUse(Rewired.Player player)
        {
            // Grabbing needs both a free hand and a bait that is not already held; otherwise using
            // it does nothing.
            if (_PlayerHand.CurrentItem == null && !((Gameplay.Interaction.IPickableItem)_BaitComponent.Entity).IsInHand)
            {
                _PlayerHand.Grab(_BaitComponent.Entity);
            }
        }

        [UsedImplicitly, UsedInInspector]
        public void OnSubmersionStateChanged()
        {
        }

        private void Awake()
        {
        }

        protected override string EvaluateAvailableAction()
        {
            // When no ActionText is assigned, the suffix comes from the TOOLTIPS/TO_USE
            // localization key instead.
            return _GameFacade.ActionButtonString + (_ActionText == null ? I2.Loc.LocalizationManager.GetTranslation(@"TOOLTIPS/TO_USE") : _ActionText.StringVariable);
        }
    }
}
