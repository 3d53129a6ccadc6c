/*
 * Fuel purchase window built around a slider that picks how much fuel to add. The slider's lower
 * limit is the current tank level, and it is pushed back whenever the added weight would exceed
 * the vessel's maximum or the price would exceed the player's money. OnPropertiesSet fills the
 * labels from the properties and from the injected GasStation's price and weight queries, clears
 * the pending fuel, then subscribes the slider and confirm button. OnHide removes those listeners
 * and reports the exit. Refuel recomputes the pending volume on every slider change, and Confirm
 * reports it and clears it.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Gameplay;
using Sirenix.OdinInspector;
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public sealed class GasStationWindow : Window<GasStationProperties>
    {

        [Serializable]
        public sealed class ShowMessage
        {
            public GasStationProperties Properties;
        }

        [SerializeField]
        [TitleGroup("References")]
        [FoldoutGroup("References/Window")]
        private TMPro.TextMeshProUGUI _WindowName = default;
        
        [SerializeField]
        [FoldoutGroup("References/Window")]
        private TMPro.TextMeshProUGUI _FuelUnitTMP = default;

        [SerializeField]
        [FoldoutGroup("References/Window")]
        private TMPro.TextMeshProUGUI _CurrentFuelAmountTMP = default;
        
        [SerializeField]
        [FoldoutGroup("References/Window")]
        private TMPro.TextMeshProUGUI _AdditionalFuelAmountTMP = default;

        [SerializeField]
        [FoldoutGroup("References/Window")]
        private TMPro.TextMeshProUGUI _CurrentShipWeightTMP = default;
        
        [SerializeField]
        [FoldoutGroup("References/Window")]
        private TMPro.TextMeshProUGUI _OverloadAmountTMP = default;

        [SerializeField]
        [FoldoutGroup("References/Window")]
        private TMPro.TextMeshProUGUI _TotalFuelPriceTMP = default;

        [SerializeField]
        [FoldoutGroup("References/Window")]
        private TMPro.TextMeshProUGUI _CurrentMoneyAmountTMP = default;
        
        [SerializeField]
        [FoldoutGroup("References/Window")]
        private TMPro.TextMeshProUGUI _FuelPricePerUnitTMP = default;

        [SerializeField]
        [FoldoutGroup("References/Window")]
        private TMPro.TextMeshProUGUI _MaximumCapacityTMP = default;

        [SerializeField]
        [FoldoutGroup("References/Sliders")]
        private Slider _FuelSlider = default;

        [SerializeField]
        [FoldoutGroup("References/Sliders")]
        private Slider _CurrentFuelSlider = default;
        
        [SerializeField]
        [FoldoutGroup("References/Sliders")]
        private Slider _CapacitySlider = default;

        [SerializeField]
        [FoldoutGroup("References/Sliders")]
        private Slider _CurrentCapacitySlider = default;

        [SerializeField]
        [FoldoutGroup("References/Buttons")]
        private Button _ConfirmButton = default;

        [SerializeField]
        [FoldoutGroup("References/Events")]
        private UnityEvent _OnConfirmTransaction = default;

        [Inject]
        private GasStation _GasStation = default;

        /// <summary>
        /// Pending extra fuel chosen on the slider, beyond what the tank already holds. It is reset
        /// to zero in OnPropertiesSet and after Confirm.
        /// </summary>
        private Volume _Fuel;

        protected override void OnPropertiesSet()
        {
            _Fuel = Volume.FromLiters(0);

            // The unit price is what GasStation charges for one gallon under imperial units and
            // one liter otherwise. The label text changes with the unit.
            if (SystemsOfMeasurement.CurrentSystem == SystemOfMeasurement.Imperial)
            {
                _FuelPricePerUnitTMP.text = FormatCurrency(_GasStation.QueryPrice(Volume.FromGallons(1)));
                _FuelUnitTMP.text = I2.Loc.LocalizationManager.GetTranslation("HARBOUR/PER_GALLON_TEXT");
            }
            else
            {
                _FuelPricePerUnitTMP.text = FormatCurrency(_GasStation.QueryPrice(Volume.FromLiters(1)));
                _FuelUnitTMP.text = I2.Loc.LocalizationManager.GetTranslation("HARBOUR/PER_LITER_TEXT");
            }

            var values = Properties.GasStationValues;
            _MaximumCapacityTMP.text = FormatMass(values.VesselMaximumWeight);

            _CurrentMoneyAmountTMP.text = FormatCurrency(values.PlayerMoney);
            _CurrentFuelAmountTMP.text = FormatVolume(values.VesselFuel);
            _CurrentShipWeightTMP.text = FormatMass(values.VesselWeight);
            // Fill fraction; for example, 200 L in an 800 L tank gives 0.25.
            _CurrentFuelSlider.value = ((float)(values.VesselFuel / values.VesselMaximumFuel));
            _CurrentCapacitySlider.value = ((float)(values.VesselWeight / values.VesselMaximumWeight));

            _AdditionalFuelAmountTMP.text = FormatVolume(_Fuel);
            _TotalFuelPriceTMP.text = FormatCurrency(_GasStation.QueryPrice(_Fuel));
            // No fuel is added yet, so the projected weight equals the current vessel weight.
            _OverloadAmountTMP.text = FormatMass(values.VesselWeight);
            // The fuel slider starts at the current fill, meaning zero extra fuel. It is set
            // before Refuel subscribes, so this assignment triggers no clamping.
            _FuelSlider.value = _CurrentFuelSlider.value;
            _CapacitySlider.value = (float)(_Fuel.TotalLiters);

            // Listeners are added only after the initial values are in place. Otherwise those
            // assignments would run Refuel.
            _FuelSlider.onValueChanged.AddListener(Refuel);
            _ConfirmButton.onClick.AddListener(Confirm);
        }

        protected override void OnHide()
        {
            // RemoveAllListeners also drops any other runtime listener added to the slider, not
            // just Refuel.
            _FuelSlider.onValueChanged.RemoveAllListeners();
            _ConfirmButton.onClick.RemoveListener(Confirm);

            // The null-conditional chain lets hiding run even if properties or events were never
            // supplied.
            Properties?.GasStationEvents?.OnInteractionExit?.Invoke();
        }

        private void Confirm()
        {
            // The UnityEvent runs first, then the callback receives the pending volume, and only
            // then is it reset to zero.
            _OnConfirmTransaction?.Invoke();
            Properties?.GasStationEvents?.OnTransactionConfirmed?.Invoke(this, new GasStationProperties.EventData.TransactionConfirmed(_Fuel));
            _Fuel = Volume.FromLiters(0);
        }

        private void Refuel(float value)
        {
            var values = Properties.GasStationValues;

            // The slider cannot go below the current fill. Setting its value back to min fires
            // Refuel again with min.
            var min = (float)(values.VesselFuel / values.VesselMaximumFuel);

            if (value < min)
            {
                _FuelSlider.value = min;
                return;
            }

            var maxVolume = (float)((values.VesselMaximumFuel - values.VesselFuel).TotalLiters);
            // Maps the slider span [min, 1] onto [0, free capacity] in liters. For 200 L in an 800
            // L tank, min is 0.25 and maxVolume is 600, so a slider value of 0.625 gives (0.625 −
            // 0.25) × 600 / 0.75 = 300 L.
            var newFuel = ConvertRange(min, 1, 0, maxVolume, value);
            _Fuel = Volume.FromLiters(newFuel);
            var fuelWeight= _GasStation.QueryWeight(_Fuel);

            // If the projected weight is over the maximum by more than rounding, the slider moves
            // to the fill at which the added fuel's weight exactly uses up the remaining capacity.
            // The resulting change calls Refuel again, and this call stops here.
            if (!NearlyEqual(values.VesselWeight + fuelWeight, values.VesselMaximumWeight) && values.VesselWeight + fuelWeight > values.VesselMaximumWeight)
            {
                var maxWeight = values.VesselMaximumWeight - values.VesselWeight;
                var maxWeightVolume = _GasStation.QueryVolume(maxWeight);
                _FuelSlider.value = (float)((values.VesselFuel + maxWeightVolume) / values.VesselMaximumFuel);
                return;
            }

            Currency fuelPrice = _GasStation.QueryPrice(_Fuel);

            // The volume the player's whole balance can buy; used only if the price check below
            // fails.
            Volume maxFuelByWealth = _GasStation.QueryVolume(values.PlayerMoney);

            // Same clamping for money: an unaffordable choice moves the slider to the fill the
            // balance can pay for, and the next Refuel call updates the labels.
            if (!NearlyEqual(fuelPrice, values.PlayerMoney) && fuelPrice > values.PlayerMoney)
            {
                _FuelSlider.value = (float)((values.VesselFuel + maxFuelByWealth) / values.VesselMaximumFuel);
                return;
            }

            // Labels update only when both the weight and the money checks pass.
            _AdditionalFuelAmountTMP.text = FormatVolume(_Fuel);
            _TotalFuelPriceTMP.text = FormatCurrency(fuelPrice);
            _OverloadAmountTMP.text = FormatMass(values.VesselWeight + fuelWeight);
            // Projected total weight as a fraction of the maximum; for example, 9,000 kg against
            // 10,000 kg gives 0.9.
            _CapacitySlider.value = ConvertRange(0, (float)values.VesselMaximumWeight.TotalKilograms, 0, 1, (float)(values.VesselWeight + fuelWeight).TotalKilograms);
        }


        /// <summary>
        /// Linear remap from one range to another. A zero-width source range returns newMin, so
        /// with a full tank, where min is 1, the added fuel is 0 L.
        /// </summary>
        private static float ConvertRange(float oldMin, float oldMax, float newMin, float newMax, float value)
        {
            float OldRange = oldMax - oldMin;
            if (Mathf.Approximately(OldRange, 0))
            {
                return newMin;
            }

            float NewRange = (newMax - newMin);
            return (((value - oldMin) * NewRange) / OldRange) + newMin;
        }

        /// <summary>
        /// N0 with the invariant culture rounds to whole numbers and uses comma thousands
        /// separators, so 1234.6 prints as "1,235" followed by the symbol.
        /// </summary>
        private static string FormatMass(Mass mass)
        {
            var value = mass.GetValue();
            var symbol = mass.GetSymbol();
            return string.Format(CultureInfo.InvariantCulture, "{0:N0} {1}", value, symbol);
        }

        private static string FormatVolume(Volume volume)
        {
            var value = volume.GetValue();
            var symbol = volume.GetSymbol();
            return string.Format(CultureInfo.InvariantCulture, "{0:N0} {1}", value, symbol);
        }

        /// <summary>
        /// The symbol comes before the number, which always has two decimals, for example 1234.5
        /// prints as "1,234.50" after the symbol.
        /// </summary>
        private static string FormatCurrency(Currency currency)
        {
            var value = currency.GetValue();
            var symbol = currency.GetSymbol();
            return string.Format(CultureInfo.InvariantCulture, "{1}{0:N2}", value, symbol);
        }

        /// <summary>
        /// Compares in kilograms after casting to float, whatever unit system is active.
        /// </summary>
        public static bool NearlyEqual(Mass a, Mass b)
        {
            return NearlyEqual((float)a.TotalKilograms, (float)b.TotalKilograms);
        }

        /// <summary>
        /// Compares in US dollars after casting to float.
        /// </summary>
        public static bool NearlyEqual(Currency a, Currency b)
        {
            return NearlyEqual((float)a.TotalUnitedStatesDollars, (float) b.TotalUnitedStatesDollars);
        }

        /// <summary>
        /// Relative tolerance test: the difference is divided by |a| + |b|, and Min with MaxValue
        /// turns an overflowing sum into MaxValue. For example, 100 and 100.001 give 0.001 /
        /// 200.001 ≈ 5e-6, which is below 1e-5, so they count as equal.
        /// </summary>
        public static bool NearlyEqual(float a, float b, float epsilon)
        {
            float absA = Mathf.Abs(a);
            float absB = Mathf.Abs(b);
            float diff = Mathf.Abs(a - b);

            if (a == b)
            { // shortcut, handles infinities
                return true;
            }
            else if (a == 0 || b == 0 || diff < Mathf.Epsilon)
            {
                // a or b is zero or both are extremely close to it
                // relative error is less meaningful here
                return diff < epsilon * Mathf.Epsilon;
            }
            else
            {
                // use relative error
                return diff / Mathf.Min((absA + absB), float.MaxValue) < epsilon;
            }
        }

        /// <summary>
        /// The default tolerance is a relative difference of 1e-5.
        /// </summary>
        public static bool NearlyEqual(float a, float b)
        {
            return NearlyEqual(a, b, 0.00001f);
        }
    }
}
