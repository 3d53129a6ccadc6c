/*
 * Shows the player's fines together with the total cost and the player's money, reusing pooled
 * rows, and routes pay and finish-season clicks to callbacks from its properties. Setting
 * properties formats both amounts through Currency, rebuilds the row list, and then takes each
 * button's interactable state straight from the properties. Button listeners live only while the
 * window is enabled, and disabling it also fires OnInteractionExit, so hiding the window counts as
 * leaving the interaction. Finishing the season goes through a confirmation message box, and only
 * its accept action closes the window and invokes OnSeasonFinished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sellaro.Messages;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public sealed class FinesWindow : Window<FinesWindowProperties>
    {
        [Serializable]
        public sealed class ShowMessage
        {
            public FinesWindowProperties Properties;
        }

        [SerializeField]
        [TitleGroup("References")]
        [FoldoutGroup("References/Window")]
        private TextMeshProUGUI _WindowName;
        
        [SerializeField]
        [FoldoutGroup("References/Window")]
        private TextMeshProUGUI _TotalCost;
        
        [SerializeField]
        [FoldoutGroup("References/Window")]
        private TextMeshProUGUI _PlayerMoney;
        
        [SerializeField]
        [FoldoutGroup("References/Window")]
        private RectTransform _NoFinesContent;
        
        [SerializeField]
        [FoldoutGroup("References/Window")]
        private RectTransform _ContentContainer;

        [SerializeField]
        [FoldoutGroup("References/Buttons")]
        private Button _ConfirmButton;
        
        [SerializeField]
        [FoldoutGroup("References/Buttons")]
        private Button _FinishSeasonButton;

        [SerializeField]
        [FoldoutGroup("References/Template Entry")]
        private FinesOfficeEntry _FinesEntryTemplate;

        /// <summary>
        /// Pool of instantiated rows reused across property updates. Rows are only ever added or
        /// hidden, never destroyed, so its count equals the longest fine list shown so far.
        /// </summary>
        private readonly List<FinesOfficeEntry> _FineEntries = new List<FinesOfficeEntry>();

        /// <summary>
        /// Adding here and removing in OnDisable keeps repeated show and hide cycles from stacking
        /// duplicate handlers, each of which would fire its callback again on every click.
        /// </summary>
        private void OnEnable()
        {
            _ConfirmButton.onClick.AddListener(PayClicked);
            _FinishSeasonButton.onClick.AddListener(FinishSeasonClicked);
        }

        private void OnDisable()
        {
            // Properties may still be null if the window is disabled before any were set, hence
            // the null-conditional.
            Properties?.OnInteractionExit?.Invoke();
            _ConfirmButton.onClick.RemoveListener(PayClicked);
            _FinishSeasonButton.onClick.RemoveListener(FinishSeasonClicked);
        }

        protected override void OnPropertiesSet()
        {
            _TotalCost.text = Currency.FormatCurrencyToString(Properties.TotalCost);
            _PlayerMoney.text = Currency.FormatCurrencyToString(Properties.PlayerMoney);
            BuildFinesView();
            
            // Button states come only from the properties. This method never compares PlayerMoney
            // with TotalCost itself.
            _ConfirmButton.interactable = Properties.EnablePayButton;
            _FinishSeasonButton.interactable = Properties.EnableSeasonFinishedButton;
        }

        private void BuildFinesView()
        {
            var fines = Properties.FineEntries;
            // With no fines, the placeholder is shown and every pooled row is hidden. The early
            // return skips the reuse loop.
            if (fines.Count == 0)
            {
                _NoFinesContent.gameObject.SetActive(true);
                foreach (var entry in _FineEntries)
                {
                    entry.gameObject.SetActive(false);
                }

                return;
            }

            _NoFinesContent.gameObject.SetActive(false);

            var index = 0;
            // Rows are matched to fines by position. For example, with 2 pooled rows and 3 fines,
            // rows 0 and 1 are reinitialized and a third row is instantiated from the template
            // under _ContentContainer and added to the pool.
            foreach (var fineInfo in fines)
            {
                if (index >= _FineEntries.Count)
                {
                    var entry = Instantiate(_FinesEntryTemplate, _ContentContainer.transform);
                    entry.Initialize(fineInfo);
                    entry.gameObject.SetActive(true);
                    _FineEntries.Add(entry);
                }
                else
                {
                    _FineEntries[index].Initialize(fineInfo);
                    _FineEntries[index].gameObject.SetActive(true);
                }

                index++;
            }
            
            // Hide remaining entries.
            if (index < _FineEntries.Count)
            {
                // For example, with 5 pooled rows and 3 fines, rows 3 and 4 are hidden but kept
                // for later lists.
                for (var i = index; i < _FineEntries.Count; i++)
                {
                    _FineEntries[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Only forwards to the callback. The window stays open, and any close or refresh is left
        /// to the receiver.
        /// </summary>
        private void PayClicked()
        {
            Properties?.OnConfirmed?.Invoke();
        }
        
        private void FinishSeasonClicked()
        {
            // The message box texts are localization keys. Accepting closes this window before
            // OnSeasonFinished fires, so the callback runs after the close request. Cancelling
            // does nothing.
            var signal = MessageDispatcher.Allocate<ShowMessageBox>();
            signal.Properties = new MessageBoxProperties("UI/UI_GENERIC_CONFIRMATION_WINDOW_HEADER", 
                "UI/UI_FINISH_SEASON_CONFIRMATION_TEXT", 
                "UI/UI_BUTTON_ACCEPT", 
                () =>
                {
                    Inspector_Close();
                    Properties?.OnSeasonFinished?.Invoke();
                },
                "UI/UI_BUTTON_CANCEL", 
                () => {});
            MessageDispatcher.Signal(signal, this, 0f);
        }
    }
}
