/*
 * Lets the player pick up the pot repair kit by using it. The entity comes from a serialized
 * component reference rather than from GetComponent. OnUse grabs it only when the hand is empty
 * and the kit is not already held; otherwise it does nothing.
 */
using I2.Loc;
using Sellaro.Core;
using Sellaro.DeadliestCatch.GameData.Shared;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Facade;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using JetBrains.Annotations;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class PotRepairKitPresenter: PresenterBehaviour
    {
        [SerializeField] private ActionText _ActionText;
        [SerializeField] private PotRepairKitComponent _PotRepairKitComponent;
        
        [Inject, UsedImplicitly] private PlayerInteractionHand _PlayerHand;
        [Inject, UsedImplicitly] private GameFacade _GameFacade;
        
        public override void OnUse(Rewired.Player player)
        {
            // Both checks are needed: the hand must be empty and the kit itself must not already
            // be in hand.
            if(_PlayerHand.CurrentItem == null && !((IPickableItem) _PotRepairKitComponent.Entity).IsInHand)
                _PlayerHand.Grab(_PotRepairKitComponent.Entity);
        }

        [UsedImplicitly]
        [UsedInInspector]
        public void OnSubmersionStateChanged() { }

        private void Awake()
        {
        }
        protected override string EvaluateAvailableAction()
        {
            // A missing ActionText falls back to the localized generic "use" term.
            return _GameFacade.ActionButtonString + (_ActionText == null ? LocalizationManager.GetTranslation("TOOLTIPS/TO_USE") : _ActionText.StringVariable);
        }
    }
}
