/*
 * Passes the journal's current step to a UI mark component on the same object. Each update sends
 * the step's active and highlighted entity lists. When all missions complete, it deactivates the
 * mark component.
 */
#region

using Zenject;
using UnityEngine;

#endregion

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
	public sealed class StoryUIComponent : MonoBehaviour
	{
		[Inject]
		private StoryJournal _StoryJournal;

		private IStoryUIMarkComponent _StoryUIMarkComponent;

		private void Awake()
		{
			_StoryUIMarkComponent = GetComponent<IStoryUIMarkComponent>();

			_StoryJournal.OnJournalUpdate += OnJournalUpdate;
			_StoryJournal.OnStoryMissionsComplete += StoryJournalOnOnStoryMissionsComplete;
		}

		private void OnDestroy()
		{
			_StoryJournal.OnJournalUpdate -= OnJournalUpdate;
			_StoryJournal.OnStoryMissionsComplete -= StoryJournalOnOnStoryMissionsComplete;
		}

		/// <summary>
		/// Unity runs Awake before OnEnable, so the mark component is already looked up. Calling
		/// the handler with null arguments brings the UI in line with the current step, even if
		/// updates arrived while the object was disabled. The handler ignores both arguments.
		/// </summary>
		private void OnEnable()
		{
			OnJournalUpdate(null, null);
		}

		private void StoryJournalOnOnStoryMissionsComplete(object sender, StoryJournal.StoryMissionsComplete e)
		{
			_StoryUIMarkComponent?.Deactivate();
		}

		/// <summary>
		/// Without an active mission or current step the mark component keeps its previous state.
		/// </summary>
		private void OnJournalUpdate(object sender, StoryJournal.JournalUpdateArgs args)
		{
			if (_StoryJournal.ActiveMission == null || _StoryJournal.ActiveMission.CurrentStep == null)
			{
				return;
			}

			_StoryUIMarkComponent?.Activate(_StoryJournal.ActiveMission.CurrentStep.ActiveEntities,
				_StoryJournal.ActiveMission.CurrentStep.HighlightedEntities);
		}
	}
}
