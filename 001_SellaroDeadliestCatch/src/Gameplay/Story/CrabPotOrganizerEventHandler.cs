/*
 * Two listeners share one injected ObjectOrganizer and report its put and take events to the story
 * journal as PutCrabPotIntoSlot and TakeCrabPotFromSlot. Each attaches its handler in the
 * constructor and removes it in Dispose, forwarding the organizer's sender and args unchanged.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.ItemOrganization;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
	public sealed class OnPutCrabPotIntoOrganizerEventListener
		: StoryEventListener<ObjectOrganizerArgs.Put>, IDisposable
	{
		/// <summary>
		/// Any put or take on this organizer is reported; no filtering by item type happens here.
		/// </summary>
		private readonly ObjectOrganizer _CrabPotOrganizer;

		[UsedImplicitly]
		public OnPutCrabPotIntoOrganizerEventListener(ObjectOrganizer crabPotOrganizer)
		{
			_CrabPotOrganizer = crabPotOrganizer;
			_CrabPotOrganizer.OnPut += OnPut;
		}

		void IDisposable.Dispose()
		{
			_CrabPotOrganizer.OnPut -= OnPut;
		}

		protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.PutCrabPotIntoSlot;

		private void OnPut(object sender, ObjectOrganizerArgs.Put args)
		{
			NotifyStoryJournal(sender, args);
		}
	}

	public sealed class OnTakeCrabPotIntoOrganizerEventListener
		: StoryEventListener<ObjectOrganizerArgs.Take>, IDisposable
	{
		private readonly ObjectOrganizer _CrabPotOrganizer;

		[UsedImplicitly]
		public OnTakeCrabPotIntoOrganizerEventListener(ObjectOrganizer crabPotOrganizer)
		{
			_CrabPotOrganizer = crabPotOrganizer;
			_CrabPotOrganizer.OnTake += OnTake;
		}

		void IDisposable.Dispose()
		{
			_CrabPotOrganizer.OnTake -= OnTake;
		}

		protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.TakeCrabPotFromSlot;

		private void OnTake(object sender, ObjectOrganizerArgs.Take args)
		{
			NotifyStoryJournal(sender, args);
		}
	}
}
