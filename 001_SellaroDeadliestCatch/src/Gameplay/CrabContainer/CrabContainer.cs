/*
 * Models a portable container of crabs: a list of Crab entities capped by _MaxCrabs. Added and
 * Removed events fire on each single-crab change that succeeds, so a view component can mirror the
 * contents. Grab and Drop switch WorldState between InPlayerHand and Idle and raise Grabbed and
 * Dropped; Use raises OnUsed. Position and Rotation are plain properties, copied into State only
 * when Serialize runs, together with each held crab's state. Loading goes from Deserialize to
 * Initialize, which clears the list through the removal events and then rebuilds it from the saved
 * crab states without raising Added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.Systems;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sellaro.DeadliestCatch.Systems.Transpose;
using MessagePack;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrabContainer
{
#pragma warning disable 618

    [Serializable]
    public sealed class CrabContainer : IStoredItem, IComparable<IStoredItem>, IPickableItem, IItem, IEntity, ISaveable
    {
        /// <summary>
        /// The container's component sets this from its slot count. Until then it is 0, IsFull is
        /// true and every Add is refused.
        /// </summary>
        internal int _MaxCrabs;

        private readonly List<Crab.Crab> _Crabs = new List<Crab.Crab>();
        /// <summary>
        /// The component assigns its pickable's drop validation here; while null, drops are allowed
        /// from any origin.
        /// </summary>
        internal Func<Vector3, bool> _IsDropPossible;

        [ShowInInspector]
        private State _State = new State();

        [Inject]
        [UsedImplicitly]
        private ObjectFactory _ObjectFactory;

        public event EventHandler<Added> OnCrabAdded;
        public event EventHandler<Removed> OnCrabRemoved;
        public event EventHandler<Used> OnUsed;
        public event EventHandler<GrabbedArgs> Grabbed;
        public event EventHandler<DroppedArgs> Dropped;
        
        public IList<Crab.Crab> Crabs => _Crabs;

        public WorldStateEnum WorldState
        {
            get => _State.WorldState;
            internal set => _State.WorldState = value;
        }

        public Vector3 Position { get; set; }
        public Quaternion Rotation { get; set; }

        bool IPickableItem.IsInHand => WorldState == WorldStateEnum.InPlayerHand;

        public int CompareTo(IStoredItem other)
        {
            // Returns 0 for every other item, so sorting gives containers no order among stored
            // items.
            return 0;
        }

        public sealed class Added
        {
            public Crab.Crab Crab { get; }

            public Added(Crab.Crab crab)
            {
                Crab = crab;
            }
        }
        
        public sealed class Removed
        {
            public Crab.Crab Crab { get; }
            public Removed(Crab.Crab crab)
            {
                Crab = crab;
            }
        }

        /// <summary>
        /// Rejects a crab that List.Contains already finds, and any crab once Count has reached
        /// _MaxCrabs. Only an accepted crab raises OnCrabAdded.
        /// </summary>
        public bool Add(Crab.Crab crab)
        {
            if (_Crabs.Contains(crab))
            {
                return false;
            }

            if (IsFull())
            {
                return false;
            }
            
            _Crabs.Add(crab);
            OnCrabAdded?.Invoke(this, new Added(crab));
            return true;
        }
        
        /// <summary>
        /// Returns how many crabs were accepted. With 2 free slots and 3 new crabs, the first two
        /// are added, the third is refused, and 2 is returned.
        /// </summary>
        public int Add(List<Crab.Crab> crabs)
        {
            var counter = 0;
            foreach (var crab in crabs)
            {
                if (Add(crab))
                {
                    counter++;
                }
            }

            return counter;
        }

        /// <summary>
        /// A crab that is not held is ignored, so OnCrabRemoved fires only for real removals.
        /// </summary>
        public void Remove(Crab.Crab crab)
        {
            if (!_Crabs.Contains(crab))
            {
                return;
            }

            _Crabs.Remove(crab);
            OnCrabRemoved?.Invoke(this, new Removed(crab));
        }
        
        public void Remove(List<Crab.Crab> crabs)
        {
            foreach (var crab in crabs)
            {
                Remove(crab);
            }
        }

        private void RemoveAll()
        {
            // Iterates over a copy because Remove changes _Crabs, and changing the live list
            // during enumeration would throw.
            var crabsToRemove = new List<Crab.Crab>(_Crabs);
            Remove(crabsToRemove);
        }

        public bool IsFull()
        {
            return _Crabs.Count >= _MaxCrabs;
        }

        public sealed class Used : GameEventArgs
        {
        }
        
        void IPickableItem.Grab()
        {
            WorldState = WorldStateEnum.InPlayerHand;
            Grabbed?.Invoke(this, new GrabbedArgs());
        }

        void IPickableItem.Drop()
        {
            WorldState = WorldStateEnum.Idle;
            Dropped?.Invoke(this, new DroppedArgs());
        }

        public sealed class GrabbedArgs : GameEventArgs
        {
        }
        
        public sealed class DroppedArgs : GameEventArgs
        {
        }

        void IItem.Use()
        {
            OnUsed?.Invoke(this, new Used());
        }
        
        public bool IsDropPossibleFromOrigin(Vector3 origin)
        {
            return _IsDropPossible == null || _IsDropPossible(origin);
        }

        public enum WorldStateEnum
        {
            Idle,
            InPlayerHand,
        }
        
        internal void RemoveAllCrabs()
        {
            var crabsCopy = new List<Crab.Crab>(_Crabs);
            Remove(crabsCopy);
        }

        [Serializable]
        [MessagePackObject(true)]
        public sealed class State : IEntityState
        {
            public List<Crab.Crab.State> Crabs = new List<Crab.Crab.State>();
            public Vector3 Position;
            public Quaternion Rotation;
            public WorldStateEnum WorldState;
           [IgnoreMember] public Type EntityType => typeof(CrabContainer);
        }

        Type ISaveable.SerializationType => typeof(State);
        IEntityState IEntity.State => _State;
        EntityType IEntity.Type => EntityType.CrabContainer;

        public void Initialize(IEntityState entity)
        {
            _State = (State) entity;
            // Removal runs first so listeners see each previously held crab leave. The rebuilt
            // crabs go straight into the list, so no OnCrabAdded fires, and the component places
            // them itself.
            RemoveAll();

            foreach (var state in _State.Crabs)
            {
                var crab = _ObjectFactory.Create<Crab.Crab>(state);
                _Crabs.Add(crab);
            }

            Position = _State.Position;
            Rotation = _State.Rotation;
        }

        public byte[] Serialize()
        {
            // Refreshes the saved crab list from each held crab's current State object and copies
            // the live pose, since State holds neither between saves.
            _State.Crabs = _Crabs.Select(x => (Crab.Crab.State) ((IEntity) x).State).ToList();
            _State.Position = Position;
            _State.Rotation = Rotation;
            return SaveSystem.Serialize(_State);
        }

        public void Deserialize(byte[] bytes)
        {
            // Goes through the same Initialize that entity creation uses, so loading replaces the
            // whole held list.
            var stateCopy = SaveSystem.Deserialize<State>(bytes);
            ((IEntity) this).Initialize(stateCopy);
        }
    }
}
