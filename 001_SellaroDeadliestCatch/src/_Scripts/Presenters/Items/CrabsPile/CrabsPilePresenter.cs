/*
 * Lets the player fill a held crab container from a crab pile. Crabs move in pile order until the
 * container is full or refuses one; they are then removed from the pile, and the pile's object and
 * entity are destroyed once it is empty. A change in the water sampler's submersion state starts
 * or stops the pile's in-water destruction. The presenter also builds the action prompt for the
 * current held item.
 */
using System.Collections.Generic;
using I2.Loc;
using JetBrains.Annotations;
using Sellaro.Core;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Gameplay.Facade;
using Sellaro.DeadliestCatch.GameData.Shared;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Presenters;
using Rewired;
using UnityEngine;
using Zenject;

namespace _Scripts.Presenters.Items.CrabsPile
{
    [RequireComponent(typeof(CrabsPileComponent))]
    public class CrabsPilePresenter : PresenterBehaviour
    {
        public override void OnUse(Player player)
        {
            // Only a held item typed CrabContainer triggers the transfer; any other item or an
            // empty hand does nothing.
            if (_PlayerHand.CurrentItem != null && _PlayerHand.CurrentItem.Type == EntityType.CrabContainer)
            {
                var crabContainer = (Sellaro.DeadliestCatch.Gameplay.CrabContainer.CrabContainer) _PlayerHand.CurrentItem;
                Sellaro.DeadliestCatch.Gameplay.Equipment.CrabsPile crabs = _CrabsPileComponent.Entity;

                // Moved crabs are collected here and removed after the loop, rather than inside
                // the loop that enumerates that same collection.
                var crabsToRemove = new List<Sellaro.DeadliestCatch.Gameplay.Crab.Crab>();

                foreach (Sellaro.DeadliestCatch.Gameplay.Crab.Crab crab in crabs.Crabs)
                {
                    if (crabContainer.IsFull())
                    {
                        break;
                    }

                    // A rejected add stops the transfer, so later crabs are not tried. Example: a
                    // pile of 5 and a container with room for 3 moves 3 crabs and leaves 2 in the
                    // pile.
                    if (!crabContainer.Add(crab))
                    {
                        break;
                    }
                    
                    crabsToRemove.Add(crab);
                }
                
                // If nothing moved, the pile is left untouched and is not destroyed.
                if(crabsToRemove.Count == 0)
                    return;
                    
                crabs.Remove(crabsToRemove);

                if (crabs.Crabs.Count == 0)
                {
                    Destroy(_CrabsPileComponent.gameObject);
                    crabs.Destroy();
                }
            }
        }

        [UsedInInspector]
        public void OnSubmersionStateChanged()
        {
            // Under water starts the component's destruction, and any other state stops it. In
            // both cases the state is forwarded with the pile entity to WaterEvents.
            if (_WaterSampler.State == UltimateWater.WaterSampler.SubmersionState.Under)
            {
                _CrabsPileComponent.DestroyInWater();
            }
            else
            {
                _CrabsPileComponent.StopDestroyInWater();
            }
            _WaterEvents.InvokeSubmersionStateEvent(_WaterSampler.State, _CrabsPileComponent.Entity);
        }

        protected override string EvaluateAvailableAction()
        {
            if (_PlayerHand.CurrentItem != null && _PlayerHand.CurrentItem.Type == EntityType.CrabContainer)
            {
                // With a container in hand, the prompt is the action button label followed by the
                // custom action text, or the default "use" translation when none is assigned.
                return _GameFacade.ActionButtonString +
                       (_ActionText == null ? LocalizationManager.GetTranslation("TOOLTIPS/TO_USE") : _ActionText.StringVariable);
            }
            return LocalizationManager.GetTranslation("NOTIFICATIONS/CANT_PICK_UP_CRABS_WITHOUT_CONTAINER");
        }

        [SerializeField] private UltimateWater.WaterSampler _WaterSampler;
        [SerializeField] private ActionText _ActionText;

        [Inject, UsedImplicitly]
        private PlayerInteractionHand _PlayerHand;
        [Inject, UsedImplicitly]
        private GameFacade _GameFacade;
        [Inject, UsedImplicitly]
        private WaterEvents _WaterEvents;

        private CrabsPileComponent _CrabsPileComponent;
        
        public bool IsActive { get; } = true;

        [UsedImplicitly]
        private void Awake()
        {
            _CrabsPileComponent = GetComponent<CrabsPileComponent>();
        }
    }
}
