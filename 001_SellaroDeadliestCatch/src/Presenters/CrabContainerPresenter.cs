/*
 * Lets the player pick up a crab container. When the container entity raises its Used event, it
 * dumps the crabs into a newly spawned crab pile that is thrown beside the container. The handler
 * is attached in OnEnable and detached in OnDisable, so a disabled presenter does not spill crabs.
 * BlockVoidUse, which inspector events can set, suppresses the spill.
 */
using JetBrains.Annotations;
using Sellaro.Core;
using Sellaro.DeadliestCatch.Gameplay;
using Zenject;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.CrabContainer;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Systems;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.Transpose;
using SRF;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Presenters
{
    [RequireComponent(typeof(CrabContainerComponent))]
    public sealed class CrabContainerPresenter : PresenterBehaviour
    {
        [SerializeField]
        private GameData.Shared.ActionText _ActionText;

        [SerializeField]
        private CrabContainerComponent _CrabContainerComponent;

        [Inject, UsedImplicitly]
        private Gameplay.Interaction.PlayerInteractionHand _PlayerHand;

        [Inject, UsedImplicitly]
        private Gameplay.Facade.GameFacade _GameFacade;

        [Inject, UsedImplicitly]
        private ObjectFactory _ObjectFactory;

        [Inject, UsedImplicitly]
        private GameObjectFactory _GameObjectFactory;

        [Inject, UsedImplicitly]
        private ItemsSystem _ItemSystem;

        /// <summary>
        /// When true, OnVoidUse returns immediately and the container keeps its crabs.
        /// </summary>
        [UsedInInspector]
        public bool BlockVoidUse
        {
            get;
            set;
        }

        public override void OnUse(Rewired.Player player)
        {
            if (_PlayerHand.CurrentItem == null && !((Gameplay.Interaction.IPickableItem)_CrabContainerComponent.Entity).IsInHand)
            {
                _PlayerHand.Grab(_CrabContainerComponent.Entity);
            }
        }

        [UsedImplicitly, UsedInInspector]
        public void OnSubmersionStateChanged()
        {
        }

        private void Awake()
        {
        }

        private void OnEnable()
        {
            _CrabContainerComponent.Entity.OnUsed += OnVoidUse;
        }

        private void OnDisable()
        {
            _CrabContainerComponent.Entity.OnUsed -= OnVoidUse;
        }

        private void OnVoidUse(object sender, CrabContainer.Used args)
        {
            if (BlockVoidUse)
                return;

            var crabContainer = _CrabContainerComponent.Entity;
            // An empty container spawns nothing, so no empty pile object appears.
            if (crabContainer.Crabs.Count == 0)
                return;

            // The object factory builds the pile entity from a fresh state, the game-object
            // factory builds its component, and the items system registers the pair.
            var serializableCrabsPile = new CrabsPile.State();
            var crabsPile = _ObjectFactory.Create<CrabsPile>(serializableCrabsPile);
            var crabsPileComponent = (CrabsPileComponent)_GameObjectFactory.Create(crabsPile);

            _ItemSystem.Add(crabsPile, crabsPileComponent);

            var transposeLink = crabsPileComponent.GetComponent<TransposeLink>();
            crabsPileComponent.transform.position = _CrabContainerComponent.Entity.Position;
            crabsPileComponent.gameObject.SetLayerRecursive(Layers.Pickable);
            // Tosses the pile sideways along this presenter's right axis, using the container's
            // configured throw force.
            crabsPileComponent.GetComponent<Rigidbody>().AddForce(transform.right * _CrabContainerComponent._CrabsThrowForce, ForceMode.Impulse);

            // Crabs are copied into the pile before RemoveAllCrabs, so the container list is read
            // first and cleared only afterwards.
            foreach (var crab in crabContainer.Crabs)
            {
                crabsPile.Add(crab);
            }

            crabContainer.RemoveAllCrabs();

            // Every crab visual in the new pile, and its transpose destination, is moved to the
            // Pickable layer so each crab can be picked up on its own.
            foreach (var crabComponent in crabsPileComponent._Crabs)
            {
                crabComponent.gameObject.SetLayerRecursive(Layers.Pickable);
                crabComponent.GetComponent<TransposeLink>().Destination.gameObject.SetLayerRecursive(Layers.Pickable);
                crabsPile.Add(crabComponent.Crab);
            }

            transposeLink.Destination.GetComponent<HighlightingSystem.Highlighter>().SetDirty();
            transposeLink.Destination.gameObject.SetLayerRecursive(Layers.Pickable);
        }

        protected override string EvaluateAvailableAction()
        {
            return _GameFacade.ActionButtonString + (_ActionText == null ? I2.Loc.LocalizationManager.GetTranslation(@"TOOLTIPS/TO_USE") : _ActionText.StringVariable);
        }
    }
}
