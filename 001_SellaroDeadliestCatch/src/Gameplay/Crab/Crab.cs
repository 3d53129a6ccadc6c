/*
 * Holds one crab's gameplay data (gender and maturity checks, mass, alive flag) in a nested State
 * object, which is both the save payload and what the entity system reads through IEntity.State.
 * The public properties pass straight through to whichever State instance is current. Serialize
 * and Deserialize go through SaveSystem with the MessagePack-annotated State. Deserialize and
 * IEntity.Initialize swap in a new State object instead of copying into the old one. A collision
 * toggle is broadcast as an event, which CrabComponent applies to its Rigidbody.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using MessagePack;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.Gameplay.Crab
{
#pragma warning disable 618
    
    [Serializable]
    [MessagePackObject(true)]
    public sealed class Crab : IEntity, ISaveable
    {
        [ShowInInspector]
        private State _State = new State();

        public CrabComponent Component { get; internal set; }
        public bool IsAnimatedBySortingTable { get; set; }
        /// <summary>
        /// True only when all three flags hold, so a crab with the correct gender and maturity but
        /// IsAlive false is not valid.
        /// </summary>
        public bool IsValid => IsGenderCorrect && IsMaturityCorrect && IsAlive;

        public event EventHandler<DetectCollisionValueChanged> OnDetectCollisionValueChanged;

        public bool IsGenderCorrect
        {
            get => _State.IsGenderCorrect;
            set => _State.IsGenderCorrect = value;
        }

        public bool IsMaturityCorrect
        {
            get => _State.IsMaturityCorrect;
            set => _State.IsMaturityCorrect = value;
        }

        public Mass Mass
        {
            get => _State.Mass;
            set => _State.Mass = value;
        }

        public bool IsAlive
        {
            get => _State.IsAlive;
            set => _State.IsAlive = value;
        }

        /// <summary>
        /// Holds no flag itself; the value only reaches physics if a CrabComponent has subscribed
        /// in its Initialize.
        /// </summary>
        public void InvokeDetectCollisionValueChanged(bool active)
        {
            OnDetectCollisionValueChanged?.Invoke(this, new DetectCollisionValueChanged(active));
        }

        public sealed class DetectCollisionValueChanged : GameEventArgs
        {
            public bool Active { get; }
            public DetectCollisionValueChanged(bool active)
            {
                Active = active;
            }
        }
        
        [MessagePackObject(true)]
        [Serializable]
        public sealed class State : IEntityState
        {
            public bool IsGenderCorrect;
            public bool IsMaturityCorrect;
            public Mass Mass;
            public bool IsAlive;
            [IgnoreMember] public Type EntityType => typeof(Crab);
        }

        Type ISaveable.SerializationType => typeof(State);
        IEntityState IEntity.State => _State;
        EntityType IEntity.Type => EntityType.Crab;
        void IEntity.Initialize(IEntityState state)
        {
            // Any other IEntityState type fails this cast with InvalidCastException. The given
            // object is kept by reference, so later changes to it show through the properties.
            _State = (State) state;
        }

        public byte[] Serialize()
        {
            return SaveSystem.Serialize(_State);
        }

        public void Deserialize(byte[] data)
        {
            var stateCopy = SaveSystem.Deserialize<State>(data);
            _State = stateCopy;
        }
    }
}
