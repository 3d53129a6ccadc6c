/*
 * Keeps a durability value clamped to 0..1 and raises Changed only when the clamped value actually
 * moves. Quality listens to that event to re-evaluate its level. Increase and Decrease reject
 * negative amounts, so the direction of a change is fixed by which method is called.
 */
using System;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    [Serializable]
    public sealed class Durability
    {
        public sealed class ChangedArgs : GameEvents.GameEventArgs
        {
            public float Value { get; }

            public ChangedArgs(float value)
            {
                Value = value;
            }
        }

        [ShowInInspector, ReadOnly]
        public float Value
        {
            get => _Value;
            private set
            {
                // Clamping happens before the comparison. Setting 5 while already at 1 clamps to
                // 1, matches the current value, and raises no event.
                float validValue = UnityEngine.Mathf.Clamp01(value);

                if (UnityEngine.Mathf.Approximately(_Value, validValue))
                {
                    return;
                }

                _Value = validValue;
                Changed?.Invoke(this, new ChangedArgs(_Value));
            }
        }

        public event EventHandler<ChangedArgs> Changed;

        public void Increase(float value)
        {
            if (value < 0.0f)
            {
                throw new ArgumentException("Could not increase durability with negative value!");
            }

            // A zero amount is accepted but skipped, so it never reaches the setter.
            if (value > 0.0f)
            {
                Value += value;
            }
        }

        public void Decrease(float value)
        {
            if (value < 0.0f)
            {
                throw new ArgumentException("Could not decrease durability with negative value!");
            }

            if (value > 0.0f)
            {
                Value -= value;
            }
        }

        public Durability(float value)
        {
            Value = value;
        }

        /// <summary>
        /// float.MaxValue clamps to 1, so the default is full durability.
        /// </summary>
        public Durability() : this(float.MaxValue)
        {
        }

        private float _Value;
    }
}
