/*
 * Lets the player toggle a light group and passes the group's on/off changes on to two inspector
 * events. Use flips the group's state. While the component is enabled, each change fires _OnEnable
 * when the group turns on and _OnDisable when it turns off.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Lights;
using UnityEngine;
using UnityEngine.Events;

namespace Sellaro.DeadliestCatch.Gameplay.Flashlight
{
    public sealed class Flashlight : MonoBehaviour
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
            // Toggle always passes the opposite state to Switch, so each call raises exactly one
            // change event.
            _LightGroupComponent.LightGroup.Toggle();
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
