/*
 * Shows a localized name, a description and live durability in the description panel while the
 * presenter is focused, and hides the panel on focus out. Awake caches the entity from an
 * IEntityComponent on the same object. When that entity is present, activation also reports its
 * type through the interaction events.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Localization;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.UserInterface.Panels;
using Sellaro.Messages;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class DescriptionExtension : PresenterExtension, IMessageSender
    {
        [SerializeField] private localized_string _NameLocalizedString;
        [SerializeField] private localized_string _DescriptionLocalizedString;
        [Inject] private InteractionEvents _InteractionEvents;

        private IEntity _Entity;

        #region Overrides of PresenterExtension

        public override void Activate()
        {
            if (_Entity != null)
            {
                _InteractionEvents.InvokeDescriptionShown(_Entity.Type);
            }

            var message = MessageDispatcher.Allocate<DescriptionPanel.ShowMessage>();
            message.Properties = new DescriptionPanelProperties(_NameLocalizedString.Translation, _DescriptionLocalizedString.Translation, GetDurability());
            this.Signal(message);
        }

        public override void Deactivate()
        {
            this.Signal<DescriptionPanel.HideMessage>();
        }

        #endregion

        private void Awake()
        {
            // Null when the object has no IEntityComponent; then no event fires and GetDurability
            // returns null.
            _Entity = GetComponent<IEntityComponent>()?.Entity;
        }

        /// <summary>
        /// Returns a delegate that reads Durability on each call rather than a snapshot. The first
        /// matching interface wins, in the order repairable, deteriorable, repair tool, and null
        /// means none matched.
        /// </summary>
        private Func<float> GetDurability()
        {
            if (_Entity is IRepairable repairable)
            {
                return () => repairable.Durability;
            }

            if (_Entity is IDeteriorable deteriorable)
            {
                return () => deteriorable.Durability;
            }

            if (_Entity is IRepairTool repairTool)
            {
                return () => repairTool.Durability;
            }

            return null;
        }
    }
}
