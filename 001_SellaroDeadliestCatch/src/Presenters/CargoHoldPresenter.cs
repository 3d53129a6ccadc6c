/*
 * Moves crabs from the player's hand into the cargo hold when the player uses it. A held crab
 * container is emptied one crab at a time from its end, until the hold refuses a crab or the
 * container runs out. A single held crab item is dropped from the hand and thrown in, but only
 * after the hold has accepted it. Either path then invokes the inspector event. The presenter is
 * active only while the held item's type is in the configured list.
 */
using System.Collections.Generic;
using System.Linq;
using I2.Loc;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.Shared;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.CrabContainer;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Facade;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Gameplay.Ship;
using Rewired;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Events;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class CargoHoldPresenter : PresenterBehaviour
    {
        [SerializeField] private ActionText _ActionText;
        [SerializeField] private List<EntityType> _InteractableEquipmentTypes;
        [SerializeField] private UnityEvent _OnCrabThrowIntoCargoHold;

        [Inject, UsedImplicitly] private PlayerInteractionHand _PlayerHand;
        [Inject, ShowInInspector, HideInEditorMode] private CargoHold _CargoHold { get; set; }
        [Inject, UsedImplicitly] private GameFacade _GameFacade;

        public override void OnUse(Player player)
        {
            // If player is holding crab container
            if (_PlayerHand.CurrentItem?.Type == EntityType.CrabContainer)
            {
                // Try throwing all of the crabs inside
                bool result;
                // Each pass takes the container's last crab and stops when the container is empty
                // or TryAdd refuses. With 5 crabs and room for 3, three are moved and two stay in
                // the container. The event below fires even when no crab was moved.
                do
                {
                    var container = (Gameplay.CrabContainer.CrabContainer) _PlayerHand.CurrentItem;

                    var crab = container.Crabs.LastOrDefault();
                    if (crab != null && _CargoHold.TryAdd(crab))
                    {
                        result = true;
                        if (crab.Component != null)
                        {
                            Destroy(crab.Component.gameObject);
                        }

                        container.Remove(crab);
                    }
                    else
                    {
                        result = false;
                    }
                } while (result);

                _OnCrabThrowIntoCargoHold?.Invoke();
            } // If player is holding crab
            else if (_PlayerHand.CurrentItem?.Type == EntityType.CrabItem)
            {
                var crabItem = (Gameplay.Equipment.CrabItem) _PlayerHand.CurrentItem;
                // A refused crab stays in the hand and no event fires.
                if (!_CargoHold.TryAdd(crabItem.Crab))
                    return;
                _PlayerHand.Drop();
                crabItem.ThrowToCargoHold();
                _OnCrabThrowIntoCargoHold?.Invoke();
            }
        }

        #region Overrides of PresenterBehaviour

        protected override bool _IsPresenterActive => IsInteractable();

        protected override string EvaluateAvailableAction()
        {
            return _GameFacade.ActionButtonString +
                   (_ActionText == null ? LocalizationManager.GetTranslation("TOOLTIPS/TO_USE") : _ActionText.StringVariable);
        }

        #endregion

        private bool IsInteractable()
        {
            // An empty hand yields a null type, which matches no list entry, so the presenter is
            // then inactive.
            return _InteractableEquipmentTypes.Any(x => x == _PlayerHand.CurrentItem?.Type);
        }
    }
}
