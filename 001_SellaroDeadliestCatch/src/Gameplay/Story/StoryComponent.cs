/*
 * Lets a scene object follow the injected StoryJournal. On each journal update it checks whether
 * the current step lists this object's entity type. If it does, the object's activator and every
 * extension are activated, and otherwise they are deactivated. It also turns the object's
 * highlight on when the step lists the type as highlighted, and off when it does not. When all
 * story missions are complete, it activates the object for good and clears its highlight.
 */
#region

using System.Collections.Generic;
using Zenject;
using UnityEngine;

#endregion

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
	public sealed class StoryComponent : MonoBehaviour
	{
		[SerializeField]
		private EntityType _EntityType;

		[Inject]
		private StoryJournal _StoryJournal;

		[SerializeField]
		private List<StoryComponentExtension> _Extensions = new List<StoryComponentExtension>();

		private IStoryComponentActivator _StoryComponentActivator;

		private IStoryHighlightComponent _StoryHighlightComponent;

		/// <summary>
		/// The two interface lookups may return null, so each later call goes through ?. and both
		/// are optional. The handlers are subscribed here, so _StoryJournal must already be
		/// injected by then.
		/// </summary>
		private void Awake()
		{
			_StoryComponentActivator = GetComponent<IStoryComponentActivator>();
			_StoryHighlightComponent = GetComponent<IStoryHighlightComponent>();

			_StoryJournal.OnJournalUpdate += OnJournalUpdate;
			_StoryJournal.OnStoryMissionsComplete += StoryJournalOnOnStoryMissionsComplete;
		}

		private void OnDestroy()
		{
			_StoryJournal.OnJournalUpdate -= OnJournalUpdate;
			_StoryJournal.OnStoryMissionsComplete -= StoryJournalOnOnStoryMissionsComplete;
		}

		private void StoryJournalOnOnStoryMissionsComplete(object sender, StoryJournal.StoryMissionsComplete e)
		{
			_StoryComponentActivator?.Activate();
			_StoryHighlightComponent?.Deactivate();

			foreach (var extension in _Extensions)
			{
				extension.Activate();
			}
		}

		/// <summary>
		/// With no active mission or no current step, nothing changes and the object keeps its last
		/// state.
		/// </summary>
		private void OnJournalUpdate(object sender, StoryJournal.JournalUpdateArgs args)
		{
			if (_StoryJournal.ActiveMission == null || _StoryJournal.ActiveMission.CurrentStep == null)
			{
				return;
			}

			ActiveEntities();
			HighlightEntities();
		}

		/// <summary>
		/// Membership in ActiveEntities decides both the activator and all extensions together. For
		/// example, a step that lists only this type turns everything on, and the next step,
		/// lacking it, turns everything off.
		/// </summary>
		private void ActiveEntities()
		{
			if (_StoryJournal.ActiveMission.CurrentStep.ActiveEntities.Contains(_EntityType))
			{
				_StoryComponentActivator?.Activate();

				foreach (var extension in _Extensions)
				{
					extension.Activate();
				}
			}
			else
			{
				_StoryComponentActivator?.Deactivate();

				foreach (var extension in _Extensions)
				{
					extension.Deactivate();
				}
			}
		}

		private void HighlightEntities()
		{
			if (_StoryJournal.ActiveMission.CurrentStep.HighlightedEntities.Contains(_EntityType))
			{
				_StoryHighlightComponent?.ForceActive();

				return;
			}

			_StoryHighlightComponent?.Deactivate();
		}
	}
}
