/*
 * Switches a light group on and off from the automated lighting system's luminance events while
 * the component is enabled. The lights go on when the luminance falls below the system's
 * threshold.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Lights
{
    public sealed class AutomatedLightsComponent : MonoBehaviour
    {
        [SerializeField]
        private LightGroupComponent _LightGroupComponent = default;

        private bool _State;
        private bool _Initialized;

        private AutomatedLightningSystem _AutomatedLightningSystem;

        [Inject]
        public void Construct(AutomatedLightningSystem automatedLightningSystem) {
            _AutomatedLightningSystem = automatedLightningSystem;
        }

        private void OnEnable() {
            _AutomatedLightningSystem.OnLuminanceChanged += OnLuminanceChanged;
        }

        private void OnDisable() {
            _AutomatedLightningSystem.OnLuminanceChanged -= OnLuminanceChanged;
        }

        private void OnLuminanceChanged(object obj, AutomatedLightningSystem.LuminanceChanged args) {
            bool state = _AutomatedLightningSystem.TurnOffLightsLuminanceValue > args.Luminance;
            // The first event only records the state and switches nothing, so the group keeps its
            // starting state until a later event crosses the threshold.
            if(!_Initialized) {
                _State = state;
                _Initialized = true;
                return;
            }

            // Events that stay on the same side of the threshold are ignored. For example, with a
            // threshold of 0.4, events of 0.5, 0.3 and 0.2 first record off, then switch on, then
            // do nothing.
            if(_State == state) {
                return;
            }

            _State = state;
            _LightGroupComponent.LightGroup.Switch(state);
        }

        [Sirenix.OdinInspector.Button("Enable Lights")]
        private void Editor_EnableLights() {
            _LightGroupComponent.LightGroup.Switch(true);
        }

        [Sirenix.OdinInspector.Button("Disable Lights")]
        private void Editor_DisableLights() {
            _LightGroupComponent.LightGroup.Switch(false);
        }
    }
}
