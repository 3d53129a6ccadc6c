/*
 * Quantity picker shown over a shop tile. Show fills in the item, the unit price, the maximum and
 * the amount already in the basket, and activating the object wires up the buttons and the slider.
 * Moving the slider updates the amount and total cost labels and raises OnSliderValueChange.
 * Confirming raises OnAddToBasketConfirmed with the item type, the whole amount and the unit
 * price, then hides the picker. Button and slider listeners exist only while the object is
 * enabled: OnEnable adds them and OnDisable removes them.
 */
using System;
using I2.Loc;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.GameData;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
	public sealed class ShopSlider : MonoBehaviour
	{

		public event Action<float> OnSliderValueChange;
		
		/// <summary>
		/// Raised once when the slider hides and then cleared, so listeners must subscribe again
		/// each time it is shown.
		/// </summary>
		public event Action<StoreTile> OnSliderHideRefreshItem;
		public event Action<EntityType, int, float> OnAddToBasketConfirmed;
		
		
		[TitleGroup("References"), SerializeField, FoldoutGroup("References/Slider")] private Slider _SliderComponent;
		[SerializeField, FoldoutGroup("References/Slider")]
		private Localize _HeaderLocalizeComponent;
		[SerializeField,FoldoutGroup("References/Slider")]
		private bool _UseSliderBlurBackground;
		[SerializeField, FoldoutGroup("References/Slider"), ShowIf("_UseSliderBlurBackground", true)]
		private GameObject _SliderBlurObject;
		[SerializeField, FoldoutGroup("References/Slider - Item Amount & Info")]
		private TextMeshProUGUI _SliderHeaderItemNameText;
		[SerializeField,FoldoutGroup("References/Slider - Item Amount & Info")]
		private TextMeshProUGUI _SliderCostText;
		[SerializeField,FoldoutGroup("References/Slider - Item Amount & Info")]
		private TextMeshProUGUI _SliderCurrentAmountText;
		[SerializeField, FoldoutGroup("References/Slider - Buttons")] private Button _SliderConfirmButton;
		[SerializeField, FoldoutGroup("References/Slider - Buttons")] private Button _SliderCancelButton;
		[SerializeField,FoldoutGroup("References/Slider - Buttons")] private Button _SliderCloseButton;
		[SerializeField,FoldoutGroup("References/Slider - Buttons")] private Button _SliderIncreaseButton;
		[SerializeField,FoldoutGroup("References/Slider - Buttons")] private Button _SliderDecreaseButton;

		private int _MaxBuyAmount;


		private Currency _CurrentPrice;
		private EntityType _CurrentItemType;
		/// <summary>
		/// Tile the slider was opened from, handed back through OnSliderHideRefreshItem on hide.
		/// </summary>
		private StoreTile _ShopSellItemEntry;
		
		
		[UsedImplicitly]
		public void HideSlider()
		{
			// Deactivating first runs OnDisable, which drops the listeners and sets the slider
			// value back to 1 before the hide event is raised.
			gameObject.SetActive(false);
			OnSliderHideRefreshItem?.Invoke(_ShopSellItemEntry);
			OnSliderHideRefreshItem = null;
			if (_UseSliderBlurBackground)
			{
				_SliderBlurObject.SetActive(false);
			}
		}
		
		[UsedImplicitly]
		public void ResetSliderToDefaults()
		{
			_SliderComponent.value = 1;
			_SliderComponent.minValue = 1;
		}
		
		[UsedImplicitly]
		public void HideAndResetSlider()
		{
			ResetSliderToDefaults();
			HideSlider();
		}

		public void Show(StoreTile sellItemEntry, ShopItemEntry itemEntry, float price, int maxBuyAmount, int currentAmountInBasket)
		{
			_HeaderLocalizeComponent.SetTerm(itemEntry.DisplayNameKey);
			_CurrentPrice = Currency.FromUnitedStatesDollars(price);
			var priceString = Currency.FormatCurrencyToString(Currency.FromUnitedStatesDollars(_CurrentPrice.TotalUnitedStatesDollars));
			_SliderCostText.text = LocalizationManager.GetTranslation("HARBOUR/SHOP_COST_TEXT") + ": " + priceString;
			_MaxBuyAmount = maxBuyAmount;
			// Max is set before value because the slider clamps value to its range; otherwise an
			// amount above the previous max would be cut down.
			_SliderComponent.maxValue = maxBuyAmount;
			_SliderComponent.value = currentAmountInBasket;
			// The cost text set above shows the unit price; when activation below runs OnEnable,
			// UpdateSliderInfo replaces both labels with values for the current amount.
			_SliderCurrentAmountText.text = _SliderComponent.value + " / " + _MaxBuyAmount;
			_CurrentItemType = itemEntry.ItemType;
			_ShopSellItemEntry = sellItemEntry;
			if (_UseSliderBlurBackground)
			{
				_SliderBlurObject.SetActive(true);
			}
			gameObject.SetActive(true);
		}

		private void OnEnable()
		{
			_SliderCancelButton.onClick.AddListener(HideAndResetSlider);
			_SliderCloseButton.onClick.AddListener(HideAndResetSlider);
			_SliderConfirmButton.onClick.AddListener(AddToBasketConfirmed);
			_SliderIncreaseButton.onClick.AddListener(IncreaseSliderValue);
			_SliderDecreaseButton.onClick.AddListener(DecreaseSliderValue);
			_SliderComponent.onValueChanged.AddListener(OnSliderUpdate);
			// Refreshes the labels for the value Show already set, since onValueChanged had no
			// listener while the object was inactive.
			UpdateSliderInfo(_SliderComponent.value);
		}

		private void OnDisable()
		{
			_SliderCancelButton.onClick.RemoveListener(HideAndResetSlider);
			_SliderCloseButton.onClick.RemoveListener(HideAndResetSlider);
			_SliderConfirmButton.onClick.RemoveListener(AddToBasketConfirmed);
			_SliderIncreaseButton.onClick.RemoveListener(IncreaseSliderValue);
			_SliderDecreaseButton.onClick.RemoveListener(DecreaseSliderValue);
			_SliderComponent.onValueChanged.RemoveListener(OnSliderUpdate);
			_SliderComponent.value = 1;
		}

		private void IncreaseSliderValue()
		{
			// Steps rely on the slider's own clamping to stay within its minimum and maximum.
			_SliderComponent.value += 1;
		}

		private void DecreaseSliderValue()
		{
			_SliderComponent.value -= 1;
		}

		private void OnSliderUpdate(float value)
		{
			OnSliderValueChange?.Invoke(value);
			UpdateSliderInfo(value);
		}

		private void UpdateSliderInfo(float value)
		{
			_SliderCurrentAmountText.text = _SliderComponent.value + " / " + _MaxBuyAmount;
			
			// Total is the unit price times the slider value; a 12.5 dollar item at 4 gives 50
			// dollars.
			var newPrice = Currency.FormatCurrencyToString(Currency.FromUnitedStatesDollars(_CurrentPrice.TotalUnitedStatesDollars * _SliderComponent.value));
			_SliderCostText.text = LocalizationManager.GetTranslation("HARBOUR/SHOP_COST_TEXT") + ": " + newPrice;
		}

		private void AddToBasketConfirmed()
		{
			// The amount is truncated to int, and the price sent is per unit, not the total.
			OnAddToBasketConfirmed?.Invoke(_CurrentItemType, (int)_SliderComponent.value, (float)_CurrentPrice.TotalUnitedStatesDollars);
			HideAndResetSlider();
		}
	}
}
