/*
 * Tracks fuel bought at the gas station and completes either when a purchase fills the tank or
 * when the litres bought add up to a set amount. Progress is stored as a float in a MessagePack
 * State through SaveSystem and restored through Deserialize and Initialize.
 */
using System;
using MessagePack;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [Serializable]
    public sealed class BuyFuelStoryTask : StoryTask<GasStationArgs.UnitsBought>
    {
        [SerializeField] private bool _FullTank;
        [SerializeField, HideIf("_FullTank", false)] private float _UnitsToBuy;

        private float _Current;

        public override Type SerializationType => typeof(State);

        public override string Description
        {
            get
            {
                if (_FullTank) return base.Description;
                
                // Numbers are formatted with the current localization culture, so the decimal
                // separator follows the game language.
                return base.Description
                    .Replace("{current}", _Current.ToString(I2.Loc.LocalizationManager.CurrentCulture))
                    .Replace("{count}", _UnitsToBuy.ToString(I2.Loc.LocalizationManager.CurrentCulture));
            }
        }

        public void Initialize(State state)
        {
            _Current = state.Current;

            if (state.IsCompleted)
                Complete();
        }

        public override byte[] Serialize()
            => SaveSystem.Serialize(new State(IsComplete, _Current));

        public override void Deserialize(byte[] data)
        {
            State state = SaveSystem.Deserialize<State>(data);

            if (state != null)
            {
                Initialize(state);
            }
        }

        internal override void Notify(GasStationArgs.UnitsBought args)
        {
            // Purchases of about zero litres are dropped before they touch progress or logging.
            if (Mathf.Approximately((float)args.Amount.TotalLiters, 0f)) return;
            // With _UnitsToBuy 100, buying 60 and then 50 litres gives 60 and then 110, clamped to
            // 100.
            _Current = Mathf.Clamp(_Current + (float)args.Amount.TotalLiters, 0f, _UnitsToBuy);
            Debug.Log($"Bought {args.Amount} of fuel");

            // In full-tank mode only the event's IsFull flag decides completion, though the litre
            // count is still updated above.
            if (_FullTank)
            {
                if (args.IsFull)
                    Complete();
            }
            else if (Mathf.Approximately(_Current, _UnitsToBuy))
                Complete();
        }

        [Serializable, MessagePackObject(keyAsPropertyName: true)]
        public sealed class State
        {
            public bool IsCompleted { get; }
            public float Current { get; }

            public State(bool isCompleted, float current)
            {
                IsCompleted = isCompleted;
                Current = current;
            }
        }
    }
}
