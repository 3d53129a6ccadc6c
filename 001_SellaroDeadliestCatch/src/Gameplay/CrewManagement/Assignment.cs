/*
 * Defines the abstract base for a crew task and the events it raises. MessagePack serializes it as
 * a union of its concrete subclasses. Each task moves between Inactive, Active and Blocked.
 * Activate and Tick choose Active or Blocked from the subclass's IsAvailable, and Deactivate
 * returns the task to Inactive and reopens its subtasks. Every real status change raises
 * StatusChanged. Assigning, unassigning, starting work, stopping work and cleanup each raise their
 * own events. StartWorking and StopWorking dereference AssignedCrewman, so a crewman must be
 * assigned before either is called.
 */
using System;
using System.Collections.Generic;
using MEC;
using MessagePack;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement {
    /// <summary>
    /// Each Union tag is the integer key that identifies a concrete subclass in serialized data, so
    /// changing or reusing a tag changes which type existing data deserializes into.
    /// </summary>
    [MessagePackObject (true)]
    [System.Serializable]
    [MessagePack.Union (0, typeof (MoveCrabPotTowardLauncher))]
    [MessagePack.Union (1, typeof (PrepareCrabPot))]
    [MessagePack.Union (2, typeof (ThrowCrabPot))]
    [MessagePack.Union (3, typeof (CatchCrabPot))]
    [MessagePack.Union (5, typeof (PutCrabPotOnLauncher))]
    [MessagePack.Union (7, typeof (SpillOutCrabs))]
    [MessagePack.Union (8, typeof (CrabsSorting))]
    [MessagePack.Union (9, typeof (EquipmentRepairing))]
    [MessagePack.Union (10, typeof (Cooking))]
    [MessagePack.Union (11, typeof (BaitPreparation))]
    [MessagePack.Union (12, typeof (MoveCrabPotTowardDeck))]
    [MessagePack.Union (13, typeof (DeckCleaning))]

    public abstract class Assignment {
        /// <summary>
        /// Holds the status from before the last real transition, so OnStatusChanged can report
        /// both old and new values.
        /// </summary>
        private Status _PreviousStatus;
        private Status _CurrentStatus;

        [ShowInInspector]
        [IgnoreMember]
        public Crewman AssignedCrewman { get; private set; }

        /// <summary>
        /// Zenject fills this field; it is protected so subclasses can read world state, and it is
        /// not read in this class.
        /// </summary>
        [Inject]
        protected WorldStates WorldStates;

        [ShowInInspector]
        [EnableGUI]
        [IgnoreMember]
        public Status CurrentStatus {
            get => _CurrentStatus;
            // Setting the current value again returns early, so StatusChanged fires only on real
            // transitions; Tick setting Blocked on every frame while a task is unavailable raises
            // the event once.
            internal set {
                if (_CurrentStatus == value)
                    return;

                _PreviousStatus = _CurrentStatus;
                _CurrentStatus = value;

                OnStatusChanged();
            }
        }

        public event EventHandler<StatusChangedArgs> StatusChanged;

        [ShowInInspector]
        public abstract Assignments Type { get; }

        /// <summary>
        /// StartWorking passes this value to the assigned crewman, and StopWorking resets the
        /// crewman's priority to 0.
        /// </summary>
        [ShowInInspector]
        public int Priority { get; internal set; }

        [ShowInInspector]
        public abstract bool IsAvailable { get; }

        [ShowInInspector]
        public abstract IReadOnlyList<ISubtask> Subtasks { get; }

        public event EventHandler<ActivatedArgs> Activated;
        public event EventHandler<DeactivatedArgs> Deactivated;

        public event EventHandler<AssignedArgs> Assigned;

        public event EventHandler<UnassignedArgs> BeforeUnassigned;
        public event EventHandler<UnassignedArgs> AfterUnassigned;

        public event EventHandler<CleanedUpArgs> CleanedUp;

        public event EventHandler<WorkStartedArgs> WorkStarted;
        public event EventHandler<WorkStoppedArgs> WorkStopped;

        public sealed class StatusChangedArgs : GameEventArgs {
            public Status PreviousStatus { get; }
            public Status CurrentStatus { get; }

            public StatusChangedArgs(Status previousStatus, Status currentStatus) {
                PreviousStatus = previousStatus;
                CurrentStatus = currentStatus;
            }
        }

        public sealed class AssignedArgs : GameEventArgs {
            public Crewman Crewman { get; }
            public Assignments Assignment { get; }

            public AssignedArgs(Assignments assignment, Crewman crewman) {
                Assignment = assignment;
                Crewman = crewman;
            }
        }

        public sealed class UnassignedArgs : GameEventArgs {
            public Crewman Crewman { get; }
            public Assignments Assignment { get; }

            public UnassignedArgs(Assignments assignment, Crewman crewman) {
                Assignment = assignment;
                Crewman = crewman;
            }
        }

        public sealed class ActivatedArgs : GameEventArgs {
        }

        public sealed class DeactivatedArgs : GameEventArgs {
        }

        public sealed class CleanedUpArgs : GameEventArgs {
        }

        public sealed class WorkStartedArgs : GameEventArgs {
        }

        public sealed class WorkStoppedArgs : GameEventArgs {
        }

        public enum Status {
            Inactive,
            Active,
            Blocked
        }

        [ButtonAttribute]
        public void AssignCrewman(Crewman crewman) {
            AssignedCrewman = crewman;
            Debug.Log($"{AssignedCrewman.FullName} was assigned to the task {Type.ToString()}!");

            Assigned?.Invoke(this, new AssignedArgs(Type, crewman));
        }

        [ButtonAttribute]
        public void UnassignCrewman() {
            if (AssignedCrewman == null) {
                Debug.LogWarning("Trying to unassign crewman from not assigned task!");
                return;
            }

            // The local copy keeps the crewman for AfterUnassigned and the log after the property
            // is cleared.
            Crewman unassignedCrewman = AssignedCrewman;

            // BeforeUnassigned runs while AssignedCrewman is still set, so handlers can still
            // reach the crewman; AfterUnassigned runs once it is null.
            BeforeUnassigned?.Invoke(this, new UnassignedArgs(Type, AssignedCrewman));
            AssignedCrewman = null;
            AfterUnassigned?.Invoke(this, new UnassignedArgs(Type, unassignedCrewman));

            Debug.Log($"{unassignedCrewman.FullName} was unassigned from the task {Type.ToString()}!");
        }

        public void Activate() {
            // Activated is raised even when the status does not change, for example when an
            // unavailable task is activated while already Blocked.
            CurrentStatus = IsAvailable ? Status.Active : Status.Blocked;
            Activated?.Invoke(this, new ActivatedArgs());
        }

        public void Deactivate() {
            CurrentStatus = Status.Inactive;

            // Subtasks may be null, as in BaitPreparation. The cast requires every entry to be a
            // Subtask, or it throws; every subtask is reset to Open.
            if (Subtasks != null) {
                foreach (ISubtask subtask in Subtasks) {
                    ((Subtask)subtask).CurrentStatus = Subtask.Status.Open;
                }
            }

            Deactivated?.Invoke(this, new DeactivatedArgs());
        }

        /// <summary>
        /// Inactive is only logged, and the method continues. An available task goes from Blocked
        /// to Active and stays Active. An unavailable task becomes Blocked from any status, so an
        /// unavailable Inactive task ticks into Blocked, while an available Inactive task stays
        /// Inactive.
        /// </summary>
        public void Tick() {
            if (CurrentStatus == Status.Inactive) {
                Debug.LogError("Tick was called on inactive task! This is not the expected behaviour!");
            }

            if (IsAvailable) {
                if (CurrentStatus == Status.Blocked) {
                    CurrentStatus = Status.Active;
                }
            }
            else {
                CurrentStatus = Status.Blocked;
            }
        }

        /// <summary>
        /// The listener hooks do nothing here; subclasses override them.
        /// </summary>
        protected internal virtual void AddListeners() {
        }

        protected internal virtual void RemoveListeners() {
        }

        /// <summary>
        /// Requires an assigned crewman, or this throws before WorkStarted is raised.
        /// </summary>
        protected internal virtual void StartWorking() {
            AssignedCrewman.UpdatePriority(Priority);
            WorkStarted?.Invoke(this, new WorkStartedArgs());
        }

        protected internal virtual void StopWorking() {
            AssignedCrewman.UpdatePriority(0);
            WorkStopped?.Invoke(this, new WorkStoppedArgs());
        }

        /// <summary>
        /// By default, cleanup finishes at once. An override that cleans up over time should call
        /// NotifyCleanedUp when it is done.
        /// </summary>
        protected internal virtual void StartCleanUp() {
            NotifyCleanedUp();
        }
        
        protected void NotifyCleanedUp() {
            CleanedUp?.Invoke(this, new CleanedUpArgs());
        }

        void OnStatusChanged() {
            Debug.Log($"Status of task [{Type.ToString()}] was changed from [{_PreviousStatus}] to [{_CurrentStatus}]!");
            StatusChanged?.Invoke(this, new StatusChangedArgs(_PreviousStatus, _CurrentStatus));
        }

        /// <summary>
        /// A MEC coroutine that waits waitTime seconds (2 by default), then assigns the crewman and
        /// raises Assigned the same way AssignCrewman does.
        /// </summary>
        IEnumerator<float> FakeAssignCrewmanCoroutine(Crewman crewman, float waitTime = 2.0f) {
            yield return Timing.WaitForSeconds(waitTime);

            AssignedCrewman = crewman;
            Debug.Log($"{AssignedCrewman.FullName} was assigned to the task {Type.ToString()}!");

            Assigned?.Invoke(this, new AssignedArgs(Type, crewman));
        }

        /// <summary>
        /// The null check runs before the wait, but the crewman is read after it, so the unassigned
        /// crewman is whoever is assigned when the wait ends.
        /// </summary>
        IEnumerator<float> FakeUnassignCoroutine(float waitTime = 2.0f) {
            if (AssignedCrewman == null) {
                Debug.LogWarning("Trying to unassign crewman from not assigned task!");
                yield break;
            }

            yield return Timing.WaitForSeconds(waitTime);

            var unassignedCrewman = AssignedCrewman;

            BeforeUnassigned?.Invoke(this, new UnassignedArgs(Type, AssignedCrewman));
            AssignedCrewman = null;
            AfterUnassigned?.Invoke(this, new UnassignedArgs(Type, unassignedCrewman));

            Debug.Log($"{unassignedCrewman.FullName} was unassigned from the task {Type.ToString()}!");
        }
    }
}
