/*
 * Tracks crabs on a sorting table in four lists (main pile, on the table, good pile, bad pile)
 * plus per-crab placement data, and raises an event for each change. Move requests go through Try
 * methods that check counts and the IsReadyForNextAction flag. With AutomaticReadyForNextAction
 * set, the Try method moves the crab and finishes the action at once. Otherwise it raises an
 * outer-action event, and the flag stays false until ActionIsDone runs. Crabs enter through
 * AddCrabToMainPile, which creates the TableCrabData that later lookups and saving depend on.
 * Durability, repair and quality are forwarded to an inner HydraulicDevice that is saved and
 * restored with the crabs.
 */
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using static Sellaro.DeadliestCatch.Gameplay.Equipment.Quality;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using static Sellaro.DeadliestCatch.Gameplay.GameEvents.SortingTableArgs;
using Sellaro.DeadliestCatch.Systems;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using MessagePack;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrabsSorting
{
    using Crab = Sellaro.DeadliestCatch.Gameplay.Crab.Crab;

    [Serializable]
    public sealed class SortingTable : ITaskManageableSortingTable, ITaskManageableCrabsSorting, IEntity, ISaveable, IInitializable, IDisposable, IHydraulicDevice, IRepairable, IDurableEquipment, IDeteriorable
    {
        public sealed class ChangeState : GameEventArgs
        {
            public SortingTableState State { get; }

            public ChangeState(SortingTableState state)
            {
                State = state;
            }
        }

        public sealed class CrabContainerUsedOnCrabPile : GameEventArgs
        {
            public Pile Pile { get; }

            public CrabContainerUsedOnCrabPile(Pile pile)
            {
                Pile = pile;
            }
        }

        public sealed class SignalOpenArgs : GameEventArgs
        {
        }

        public sealed class SignalCloseArgs : GameEventArgs
        {
        }

        public sealed class ReadyForNextActionArgs : GameEventArgs
        {
        }

        public sealed class TriggerStartSortingArgs : GameEventArgs
        {
        }

        public sealed class SortingStartedArgs : GameEventArgs
        {
        }

        public sealed class SortingEndedArgs : GameEventArgs
        {
        }

        /// <summary>
        /// Describes one table animation starting or ending; Pile defaults to Main for animations
        /// that do not involve a target pile.
        /// </summary>
        public sealed class TableAnimationArgs : GameEventArgs
        {
            public enum State
            {
                Start,
                End
            }

            public enum Anim
            {
                Movement,
                EnterExamination,
                ExitExamination,
                MoveCrabToPile,
                MoveCrabToPosition,
                RotateCrab
            }

            public State AnimState { get; }
            public Anim Animation { get; }
            public Pile Pile { get; }

            public TableAnimationArgs(State state, Anim anim, Pile pile = Pile.Main)
            {
                AnimState = state;
                Animation = anim;
                Pile = pile;
            }
        }

        public sealed class UpdateSizeReferenceArgs : GameEventArgs
        {
            public float Value { get; }

            public UpdateSizeReferenceArgs(float value)
            {
                Value = value;
            }
        }

        public sealed class UpdateGenderReferenceArgs : GameEventArgs
        {
            public float Value { get; }

            public UpdateGenderReferenceArgs(float value)
            {
                Value = value;
            }
        }

        public sealed class CrabTakenFromPileArgs : GameEventArgs
        {
            public Pile Pile { get; }

            public CrabTakenFromPileArgs(Pile pile)
            {
                Pile = pile;
            }
        }

        public sealed class CrabsRemovedFromTableArgs : GameEventArgs
        {
        }

        public sealed class CrabLaidOnTableArgs : GameEventArgs
        {
        }

        public sealed class OnUndoArgs : GameEventArgs
        {
        }

        /// <summary>
        /// Carries the immediately flag from TryMoveCrabFromMainToTable to whoever handles the
        /// outer move; the automatic path never reads it.
        /// </summary>
        public sealed class OuterActionMoveFromMainPileToTableArgs : GameEventArgs
        {
            public bool Immediately { get; }

            public OuterActionMoveFromMainPileToTableArgs(bool immediately)
            {
                Immediately = immediately;
            }
        }

        /// <summary>
        /// Gives the outer handler the crab and target pile from TryMoveToGood or TryMoveToBad,
        /// plus the caller's immediately flag.
        /// </summary>
        public sealed class OuterActionMoveCrabToPileArgs : GameEventArgs
        {
            public Pile Pile { get; }
            public Crab Crab { get; }
            public bool Immediately { get; }
            
            public OuterActionMoveCrabToPileArgs(Pile pile, Crab crab, bool immediately)
            {
                Pile = pile;
                Crab = crab;
                Immediately = immediately;
            }
        }

        public event EventHandler<CrabAddedToPile> CrabAddedToPile;
        public event EventHandler<GenderDetermined> GenderDetermined;
        public event EventHandler<SizeDetermined> SizeDetermined;
        public event EventHandler<ReadyForNextActionArgs> ReadyForNextAction;
        public event EventHandler<CrabContainerUsedOnCrabPile> OnCrabContainerUsedOnCrabPile;

        public event EventHandler<ChangeState> StateChanged;
        public event EventHandler<SignalOpenArgs> SignalOpen;
        public event EventHandler<SignalCloseArgs> SignalClose;
        public event EventHandler<TriggerStartSortingArgs> TriggerStartSorting;
        public event EventHandler<SortingStartedArgs> SortingStarted;
        public event EventHandler<SortingEndedArgs> SortingEnded;
        public event EventHandler<TableAnimationArgs> TableAnimation;
        public event EventHandler<UpdateSizeReferenceArgs> UpdateSizeReference;
        public event EventHandler<UpdateGenderReferenceArgs> UpdateGenderReference;
        public event EventHandler<CrabTakenFromPileArgs> CrabTakenFromPile;
        
        public event EventHandler<CrabLaidOnTableArgs> CrabLaidOnTable;

        public event EventHandler<OnUndoArgs> OnUndo;

        /// <summary>
        /// The interface event adds and removes handlers on the public delegate field
        /// CrabsRemovedFromTable, so interface subscribers and direct users of that field share one
        /// invocation list.
        /// </summary>
        event EventHandler<CrabsRemovedFromTableArgs> ITaskManageableCrabsSorting.CrabsRemovedFromTable
        {
            add => CrabsRemovedFromTable += value;
            remove => CrabsRemovedFromTable -= value;
        }

        /// <summary>
        /// Raised instead of moving the crab when AutomaticReadyForNextAction is false; until
        /// something calls ActionIsDone, IsReadyForNextAction stays false and every Try move
        /// returns false.
        /// </summary>
        internal event EventHandler<OuterActionMoveFromMainPileToTableArgs> OuterActionMoveFromMainPileToTable;
        internal event EventHandler<OuterActionMoveCrabToPileArgs> OuterActionMoveCrabToPile;
        public EventHandler<CrabsRemovedFromTableArgs> CrabsRemovedFromTable;

        /// <summary>
        /// Save-only placement that adds OnTable to the three piles, because Pile has no value for
        /// crabs lying on the table.
        /// </summary>
        private enum Placing
        {
            Main,
            Good,
            Bad,
            OnTable
        }
        
        /// <summary>
        /// Placement of one crab on the table, stored by reference in _TableCrabsData, so
        /// UpdateCrabPosition and UpdateCrabRotation change the stored object in place.
        /// </summary>
        [Serializable]
        [MessagePackObject(true)]
        internal class TableCrabData
        {
            public Vector3 LocalPosition;
            public Quaternion LocalRotation;
            public Vector3 OriginalScale;
        }
        public int MainPileCrabAmount => _MainPileCrabs.Count;
        /// <summary>
        /// Counts crabs still waiting to be sorted, whether in the main pile or already laid on the
        /// table.
        /// </summary>
        public int MainPlusTablePileCrabAmount => _MainPileCrabs.Count + _OnTableCrabs.Count;
        public int GoodPileCrabAmount => _GoodPileCrabs.Count;
        public int BadPileCrabAmount => _BadPileCrabs.Count;
        public int CrabsOnTableAmount => _OnTableCrabs.Count;

        /// <summary>
        /// Gates every Try move: set true on initialization, cleared by each accepted Try call, and
        /// set back by ActionIsDone, ResetAction or ResetIsReadyForAction.
        /// </summary>
        public bool IsReadyForNextAction { get; private set; }
        public bool IsBusy { get; internal set; }

        /// <summary>
        /// When true, Try moves complete synchronously and raise ReadyForNextAction before
        /// returning; when false they only raise the outer-action events.
        /// </summary>
        internal bool AutomaticReadyForNextAction;
        
        public enum SortingTableState
        {
            Idle,
            Open,
            Close
        }

        public enum Pile
        {
            Main,
            Good,
            Bad
        }

        [Inject]
        private SortingTableSettings _Settings;

        [Inject]
        private SortingTableGameplaySettings _GameplaySettings;

        private SortingTableState _WorldState;

        /// <summary>
        /// The setter raises StateChanged only when the value differs, so assigning the same state
        /// twice notifies once; Deserialize also goes through this setter.
        /// </summary>
        public SortingTableState State
        {
            get => _WorldState;
            set
            {
                if (_WorldState == value)
                {
                    return;
                }

                _WorldState = value;
                StateChanged?.Invoke(this, new ChangeState(_WorldState));
            }
        }

        SortingTableState ITaskManageableSortingTable.CurrentState => State;

        [ShowInInspector]
        internal List<Crab> _MainPileCrabs = new List<Crab>();

        [ShowInInspector]
        internal List<Crab> _GoodPileCrabs = new List<Crab>();

        [ShowInInspector]
        internal List<Crab> _BadPileCrabs = new List<Crab>();

        [ShowInInspector]
        internal List<Crab> _OnTableCrabs = new List<Crab>();

        /// <summary>
        /// One entry per crab the table knows about, added in AddCrabToMainPile or Deserialize and
        /// removed only by RemoveCrabFromPile; the getters, updaters and SerializePile throw
        /// KeyNotFoundException for a crab without an entry.
        /// </summary>
        [ShowInInspector]
        internal Dictionary<Crab, TableCrabData> _TableCrabsData = new Dictionary<Crab, TableCrabData>();

        /// <summary>
        /// Only signals a request to open and always returns true; State itself is not changed
        /// here.
        /// </summary>
        bool ITaskManageableSortingTable.TryOpen()
        {
            SignalOpen?.Invoke(this, new SignalOpenArgs());
            return true;
        }

        /// <summary>
        /// Like TryOpen, this only raises SignalClose and reports success without touching State.
        /// </summary>
        bool ITaskManageableSortingTable.TryClose()
        {
            SignalClose?.Invoke(this, new SignalCloseArgs());
            return true;
        }

        /// <summary>
        /// Needs a positive count that still fits the cap; with a cap of 20 and 18 crabs held, 2
        /// passes while 3 and 0 fail.
        /// </summary>
        bool ITaskManageableCrabsSorting.TestForCrabs(int crabs)
        {
            return CanAddMoreCrabs(crabs) && crabs > 0;
        }
        
        [Inject]
        private ObjectFactory _ObjectFactory;

        public void InvokeTriggerSortingStart()
        {
            TriggerStartSorting?.Invoke(this, new TriggerStartSortingArgs());
        }

        /// <summary>
        /// Counts crabs in all four lists plus the new ones and allows reaching the cap exactly. A
        /// zero or negative amount adds nothing to the sum, so it passes whenever the current total
        /// is within the cap.
        /// </summary>
        public bool CanAddMoreCrabs(int newCrabsAmount)
        {
            if (_MainPileCrabs.Count + _GoodPileCrabs.Count + _BadPileCrabs.Count + _OnTableCrabs.Count + newCrabsAmount
                <= _Settings.MaxNumberOfCrabs)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks run in order: the main pile is not empty, the table is below MaxCrabsOnTable, and
        /// no action is pending. A true result means the request was accepted; in outer mode the
        /// crab has not moved yet.
        /// </summary>
        public bool TryMoveCrabFromMainToTable(bool immediately)
        {
            if (MainPileCrabAmount == 0)
            {
                return false;
            }

            if (CrabsOnTableAmount >= _Settings.MaxCrabsOnTable)
            {
                return false;
            }

            if (!IsReadyForNextAction)
            {
                return false;
            }

            // Cleared before dispatch, so a handler that calls back into a Try method during the
            // event is rejected.
            IsReadyForNextAction = false;

            if (AutomaticReadyForNextAction)
            {
                // The last crab in the main list is treated as the top of the pile and is the one
                // moved.
                MoveCrabFromMainToTable(_MainPileCrabs[^1]);
                ActionIsDone();
            }
            else
            {
                OuterActionMoveFromMainPileToTable?.Invoke(this, new OuterActionMoveFromMainPileToTableArgs(immediately));
            }

            return true;
        }

        /// <summary>
        /// Returns the crab most recently added to the table without removing it; false with a null
        /// crab when the table is empty.
        /// </summary>
        public bool TryGetFirstFromMiddle(out Crab crab)
        {
            if (CrabsOnTableAmount == 0)
            {
                crab = null;
                return false;
            }

            crab = _OnTableCrabs[^1];
            return true;
        }

        public bool TryMoveToGood(Crab crab, bool immediately)
        {
            if (crab is null)
            {
                return false;
            }

            // Only a crab currently lying on the table can be sorted; crabs still in a pile are
            // rejected.
            if (!_OnTableCrabs.Contains(crab))
            {
                return false;
            }

            if (!IsReadyForNextAction)
            {
                return false;
            }

            IsReadyForNextAction = false;
            if (AutomaticReadyForNextAction)
            {
                MoveCrabToGoodPile(crab);
                ActionIsDone();
            }
            else
            {
                OuterActionMoveCrabToPile?.Invoke(this, new OuterActionMoveCrabToPileArgs(Pile.Good, crab, immediately));
            }

            return true;
        }

        public bool TryMoveToBad(Crab crab, bool immediately)
        {
            if (crab is null)
            {
                return false;
            }

            // Same checks as TryMoveToGood, differing only in the target pile passed on or moved
            // to.
            if (!_OnTableCrabs.Contains(crab))
            {
                return false;
            }

            if (!IsReadyForNextAction)
            {
                return false;
            }

            IsReadyForNextAction = false;
            if (AutomaticReadyForNextAction)
            {
                MoveCrabToBadPile(crab);
                ActionIsDone();
            }
            else
            {
                OuterActionMoveCrabToPile?.Invoke(this, new OuterActionMoveCrabToPileArgs(Pile.Bad, crab, immediately));
            }

            return true;
        }

        /// <summary>
        /// Sets the flag without raising ReadyForNextAction, unlike ActionIsDone;
        /// ResetIsReadyForAction below does the same.
        /// </summary>
        public void ResetAction()
        {
            IsReadyForNextAction = true;
        }

        /// <summary>
        /// No checks are made here: if the crab is not in the main list, Remove does nothing and
        /// the crab is still added to the table.
        /// </summary>
        internal void MoveCrabFromMainToTable(Crab data)
        {
            _MainPileCrabs.Remove(data);
            _OnTableCrabs.Add(data);

            CrabLaidOnTable?.Invoke(this, new CrabLaidOnTableArgs());
        }

        /// <summary>
        /// Accepts a crab from either the main pile or the table and then appends it to the good
        /// pile, reporting Pile.Good.
        /// </summary>
        public void MoveCrabToGoodPile(Crab data)
        {
            if (_MainPileCrabs.Contains(data))
            {
                _MainPileCrabs.Remove(data);
            }

            if (_OnTableCrabs.Contains(data))
            {
                _OnTableCrabs.Remove(data);
            }

            _GoodPileCrabs.Add(data);
            CrabAddedToPile?.Invoke(this, new CrabAddedToPile(Pile.Good, data));
        }

        public void MoveCrabToBadPile(Crab data)
        {
            if (_MainPileCrabs.Contains(data))
            {
                _MainPileCrabs.Remove(data);
            }

            if (_OnTableCrabs.Contains(data))
            {
                _OnTableCrabs.Remove(data);
            }

            _BadPileCrabs.Add(data);
            CrabAddedToPile?.Invoke(this, new CrabAddedToPile(Pile.Bad, data));
        }

        /// <summary>
        /// Also drops the crab's TableCrabData, so the table stops tracking it entirely; Pile.Main
        /// matches no case, and then nothing is removed and no event is raised.
        /// </summary>
        public void RemoveCrabFromPile(Pile pile, Crab data)
        {
            switch (pile)
            {
                case Pile.Good:
                    _GoodPileCrabs.Remove(data);
                    _TableCrabsData.Remove(data);
                    CrabTakenFromPile?.Invoke(this, new CrabTakenFromPileArgs(Pile.Good));
                    break;
                case Pile.Bad:
                    _BadPileCrabs.Remove(data);
                    _TableCrabsData.Remove(data);
                    CrabTakenFromPile?.Invoke(this, new CrabTakenFromPileArgs(Pile.Bad));
                    break;
            }
        }

        /// <summary>
        /// Appends to the end of the main list, so the returned crab becomes the next one
        /// TryMoveCrabFromMainToTable picks.
        /// </summary>
        public void ReturnFromTableToMainPile(Crab data)
        {
            _OnTableCrabs.Remove(data);
            _MainPileCrabs.Add(data);
            CrabAddedToPile?.Invoke(this, new CrabAddedToPile(Pile.Main, data));
        }

        /// <summary>
        /// With Pile.Main nothing is removed but the crab is still added to the table; the event
        /// reports the source pile, not the table.
        /// </summary>
        public void ReturnFromPileToTable(Pile pile, Crab data)
        {
            if (pile == Pile.Good)
            {
                _GoodPileCrabs.Remove(data);
            }
            else if (pile == Pile.Bad)
            {
                _BadPileCrabs.Remove(data);
            }

            _OnTableCrabs.Add(data);
            CrabAddedToPile?.Invoke(this, new CrabAddedToPile(pile, data));
        }

        /// <summary>
        /// Writes into the stored TableCrabData object; a crab without an entry throws.
        /// </summary>
        public void UpdateCrabPosition(Crab data, Vector3 position)
        {
            _TableCrabsData[data].LocalPosition = position;
        }

        public void UpdateCrabRotation(Crab data, Quaternion rotation)
        {
            _TableCrabsData[data].LocalRotation = rotation;
        }

        public Vector3 GetTablePosition(Crab crabRuntimeData)
        {
            return _TableCrabsData[crabRuntimeData].LocalPosition;
        }

        public Quaternion GetTableRotation(Crab crabRuntimeData)
        {
            return _TableCrabsData[crabRuntimeData].LocalRotation;
        }

        public Vector3 GetOriginalScale(Crab crabRuntimeData)
        {
            return _TableCrabsData[crabRuntimeData].OriginalScale;
        }

        internal void ResetIsReadyForAction()
        {
            IsReadyForNextAction = true;
        }

        /// <summary>
        /// The guard means the event fires once per cleared flag; a second call, or a call when no
        /// action is pending, does nothing.
        /// </summary>
        internal void ActionIsDone()
        {
            if (IsReadyForNextAction)
            {
                return;
            }

            IsReadyForNextAction = true;
            ReadyForNextAction?.Invoke(this,new ReadyForNextActionArgs());
        }

        /// <summary>
        /// Does not check MaxNumberOfCrabs itself, and Dictionary.Add throws ArgumentException if
        /// the crab already has table data.
        /// </summary>
        internal void AddCrabToMainPile(Crab crab, Vector3 originalScale)
        {
            _MainPileCrabs.Add(crab);

            // Here it's important that we set the scale, as a Table Crab Data has to have the OriginalScale property set.
            _TableCrabsData.Add(crab, new TableCrabData { LocalPosition = Vector3.zero, LocalRotation = Quaternion.identity, OriginalScale = originalScale });
            
            CrabAddedToPile?.Invoke(this, new CrabAddedToPile(Pile.Main, crab));
        }

        internal void InvokeCrabContainerUsedOnCrabPile(Pile pile)
        {
            OnCrabContainerUsedOnCrabPile?.Invoke(this, new CrabContainerUsedOnCrabPile(pile));
        }

        internal void InvokeSortingStarted()
        {
            SortingStarted?.Invoke(this, new SortingStartedArgs());
        }

        internal void InvokeSortingEnded()
        {
            SortingEnded?.Invoke(this, new SortingEndedArgs());
        }

        /// <summary>
        /// Pile defaults to Main, matching the TableAnimationArgs constructor.
        /// </summary>
        internal void InvokeTableAnimation(TableAnimationArgs.State state, TableAnimationArgs.Anim anim, Pile pile = Pile.Main)
        {
            TableAnimation?.Invoke(this, new TableAnimationArgs(state, anim, pile));
        }

        internal void InvokeUpdateSizeReference(float value)
        {
            UpdateSizeReference?.Invoke(this, new UpdateSizeReferenceArgs(value));
        }

        internal void InvokeUpdateGenderReference(float value)
        {
            UpdateGenderReference?.Invoke(this, new UpdateGenderReferenceArgs(value));
        }

        internal void InvokeOnUndo()
        {
            OnUndo?.Invoke(this, new OnUndoArgs());
        }

        internal void InvokeGenderDetermined(bool genderCorrect)
        {
            GenderDetermined?.Invoke(this, new GenderDetermined(genderCorrect));
        }

        internal void InvokeSizeDetermined(bool maturityCorrect)
        {
            SizeDetermined?.Invoke(this, new SizeDetermined(maturityCorrect));
        }

        /// <summary>
        /// Holds the state passed to Initialize(IEntityState) and is what IEntity.State returns;
        /// Serialize builds a fresh SerializedState instead of updating this one.
        /// </summary>
        [ShowInInspector]
        private SerializedState _State = new SerializedState();

        [Serializable]
        [MessagePackObject(true)]
        private class SerializedState : IEntityState
        {
            public SortingTableState State;
            public float Durability;

            [IgnoreMember]
            public Type EntityType => typeof(SortingTable);

            public List<Entry> Entries = new List<Entry>();

            [Serializable]
            [MessagePackObject(true)]
            internal class Entry
            {
                /// <summary>
                /// The crab's placing, entity state and placement data are stored together so
                /// Deserialize can rebuild both the list and the dictionary entry.
                /// </summary>
                public Placing Pile;
                public Crab.State State;

                public TableCrabData TableCrabData;
            }
        }

        /// <summary>
        /// Casting throws InvalidCastException if the given state is not this table's
        /// SerializedState.
        /// </summary>
        public void Initialize(IEntityState state)
        {
            _State = (SerializedState)state;
        }

        /// <summary>
        /// Registers with the save system and opens the table for its first action.
        /// </summary>
        void IInitializable.Initialize()
        {
            SaveSystem.Register(this);
           
            IsReadyForNextAction = true;
        }

        void IDisposable.Dispose()
        {
            SaveSystem.Unregister(this);
        }

        /// <summary>
        /// Entries are written pile by pile (main, good, bad, table), keeping each list's order;
        /// Deserialize appends in the same order, so the top-of-pile crab at [^1] stays the same
        /// after loading.
        /// </summary>
        byte[] ISaveable.Serialize()
        {
            SerializedState state = new SerializedState
            {
                State = State
            };
            SerializePile(state, Placing.Main, _MainPileCrabs);
            SerializePile(state, Placing.Good, _GoodPileCrabs);
            SerializePile(state, Placing.Bad, _BadPileCrabs);
            SerializePile(state, Placing.OnTable, _OnTableCrabs);
            state.Durability = HydraulicDevice.Durability;
            
            return MessagePackSerializer.Serialize(state);
        }

        /// <summary>
        /// Each entry reuses the crab's TableCrabData object rather than copying it.
        /// </summary>
        private void SerializePile(SerializedState state, Placing type, IEnumerable<Crab> crabs)
        {
            foreach (var crab in crabs)
            {
                var entry = new SerializedState.Entry
                {
                    Pile = type,
                    State = (Crab.State) ((IEntity) crab).State,
                    TableCrabData = _TableCrabsData[crab]
                };
                state.Entries.Add(entry);
            }
        }

        /// <summary>
        /// Replaces all lists and placement data with the saved contents; crabs restored to the
        /// table raise no CrabAddedToPile, while those restored to piles do.
        /// </summary>
        void ISaveable.Deserialize(byte[] bytes)
        {
            var state = MessagePackSerializer.Deserialize<SerializedState>(bytes);
            State = state.State;
            _MainPileCrabs.Clear();
            _GoodPileCrabs.Clear();
            _BadPileCrabs.Clear();
            _OnTableCrabs.Clear();
            _TableCrabsData.Clear();
            
            foreach (var entry in state.Entries)
            {
                // Builds new crab objects from saved state, so crab references held before loading
                // no longer match any list or dictionary key.
                var crab = _ObjectFactory.Create<Crab>(entry.State);
                _TableCrabsData.Add(crab, entry.TableCrabData);
                switch (entry.Pile)
                {
                    case Placing.Main:
                        _MainPileCrabs.Add(crab);
                        CrabAddedToPile?.Invoke(this, new CrabAddedToPile(Pile.Main, crab));
                        break;
                    case Placing.Good:
                        _GoodPileCrabs.Add(crab);
                        CrabAddedToPile?.Invoke(this, new CrabAddedToPile(Pile.Good, crab));
                        break;
                    case Placing.Bad:
                        _BadPileCrabs.Add(crab);
                        CrabAddedToPile?.Invoke(this, new CrabAddedToPile(Pile.Bad, crab));
                        break;
                    case Placing.OnTable:
                        _OnTableCrabs.Add(crab);
                        break;
                    default:
                        // An unknown placing stops loading partway, leaving the lists with only
                        // the entries read before it.
                        throw new ArgumentOutOfRangeException();
                }
            }

            // Restores wear from the save. Handlers subscribed through QualityLevelChanged are
            // moved to the new device.
            HydraulicDevice = new HydraulicDevice(state.Durability);
            if (_QualityLevelChanged != null)
            {
                HydraulicDevice.QualityLevelChanged += _QualityLevelChanged;
            }
        }

        IEntityState IEntity.State => _State;

        EntityType IEntity.Type => EntityType.SortingTable;

        Type ISaveable.SerializationType => typeof(SerializedState);

        /// <summary>
        /// Keeps a copy of every QualityLevelChanged handler so Deserialize can attach them to the
        /// replacement HydraulicDevice.
        /// </summary>
        private EventHandler<LevelChangedArgs> _QualityLevelChanged;

        /// <summary>
        /// Handlers go both to the copy and to the current device; removal updates both the same
        /// way.
        /// </summary>
        event EventHandler<LevelChangedArgs> IHydraulicDevice.QualityLevelChanged
        {
            add
            {
                _QualityLevelChanged += value;
                HydraulicDevice.QualityLevelChanged += value;
            }
            remove
            {
                _QualityLevelChanged -= value;
                HydraulicDevice.QualityLevelChanged -= value;
            }
        }

        /// <summary>
        /// These members forward to the HydraulicDevice property, which creates a device on first
        /// use.
        /// </summary>
        float IDurableEquipment.Durability => HydraulicDevice.Durability;
        float IHydraulicDevice.Efficiency => HydraulicDevice.Efficiency;
        QualityLevel IHydraulicDevice.QualityLevel => HydraulicDevice.Quality;
        void IDeteriorable.Deteriorate(float value) => HydraulicDevice.Damage(value);
        void IRepairable.Repair(float value) => HydraulicDevice.Repair(value);

        /// <summary>
        /// Created lazily with the default constructor on first access; Deserialize replaces it
        /// with one built from the saved durability.
        /// </summary>
        private HydraulicDevice HydraulicDevice
        {
            get => _HydraulicDevice ?? (_HydraulicDevice = new HydraulicDevice());
            set => _HydraulicDevice = value;
        }

        [ShowInInspector]
        private HydraulicDevice _HydraulicDevice;
    }
}
