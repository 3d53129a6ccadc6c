/*
 * Toggles a light group and passes its on/off changes on to inspector events, as a flashlight
 * does, and adds TurnOff to force the group off. While the component is enabled, each group state
 * change fires _OnEnable or _OnDisable.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Lights;
using UnityEngine;
using UnityEngine.Events;

namespace Sellaro.DeadliestCatch.Gameplay.Flashlight
{
    public sealed class FlashlightSortingTable : MonoBehaviour
    {
        [SerializeField]
        private LightGroupComponent _LightGroupComponent = default;
        
        [SerializeField]
        private UnityEvent _OnEnable = default;
        [SerializeField]
        private UnityEvent _OnDisable = default;

        public bool IsEnabled => _LightGroupComponent.LightGroup.IsEnabled;

        [UsedImplicitly]
        public void Use() {
            _LightGroupComponent.LightGroup.Toggle();
        }

        /// <summary>
        /// Switch(false) returns early when the group is already off, so _OnDisable fires only on a
        /// real change from on to off.
        /// </summary>
        public void TurnOff() {
            _LightGroupComponent.LightGroup.Switch(false);
        }

        private void OnEnable() {
            _LightGroupComponent.LightGroup.OnStateChanged += OnStateChanged;
        }

        private void OnDisable() {
            _LightGroupComponent.LightGroup.OnStateChanged -= OnStateChanged;
        }

        private void OnStateChanged(object sender, LightGroup.StateChanged args) {
            if (args.State) {
                _OnEnable?.Invoke();
                return;
            }

            _OnDisable?.Invoke();
        }
    }
}
