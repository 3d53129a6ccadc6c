/*
 * Holds what a tutorial start popup shows and does: the caption and button labels as serialized
 * strings behind read-only properties, plus confirm and cancel callbacks. One constructor takes
 * the caption and optional labels. The other uses the default caption and labels and takes only
 * the callbacks.
 */
#nullable enable
using System;
using UnityEngine;
using UnityEngine.Serialization;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    [Serializable]
    public sealed class TutorialStartPopupProperties : WindowProperties
    {
        // DATA

        [SerializeField, FormerlySerializedAs("Caption")] private string _Caption;
        [SerializeField, FormerlySerializedAs("ConfirmLabel")] private string _ConfirmLabel;
        [SerializeField, FormerlySerializedAs("CancelLabel")] private string _CancelLabel;

        public string Caption => _Caption;
        public string ConfirmLabel => _ConfirmLabel;
        public string CancelLabel => _CancelLabel;

        // MEMBERS

        public readonly Action ConfirmResult;
        public readonly Action CancelResult;

        // CONSTANTS

        private const string _DefaultCaption = "TUTORIAL";
        private const string _DefaultConfirm = "Accept";
        private const string _DefaultCancel = "Cancel";

        // OBJECT LIFECYCLE

        public TutorialStartPopupProperties(string caption, string confirmLabel = "Accept", Action confirmResult = null, string cancelLabel = "Cancel", Action cancelResult = null)
        {
            // Both callbacks may be null; the popup window invokes them with a null-conditional
            // call.
            _Caption = caption;
            _ConfirmLabel = confirmLabel;
            _CancelLabel = cancelLabel;

            ConfirmResult = confirmResult;
            CancelResult = cancelResult;
        }

        public TutorialStartPopupProperties(Action confirmResult, Action cancelResult)
        {
            // Uses the class constants, which hold the same label texts as the first constructor's
            // default arguments.
            _Caption = _DefaultCaption;
            _ConfirmLabel = _DefaultConfirm;
            _CancelLabel = _DefaultCancel;

            ConfirmResult = confirmResult;
            CancelResult = cancelResult;
        }
    }
}
