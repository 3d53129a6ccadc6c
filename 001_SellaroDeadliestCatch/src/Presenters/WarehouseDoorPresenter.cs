/*
 * Lets the player store a held item in the warehouse or open the warehouse's storage window. The
 * use action tries to put the held item away first. If the hand is empty or the item is refused,
 * the warehouse opens and its window is shown. A selection in the window takes the item out and
 * places it in the player's hand, dropping whatever was held.
 */
using I2.Loc;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Facade;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.GameData.Shared;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.Messages;
using Rewired;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Events;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class WarehouseDoorPresenter : PresenterBehaviour
    {
        #region Internal

        [SerializeField] private EntityTypeList _AcceptableEquipmentTypes;

        [SerializeField] [BoxGroup("Action Texts")]
        private ActionText _GetItemsActionText;

        [SerializeField] [BoxGroup("Action Texts")]
        private ActionText _PutItemsActionText;

        [SerializeField] private UnityEvent _OnOpenWarehouse;

        #endregion

        #region External

        [Inject(Id = StorageTypes.Warehouse), UsedImplicitly]
        private ItemsStorage _Warehouse;

        [Inject, UsedImplicitly] private PlayerInteractionHand _PlayerHand;
        [Inject, UsedImplicitly] private GameFacade _GameFacade;

        #endregion

        /// <summary>
        /// Translated on every read, so the header follows the current language.
        /// </summary>
        private string _WindowHeader => LocalizationManager.GetTranslation("UI/UI_STORAGE_WINDOW_WAREHOUSE_HEADER");

        /// <inheritdoc />
        public override void OnUse(Rewired.Player player)
        {
            // A successful TryPut empties the hand, releases focus and skips the window. Otherwise
            // the window opens even though an item is still held.
            var takedItem = _PlayerHand.CurrentItem;
            if (takedItem != null)
            {
                if (_Warehouse.TryPut(takedItem))
                {
                    _PlayerHand.Drop();
                    OnFocusOut();

                    return;
                }
            }

            // The window's selections come back through OnItemSelect.
            _Warehouse.Open();
            var message = MessageDispatcher.Allocate<StorageContainerWindow.ShowMessage>();
            message.Properties = new StorageContainerProperties(_WindowHeader, _Warehouse,
                OnItemSelect);

            MessageDispatcher.Signal(message, this);

            _OnOpenWarehouse?.Invoke();
        }

        /// <inheritdoc />
        protected override string EvaluateAvailableAction() =>
            _GameFacade.ActionButtonString + GetActionText();

        private void OnItemSelect(EntityType itemType, int index)
        {
            // The item leaves the warehouse before the hand changes. The cast requires it to
            // implement IPickableItem.
            var item = _Warehouse.Take(itemType, index);

            if (_PlayerHand.CurrentItem != null)
            {
                _PlayerHand.Drop();
            }

            _PlayerHand.Grab((IPickableItem) item);
        }

        private string GetActionText()
        {
            // The put text appears only for held types in the acceptable list. An empty hand or
            // any other type shows the get text, with the button string added in front by
            // EvaluateAvailableAction.
            var takedItem = _PlayerHand.CurrentItem;
            if (takedItem == null)
            {
                return _GetItemsActionText.StringVariable;
            }

            if (_AcceptableEquipmentTypes.Includes(takedItem.Type))
            {
                return _PutItemsActionText.StringVariable;
            }

            return _GetItemsActionText.StringVariable;
        }
    }
}
