/*
 * Lets the player pick up a buoy with a free hand and builds its use prompt. When the
 * inspector-wired tool-broken event fires, it removes the buoy's whole game object.
 */
using JetBrains.Annotations;
using Sellaro.Core;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    [RequireComponent(typeof(BuoyComponent))]
    public sealed class BuoyPresenter : PresenterBehaviour
    {
        [SerializeField]
        private GameData.Shared.ActionText _ActionText;

        [SerializeField]
        private BuoyComponent _BuoyComponent;

        [Inject, UsedImplicitly]
        private Gameplay.Interaction.PlayerInteractionHand _PlayerHand;

        [Inject, UsedImplicitly]
        private Gameplay.Facade.GameFacade _GameFacade;

        public override void OnUse(Rewired.Player player)
        {
            // Same rule as the other pickables: there is no grab unless the hand is empty and the
            // buoy is not already in hand.
            if (_PlayerHand.CurrentItem == null && !((Gameplay.Interaction.IPickableItem)_BuoyComponent.Entity).IsInHand)
            {
                _PlayerHand.Grab(_BuoyComponent.Entity);
            }
        }

        [UsedImplicitly, UsedInInspector]
        public void OnToolBroken()
        {
            // Destroys the game object rather than just this component, so the buoy and all of its
            // components leave the scene.
            Destroy(gameObject);
        }

        [UsedImplicitly, UsedInInspector]
        public void OnSubmersionStateChanged()
        {
        }

        [UsedImplicitly]
        private void Awake()
        {
        }

        protected override string EvaluateAvailableAction()
        {
            return _GameFacade.ActionButtonString + (_ActionText == null ? I2.Loc.LocalizationManager.GetTranslation(@"TOOLTIPS/TO_USE") : _ActionText.StringVariable);
        }
    }
}
