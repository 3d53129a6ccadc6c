/*
 * Shows a localized confirmation dialog. OnPropertiesSet applies localization terms for the
 * caption, the message and both button labels. It shows the cancel button only when a cancel
 * callback and a cancel label both exist. Confirm and Cancel close the window first and then run
 * their callback, if one is set.
 */
using JetBrains.Annotations;
using Sellaro.Core;
using Sellaro.DeadliestCatch.UserInterface.CoreElements;
using I2.Loc;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public sealed class MessageBoxWindow : Window<MessageBoxProperties>
    {
        [SerializeField, TitleGroup("References"), FoldoutGroup("References/Window")]
        private TextMeshProUGUI _CaptionLabel;
        [SerializeField, TitleGroup("References"), FoldoutGroup("References/Window")] 
        private Localize _CaptionLocalizeComponent;
        [SerializeField, TitleGroup("References"), FoldoutGroup("References/Window")]
        private Localize _MessageLocalizeComponent;
        [SerializeField, TitleGroup("References"), FoldoutGroup("References/Window")] 
        private GameObject _ConfirmButtonObject;
        [SerializeField, TitleGroup("References"), FoldoutGroup("References/Window")] 
        private Localize _ConfirmLocalizeComponent;
        [SerializeField, TitleGroup("References"), FoldoutGroup("References/Window")] 
        private Localize _CancelLocalizeComponent;
        [SerializeField, TitleGroup("References"), FoldoutGroup("References/Window")] 
        private GameObject _CancelButtonObject;

        [UsedImplicitly]
        public void Inspector_Confirm()
        {
            // The callback runs after closing and is still read from Properties.
            Inspector_Close();
            Properties.ConfirmResult?.Invoke();
        }
        
        [UsedImplicitly]
        public void Inspector_Cancel()
        {
            Inspector_Close();
            Properties.CancelResult?.Invoke();
        }

        protected override void OnPropertiesSet()
        {
            // An empty caption key falls back to a generic header term, and the caption label is
            // hidden in that same case just below.
            _CaptionLocalizeComponent.SetTerm(string.IsNullOrEmpty(Properties.CaptionKey) ? "UI/UI_GENERIC_CONFIRMATION_WINDOW_HEADER" : Properties.CaptionKey);
            _MessageLocalizeComponent.SetTerm(Properties.MessageKey);
            _ConfirmLocalizeComponent.SetTerm(Properties.ConfirmLabelKey);
            _CancelLocalizeComponent.SetTerm(Properties.CancelLabelKey);
            _CaptionLabel.gameObject.SetActive(!string.IsNullOrEmpty(Properties.CaptionKey));
            // Example: MainMenuWindow's quit box passes a cancel key and an empty lambda, so the
            // cancel button shows; a null callback or an empty key hides it.
            if (Properties.CancelResult != null && !string.IsNullOrEmpty(Properties.CancelLabelKey))
            {
                _CancelButtonObject.SetActive(true);
            }
            else
            {
                _CancelButtonObject.SetActive(false);
            }
        }
    }
}
