/*
 * Shows the active story mission's name, current step description and task list, and hides itself
 * when no mission or step is active. The panel redraws in Start and whenever the journal raises
 * its update event. AddListeners and RemoveListeners are the Panel hooks that subscribe to and
 * unsubscribe from the journal. When the journal reports that all story missions are complete, the
 * panel hides, and in the tutorial it first requests the menu scene.
 */
using System;
using System.Linq;
using I2.Loc;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Story;
using Sellaro.DeadliestCatch.Systems.SceneLoading;
using Sellaro.DeadliestCatch.UserInterface.External;
using Sellaro.Messages;
using TMPro;
using UnityEngine;
using Zenject;
using JetBrains.Annotations;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.UserInterface.Panels
{
    public sealed class StoryMissionPanel : Panel
    {
        #region Messages

        [Serializable]
        public sealed class ShowMessage {}

        [Serializable]
        public sealed class HideMessage {}

        #endregion

        [TitleGroup("References"), FoldoutGroup("References/Panel"), SerializeField] private TextMeshProUGUI _MissionName;
        [TitleGroup("References"), FoldoutGroup("References/Panel"), SerializeField] private Localize      _MissionNameLocalize;
        [TitleGroup("References"), FoldoutGroup("References/Panel"), SerializeField] private TextMeshProUGUI _StepDescription;
        [TitleGroup("References"), FoldoutGroup("References/Panel"), SerializeField] private TextMeshProUGUI _TasksEntries;

        [UsedImplicitly, Inject, ShowInInspector]
        private StoryJournal _StoryJournal;
        [Inject]
        private DeadliestCatchSceneManager _DeadliestCatchSceneManager;
        [Inject]
        private InitialValues _InitialValues;

        private void Start()
        {
            UpdatePanel();
        }

        /// <summary>
        /// RemoveListeners detaches both handlers using the same method groups, so each
        /// subscription is undone.
        /// </summary>
        protected override void AddListeners()
        {
            _StoryJournal.OnJournalUpdate += UpdatePanel;
            _StoryJournal.OnStoryMissionsComplete += StoryJournalOnOnStoryMissionsComplete;
        }

        protected override void RemoveListeners()
        {
            _StoryJournal.Validate = null;
            _StoryJournal.OnJournalUpdate -= UpdatePanel;
            _StoryJournal.OnStoryMissionsComplete -= StoryJournalOnOnStoryMissionsComplete;
        }

        private void StoryJournalOnOnStoryMissionsComplete(object sender, StoryJournal.StoryMissionsComplete args)
        {
            // In the tutorial the menu load is requested first; the panel then hides in either
            // case.
            if (_InitialValues.IsTutorial)
            {
                _DeadliestCatchSceneManager.Load(DeadliestCatchSceneManager.Scenes.Menu);
            }
            
            Hide(true);
        }

        /// <summary>
        /// Empty override, so hiding runs no extra panel-specific steps.
        /// </summary>
        protected override void OnHide() {}

        /// <summary>
        /// Adapts the journal's event signature to the parameterless redraw.
        /// </summary>
        private void UpdatePanel(object sender, StoryJournal.JournalUpdateArgs args)
        {
            UpdatePanel();
        }

        private void UpdatePanel()
        {
            // A mission without a current step counts as nothing to show, so the panel hides
            // instead of keeping stale text.
            if (_StoryJournal.ActiveMission == null || _StoryJournal.ActiveMission.CurrentStep == null)
            {
                Hide(false);
            }
            else
            {
                // Show is called only while the panel is hidden, so repeated updates do not
                // trigger showing again.
                if (!IsVisible)
                {
                    Show();
                }

                // The title is localized through the Localize component by term key. Descriptions
                // are localized in place with their parameters applied.
                _MissionNameLocalize.SetTerm(_StoryJournal.ActiveMission.NameKey);

                StoryStep activeStep = _StoryJournal.ActiveMission.CurrentStep;

                string stepDescription = activeStep.Description;
                LocalizationManager.ApplyLocalizationParams(ref stepDescription, true);

                _StepDescription.text = stepDescription;
                // Task text is rebuilt from empty on every redraw, so entries never pile up across
                // updates.
                _TasksEntries.text = string.Empty;

                // Sequential steps list only the first unfinished task, and an empty description
                // leaves the task area blank. Other steps list every task with a non-empty
                // description, each on its own line.
                if (activeStep.IsSequential)
                {
                    string taskDescription = activeStep.Tasks.First(x => !x.IsComplete).Description;

                    if (string.IsNullOrEmpty(taskDescription))
                    {
                        return;
                    }

                    LocalizationManager.ApplyLocalizationParams(ref taskDescription, true);

                    _TasksEntries.text += $" - {taskDescription}";
                }
                else
                {
                    foreach (IStoryTask task in activeStep.Tasks)
                    {
                        string description = task.Description;
                        
                        if (string.IsNullOrEmpty(description))
                        {
                            continue;
                        }

                        LocalizationManager.ApplyLocalizationParams(ref description, true);

                        if (task.IsComplete)
                        {
                            // Finished tasks are drawn grey and struck through using TextMeshPro
                            // rich-text tags.
                            _TasksEntries.text += $"<color=#aaaaaa><s> - {description}</s></color>\n";
                        }
                        else
                        {
                            _TasksEntries.text += $" - {description}\n";
                        }
                    }
                }
            }
        }
    }
}
