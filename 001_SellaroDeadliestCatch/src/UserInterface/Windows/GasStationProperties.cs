/*
 * Bundles the gas station window's inputs into three parts: display texts, callbacks, and measured
 * values for money, fuel, weight, price rate and petrol density. GasStationWindow reads
 * NumericData to set its labels and to bound its fuel slider. It raises OnTransactionConfirmed
 * with a TransactionConfirmed carrying the chosen fuel volume, and calls OnInteractionExit when it
 * hides.
 */
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using System;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    [Serializable]
    public sealed class GasStationProperties : WindowProperties
    {
        public TextData GasStationTexts;
        public EventData GasStationEvents;
        public NumericData GasStationValues;

        public GasStationProperties(TextData gasStationTexts, EventData gasStationEvents, NumericData gasStationValues)
        {
            GasStationTexts = gasStationTexts;
            GasStationEvents = gasStationEvents;
            GasStationValues = gasStationValues;
        }

        /// <summary>
        /// Only the two strings are kept; the window shown here formats its own money text from
        /// NumericData instead.
        /// </summary>
        public sealed class TextData
        {
            public string WindowName { get; }
            public string CurrentMoneyAmount { get; }

            public TextData(string windowName, string currentMoneyAmount)
            {
                WindowName = windowName;
                CurrentMoneyAmount = currentMoneyAmount;
            }
        }

        public sealed class EventData
        {
            public Action OnInteractionExit { get; }
            /// <summary>
            /// Unlike the other members, this is a public field, so it can be replaced after
            /// construction.
            /// </summary>
            public EventHandler<TransactionConfirmed> OnTransactionConfirmed;

            public EventData(Action onInteractionExit, EventHandler<TransactionConfirmed> onTransactionConfirmed)
            {
                OnInteractionExit = onInteractionExit;
                OnTransactionConfirmed = onTransactionConfirmed;
            }

            /// <summary>
            /// Event payload carrying the added fuel volume the player confirmed.
            /// </summary>
            public sealed class TransactionConfirmed
            {
                public Volume Volume { get; }

                public TransactionConfirmed(Volume volume)
                {
                    Volume = volume;
                }
            }
        }

        /// <summary>
        /// All quantities use the measurement types, so callers need not care which unit system is
        /// active.
        /// </summary>
        public sealed class NumericData
        {
            public Currency PlayerMoney { get; }
            public Volume VesselFuel { get; }
            public Volume VesselMaximumFuel { get; }
            public Mass VesselWeight { get; }
            public Mass VesselMaximumWeight { get; }
            public Currency FuelPricePerUnitRate { get; }
            public Density PetrolDensity { get; }

            /// <summary>
            /// The parameter order differs from the property order: density comes sixth and the
            /// price rate seventh, so positional callers must follow this signature.
            /// </summary>
            public NumericData(
                Currency playerMoney,
                Volume vesselFuel,
                Volume vesselMaximumFuel,
                Mass vesselWeight,
                Mass vesselMaximumWeight,
                Density petrolDensity,
                Currency fuelPricePerUnitRate)
            {
                PlayerMoney = playerMoney;
                VesselFuel = vesselFuel;
                VesselMaximumFuel = vesselMaximumFuel;
                VesselWeight = vesselWeight;
                VesselMaximumWeight = vesselMaximumWeight;
                FuelPricePerUnitRate = fuelPricePerUnitRate;
                PetrolDensity = petrolDensity;
            }
        }
    }
}
