/*
 * Runs a story mission as an ordered list of steps. Start checks that no step is complete,
 * subscribes to every step and starts the first. Each step's completion is forwarded, its
 * listeners are removed and the next incomplete step is started. When all are done,
 * OnMissionCompleted is raised. Clone makes a working copy whose steps are separate StoryStep
 * clones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Localization;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Story/Mission")]
    public sealed class StoryMission : ScriptableObject
    {
        public event EventHandler<StartedArgs> OnMissionStarted;
        public event EventHandler<CompletedArgs> OnMissionCompleted;
        public event EventHandler<StoryStep.StartedArgs> OnStepStarted;
        public event EventHandler<StoryStep.CompletedArgs> OnStepCompleted;
        
        [SerializeField] private string _Name;
        [SerializeField] private localized_string _NameKey;
        [SerializeField] private List<StoryStep> _Steps;

        public sealed class StartedArgs : GameEventArgs
        {
        }

        public sealed class CompletedArgs : GameEventArgs
        {
        }

        public string Name => _NameKey.Translation;
        public string NameKey => _NameKey.TranslationKey;
        /// <summary>
        /// All on an empty list returns true, so a mission without steps counts as complete.
        /// </summary>
        public bool IsComplete => _Steps.All(x => x.IsComplete);
        public StoryStep CurrentStep => _Steps.FirstOrDefault(x => !x.IsComplete);
        /// <summary>
        /// Is -1 once every step is complete, because CurrentStep is then null.
        /// </summary>
        public int StoryStepIndex => _Steps.IndexOf(CurrentStep);

        //    Public methods
        public void SkipCurrentStep()
        {
            // Throws NullReferenceException when no incomplete step remains.
            CurrentStep.Complete();
        }

        internal static StoryMission Clone(StoryMission storyMission)
        {
            // Instantiate copies the asset, and its step list is then emptied and refilled with
            // StoryStep.Clone of each source step.
            StoryMission newObject = Instantiate(storyMission);
            newObject._Steps.Clear();

            foreach (StoryStep storyStep in storyMission._Steps)
            {
                newObject._Steps.Add(StoryStep.Clone(storyStep));
            }

            return newObject;
        }

        internal void Start()
        {
            // Raised before the validity check, so listeners hear the start even when the
            // following line throws.
            OnMissionStarted?.Invoke(this, new StartedArgs());

            // Any completed step means the mission has already run or is running, so a clone must
            // be used for a fresh start.
            if (_Steps.Any(x => x.IsComplete))
                throw new InvalidOperationException("Could not start mission that was completed or is in progress!");

            Debug.Log(Name + " - mission started");
            foreach (StoryStep storyStep in _Steps)
            {
                AddListeners(storyStep);
            }

            // Only the first step is started here; later steps are started one by one from
            // StoryStepOnCompleted. An empty step list throws ArgumentOutOfRangeException.
            _Steps[0].Start();
        }

        internal void Complete()
        {
            // Steps that are already complete are skipped in the loop below, so only the remaining
            // ones receive Complete.
            if (IsComplete) throw new InvalidOperationException("Could not complete mission that was completed!");

            Debug.Log(Name + " - mission completed");
            foreach (StoryStep storyStep in _Steps)
            {
                if (storyStep.IsComplete) continue;

                storyStep.Complete();
            }
        }

        //    Methods
        private void AddListeners(StoryStep step)
        {
            step.OnStepStarted += StoryStepOnStarted;
            step.OnStepCompleted += StoryStepOnCompleted;
        }

        private void RemoveListeners(StoryStep step)
        {
            step.OnStepStarted -= StoryStepOnStarted;
            step.OnStepCompleted -= StoryStepOnCompleted;
        }

        private void StoryStepOnStarted(object sender, StoryStep.StartedArgs e)
        {
            OnStepStarted?.Invoke(sender, e);
        }

        /// <summary>
        /// Forwarding comes first, so subscribers see a step finish before the next step starts and
        /// before the mission-completed event.
        /// </summary>
        private void StoryStepOnCompleted(object sender, StoryStep.CompletedArgs e)
        {
            OnStepCompleted?.Invoke(sender, e);

            var storyStep = (StoryStep)sender;
            // Each step is unsubscribed once it completes, so a repeated completion from the same
            // step is no longer forwarded.
            RemoveListeners(storyStep);

            // CurrentStep is worked out again after this step's completion, so it names the next
            // incomplete step in list order.
            if (CurrentStep != null)
            {
                CurrentStep.Start();
            }

            // Raised only from a step completion, and so never for a mission with no steps.
            if (IsComplete)
            {
                OnMissionCompleted?.Invoke(this, new CompletedArgs());
            }
        }
    }
}
