/*
 * Exposes inspector UnityEvents for the start and end of story steps. The events fire only when a
 * step contains a StoryStepTask whose type is in the configured list.
 */
#region

using System.Linq;
using Zenject;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

#endregion

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
	/// <summary>
	/// A concrete, serializable subclass, so the generic UnityEvent can appear in the inspector.
	/// </summary>
	[System.Serializable]
	public sealed class StepEvent : UnityEvent<StoryStepTask.TaskType>
	{
	}

	public sealed class StoryStepEvent : MonoBehaviour
	{
		public StepEvent OnBegin;
		public StepEvent OnEnd;

		[SerializeField]
		private List<StoryStepTask.TaskType> _Types;

		[Inject]
		private StoryJournal _StoryJournal;

		#region Unity Methods

		private void Awake()
		{
			_StoryJournal.OnStepStarted += StoryJournalOnOnStepStarted;
			_StoryJournal.OnStepCompleted += StoryJournalOnOnStepCompleted;
		}

		private void OnDestroy()
		{
			_StoryJournal.OnStepStarted -= StoryJournalOnOnStepStarted;
			_StoryJournal.OnStepCompleted -= StoryJournalOnOnStepCompleted;
		}

		/// <summary>
		/// Only the first matching task is reported, so a step with two matching tasks invokes
		/// OnBegin once, with the earlier task's type.
		/// </summary>
		private void StoryJournalOnOnStepStarted(object sender, StoryStep.StartedArgs args)
		{
			if (((StoryStep)sender).Tasks
				.FirstOrDefault(x => x is StoryStepTask storyTask && _Types.Contains(storyTask.Type)) is
				StoryStepTask stepTask)
			{
				OnBegin.Invoke(stepTask.Type);
			}
		}

		/// <summary>
		/// Uses the same first-match rule as the start handler, so OnEnd reports the type that
		/// OnBegin reported for that step.
		/// </summary>
		private void StoryJournalOnOnStepCompleted(object sender, StoryStep.CompletedArgs args)
		{
			if (((StoryStep)sender).Tasks
				.FirstOrDefault(x => x is StoryStepTask storyTask && _Types.Contains(storyTask.Type)) is StoryStepTask stepTask)
			{
				OnEnd.Invoke(stepTask.Type);
			}
		}

		#endregion
	}
}
