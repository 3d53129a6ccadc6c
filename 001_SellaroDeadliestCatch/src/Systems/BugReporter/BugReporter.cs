/*
 * Opens the SRDebugger bug report sheet when the report-bug input is pressed or a ShowBugReporter
 * message arrives, and frees the mouse cursor while the sheet is open. ShowBugReporter marks the
 * sheet visible, saves and unlocks the cursor, and then asks SRDebug to show it.
 * OnBugReporterFinish runs when the sheet closes, or when showing it throws. It restores the saved
 * cursor and signals BugReporterComplete. The constructor registers with the message system and
 * Dispose unregisters.
 */
using DG.Tweening;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Shared.GeneralMessages;
using Sellaro.DeadliestCatch.Systems.Input;
using Sellaro.Messages;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems.BugReporter
{
    public sealed class BugReporter : ITickable, System.IDisposable, IMessageReceiver, IMessageSender
    {
        private readonly GameInput _GameInput;
        /// <summary>
        /// True from the moment ShowBugReporter starts until OnBugReporterFinish runs, so only one
        /// sheet can be requested at a time.
        /// </summary>
        private bool _BugReporterVisible;
        private bool _CursorWasVisible;
        private CursorLockMode _PreviousCursorState;

        //----------------------------------------------------------------------------------------------
        public BugReporter([NotNull] GameInput gameInput)
        {
            this.Register();

            _GameInput = gameInput;
        }
        
        //----------------------------------------------------------------------------------------------
        public void ShowBugReporter()
        {
            // A second request from input or a message while the sheet is open is ignored, so the
            // cursor state saved on the first call is not overwritten.
            if (_BugReporterVisible)
            {
                return;
            }

            try
            {
                // The flag is set before the sheet is shown, so a request that arrives again
                // during the show call is already rejected.
                _BugReporterVisible = true;
                ShowCursor();
                SRDebug.Instance.ShowBugReportSheet(OnBugReporterFinish);
            }
            catch (System.Exception exception)
            {
                // Running the finish path here clears the flag, restores the cursor and still
                // signals completion, so listeners waiting for BugReporterComplete are not left
                // hanging.
                OnBugReporterFinish(false);
                Debug.LogException(exception);
            }
        }
        
        //----------------------------------------------------------------------------------------------
        void ITickable.Tick()
        {
            // The input is polled on every tick.
            if (_GameInput.ReportBugButtonDown)
            {
                ShowBugReporter();
                return;
            }
        }

        //----------------------------------------------------------------------------------------------
        void System.IDisposable.Dispose()
        {
            this.Unregister();
        }

        //----------------------------------------------------------------------------------------------
        [MessageSlot(DispatchMethod.Immediate, 0), UsedImplicitly]
        private void OnShowBugReporter(GeneralMessages.ShowBugReporter message)
        {
            ShowBugReporter();
        }
        
        //----------------------------------------------------------------------------------------------
        private void OnBugReporterFinish(bool result)
        {
            _BugReporterVisible  = false;
            RestoreCursor();

            this.Signal<GeneralMessages.BugReporterComplete>();
        }

        //----------------------------------------------------------------------------------------------
        private void ShowCursor()
        {
            // The visibility and lock mode are saved first, so RestoreCursor can put back whatever
            // state gameplay had.
            _CursorWasVisible = Cursor.visible;
            _PreviousCursorState = Cursor.lockState;
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
        }
        
        //----------------------------------------------------------------------------------------------
        private void RestoreCursor()
        {
            Cursor.visible = _CursorWasVisible;
            Cursor.lockState = _PreviousCursorState;
        }
    }
}
