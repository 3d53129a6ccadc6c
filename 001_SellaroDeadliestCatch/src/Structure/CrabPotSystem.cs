/*
 * Keeps the vessel's crab pots in one list, creating them through ObjectFactory and saving them as
 * a single entry. On Initialize it registers with SaveSystem and, if the list is still empty,
 * creates as many pots as the vessel's CrabPots.TotalUnits. Saving serializes each pot separately
 * into a list of byte arrays. Loading disposes and clears the current pots and then rebuilds each
 * one from its own saved state, so pots do not pile up across loads. OnVessel and InWater filter
 * the same list by WorldState, and each call builds a new list.
 */
using MessagePack;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using Sellaro.DeadliestCatch.Systems;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sirenix.OdinInspector;
using Sirenix.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using Zenject;

namespace Sellaro.DeadliestCatch.Structure
{
    [Serializable]
    public sealed class CrabPotSystem : IInitializable, IDisposable, ISaveable
    {
        #region Event Args
        public sealed class CrabPotCreatedArgs : GameEventArgs
        {
            public CrabPot CrabPot { get; }

            public CrabPotCreatedArgs(CrabPot crabPot)
            {
                CrabPot = crabPot;
            }
        }

        public sealed class CrabPotLostArgs : GameEventArgs
        {
            public CrabPot CrabPot { get; }

            public CrabPotLostArgs(CrabPot crabPot)
            {
                CrabPot = crabPot;
            }
        }

        public sealed class CrabPotAbandonedArgs : GameEventArgs
        {
            public CrabPot CrabPot { get; }

            public CrabPotAbandonedArgs(CrabPot crabPot)
            {
                CrabPot = crabPot;
            }
        }
        #endregion

        #region Events
        public Action OnPotPutInWater;
        public event EventHandler<CrabPotCreatedArgs> OnPotCreated;
        public event EventHandler<CrabPotCreatedArgs> OnPotLost;
        public event EventHandler<CrabPotAbandonedArgs> CrabPotAbandoned;
        public Action OnPotMountedOnCoiler;
        #endregion

        #region LogicErrorsDependencies
        private readonly Vessel _Vessel;
        private readonly ObjectFactory _ObjectFactory;
        #endregion

        #region InspectorFields
        /// <summary>
        /// The single list behind All, OnVessel and InWater; All returns this same instance, so
        /// changes made through it change the system.
        /// </summary>
        [Sirenix.OdinInspector.ShowInInspector, ReadOnly, BoxGroup("Data")]
        private List<CrabPot> _CrabPots = new List<CrabPot>();
        #endregion

        #region CrabPotState
        [Serializable]
        [MessagePackObject(true)]
        public sealed class State
        {
            public List<byte[]> CrabPots;
        }
        #endregion

        public List<CrabPot> All => _CrabPots;

        /// <summary>
        /// Every pot whose state is anything other than InWater counts as on the vessel.
        /// </summary>
        public List<CrabPot> OnVessel => _CrabPots.Where(x => x.WorldState != CrabPot.WorldStateEnum.InWater).ToList();

        public List<CrabPot> InWater => _CrabPots.Where(x => x.WorldState == CrabPot.WorldStateEnum.InWater).ToList();

        internal CrabPotSystem(Vessel vessel, ObjectFactory objectFactory)
        {
            _Vessel = vessel;
            _ObjectFactory = objectFactory;
        }

        /// <summary>
        /// Starts from a blank CrabPot.State, so the pot's starting values come from that state's
        /// defaults and from the factory's initialize and round-trip step.
        /// </summary>
        public void Create()
        {
            var state = new CrabPot.State();
            var crabPot = _ObjectFactory.Create<CrabPot>(state);

            _CrabPots.Add(crabPot);
            OnPotCreated?.Invoke(this, new CrabPotCreatedArgs(crabPot));
        }

        /// <summary>
        /// Adds without raising OnPotCreated and without a duplicate check, so a pot added twice is
        /// listed twice.
        /// </summary>
        public void Add(CrabPot crabPot)
        {
            _CrabPots.Add(crabPot);
        }

        /// <summary>
        /// Disposes the pot, takes it out of the list, then raises OnPotLost with it.
        /// </summary>
        public void Remove(CrabPot crabPot)
        {
            crabPot.Dispose();
            _CrabPots.Remove(crabPot);
            OnPotLost?.Invoke(this, new CrabPotCreatedArgs(crabPot));
        }

        /// <summary>
        /// Calls Remove first, so listeners receive OnPotLost before CrabPotAbandoned.
        /// </summary>
        public void Abandon(CrabPot crabPot)
        {
            Remove(crabPot);
            CrabPotAbandoned?.Invoke(this, new CrabPotAbandonedArgs(crabPot));
        }

        #region InitializationDisposal
        void IInitializable.Initialize()
        {
            SaveSystem.Register(this);

            // Pots are built only when the list is empty. With TotalUnits of 4, Create runs four
            // times and OnPotCreated fires four times.
            if (_CrabPots.Count == 0)
            {
                for (var i = 0; i < _Vessel.CrabPots.TotalUnits; i++) Create();
            }
        }

        void IDisposable.Dispose()
        {
            SaveSystem.Unregister(this);
        }
        #endregion

        #region Saving
        Type ISaveable.SerializationType => typeof(State);

        byte[] ISaveable.Serialize()
        {
            return SaveSystem.Serialize(new State
            {
                CrabPots = _CrabPots.Select(x => x.Serialize()).ToList()
            });
        }

        /// <summary>
        /// Rebuilds the pots without raising OnPotCreated. Each entry is turned into a
        /// CrabPot.State and passed through the factory, which also creates and initializes a
        /// CrabPotTracker for entities of type CrabPot.
        /// </summary>
        void ISaveable.Deserialize(byte[] data)
        {
            var state = SaveSystem.Deserialize<State>(data);

            foreach (var crabPotData in _CrabPots)
            {
                crabPotData.Dispose();
            }

            _CrabPots.Clear();

            foreach (var crabPotData in state.CrabPots)
            {
                var crabPotState = SaveSystem.Deserialize<CrabPot.State>(crabPotData);
                var crabPot = _ObjectFactory.Create<CrabPot>(crabPotState);
                _CrabPots.Add(crabPot);
            }
        }

        #endregion
    }
}
