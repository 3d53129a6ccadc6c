/*
 * Holds a plain on/off state for a set of lights and raises OnStateChanged only when that state
 * actually changes. Toggle flips the state through Switch.
 */
using System;

namespace Sellaro.DeadliestCatch.Gameplay.Lights {
    [Serializable]
    public sealed class LightGroup {
        /// <summary>
        /// Starts off, so switching a fresh group off raises no event.
        /// </summary>
        public bool IsEnabled { get; private set; } = default;

        public class StateChanged {
            public bool State {
                get;
            }

            public StateChanged(bool state) {
                State = state;
            }
        }

        public event EventHandler<StateChanged> OnStateChanged = default;

        public void Switch(bool state) {
            if(IsEnabled == state) {
                return;
            }

            IsEnabled = state;
            OnStateChanged?.Invoke(this, new StateChanged(IsEnabled));
        }

        public void Toggle() {
            Switch(!IsEnabled);
        }
    }
}
