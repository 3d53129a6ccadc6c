/*
 * Displays a TutorialStartPopupProperties instance. OnPropertiesSet copies its caption and button
 * labels into the text fields. The confirm and cancel buttons close the popup and then run the
 * matching callback. The nested ShowMessage carries a properties instance.
 */
using System;
using JetBrains.Annotations;
using Sellaro.Messages;
using Sellaro.Core;
using Rewired;
using Sirenix.OdinInspector;
using TMPro;
using Zenject;
using UnityEngine;
using UnityEngine.Serialization;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public sealed class TutorialStartPopupWindow : Window<TutorialStartPopupProperties>
    {
        // REFERENCES

        [SerializeField, TitleGroup("References"), FoldoutGroup("References/Window")] private TextMeshProUGUI _CaptionLabel;
        [SerializeField, TitleGroup("References"), FoldoutGroup("References/Window")] private TextMeshProUGUI _DetailsLabel;

        [SerializeField, TitleGroup("References"), FoldoutGroup("References/Window")] private TextMeshProUGUI _ConfirmButtonLabel;
        [SerializeField, TitleGroup("References"), FoldoutGroup("References/Window")] private TextMeshProUGUI _CancelButtonLabel;

        // EVENTS

        [Serializable]
        public sealed class ShowMessage
        {
            /// <summary>
            /// This is the message's only field, so the receiver gets the popup's text and
            /// callbacks from this single instance.
            /// </summary>
            public TutorialStartPopupProperties Properties;
        }

        // INSPECTOR CALLBACKS

        [UsedImplicitly]
        public void Inspector_Confirm()
        {
            // The popup is closed first and the callback runs afterwards; a null ConfirmResult
            // just closes it.
            Inspector_Close();

            // trigger - called from inspector
            Properties.ConfirmResult?.Invoke();
        }

        [UsedImplicitly]
        public void Inspector_Cancel()
        {
            // Uses the same order as confirm: close first, then run the optional cancel callback.
            Inspector_Close();

            // trigger - called from inspector
            Properties.CancelResult?.Invoke();
        }

        // OVERRIDES

        protected override void OnPropertiesSet()
        {
            _CaptionLabel.text = Properties.Caption;
            _ConfirmButtonLabel.text = Properties.ConfirmLabel;
            _CancelButtonLabel.text = Properties.CancelLabel;
        }
    }
}
