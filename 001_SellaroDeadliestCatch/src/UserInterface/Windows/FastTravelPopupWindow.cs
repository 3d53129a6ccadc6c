/*
 * A confirmation popup that shows the fuel, time, distance and optional fine for a trip, and
 * reports the player's choice through callbacks in its properties. When properties are set, the
 * ready-made texts are copied into labels, while the caption and button texts are passed to
 * localization components as terms. The caption is hidden when it is empty, the fine section when
 * there is no fine text, and the cancel button when no cancel callback exists. Both button
 * handlers request a close first and then invoke their callback.
 */
#region Using Directives

using I2.Loc;
using JetBrains.Annotations;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;

#endregion

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public class FastTravelPopupWindow : Window<FastTravelPopupProperties>
    {
        [SerializeField]
        [TitleGroup("References")]
        [FoldoutGroup("References/Window")]
        private TextMeshProUGUI _CaptionLabel;

        [SerializeField]
        [TitleGroup("References")]
        [FoldoutGroup("References/Window")]
        private Localize _CaptionLabelLocalizeComponent;

        [SerializeField]
        [TitleGroup("References")]
        [FoldoutGroup("References/Window")]
        private RectTransform _DetailsContainer;

        [SerializeField]
        [TitleGroup("References")]
        [FoldoutGroup("References/Window")]
        private TextMeshProUGUI _ConfirmButtonLabel;

        [SerializeField]
        [TitleGroup("References")]
        [FoldoutGroup("References/Window")]
        private TextMeshProUGUI _CancelButtonLabel;

        [SerializeField]
        [TitleGroup("References")]
        [FoldoutGroup("References/Window")]
        private GameObject _ConfirmButtonObject;

        [SerializeField]
        [TitleGroup("References")]
        [FoldoutGroup("References/Window")]
        private GameObject _CancelButtonObject;

        [SerializeField]
        [TitleGroup("References")]
        [FoldoutGroup("References/Labels")]
        private TextMeshProUGUI _FuelLabel;

        [SerializeField]
        [TitleGroup("References")]
        [FoldoutGroup("References/Labels")]
        private TextMeshProUGUI _DistanceLabel;

        [SerializeField]
        [TitleGroup("References")]
        [FoldoutGroup("References/Labels")]
        private TextMeshProUGUI _TimeLabel;

        [SerializeField]
        [TitleGroup("References")]
        [FoldoutGroup("References/Labels")]
        private TextMeshProUGUI _FineLabel;

        [SerializeField]
        [TitleGroup("References")]
        [FoldoutGroup("References/Labels")]
        private TextMeshProUGUI _TimeDetailsLabel;

        [SerializeField]
        [TitleGroup("References")]
        [FoldoutGroup("References/Labels")]
        private TextMeshProUGUI _FuelDetailsLabel;

        [SerializeField]
        [TitleGroup("References")]
        [FoldoutGroup("References/Objects")]
        private GameObject _FineContainer;

        /// <summary>
        /// Bound from the inspector, which is why UsedImplicitly is set. Close is requested before
        /// ConfirmResult runs, so any window the callback opens follows the close request. A null
        /// callback only closes the popup.
        /// </summary>
        [UsedImplicitly]
        public virtual void Inspector_Confirm()
        {
            Inspector_Close();

            Properties.ConfirmResult?.Invoke();
        }

        /// <summary>
        /// Same order as confirm. The cancel button is hidden when CancelResult is null, so this
        /// path normally has a callback, but the null-conditional still covers a direct call.
        /// </summary>
        [UsedImplicitly]
        public virtual void Inspector_Cancel()
        {
            Inspector_Close();

            Properties.CancelResult?.Invoke();
        }

        protected override void OnPropertiesSet()
        {
            // Caption is a localization term that the Localize component resolves, unlike the
            // fuel, time, distance and fine values below, which arrive as finished display
            // strings.
            _CaptionLabelLocalizeComponent.SetTerm(Properties.Caption);
            _FuelLabel.text = Properties.FuelLabel;
            _FuelDetailsLabel.text = Properties.FuelDetailsLabel;
            _TimeLabel.text = Properties.TimeLabel;
            _TimeDetailsLabel.text = Properties.TimeDetailsLabel;
            _DistanceLabel.text = Properties.DistanceLabel;
            _FineLabel.text = Properties.FineLabel;
            // The fine row is shown only for a non-empty FineLabel. Both null and "" hide the
            // whole container, even though the label text was still assigned.
            _FineContainer.gameObject.SetActive(!string.IsNullOrEmpty(Properties.FineLabel));
            // Each button label object must carry a Localize component, or this call fails with an
            // exception. The component is looked up on every call.
            _ConfirmButtonLabel.GetComponent<Localize>().SetTerm(Properties.ConfirmLabel);
            _CancelButtonLabel.GetComponent<Localize>().SetTerm(Properties.CancelLabel);

            // The term is set even when the caption is empty, but the label is then hidden.
            _CaptionLabel.gameObject.SetActive(!string.IsNullOrEmpty(Properties.Caption));
            // Only the cancel button depends on its callback. The confirm button object is not
            // toggled here.
            _CancelButtonObject.SetActive(Properties.CancelResult != null);
        }
    }
}
