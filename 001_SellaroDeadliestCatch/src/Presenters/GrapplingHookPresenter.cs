/*
 * Lets the player pick up the grappling hook by using it. OnUse grabs the component's entity only
 * when the hand is empty and that entity is not already held; otherwise it does nothing. The
 * prompt uses the assigned ActionText, or the localized "TOOLTIPS/TO_USE" term when none is set.
 */
using I2.Loc;
using Sellaro.Core;
using Sellaro.DeadliestCatch.GameData.Shared;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Facade;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using JetBrains.Annotations;
using Sellaro.Messages;
using Rewired;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    [RequireComponent(typeof(GrapplingHookComponent))]
    public sealed class GrapplingHookPresenter: PresenterBehaviour
    {
        [SerializeField] private ActionText _ActionText;
        
        [Inject, UsedImplicitly] private PlayerInteractionHand _PlayerHand;
        [Inject, UsedImplicitly] private GameFacade _GameFacade;
        
        private GrapplingHookComponent _GrapplingHookComponent;

        public override void OnUse(Player player)
        {
            if(_PlayerHand.CurrentItem == null && !((IPickableItem) _GrapplingHookComponent.Entity).IsInHand)
                _PlayerHand.Grab(_GrapplingHookComponent.Entity);
        }

        [UsedImplicitly]
        [UsedInInspector]
        public void OnSubmersionStateChanged() { }

        private void Awake()
        {
            // Cached once in Awake; RequireComponent ensures the component exists.
            _GrapplingHookComponent = GetComponent<GrapplingHookComponent>();
        }

        protected override string EvaluateAvailableAction()
        {
            // A missing ActionText falls back to the localized generic "use" term.
            return _GameFacade.ActionButtonString + (_ActionText == null ? LocalizationManager.GetTranslation("TOOLTIPS/TO_USE") : _ActionText.StringVariable);
        }
    }
}
