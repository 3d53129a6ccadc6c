/*
 * Drives tutorial progress from input, through the Zenject lifecycle. Initialize starts the
 * configured mission only when the initial values mark a tutorial. It also subscribes to the
 * debugger's step-skip event, which Dispose unsubscribes. Each frame, Tick skips the current step
 * when the skip button is down, but only if the skip button is enabled in the settings. A skip
 * from either source goes through SkipTutorialStep.
 */
using System;
using Zenject;
using Sellaro.DeadliestCatch.Systems.Input;
using Sellaro.DeadliestCatch.GameData.Settings;
using Sellaro.DeadliestCatch.UserInterface.Panels;
using Sellaro.Messages;
using UnityEngine;

#region

#endregion

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
	public sealed class StoryInput : ITickable, IInitializable, IDisposable, IMessageSender
	{
		[Serializable]
		internal sealed class Settings
		{
			public StoryMission StoryMission;
			public bool IsSkipButtonEnabled;
		}

		private readonly StoryJournal _StoryJournal;
		private readonly GameInput _GameInput;
		private readonly Settings _Settings;
		private readonly InitialValues _InitialValues;
		private readonly SRDebuggerSettings _SRDebuggerSettings;

		void IInitializable.Initialize()
		{
			if (_InitialValues.IsTutorial)
			{
				StartMission();
			}

			_SRDebuggerSettings.TutorialStepSkipped += SrDebuggerSettingsOnTutorialStepSkipped;
		}

		void ITickable.Tick()
		{
			if (_GameInput.SkipTutorialButtonDown && _Settings.IsSkipButtonEnabled)
			{
				SkipTutorialStep();
			}
		}

		void IDisposable.Dispose()
		{
			_SRDebuggerSettings.TutorialStepSkipped -= SrDebuggerSettingsOnTutorialStepSkipped;
		}

		#region Ctor

		internal StoryInput(StoryJournal storyJournal, GameInput gameInput, Settings settings,
			InitialValues initialValues, SRDebuggerSettings srSettings)
		{
			_Settings = settings;
			_StoryJournal = storyJournal;
			_GameInput = gameInput;
			_InitialValues = initialValues;
			_SRDebuggerSettings = srSettings;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// The step is completed first and the journal is updated after, so journal listeners see
		/// the new state. If the current step is already complete, StoryStep.Complete throws.
		/// </summary>
		internal void SkipTutorialStep()
		{
			if (_StoryJournal.ActiveMission == null || _StoryJournal.ActiveMission.CurrentStep == null)
			{
				return;
			}

			_StoryJournal.ActiveMission.CurrentStep.Complete();
			_StoryJournal.ForceUpdate();
		}

		/// <summary>
		/// The journal gets its mission before the mission panel is signalled to show.
		/// </summary>
		private void StartMission()
		{
			_StoryJournal.StartMission(_Settings.StoryMission);
			this.Signal<StoryMissionPanel.ShowMessage>(0f);
		}

		private void SrDebuggerSettingsOnTutorialStepSkipped(object sender, EventArgs args)
		{
			SkipTutorialStep();
		}

		#endregion
	}
}
