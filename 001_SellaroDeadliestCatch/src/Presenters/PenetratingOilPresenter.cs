/*
 * Lets the player pick up the penetrating oil by using it. The entity comes from a serialized
 * component reference rather than from GetComponent. OnUse grabs it only when the hand is empty
 * and the item is not already held; otherwise it does nothing.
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
    public class PenetratingOilPresenter: PresenterBehaviour
    {
        [SerializeField] private ActionText _ActionText;
        [SerializeField] private PenetratingOilComponent _PenetratingOilComponent;
        
        [Inject, UsedImplicitly] private PlayerInteractionHand _PlayerHand;
        [Inject, UsedImplicitly] private GameFacade _GameFacade;
        
        public override void OnUse(Rewired.Player player)
        {
            // Both checks are needed: an empty hand alone could still be true while this same item
            // is held elsewhere.
            if(_PlayerHand.CurrentItem == null && !((IPickableItem) _PenetratingOilComponent.Entity).IsInHand)
                _PlayerHand.Grab(_PenetratingOilComponent.Entity);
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
