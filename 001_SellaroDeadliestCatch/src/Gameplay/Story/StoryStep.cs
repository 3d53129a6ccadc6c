/*
 * A step asset within a story mission. It holds a list of tasks and the entity types that are
 * active or highlighted while the step runs. Start checks that no task is complete, raises
 * OnStepStarted and listens to each task. It then starts either the first task only, in sequential
 * order, or all tasks at once. Game events reach tasks through Notify. Whenever a task completes,
 * the step starts the next incomplete task if it is sequential, and raises OnStepCompleted once
 * every task is done.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Localization;
using Sirenix.OdinInspector;
using UnityEngine;

#endregion

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
	[HideMonoScript]
	[CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Story/Step", order = 50)]
	public sealed class StoryStep : SerializedScriptableObject
	{
		[SerializeField]
		private localized_string _DescriptionTerm;

		[SerializeField]
		private bool _SequentialOrder;

		[SerializeField]
		private List<IStoryTask> _Tasks;

		[SerializeField]
		private List<EntityType> _ActiveEntities;

		[SerializeField]
		private List<EntityType> _HighlightedEntities;

		public string Description => _DescriptionTerm.Translation;

		/// <summary>
		/// All returns true on an empty list, so a step with no tasks counts as complete.
		/// </summary>
		public bool IsComplete => _Tasks.All(x => x.IsComplete);
		public bool IsSequential => _SequentialOrder;
		public ReadOnlyCollection<IStoryTask> Tasks => _Tasks.AsReadOnly();
		public ReadOnlyCollection<EntityType> ActiveEntities => _ActiveEntities.AsReadOnly();
		public ReadOnlyCollection<EntityType> HighlightedEntities => _HighlightedEntities.AsReadOnly();

		internal event EventHandler<StartedArgs> OnStepStarted;

		internal event EventHandler<CompletedArgs> OnStepCompleted;

		/// <summary>
		/// In sequential order only the first incomplete task can receive events. For tasks A, B
		/// and C with A done, an event for C is dropped and one for B reaches B. Otherwise every
		/// incomplete task with a matching identifier is notified.
		/// </summary>
		internal void Notify<T>(StoryEventIdentifier identifier, T args) where T : GameEventArgs
		{
			if (_SequentialOrder)
			{
				var nextUncompletedTask = _Tasks.FirstOrDefault(x => x.IsComplete == false);

				if (nextUncompletedTask != null && nextUncompletedTask.StoryEventIdentifier == identifier)
				{
					nextUncompletedTask.Notify(args);
				}

				return;
			}

			foreach (var task in _Tasks)
			{
				if (task.IsComplete || task.StoryEventIdentifier != identifier)
				{
					continue;
				}

				task.Notify(args);
			}
		}

		/// <summary>
		/// Instantiate makes a separate copy of the asset, so state changed at run time does not
		/// touch the original asset.
		/// </summary>
		internal static StoryStep Clone(StoryStep storyStep)
		{
			return Instantiate(storyStep);
		}

		/// <summary>
		/// Throws if any task is already complete, so a step can start only from a fresh state, as
		/// with a clone. OnStepStarted fires before any task starts.
		/// </summary>
		internal void Start()
		{
			if (_Tasks.Any(x => x.IsComplete))
			{
				throw new InvalidOperationException("Could not start step that was completed or is in progress!");
			}

			OnStepStarted?.Invoke(this, new StartedArgs());

			foreach (var storyTask in _Tasks)
			{
				AddListeners(storyTask);
			}

			Debug.Log($"{Description} - step started");

			if (_SequentialOrder)
			{
				_Tasks[0].Start();
				return;
			}

			foreach (var storyTask in _Tasks)
			{
				storyTask.Start();
			}
		}

		/// <summary>
		/// Throws if every task is already complete. Otherwise it completes only the tasks that are
		/// not yet done.
		/// </summary>
		internal void Complete()
		{
			if (IsComplete)
			{
				throw new InvalidOperationException("Could not complete step that was completed!");
			}

			foreach (var storyTask in _Tasks)
			{
				if (!storyTask.IsComplete)
				{
					storyTask.Complete();
				}
			}

			Debug.Log($"{Description} - step completed");
		}

		private void AddListeners(IStoryTask storyTask)
		{
			storyTask.Started += StoryTaskOnStarted;
			storyTask.Completed += StoryTaskOnCompleted;
		}

		private void RemoveListeners(IStoryTask storyTask)
		{
			storyTask.Started -= StoryTaskOnStarted;
			storyTask.Completed -= StoryTaskOnCompleted;
		}

		private void StoryTaskOnStarted(object sender, StoryTaskEvents.StartedArgs args) { }

		/// <summary>
		/// Each task's listeners come off when it completes, so that task cannot trigger this
		/// handler again. The next task is started before the completion check, so on the last task
		/// the lookup finds nothing and OnStepCompleted fires.
		/// </summary>
		private void StoryTaskOnCompleted(object sender, StoryTaskEvents.CompletedArgs args)
		{
			var storyTask = (IStoryTask)sender;

			RemoveListeners(storyTask);

			if (IsSequential)
			{
				var nextUncompletedTask = _Tasks.FirstOrDefault(x => x.IsComplete == false);

				nextUncompletedTask?.Start();
			}

			if (IsComplete)
			{
				OnStepCompleted?.Invoke(this, new CompletedArgs());
			}
		}

		public sealed class StartedArgs { }

		public sealed class CompletedArgs { }
	}
}
