/*
 * A shop tile that shows an item's icon, price and amount and turns pointer input into events for
 * its owning window. SetData records the vessel count as the base for the "start + basket"
 * display. Story marking can block clicks and highlight the tile. Disabling the tile drops every
 * subscriber and hides the remove button, so a reused tile must be subscribed again.
 */
using System;
using System.Collections.ObjectModel;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Story;
using Sellaro.DeadliestCatch.GameData;

using TMPro;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public sealed class StoreTile: MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler, IStoryUIMarkComponent
    {
        #region Feilds.

        [SerializeField]
        private Image _Icon;

        [SerializeField]
        private TextMeshProUGUI _PriceText;

        [SerializeField]
        private TextMeshProUGUI _AmountText;

        [SerializeField]
        private Button _RemoveButton;

        [SerializeField]
        private Image _AmountImageEffectSlot;

        [SerializeField]
        private Image _Marker;

        [Inject]
        private StoryMarkerSettings _StoryMarkerSettings;

        public event Action OnSelect;
        public event Action<PointerEventData> OnFocusIn;
        public event Action OnFocusOut;
        public event Action OnRemoveClicked;

        public EntityType ItemType { get; private set; }

        /// <summary>
        /// Vessel count from the last SetData call; basket amounts are shown on top of it and
        /// removal restores it.
        /// </summary>
        private int _StartingAmountOfItem;
        /// <summary>
        /// Set by story marking; while true, clicks do not raise OnSelect.
        /// </summary>
        private bool _BlockedByStory;

        #endregion

        #region Methods.

        public void SetData(ShopItemEntry itemProperties, float price, int currentAmountOfItem)
        {
            _Icon.sprite = itemProperties.Icon;
            // The price is shown with a "$" prefix and the float's default string form.
            _PriceText.text = $"${price}";
            _AmountText.text = currentAmountOfItem.ToString();
            ItemType = itemProperties.ItemType;
            _StartingAmountOfItem = currentAmountOfItem;
            
            _AmountImageEffectSlot.gameObject.SetActive(false);
        }

        public void RefreshDataAfterBuy(int newAmount)
        {
            if (newAmount == _StartingAmountOfItem)
            {
                RemovedFromBasket();
            }
            
            // Example: a start of 3 and a new amount of 2 show "3 + 2", with the remove button and
            // the effect slot visible. A new amount of 0 shows "3".
            if (newAmount > 0)
            {
                _AmountText.text = _StartingAmountOfItem + " + " + newAmount;
                _RemoveButton.gameObject.SetActive(true);
                _AmountImageEffectSlot.gameObject.SetActive(true);
            }
            else
            {
                _AmountText.text = _StartingAmountOfItem.ToString();
                _AmountImageEffectSlot.gameObject.SetActive(false);
            }
        }

        public void RemovedFromBasket()
        {
            _AmountText.text = _StartingAmountOfItem.ToString();
            _RemoveButton.gameObject.SetActive(false);
            _AmountImageEffectSlot.gameObject.SetActive(false);
        }

        void IStoryUIMarkComponent.Activate(ReadOnlyCollection<EntityType> activeEntityTypes, ReadOnlyCollection<EntityType> highlightedEntityTypes)
        {
            // The tile is blocked when its type is not in the active list, and marked when its
            // type is in the highlighted list; the two checks are independent.
            _BlockedByStory = !activeEntityTypes.Contains(ItemType);
            _Marker.gameObject.SetActive(highlightedEntityTypes.Contains(ItemType));
        }

        void IStoryUIMarkComponent.Deactivate()
        {
            _BlockedByStory = false;
            _Marker.gameObject.SetActive(false);
        }

        void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData)
        {
            OnFocusIn?.Invoke(eventData);
        }

        void IPointerExitHandler.OnPointerExit(PointerEventData eventData)
        {
            OnFocusOut?.Invoke();
        }

        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            // Blocked tiles still raise focus events; only selection is suppressed.
            if (_BlockedByStory)
            {
                return;
            }
            OnSelect?.Invoke();
        }

        #endregion

        #region Callbacks.

        private void Awake()
        {
            // Reads the injected settings, so injection must have happened before Awake runs.
            _Marker.sprite = _StoryMarkerSettings.Rectangle;
            _Marker.color = _StoryMarkerSettings.Color;
        }

        private void OnEnable()
        {
            _RemoveButton.onClick.AddListener(RemoveClicked);
        }

        private void OnDisable()
        {
            // All subscribers are dropped, so the owner has to subscribe again after the tile is
            // re-enabled.
            OnSelect = OnFocusOut = default;
            OnFocusIn = default;
            _RemoveButton.onClick.RemoveListener(RemoveClicked);
            _RemoveButton.gameObject.SetActive(false);
            OnRemoveClicked = default;
        }

        private void RemoveClicked()
        {
            OnRemoveClicked?.Invoke();
        }

        #endregion
    }
}
