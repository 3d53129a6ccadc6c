/*
 * Shows the current game time and date on a radar text using a MEC coroutine in the SlowUpdate
 * segment. The coroutine rewrites the text each step. Disabling the component pauses the
 * coroutine, and re-enabling resumes the same handle, so the loop is not duplicated.
 */
using System.Collections.Generic;
using MEC;
using Sellaro.DeadliestCatch.GameData.Calendar;
using TMPro;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters.Radar {
    public sealed class RadarDate : MonoBehaviour
    {
        [SerializeField]
        TMP_Text _GameDateText;

        [Inject]
        IGameDateTimeInfo _GameDateTime;

        CoroutineHandle _DateCoroutine;

        #region UnityMethods

        void OnEnable()
        {
            // A paused, still-alive handle is resumed. Otherwise, on first enable or after the
            // loop has ended, a new loop is started and its handle stored.
            if (!_DateCoroutine.IsAliveAndPaused)
            {
                _DateCoroutine = Timing.RunCoroutine(ResolveDateAndDime(), Segment.SlowUpdate);
            }
            else
            {
                Timing.ResumeCoroutines(_DateCoroutine);
            }
        }

        void OnDisable()
        {
            Timing.PauseCoroutines(_DateCoroutine);
        }
        #endregion

        IEnumerator<float> ResolveDateAndDime() {
            while (gameObject.activeSelf) {
                // Format gives 24-hour time over the full month name and two-digit day, for
                // example "09:30" above the month name followed by "07".
                _GameDateText.text = _GameDateTime.Current.ToString("HH:mm\nMMMM dd"); 
                yield return Timing.WaitForOneFrame;
            }
        }
    }
}
