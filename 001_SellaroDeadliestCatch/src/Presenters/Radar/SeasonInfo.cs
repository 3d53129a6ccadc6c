/*
 * Shows season progress as a shrinking bar and the remaining season time as text, refreshed by a
 * MEC coroutine in the SlowUpdate segment. Enabling starts the loop or resumes a paused one, and
 * disabling pauses it. The bar begins full at 0.94 and drains toward zero as season progress goes
 * from 0 to 1.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.Calendar;
using MEC;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters.Radar
{
    public sealed class SeasonInfo : MonoBehaviour
    {
        [SerializeField] private Image _ValueImage;
        [SerializeField] private TMP_Text _SeasonTimeText;

        [Inject, UsedImplicitly] private IGameDateTimeInfo _GameDateTime;
        [Inject, UsedImplicitly] private ISeasonInfo _SeasonInfo;

        private CoroutineHandle _RefreshCoroutineHandler;
        /// <summary>
        /// The bar's largest fill; the progress fill is scaled to this, not to 1.
        /// </summary>
        private const float _NormalizedFillMaxValue = 0.94f;

        private void Start() =>
            _ValueImage.fillAmount = _NormalizedFillMaxValue;
        
        private void OnEnable()
        {
            if (!_RefreshCoroutineHandler.IsAliveAndPaused)
            {
                _RefreshCoroutineHandler = Timing.RunCoroutine(RefreshSeasonInfo(), Segment.SlowUpdate);
                return;
            }
            
            Timing.ResumeCoroutines(_RefreshCoroutineHandler);
        }
        
        private void OnDisable() => 
            Timing.PauseCoroutines(_RefreshCoroutineHandler);

        private IEnumerator<float> RefreshSeasonInfo()
        {
            while (gameObject.activeSelf)
            {  
                // The bar only moves while game time runs; the time text below is refreshed every
                // pass regardless.
                if (_GameDateTime.TimeScale > 0)
                    _ValueImage.fillAmount = _NormalizedFillMaxValue - _SeasonInfo.Progress * _NormalizedFillMaxValue;
                
                RefreshTimeLeft();
                
                yield return Timing.WaitForOneFrame;
            }
        }

        private void RefreshTimeLeft()
        {
            TimeSpan remainingTime = _SeasonInfo.Remaining;
            // The custom TimeSpan formats show the day, hour and minute components, e.g. 2 days 5
            // hours 30 minutes prints "2d 5h 30m".
            _SeasonTimeText.text = $"{remainingTime:%d}d {remainingTime:%h}h {remainingTime:%m}m";
        }
    }
}
