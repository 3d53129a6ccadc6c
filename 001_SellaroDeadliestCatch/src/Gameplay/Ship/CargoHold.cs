/*
 * Stores caught crabs against a weight limit and reports additions and clearing through events.
 * Each crab counts as its mass times the preset's multiplier. The limit is the base maximum times
 * the value returned by the multiplier modifier's GetMax. Add rejects a crab that would exceed the
 * limit by throwing, and TryAdd turns that into a false result. Saving copies each crab's entity
 * state into a State list, and loading rebuilds the crabs through the injected ObjectFactory
 * without raising any events.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using JetBrains.Annotations;
using MessagePack;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.GameData;
using Sellaro.DeadliestCatch.GameData.Multipliers;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Systems;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sirenix.OdinInspector;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Ship
{
    [Serializable]
    public sealed class CargoHold : ICrabCargoHold, ISaveable
    {
        [Inject, UsedImplicitly] private ObjectFactory _ObjectFactory;

        private readonly MultiplierPreset _MultiplierPreset;
        private readonly Mass _MaximumWeight;

        /// <summary>
        /// Holds the crabs in insertion order; weight is never cached, so every CurrentWeight read
        /// walks this list.
        /// </summary>
        private readonly List<Crab.Crab> _Cargo = new List<Crab.Crab>();

        ReadOnlyCollection<Crab.Crab> ICrabCargoHold.Crabs => _Cargo.AsReadOnly();

        public ModifiedValue<float> MaximumWeightMultiplier { get; set; } = new ModifiedValue<float>(1f);

        [ShowInInspector]
        private State _State = new State();

        internal CargoHold(Mass maximumWeight, MultiplierPreset multiplierPreset)
        {
            _MaximumWeight = maximumWeight;
            _MultiplierPreset = multiplierPreset;
        }
        
        public Mass CurrentWeight => CalculateTotalWeight();

        /// <summary>
        /// For example, a 1000 kg base with GetMax returning 1.5 gives a 1500 kg limit.
        /// </summary>
        public Mass MaximumWeight => _MaximumWeight * (double)MaximumWeightMultiplier.GetMax();

        
        /// <summary>
        /// A false result comes from the InvalidOperationException that Add throws when the crab
        /// would overflow the hold.
        /// </summary>
        public bool TryAdd(Crab.Crab crab)
        {
            try
            {
                Add(crab);
            }
            catch (InvalidOperationException)
            {
                return false;
            }

            return true;
        }

        public void Add(Crab.Crab crab)
        {
            // Example: with a multiplier of 1.5, a 2 kg crab counts as 3 kg. In a 100 kg hold
            // already holding 98 kg it is rejected, but a total of exactly 100 kg is still allowed
            // because the check is strictly greater-than.
            var crabWeight = crab.Mass * (double)_MultiplierPreset.Multiplier;
            
            if(CurrentWeight + crabWeight > MaximumWeight)
                throw new InvalidOperationException("Cargo hold could not store this crab!");

            _Cargo.Add(crab);

            CrabAdded?.Invoke(this, new CrabAddedArgs(crab));
        }

        void ICrabCargoHold.Clear()
        {
            // CrabRemoved fires for every crab while the list still holds all of them, so handlers
            // can still see the crabs in Crabs; Cleared follows once the list is empty.
            foreach (var crab in _Cargo)
            {
                CrabRemoved?.Invoke(this, new CrabRemovedArgs(crab));
            }

            _Cargo.Clear();

            Cleared?.Invoke(this, new ClearedArgs());
        }

        public event EventHandler<CrabAddedArgs> CrabAdded;
        public event EventHandler<CrabRemovedArgs> CrabRemoved;
        public event EventHandler<ClearedArgs> Cleared;

        private Mass CalculateTotalWeight()
        {
            var totalWeight = Mass.FromKilograms(0);
            
            foreach (var crab in _Cargo)
                totalWeight += crab.Mass * (double)_MultiplierPreset.Multiplier;

            return totalWeight;
        }

        #region Serialization
        Type ISaveable.SerializationType => typeof(State);
        byte[] ISaveable.Serialize()
        {
            // The State list is rebuilt from scratch on each save so it mirrors the live cargo;
            // each crab's entity state is cast to its concrete Crab.State type.
            _State.Cargo.Clear();
            foreach (Crab.Crab crab in _Cargo)
            {
                _State.Cargo.Add((Crab.Crab.State)((IEntity)crab).State);
            }

            return SaveSystem.Serialize(_State);
        }

        void ISaveable.Deserialize(byte[] data)
        {
            // Replaces both the state and the live list; no CrabAdded events are raised for the
            // recreated crabs, and the weight limit is not checked.
            _State = SaveSystem.Deserialize<State>(data);

            _Cargo.Clear();
            foreach (Crab.Crab.State crabState in _State.Cargo)
            {
                _Cargo.Add(_ObjectFactory.Create<Crab.Crab>(crabState));
            }
        }

        [Serializable]
        [MessagePackObject(true)]
        internal sealed class State
        {
            /// <summary>
            /// MessagePack keys this list by member name because of MessagePackObject(true).
            /// </summary>
            public List<Crab.Crab.State> Cargo = new List<Crab.Crab.State>();
        }
        #endregion

        #region Events

        public sealed class CrabAddedArgs : GameEventArgs
        {
            public Crab.Crab Crab { get; }
            public CrabAddedArgs(Crab.Crab crab)
            {
                Crab = crab;
            }

        }

        public sealed class CrabRemovedArgs : GameEventArgs
        {
            public Crab.Crab Crab { get; }

            public CrabRemovedArgs(Crab.Crab crab)
            {
                Crab = crab;
            }
        }

        public sealed class ClearedArgs : GameEventArgs
        {
            public ClearedArgs() { }
        }

        #endregion
    }
}
