/*
 * Lets the player store a held item in the fridge or open the fridge's storage window. It also
 * tracks the baits and bait blocks inside so that an indicator can flag bad condition. Awake
 * subscribes to the storage's put and take events and replays the existing contents through
 * OnItemPut, so the counter starts from what is already stored. Each tracked item's quality-change
 * event feeds the same counter. OnDestroy removes every subscription.
 */
using System;
using System.Collections.Generic;
using I2.Loc;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Bait;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using static Sellaro.DeadliestCatch.Gameplay.Equipment.Quality;
using Sellaro.DeadliestCatch.Gameplay.Facade;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.GameData.Equipment;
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
    public sealed class FridgePresenter : PresenterBehaviour
    {
        #region Internal

        [SerializeField] private EntityTypeList _AcceptableEquipmentTypes;

        [SerializeField] [BoxGroup("Action Texts")]
        private ActionText _GetItemsActionText;

        [SerializeField] [BoxGroup("Action Texts")]
        private ActionText _PutItemsActionText;

        [SerializeField] private UnityEvent _OnOpenFridge;

        [SerializeField] private GameObject _BaitInBadConditionIndicator;

        #endregion

        #region External

        [Inject(Id = StorageTypes.Fridge), UsedImplicitly]
        private ItemsStorage _Fridge;

        [Inject, UsedImplicitly] private PlayerInteractionHand _PlayerHand;
        [Inject, UsedImplicitly] private GameFacade _GameFacade;
        [Inject, UsedImplicitly] private ItemsSystem _ItemsSystem;

        #endregion

        /// <summary>
        /// Raised when a bad item is put in or when a tracked item reports a change to Bad. Lowered
        /// when a bad item is taken out. The indicator is shown while this count is above zero.
        /// </summary>
        private int _BadConditionBaitsCounter;
        /// <summary>
        /// These lists record which items carry a QualityLevelChanged subscription. The Contains
        /// checks make a repeated put of the same item a no-op, so it is neither subscribed nor
        /// counted twice.
        /// </summary>
        private List<Bait> _Baits = new List<Bait>();
        private List<BaitBlock> _BaitBlocks = new List<BaitBlock>();

        #region Unity Methods

        private void Awake()
        {
            _Fridge.ItemPut += OnItemPut;
            _Fridge.ItemTaken += OnItemTaken;

            // Items stored before this component existed raise no ItemPut event, so they are fed
            // through the same handler with a synthetic argument.
            foreach (var storedItems in _Fridge.Content.Values)
            {
                foreach (var storedItem in storedItems)
                {
                    OnItemPut(this, new ItemsStorage.ItemPutArgs(storedItem));
                }
            }
        }

        private void OnDestroy()
        {
            _Fridge.ItemPut -= OnItemPut;
            _Fridge.ItemTaken -= OnItemTaken;

            foreach (var bait in _Baits)
            {
                bait.QualityLevelChanged -= OnQualityChange;
            }

            foreach (var baitBlock in _BaitBlocks)
            {
                baitBlock.QualityLevelChanged -= OnQualityChange;
            }
        }

        #endregion

        #region Baits And Bait Blocks Tracking

        private void OnItemPut(object o, ItemsStorage.ItemPutArgs e)
        {
            var item = e.ItemPut;

            // Baits and bait blocks are handled the same way, and any other item type is ignored.
            // QualityLevel >= Bad counts Bad and every level ordered after it as bad condition.
            if (item is Bait bait)
            {
                if (!_Baits.Contains(bait))
                {
                    _Baits.Add(bait);
                    bait.QualityLevelChanged += OnQualityChange;

                    if (bait.QualityLevel >= QualityLevel.Bad)
                    {
                        _BadConditionBaitsCounter++;
                        UpdateConditionIndicator();
                    }
                }
            }
            else if (item is BaitBlock baitBlock)
            {
                if (!_BaitBlocks.Contains(baitBlock))
                {
                    _BaitBlocks.Add(baitBlock);
                    baitBlock.QualityLevelChanged += OnQualityChange;

                    if (baitBlock.QualityLevel >= QualityLevel.Bad)
                    {
                        _BadConditionBaitsCounter++;
                        UpdateConditionIndicator();
                    }
                }
            }
        }

        private void OnItemTaken(object o, ItemsStorage.ItemTakenArgs e)
        {
            var item = e.ItemTaken;

            // Mirrors OnItemPut. The counter drops only if the item was tracked and is still at
            // Bad or worse when it is taken out.
            if (item is Bait bait)
            {
                if (_Baits.Contains(bait))
                {
                    _Baits.Remove(bait);
                    bait.QualityLevelChanged -= OnQualityChange;

                    if (bait.QualityLevel >= QualityLevel.Bad)
                    {
                        _BadConditionBaitsCounter--;
                        UpdateConditionIndicator();
                    }
                }
            }
            else if (item is BaitBlock baitBlock)
            {
                if (_BaitBlocks.Contains(baitBlock))
                {
                    _BaitBlocks.Remove(baitBlock);
                    baitBlock.QualityLevelChanged -= OnQualityChange;

                    if (baitBlock.QualityLevel >= QualityLevel.Bad)
                    {
                        _BadConditionBaitsCounter--;
                        UpdateConditionIndicator();
                    }
                }
            }
        }

        private void OnQualityChange(object o, LevelChangedArgs e)
        {
            // Only a change that reports exactly Bad raises the counter. Changes to any other
            // level, including levels ordered after Bad, leave it unchanged.
            if (e.Level == QualityLevel.Bad)
            {
                _BadConditionBaitsCounter++;
                UpdateConditionIndicator();
            }
        }

        private void UpdateConditionIndicator()
        {
            // When bad-condition notifications are off, the indicator is hidden whatever the count
            // is.
            if (_ItemsSystem.NotifyBadCondition)
            {
                bool haveBadConditionBaits = _BadConditionBaitsCounter > 0;
                _BaitInBadConditionIndicator.SetActive(haveBadConditionBaits);
            }
            else
            {
                _BaitInBadConditionIndicator.SetActive(false);
            }
        }

        #endregion

        /// <summary>
        /// Translated on every read, so the header follows the current language.
        /// </summary>
        private string _WindowHeader => LocalizationManager.GetTranslation("UI/UI_STORAGE_WINDOW_FRIDGE_HEADER");

        /// <inheritdoc />
        public override void OnUse(Rewired.Player player)
        {
            // A held item that the fridge accepts is stored, dropped from the hand and focus is
            // released, and no window opens. With an empty hand or a refused item, the fridge
            // opens and its window is shown instead.
            var takedItem = _PlayerHand.CurrentItem;
            if (takedItem != null)
            {
                if (_Fridge.TryPut(takedItem))
                {
                    _PlayerHand.Drop();
                    OnFocusOut();

                    return;
                }
            }

            // The window's selections come back through OnItemSelect.
            _Fridge.Open();
            var message = MessageDispatcher.Allocate<StorageContainerWindow.ShowMessage>();
            message.Properties = new StorageContainerProperties(_WindowHeader, _Fridge,
                OnItemSelect);

            MessageDispatcher.Signal(message, this);

            _OnOpenFridge?.Invoke();
        }

        /// <inheritdoc />
        protected override string EvaluateAvailableAction() =>
            _GameFacade.ActionButtonString + GetActionText();

        /// <summary>
        /// The chosen item is taken out first, which fires ItemTaken and updates tracking. Any held
        /// item is then dropped before the new one is grabbed. The cast requires the stored item to
        /// implement IPickableItem.
        /// </summary>
        private void OnItemSelect(EntityType itemType, int index)
        {
            var item = _Fridge.Take(itemType, index);
            if (_PlayerHand.CurrentItem != null)
            {
                _PlayerHand.Drop();
            }

            _PlayerHand.Grab((IPickableItem) item);
        }

        /// <summary>
        /// The put text appears only when the held item's type is in the acceptable list. An empty
        /// hand or any other type shows the get text. EvaluateAvailableAction adds the button
        /// string in front.
        /// </summary>
        private string GetActionText()
        {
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
