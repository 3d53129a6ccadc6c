/*
 * Fades a full-screen black image in over time. Setting properties starts a coroutine that drives
 * the image's alpha along an animation curve for a set number of seconds. When the fade ends, the
 * coroutine raises OnFadeComplete and then signals that the fade panel should hide.
 */
using System;
using System.Collections.Generic;
using MEC;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sellaro.Messages;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.UserInterface.Panels
{
    public sealed class FadeOutPanel : Panel<FadeOutPanelProperties>, IMessageSender
    {
        public sealed class CompleteArgs : GameEventArgs
        {
        }

        [SerializeField, FoldoutGroup("References/Panel"), TitleGroup("References")]
        private Image _BlackScreen;

        [SerializeField]
        private AnimationCurve _FadeCurve;

        [SerializeField]
        private float _FadeDuration;

        public event EventHandler<CompleteArgs> OnFadeComplete;

        protected override void OnPropertiesSet()
        {
            Timing.RunCoroutine(DoFadeOut());
        }

        /// <summary>
        /// The alpha comes from the curve at timer / duration. For example, with a duration of 2, a
        /// timer of 0.5 samples the curve at 0.25. The loop ends before the timer reaches the
        /// duration, so the curve's value at 1 is never written. A duration of 0 or less skips the
        /// loop, and the completion event fires at once.
        /// </summary>
        private IEnumerator<float> DoFadeOut()
        {
            for (float timer = 0.0f; timer < _FadeDuration; timer += Time.deltaTime)
            {
                float normalizedTime = timer / _FadeDuration;
                float fadeValue = _FadeCurve.Evaluate(normalizedTime);

                _BlackScreen.color = new Color(0.0f, 0.0f, 0.0f, fadeValue);
                yield return Timing.WaitForOneFrame;
            }

            OnFadeComplete?.Invoke(this, new CompleteArgs());
            this.Signal<HideFadeOutPanel>();
        }
    }
}
