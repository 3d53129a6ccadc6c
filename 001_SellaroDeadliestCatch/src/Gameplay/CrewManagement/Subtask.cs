/*
 * Tracks a subtask's status together with a set of blocker reasons. Adding the first blocker saves
 * the current status and switches to Blocked, and removing the last blocker restores the saved
 * status. StatusChanged is raised on each of these changes. The CurrentStatus setter can neither
 * enter nor leave Blocked, so blocking goes only through AddBlocker and RemoveBlocker.
 */
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sirenix.OdinInspector;
using MessagePack;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    public class Subtask : ISubtask
    {
        public enum Status
        {
            Open,
            InProgress,
            Blocked,
            Completed
        }

        public enum BlockerType
        {
            Blocked, // Nie moze zrobic sie juz nic, dopoki nie ujedna sie wszystkie blockery
            WrongState,
            Broken,
            NoHook,
            NoBuoi,
            NoBait,
            NoPot,
            Temporary,
            PlayerOnTheWay
        }

        public sealed class StatusChangedArgs : GameEventArgs
        {
            public Status CurrentStatus { get; }
            
            public StatusChangedArgs(Status currentStatus)
            {
                CurrentStatus = currentStatus;
            }
        }
        
        public event EventHandler<StatusChangedArgs> StatusChanged;

        /// <summary>
        /// Holds unique reasons in insertion order; FirstBlocker returns the oldest one still
        /// present.
        /// </summary>
        private List<BlockerType> _Blockers = new List<BlockerType>();
        
        private Status _CurrentStatus;
        
        /// <summary>
        /// Saved only when entering Blocked, so a second blocker cannot overwrite it with Blocked
        /// itself.
        /// </summary>
        private Status _StatusBeforeLock;

        [ShowInInspector, EnableGUI, IgnoreMember]
        public Status CurrentStatus
        {
            get => _CurrentStatus;
            internal set
            {
                if (_CurrentStatus == value)
                {
                    return;
                }
                
                // Ignored without an event; for example, setting Completed while Blocked leaves
                // the status Blocked.
                if (_CurrentStatus == Status.Blocked || value == Status.Blocked)
                {
                    return;
                }

                _CurrentStatus = value;
                OnStatusChanged();
            }
        }

        /// <summary>
        /// Throws unless the subtask is blocked with at least one reason.
        /// </summary>
        public BlockerType FirstBlocker
        {
            get
            {
                if (_CurrentStatus != Status.Blocked || _Blockers.Count <= 0)
                {
                    throw new Exception("Trying to access Blockers, but the subtask is not blocked!");
                }

                return _Blockers[0];
            }
        }

        public void AddBlocker(BlockerType blockerType)
        {
            // A duplicate reason changes nothing and raises no event.
            if (_Blockers.Contains(blockerType))
            {
                return;
            }

            if (_CurrentStatus != Status.Blocked)
            {
                _StatusBeforeLock = _CurrentStatus;
            }

            _Blockers.Add(blockerType);
            // The event fires for each newly added reason, even when the subtask was already
            // blocked.
            _CurrentStatus = Status.Blocked;
            OnStatusChanged();
        }

        public void RemoveBlocker(BlockerType blockerType)
        {
            if (!_Blockers.Contains(blockerType))
            {
                return;
            }

            _Blockers.Remove(blockerType);

            // Example: NoBait and NoPot are added while InProgress. Removing NoBait keeps Blocked
            // and raises no event; removing NoPot restores InProgress and raises the event.
            if (_Blockers.Count == 0)
            {
                _CurrentStatus = _StatusBeforeLock;
                OnStatusChanged();
            }
        }

        protected virtual void OnStatusChanged()
        {
            StatusChanged?.Invoke(this, new StatusChangedArgs(_CurrentStatus));
        }
    }
}
