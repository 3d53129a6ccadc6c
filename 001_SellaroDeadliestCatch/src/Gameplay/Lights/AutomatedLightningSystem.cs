/*
 * Tracks how bright a main light's colour is and announces changes, so that lights elsewhere can
 * switch on when it gets dark. Each Tick computes a weighted sum of the colour's red, green and
 * blue. It raises OnLuminanceChanged only when this sum differs noticeably from the last stored
 * value. Initialize raises the event once with the stored value, which stays 0 until a Tick stores
 * a different one. The installer supplies the settings.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Lights
{
    public sealed class AutomatedLightningSystem : IInitializable, ITickable
    {
        public event EventHandler<LuminanceChanged> OnLuminanceChanged;

        [Serializable]
        public sealed class Settings
        {
            [FoldoutGroup("Lightning based on luminance")]
            [SerializeField]
            private Light _MainLight = default;

            [FoldoutGroup("Lightning based on luminance")]
            [SerializeField]
            private float _TurnOffLightsLuminanceValue = default;

            public Light MainLight => _MainLight;
            /// <summary>
            /// Listeners turn their lights on while the luminance is below this value and off at or
            /// above it.
            /// </summary>
            public float TurnOffLightsLuminance => _TurnOffLightsLuminanceValue;

            [FoldoutGroup("Lightning based on luminance")]
            [SerializeField]
            private float _LightShaftsIntensity = 0.3f;
        }

        public sealed class LuminanceChanged : GameEventArgs
        {
            public float Luminance { get; }

            public LuminanceChanged(float luminance) {
                Luminance = luminance;
            }
        }

        public float TurnOffLightsLuminanceValue => _Settings.TurnOffLightsLuminance;

        private readonly Settings _Settings = default;

        [ShowInInspector]
        private float _Luminance = default;
        
        /// <summary>
        /// Magic numbers :(
        /// </summary>
        private const float _LuminanceFactorR = 0.30f;
        /// <summary>
        /// The three weights sum to 1, so white (1, 1, 1) gives luminance 1.0 and pure red (1, 0,
        /// 0) gives 0.30.
        /// </summary>
        private const float _LuminanceFactorG = 0.59f;
        private const float _LuminanceFactorB = 0.11f;

        [UsedImplicitly]
        public AutomatedLightningSystem(Settings settings) {
            _Settings = settings;
        }

        void IInitializable.Initialize() {
            OnLuminanceChanged?.Invoke(this, new LuminanceChanged(_Luminance));
        }

        void ITickable.Tick() {
            Color color = _Settings.MainLight.color;
            float luminance = color.r * _LuminanceFactorR + color.g * _LuminanceFactorG + color.b * _LuminanceFactorB;
            // Approximately ignores float rounding noise, so a tiny colour drift raises no event.
            if(!Mathf.Approximately(luminance, _Luminance)) {
                _Luminance = luminance;
                OnLuminanceChanged?.Invoke(this, new LuminanceChanged(_Luminance));
            }
        }
    }
}
