/*
 * Prepares and shows the processing factory window. PrepareData recomputes the crab mass, unit
 * price, fine and income texts on every call. ShowProcessingFactoryWindow then packs them into a
 * message together with close and confirm callbacks. Confirming always calls ApplyProcessing on
 * the factory, and first raises the transaction event only if the income is not roughly zero.
 */
using JetBrains.Annotations;
using Sellaro.Core;
using Sellaro.DeadliestCatch.GameData.Database;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.Messages;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Events;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class ProcessingFactoryPresenter : MonoBehaviour
    {
        public UnityEvent OnInteractionExit;

        #region Internal

        private string _WindowName = "Processing Factory";

        [SerializeField, FoldoutGroup("Events")]
        private UnityEvent _OnConfirmTransaction;

        /// <summary>
        /// Read from the game database singleton on every access.
        /// </summary>
        private Currency _PricePerWeightUnit => ScriptableObjectSingleton<GameDatabase>.Instance.Pricing
            .CrabsSellPricePerKG;

        private double _PricePerWeightUnitValue;

        /// <summary>
        /// Formats the threshold with two decimals and a percent sign, e.g. 5 becomes "5.00 %" in
        /// an invariant culture.
        /// </summary>
        private string _PenaltyFreePercentage => $"{_ScheduleOfFines.InappropriateCrabsCatchingThreshold:N2} %";

        #endregion

        #region External

        [Inject] private ProcessingFactory _ProcessingFactory;

        [Inject] private ModifiedScheduleOfFines _ScheduleOfFines;

        #endregion

        private ProcessingFactory.ProcessingData _ProcessingData;

        private string _CrabsWeightTotal;
        private string _PricePerWeightUnitText;
        private string _FinesAmount;
        private string _FinePercentage;
        private string _FineTotalCost;
        private string _TotalIncome;

        public void ShowProcessingFactoryWindow()
        {
            PrepareData();

            var message = new ProcessingFactoryWindow.ShowMessage();

            message.Properties = new ProcessingFactoryProperties(
                _WindowName,
                _CrabsWeightTotal,
                _PricePerWeightUnitText,
                _FinesAmount,
                _FinePercentage,
                _FineTotalCost,
                _TotalIncome,
                _PenaltyFreePercentage,
                _ProcessingData.TotalCrabsAmount,
                ProcessingFactoryWindowClosed,
                ProcessingConfirmed);

            MessageDispatcher.Signal(message, this);
        }

        private void ProcessingFactoryWindowClosed()
        {
            OnInteractionExit.Invoke();
        }

        private void ProcessingConfirmed()
        {
            // The income is cast to float and compared with Unity's float tolerance, so a tiny
            // income counts as zero and skips the event. Processing is applied either way.
            if (!Mathf.Approximately((float) _ProcessingData.TotalIncome.GetValue(), 0f))
            {
                _OnConfirmTransaction?.Invoke();
            }

            _ProcessingFactory.ApplyProcessing();
        }

        private void PrepareData()
        {
            // The ratio is pounds per one unit of the current system, so a per-pound price times
            // this ratio gives a price per current unit. In a pound-based system the ratio is 1
            // and the price is unchanged.
            Mass localMeasure = new Mass(1);

            // The price is cached relative to the default unit of the scriptable object, which is pounds,
            // so it has to be converted from pounds to the current unit system.
            var conversionValue = localMeasure.TotalPounds / localMeasure.GetValue(SystemsOfMeasurement.CurrentSystem);
            _PricePerWeightUnitValue = _PricePerWeightUnit.GetValue() * conversionValue;

            _PricePerWeightUnitText = "$" + _PricePerWeightUnitValue.ToString("F2");
            // The processing data is calculated here, and every following field reads from it.
            _ProcessingData = _ProcessingFactory.CalculateCrabProcessingData();
            _TotalIncome = Currency.FormatCurrencyToString(_ProcessingData.TotalIncome);
            _CrabsWeightTotal = _ProcessingData.CaughtGoodCrabsMass.GetValue(SystemsOfMeasurement.CurrentSystem)
                                               .ToString("F1")
                                + _ProcessingData.CaughtGoodCrabsMass.GetSymbol(SystemsOfMeasurement.CurrentSystem);
            // The shown fine percentage comes from GoodToBadCrabsRatio, with two decimals.
            _FinePercentage = $"{_ProcessingData.GoodToBadCrabsRatio:N2} %";
            _FinesAmount = _ProcessingData.BadCrabsCount.ToString();
            _FineTotalCost = Currency.FormatCurrencyToString(_ProcessingData.TotalFine);
        }
    }
}
