/*
 * Reports every crab added to the injected cargo hold as the AddCrabToCargoHold story event,
 * forwarding the hold's sender and args; the handler is attached in the constructor and detached
 * in Dispose.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Ship;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
	public sealed class CrabAddedEventListener
		: StoryEventListener<CargoHold.CrabAddedArgs>, IDisposable
	{
		private readonly CargoHold _CargoHold;

		[UsedImplicitly]
		public CrabAddedEventListener(CargoHold cargoHold)
		{
			_CargoHold = cargoHold;
			_CargoHold.CrabAdded += OnAddCrab;
		}

		void IDisposable.Dispose()
		{
			_CargoHold.CrabAdded -= OnAddCrab;
		}

		protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.AddCrabToCargoHold;

		private void OnAddCrab(object sender, CargoHold.CrabAddedArgs args)
		{
			NotifyStoryJournal(sender, args);
		}
	}
}
