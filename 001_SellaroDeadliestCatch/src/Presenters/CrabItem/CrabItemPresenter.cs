/*
 * Handles player interaction with a crab object in the world and reports when it goes into the
 * water. Using it with an empty hand picks it up; using it while holding a crab container adds the
 * crab to that container and destroys this object if the container accepts it. The entity's Used
 * event, subscribed while enabled, drops the crab from the hand and throws it. Water sampler state
 * changes, wired in the inspector, are forwarded to the shared water events for every state.
 */
using I2.Loc;
using Sellaro.DeadliestCatch.GameData.Shared;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.CrabContainer;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Facade;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using JetBrains.Annotations;
using Sellaro.Core;
using Rewired;
using UltimateWater;
using UnityEngine;
using UnityEngine.Events;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters.CrabItem
{
    [RequireComponent(typeof(CrabItemComponent))]
    public class CrabItemPresenter : PresenterBehaviour
    {
        [SerializeField] private UnityEvent _OnFallIntoTheWater;
        [SerializeField] private WaterSampler _WaterSampler;
        [SerializeField] private ActionText _ActionText;

        [Inject, UsedImplicitly] private PlayerInteractionHand _PlayerHand;
        [Inject, UsedImplicitly] private GameFacade _GameFacade;
        [Inject, UsedImplicitly] private WaterEvents _WaterEvents;

        private CrabItemComponent _CrabItemComponent;

        public override void OnUse(Player player)
        {
            // Grabbing needs both an empty hand and a crab that is not already held.
            if (_PlayerHand.CurrentItem == null && !_CrabItemComponent.Entity.IsInHand)
            {
                _PlayerHand.Grab(_CrabItemComponent.Entity);
        
            } else if (_PlayerHand.CurrentItem.Type == EntityType.CrabContainer)
            {
                Gameplay.Equipment.CrabItem crabItem = _CrabItemComponent.Entity;

                // The held item is cast to a crab container on the strength of its type check; the
                // crab object is removed only when Add reports success.
                if (((Gameplay.CrabContainer.CrabContainer) _PlayerHand.CurrentItem).Add(crabItem.Crab))
                {
                    Destroy(gameObject);
                }
            }
        }

        [UsedImplicitly, UsedInInspector]
        public void OnSubmersionStateChanged()
        {
            // Going under the water is falling into it, so the crab is destroyed.
            if (_WaterSampler.State == WaterSampler.SubmersionState.Under)
            {
                _OnFallIntoTheWater?.Invoke();
                _CrabItemComponent.DestroyInWater();
            }

            // Every submersion state is forwarded, not only Under, together with the crab it
            // concerns.
            Gameplay.Equipment.CrabItem crabItem = _CrabItemComponent.Entity;
            _WaterEvents.InvokeSubmersionStateEvent(_WaterSampler.State, crabItem.Crab);
        }

        /// <summary>
        /// Unity calls Awake before OnEnable, so the cached component is ready when OnEnable
        /// subscribes to its entity.
        /// </summary>
        private void Awake() => 
            _CrabItemComponent = GetComponent<CrabItemComponent>();

        private void OnEnable() => 
            _CrabItemComponent.Entity.OnUsed += OnVoidUse;

        private void OnDisable() => 
            _CrabItemComponent.Entity.OnUsed -= OnVoidUse;
        /// <summary>
        /// The crab leaves the hand first and is then thrown.
        /// </summary>
        public void OnVoidUse(object sender, Gameplay.Equipment.CrabItem.Used args)
        {
            _PlayerHand.Drop();
            _CrabItemComponent.Throw();
        }

        /// <summary>
        /// The tooltip joins the action button text with either the localized default "to use" text
        /// or the custom action text when one is assigned.
        /// </summary>
        protected override string EvaluateAvailableAction() =>
            _GameFacade.ActionButtonString +
            (_ActionText == null ? LocalizationManager.GetTranslation("TOOLTIPS/TO_USE") : _ActionText.StringVariable);

        /// <summary>
        /// Turns the water sampler on, whose state OnSubmersionStateChanged reads.
        /// </summary>
        private void OnThrowOutCrabFromCage() => 
            _WaterSampler.enabled = true;
    }
}
