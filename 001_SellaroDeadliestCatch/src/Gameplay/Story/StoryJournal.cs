/*
 * Tracks the running story missions, passes game events to their current steps and relays mission
 * and step events to subscribers. Missions are cloned before use, and the first one in the list
 * counts as active. While the Validate gate is unset or false, notifications and mission starts
 * are queued, and Tick replays at most one of each per frame once the gate passes. A save holds
 * the active mission's step index and the serialized tasks of its current step. Loading rebuilds
 * the opening mission from the injected asset and replays that progress onto it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MessagePack;
using MessagePack.Formatters;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.GameData.WorldMap;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Gameplay.Player;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using Sirenix.Utilities;
using UnityEngine;
using Zenject;
using Random = System.Random;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class StoryJournal : ITickable, IInitializable, IDisposable, ISaveable
    {
        public event EventHandler<StoryMission.StartedArgs> OnMissionStarted;
        public event EventHandler<StoryMission.CompletedArgs> OnMissionCompleted;
        public event EventHandler<StoryStep.StartedArgs> OnStepStarted;
        public event EventHandler<StoryStep.CompletedArgs> OnStepCompleted;
        public event EventHandler<JournalUpdateArgs> OnJournalUpdate;
        public event EventHandler<StoryMissionsComplete> OnStoryMissionsComplete;

        [Sirenix.OdinInspector.ShowInInspector]
        public StoryMission ActiveMission
        {
            get
            {
                // Completed missions are only dropped when Deserialize clears the list, so this
                // can return a finished mission. With an empty list it returns null.
                return _StoryMissions.Count > 0 ? _StoryMissions.First() : null;
            }
        }

        [MessagePackObject(keyAsPropertyName: true)]
        [Serializable]
        public sealed class State
        {
            /// <summary>
            /// Number of steps to complete on load, taken from StoryStepIndex. Tasks holds one
            /// entry per task of that step, in the step's task order.
            /// </summary>
            public int FirstUnCompletedStep { get; }
            public List<byte[]> Tasks { get; }

            public State(int firstUnCompletedStep, List<byte[]> tasks)
            {
                FirstUnCompletedStep = firstUnCompletedStep;
                Tasks = tasks;
            }
        }

        public sealed class JournalUpdateArgs : GameEventArgs
        {
        }

        public sealed class StoryMissionsComplete : GameEventArgs
        {
        }

        [Inject] private StoryMission _StoryMission;
        [Sirenix.OdinInspector.ShowInInspector]
        private readonly List<StoryMission> _StoryMissions = new List<StoryMission>();

        private readonly System.Collections.Generic.Queue<Tuple<StoryEventIdentifier, GameEventArgs>> _QueueNotify = new();
        private readonly System.Collections.Generic.Queue<StoryMission> _QueueMissions = new();

        Type ISaveable.SerializationType => typeof(State);
        /// <summary>
        /// Readiness gate set from outside. While it is null or returns false, Notify and
        /// StartMission queue their work instead of running it.
        /// </summary>
        internal System.Func<bool> Validate;

        public void Initialize(State state)
        {
            var storyMission = StoryMission.Clone(_StoryMission);
            _StoryMissions.Add(storyMission);
            AddMissionListeners(storyMission);
            storyMission.Start();
            OnJournalUpdate?.Invoke(this, new JournalUpdateArgs());

            // Calls Complete on the current step once per saved step, reading CurrentStep again on
            // each pass; with a saved index of 2 it is called twice.
            for (var i = 0; i < state.FirstUnCompletedStep; i++)
            {
                ActiveMission.CurrentStep.Complete();
            }

            // The loop runs over the current step's task count, so state.Tasks must hold at least
            // that many entries, matched to tasks by position.
            for (var i = 0; i < ActiveMission.CurrentStep.Tasks.Count; i++)
            {
                ((ISaveable)ActiveMission.CurrentStep.Tasks[i]).Deserialize(state.Tasks[i]);
            }
        }

        byte[] ISaveable.Serialize()
        {
            // With no active mission or step, nothing is written, and loading that null data
            // leaves the journal with no missions.
            if (ActiveMission == null || ActiveMission.CurrentStep == null)
                return null;

            var stepsTasks = new List<byte[]>();
            foreach (var task in ActiveMission.CurrentStep.Tasks)
            {
                stepsTasks.Add(((ISaveable)task).Serialize());
            }

            return SaveSystem.Serialize(new State(ActiveMission.StoryStepIndex,
                stepsTasks));
        }

        void ISaveable.Deserialize(byte[] data)
        {
            // Clearing first keeps a load from adding a second opening mission on top of the
            // missions already in the list.
            _StoryMissions.Clear();
            if (data == null)
            {
                return;
            }

            var state = SaveSystem.Deserialize<State>(data);
            Initialize(state);
        }

        public void Notify<T>(StoryEventIdentifier identifier, T args) where T : GameEventArgs
        {
            if (Validate != null && Validate())
            {
                // Once the gate is open, an event that arrives with no active mission or step is
                // dropped, not queued.
                if (ActiveMission == null || ActiveMission.CurrentStep == null)
                    return;

                // Every unfinished mission receives the event on its current step, not only the
                // active one.
                foreach (var mission in _StoryMissions)
                {
                    if (!mission.IsComplete)
                        mission.CurrentStep.Notify(identifier, args);
                }
                
                if (AllMissionsComplete())
                {
                    OnStoryMissionsComplete?.Invoke(this, new StoryMissionsComplete());
                }
                else
                {
                    OnJournalUpdate?.Invoke(this, new JournalUpdateArgs());
                }
                return;
            }

            _QueueNotify.Enqueue(new Tuple<StoryEventIdentifier, GameEventArgs>(identifier, args));
        }

        [Sirenix.OdinInspector.Button]
        public void StartMission(StoryMission storyMission)
        {
            if (Validate != null && Validate())
            {
                // The clone leaves the passed mission untouched. A queued mission is stored
                // uncloned and is cloned only when Tick replays it.
                var storyMissionClone = StoryMission.Clone(storyMission);
                _StoryMissions.Add(storyMissionClone);
                AddMissionListeners(storyMissionClone);
                storyMissionClone.Start();
                OnJournalUpdate?.Invoke(this, new JournalUpdateArgs());
                return;
            }

            _QueueMissions.Enqueue(storyMission);
        }

        void IInitializable.Initialize()
        {
            SaveSystem.Register(this);
        }

        void IDisposable.Dispose()
        {
            SaveSystem.Unregister(this);
            foreach (var dynamicConfig in _StoryMissions)
            {
                // Every entry came from StoryMission.Clone; each is destroyed as a Unity object
                // when the container is disposed.
                UnityEngine.Object.Destroy(dynamicConfig);
            }
        }

        void ITickable.Tick()
        {
            if (Validate != null && Validate())
            {
                // At most one queued notification and then one queued mission are handled per
                // frame, so a backlog of 5 events takes 5 frames. Because notifications go first,
                // a mission started in the same frame misses that frame's event.
                if (_QueueNotify.Count > 0)
                {
                    var notify = _QueueNotify.Dequeue();
                    Notify(notify.Item1, notify.Item2);
                }

                if (_QueueMissions.Count > 0)
                {
                    var mission = _QueueMissions.Dequeue();
                    StartMission(mission);
                }
            }
        }

        /// <summary>
        /// Returns true for an empty list, so ForceUpdate with no missions raises
        /// OnStoryMissionsComplete.
        /// </summary>
        private bool AllMissionsComplete()
        {
            foreach (var storyMission in _StoryMissions)
            {
                if (!storyMission.IsComplete)
                    return false;
            }

            return true;
        }

        internal void ForceUpdate()
        {
            if (AllMissionsComplete())
            {
                OnStoryMissionsComplete?.Invoke(this, new StoryMissionsComplete());
            }
            else
            {
                OnJournalUpdate?.Invoke(this, new JournalUpdateArgs());
            }
        }

        private void AddMissionListeners(StoryMission mission)
        {
            mission.OnMissionStarted += StoryMissionOnStarted;
            mission.OnMissionCompleted += StoryMissionOnCompleted;
            mission.OnStepStarted += StoryStepOnStarted;
            mission.OnStepCompleted += StoryStepOnCompleted;
        }

        private void RemoveMissionListeners(StoryMission mission)
        {
            mission.OnMissionStarted -= StoryMissionOnStarted;
            mission.OnMissionCompleted -= StoryMissionOnCompleted;
            mission.OnStepStarted -= StoryStepOnStarted;
            mission.OnStepCompleted -= StoryStepOnCompleted;
        }

        /// <summary>
        /// The relays pass the mission or step as sender, not the journal.
        /// </summary>
        private void StoryMissionOnStarted(object sender, StoryMission.StartedArgs args)
        {
            OnMissionStarted?.Invoke(sender, args);
        }

        private void StoryMissionOnCompleted(object sender, StoryMission.CompletedArgs args)
        {
            var storyMission = (StoryMission)sender;
            // Listeners come off before the event is forwarded, so the finished mission sends
            // nothing further through the journal, though it stays in the list.
            RemoveMissionListeners(storyMission);
            OnMissionCompleted?.Invoke(sender, args);
        }

        private void StoryStepOnStarted(object sender, StoryStep.StartedArgs args)
        {
            OnStepStarted?.Invoke(sender, args);
        }

        private void StoryStepOnCompleted(object sender, StoryStep.CompletedArgs args)
        {
            OnStepCompleted?.Invoke(sender, args);
        }
    }
}
