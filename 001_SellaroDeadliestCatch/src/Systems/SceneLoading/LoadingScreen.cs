/*
 * Fades a CanvasGroup in and out with DOTween, timing each fade with MEC coroutines. Show, Hide
 * and ShowForSeconds stop any routine they previously started before running a new one on the
 * realtime segment. The same show and hide routines are also registered with the scene manager's
 * before-load and after-load hooks, so scene loads fade the screen in and out.
 */
using System.Collections.Generic;
using DG.Tweening;
using JetBrains.Annotations;
using MEC;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems.SceneLoading
{
    /// <summary>
    /// Component that provides loading animation during scene loads.
    /// </summary>
    public sealed class LoadingScreen : MonoBehaviour
    {
        [SerializeField, FoldoutGroup("Settings/References")] private CanvasGroup           _CanvasGroup;
        /// <summary>
        /// Used both as the tween duration and as the wait that ends each routine.
        /// </summary>
        [SerializeField, BoxGroup("Settings", false), BoxGroup("Settings/General")] private float   _FadeTime = 0.5f;

        [Inject] private DeadliestCatchSceneManager _SceneManager;

        private CoroutineHandle                     _OngoingRoutine;

        //---------------------------------------------------------------------
        public void Show()
        {
            // Stopping the previous routine keeps a show and a hide started from here from running
            // at once.
            StopOngoingRoutine();
            _OngoingRoutine = Timing.RunCoroutine(ShowRoutine(), Segment.RealtimeUpdate);
        }

        //---------------------------------------------------------------------
        public void Hide()
        {
            StopOngoingRoutine();
            _OngoingRoutine = Timing.RunCoroutine(HideRoutine(), Segment.RealtimeUpdate);
        }
        
        //---------------------------------------------------------------------
        public void ShowForSeconds(float seconds)
        {
            StopOngoingRoutine();
            // Fades in, then starts the fade-out after the given seconds. For example, with
            // seconds 2 and a fade of 0.5, the screen stays up for roughly 3 seconds in total.
            var routine = ShowRoutine().Append(HideRoutine().Delay(seconds));
            _OngoingRoutine = Timing.RunCoroutine(routine, Segment.RealtimeUpdate);
        }

        //---------------------------------------------------------------------
        private void Awake()
        {
            // The screen starts transparent and inactive, so the first show fades in from zero.
            _CanvasGroup.alpha = 0;
            _CanvasGroup.gameObject.SetActive(false);
        }
        
        //---------------------------------------------------------------------
        private void OnEnable()
        {
            // These routines are run by the scene manager, not through _OngoingRoutine, so
            // StopOngoingRoutine cannot stop them.
            _SceneManager.OnBefore.AddListener(ShowRoutine);
            _SceneManager.OnAfter.AddListener(HideRoutine);
        }

        //---------------------------------------------------------------------
        private void OnDisable()
        {
            _SceneManager.OnBefore.RemoveListener(ShowRoutine);
            _SceneManager.OnAfter.RemoveListener(HideRoutine);
        }

        //---------------------------------------------------------------------
        private void StopOngoingRoutine()
        {
            if (_OngoingRoutine.IsValid &&
                _OngoingRoutine.IsRunning)
            {
                // Setting IsRunning to false ends the MEC coroutine. Any tween it already started
                // keeps running.
                _OngoingRoutine.IsRunning = false;
            }
        }

        //---------------------------------------------------------------------
        private IEnumerator<float> ShowRoutine()
        {
            _CanvasGroup.gameObject.SetActive(true);

            // An independent update makes the fade ignore Time.timeScale, so it still plays while
            // the game is paused.
            _CanvasGroup.DOFade(1f, _FadeTime)
                .SetUpdate(isIndependentUpdate: true);
            yield return Timing.WaitForSeconds(_FadeTime);
        }
    
        //---------------------------------------------------------------------
        private IEnumerator<float> HideRoutine()
        {
            _CanvasGroup.DOFade(0f, _FadeTime)
                .SetUpdate(isIndependentUpdate: true);
            yield return Timing.WaitForSeconds(_FadeTime);
            
            // The object is deactivated only after the fade-out has had its full time.
            _CanvasGroup.gameObject.SetActive(false);
        }
    }
}
