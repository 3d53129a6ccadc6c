/*
 * Two listeners watch one Coiler's state changes and turn chosen states into story events:
 * entering Pulling reports TurnOnCoiler, and entering Attached reports AttachRopeToCoiler. Each
 * subscribes in its constructor and unsubscribes in Dispose, and every other state is ignored.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
	public sealed class CoilerTurnedOnEventListener
		: StoryEventListener<CoilerArgs.StateChange>, IDisposable
	{
		private readonly Coiler _Coiler;

		[UsedImplicitly]
		public CoilerTurnedOnEventListener(Coiler coiler)
		{
			_Coiler = coiler;
			_Coiler.OnStateChanged += OnTurnedOn;
		}

		void IDisposable.Dispose()
		{
			_Coiler.OnStateChanged -= OnTurnedOn;
		}

		protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.TurnOnCoiler;

		private void OnTurnedOn(object sender, CoilerArgs.StateChange args)
		{
			// Forwards the coiler's own sender, not this listener, together with the state-change
			// args.
			if (args.State == Coiler.WorldStateEnum.Pulling)
				NotifyStoryJournal(sender, args);
		}
	}

	public sealed class RopeAttachedEventListener
		: StoryEventListener<CoilerArgs.StateChange>, IDisposable
	{
		private readonly Coiler _Coiler;
		[UsedImplicitly]
		public RopeAttachedEventListener(Coiler coiler)
		{
			_Coiler = coiler;
			_Coiler.OnStateChanged += OnRopeAttached;
		}

		void IDisposable.Dispose()
		{
			_Coiler.OnStateChanged -= OnRopeAttached;
		}

		protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.AttachRopeToCoiler;

		private void OnRopeAttached(object sender, CoilerArgs.StateChange args)
		{
			// Here the listener itself is passed as sender.
			if (args.State == Coiler.WorldStateEnum.Attached)
				NotifyStoryJournal(this, args);
		}
	}
}
