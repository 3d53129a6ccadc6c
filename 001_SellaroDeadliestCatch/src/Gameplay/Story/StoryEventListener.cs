/*
 * Base for listeners that turn game events of type T into story journal notifications, tagged with
 * the story event each subclass names.
 */
using Zenject;

#region

using Sellaro.DeadliestCatch.Gameplay.GameEvents;

#endregion

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
	public abstract class StoryEventListener<T> where T : GameEventArgs
	{
		[Inject]
		private StoryJournal _StoryJournal;

		protected abstract StoryEventIdentifier _AssignedStoryEvent { get; }

		#region Private Methods

		/// <summary>
		/// Has the signature of an event handler, so a subclass can subscribe it straight to a game
		/// event.
		/// </summary>
		protected void NotifyStoryJournal(object sender, T args)
		{
			_StoryJournal.Notify<T>(_AssignedStoryEvent, args);
		}

		#endregion
	}
}
