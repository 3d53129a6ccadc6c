/*
 * Fills one row of a fines list from a violation record and its preset. Initialize stores the
 * preset's type in FineType, where filtering code reads it later. It switches the payment-status
 * localization term, writes the date, name, description and amount text, and tints the amount
 * image and status label with the paid or unpaid colour. Nothing updates after that call, so a
 * change in payment needs another Initialize.
 */
using I2.Loc;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.GameData.Violations;
using Sellaro.DeadliestCatch.Localization;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public class FineEntryView : MonoBehaviour
    {
        /// <summary>
        /// Violation type this row shows; it stays at its default until Initialize runs.
        /// </summary>
        public ViolationType FineType { get; private set; }
        
        [BoxGroup("References"), SerializeField]
        private TMP_Text _FineNameLabel;
        
        [BoxGroup("References"), SerializeField]
        private TMP_Text _FineDateLabel;
        
        [BoxGroup("References/Payment Status"), SerializeField]
        private Localize _PaymentStatusLocalize;

        [BoxGroup("References/Payment Status"), SerializeField]
        private localized_string _FinePaidTerm;
        
        [BoxGroup("References/Payment Status"), SerializeField]
        private localized_string _FineUnpaidTerm;
        
        [BoxGroup("References/Payment Status"), SerializeField]
        private TMP_Text _PaymentStatusLabel;

        [BoxGroup("References/Amount"), SerializeField]
        private Image _AmountImage;

        [BoxGroup("References/Amount"), SerializeField]
        private TMP_Text _AmountLabel;
        
        [BoxGroup("References/Description"), SerializeField, HideLabel, InlineEditor]
        private TMP_Text _DescriptionLabel;

        [BoxGroup("Color Settings"), SerializeField]
        private Color _PaidColor;
        
        [BoxGroup("Color Settings"), SerializeField]
        private Color _UnpaidColor;

        public void Initialize(Violation violation, ViolationPreset preset)
        {
            FineType = preset.Type;

            // The status text is set by switching the Localize component's term, so it follows the
            // active language instead of being written directly.
            _PaymentStatusLocalize.SetTerm(violation.IsPaid ? 
                _FinePaidTerm.TranslationKey : _FineUnpaidTerm.TranslationKey);
            
            // "g" is the general short date and short time pattern of the current culture.
            _FineDateLabel.text = string.Format("{0:g}", violation.DateTime);
            _FineNameLabel.text = preset.Name;
            _DescriptionLabel.text = preset.Description;

            // The amount is converted to the current measurement system; "F" gives the culture's
            // default decimal count, for example 150 becoming "150.00" followed by the currency
            // symbol.
            _AmountLabel.text = string.Format(
                "{0:F} {1}",
                violation.Amount.GetValue(SystemsOfMeasurement.CurrentSystem),
                violation.Amount.GetSymbol(SystemsOfMeasurement.CurrentSystem));
            
            var color = violation.IsPaid ? _PaidColor : _UnpaidColor;
            
            _AmountImage.color = color;
            _PaymentStatusLabel.color = color;
        }
    }
}
