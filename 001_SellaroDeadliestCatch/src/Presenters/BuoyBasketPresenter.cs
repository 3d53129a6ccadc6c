/*
 * Lets the player put the item they hold into the buoy basket storage, or open a window to take an
 * item out. OnUse first tries to put the held item into the injected storage. If that works, the
 * hand is emptied and the interaction ends. Otherwise the storage is opened and a window message
 * is sent carrying the header, the storage and OnItemSelect as the selection callback. When the
 * window reports a choice, OnItemSelect takes that entry out and puts it in the player's hand. The
 * prompt says "put" or "get" depending on whether the held item's type is in the accepted list.
 */
using I2.Loc;
using JetBrains.Annotations;
using Sellaro.Core;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.GameData.Shared;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Facade;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.Messages;
using Rewired;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class BuoyBasketPresenter : PresenterBehaviour
    {
        [SerializeField] private EntityTypeList _AcceptableEquipmentTypes;
        [SerializeField, BoxGroup("Action Texts")] private ActionText _GetItemsActionText;
        [SerializeField, BoxGroup("Action Texts")] private ActionText _PutItemsActionText;

        /// <summary>
        /// Bound by id, so this presenter works on the storage registered under the buoy basket
        /// key, not on any other ItemsStorage.
        /// </summary>
        [Inject(Id = StorageTypes.BuoyBasket), UsedImplicitly]
        private ItemsStorage _BuoyBasket;

        [Inject, UsedImplicitly] private PlayerInteractionHand _PlayerHand;
        [Inject, UsedImplicitly] private GameFacade _GameFacade;

        public override void OnUse(Player player)
        {
            var item = _PlayerHand.CurrentItem;

            // An empty hand or a refused TryPut falls through to opening the window, so holding an
            // unacceptable item still shows the basket's contents.
            if (item != null && _BuoyBasket.TryPut(item))
            {
                _PlayerHand.Drop();
                // After a successful put, focus is dropped and the method returns without opening
                // the window.
                OnFocusOut();

                return;
            }

            _BuoyBasket.Open();

            var message = MessageDispatcher.Allocate<StorageContainerWindow.ShowMessage>();
            message.Properties =
                new StorageContainerProperties(_WindowHeader, _BuoyBasket, OnItemSelect);
            // Signalled with this presenter as sender and zero delay.
            MessageDispatcher.Signal(message, this, 0F);
        }

        private string _WindowHeader => LocalizationManager.GetTranslation("UI/UI_STORAGE_WINDOW_BUOY_BASKET_HEADER");

        protected override string EvaluateAvailableAction()
        {
            return _GameFacade.ActionButtonString + GetActionText();
        }

        private void OnItemSelect(EntityType itemType, int index)
        {
            // The item is removed from storage before the hand changes, then cast to IPickableItem
            // for Grab.
            var item = _BuoyBasket.Take(itemType, index);

            // Whatever the player already holds is dropped first, so the hand ends up holding only
            // the selected item.
            if (_PlayerHand.CurrentItem != null)
            {
                _PlayerHand.Drop();
            }
                    
            _PlayerHand.Grab((IPickableItem) item);
        }

        private string GetActionText()
        {
            if (_PlayerHand.CurrentItem == null)
            {
                return _GetItemsActionText.StringVariable;
            }

            // "Put" shows only for accepted types. An empty hand or any other type shows "get",
            // which matches OnUse opening the window in those cases.
            if (_AcceptableEquipmentTypes.Includes(_PlayerHand.CurrentItem.Type))
            {
                return _PutItemsActionText.StringVariable;
            }

            return _GetItemsActionText.StringVariable;
        }
    }
}
