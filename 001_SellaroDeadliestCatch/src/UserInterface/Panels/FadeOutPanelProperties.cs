/*
 * Property bag for a fading panel that holds a fade duration and an AnimationCurve, set through
 * one of three constructors and read through getters.
 */
using System;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using UnityEngine.Serialization;

namespace Sellaro.DeadliestCatch.UserInterface.Panels
{
    [Serializable]
    public sealed class FadeOutPanelProperties : PanelProperties
    {
        [SerializeField]
        [FormerlySerializedAs("FadeTime")]
        private float _FadeTime;
        
        [SerializeField]
        [FormerlySerializedAs("FadeCurve")]
        private AnimationCurve _FadeCurve;

        public float FadeTime => _FadeTime;
        public AnimationCurve FadeCurve => _FadeCurve;

        /// <summary>
        /// The parameterless constructor leaves FadeTime at 0 and FadeCurve null. The one-argument
        /// constructor also leaves FadeCurve null.
        /// </summary>
        public FadeOutPanelProperties()
        {
        }

        public FadeOutPanelProperties(float fadeTime)
        {
            _FadeTime = fadeTime;
        }
        
        public FadeOutPanelProperties(float fadeTime, AnimationCurve fadeCurve)
        {
            _FadeTime       = fadeTime;
            _FadeCurve      = fadeCurve;
        }
    }
}
