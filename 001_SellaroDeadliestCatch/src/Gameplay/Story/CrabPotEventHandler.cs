/*
 * Three listeners report what happens to the crab pot currently on the launcher ramp: bait
 * mounted, buoy mounted and door state changes. Each follows the same path. The launcher's
 * LaunchablePlaced event hands over the placed launchable, which is cast to CrabPot and stored,
 * and the listener then subscribes to that pot's specific event and to its world-state change.
 * Once the pot reports any world state other than OnRamp, both handlers are removed and the field
 * is cleared, so only pots on the ramp feed the journal. Dispose detaches from the launcher and
 * from any pot still held.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Gameplay.Equipment;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
	public sealed class BaitMountedEventListener
		: StoryEventListener<CrabPot.CrabPot.BaitMounted>, IDisposable
	{
		private readonly Launcher _Launcher;
		/// <summary>
		/// The pot on the ramp while it is tracked, or null before any placement and after it has
		/// left the ramp.
		/// </summary>
		private CrabPot.CrabPot _CurrentCrabPot;

		[UsedImplicitly]
		public BaitMountedEventListener(Launcher launcher)
		{
			_Launcher = launcher;
			_Launcher.LaunchablePlaced += OnPlaceOnRamp;
		}

		void IDisposable.Dispose()
		{
			_Launcher.LaunchablePlaced -= OnPlaceOnRamp;

			if (_CurrentCrabPot != null)
			{
				_CurrentCrabPot.OnWorldStateChanged -= OnCrabPotWorldStateChanged;
				_CurrentCrabPot.OnBaitMounted -= OnBaitMounted;
			}
		}

		protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.MountBaitInCage;

		private void OnPlaceOnRamp(object sender, Launcher.LaunchablePlacedArgs args)
		{
			// The cast throws InvalidCastException if the placed launchable is not a CrabPot.
			_CurrentCrabPot = (CrabPot.CrabPot) args.Launchable;
			_CurrentCrabPot.OnBaitMounted += OnBaitMounted;
			_CurrentCrabPot.OnWorldStateChanged += OnCrabPotWorldStateChanged;
		}

		private void OnBaitMounted(object sender, CrabPot.CrabPot.BaitMounted args)
		{
			// Passes this listener, not the pot, as sender.
			NotifyStoryJournal(this, args);
		}

		private void OnCrabPotWorldStateChanged(object sender, CrabPot.CrabPot.WorldStateChanged args)
		{
			// Any state other than OnRamp ends tracking, and the null check skips a pot already
			// released. Unhooking both handlers stops further bait events from reaching the
			// journal once the pot leaves the ramp.
			if (args.WorldState != CrabPot.CrabPot.WorldStateEnum.OnRamp && _CurrentCrabPot != null)
			{
				_CurrentCrabPot.OnBaitMounted -= OnBaitMounted;
				_CurrentCrabPot.OnWorldStateChanged -= OnCrabPotWorldStateChanged;
				_CurrentCrabPot = null;
			}
		}
	}

	public sealed class BuoyMountedEventListener
		: StoryEventListener<CrabPot.CrabPot.BuoyMounted>, IDisposable
	{
		private readonly Launcher _Launcher;
		private CrabPot.CrabPot _CurrentCrabPot;

		[UsedImplicitly]
		public BuoyMountedEventListener(Launcher launcher)
		{
			_Launcher = launcher;
			_Launcher.LaunchablePlaced += OnPlaceOnRamp;
		}

		protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.MountBuoyInCrabPot;

		void IDisposable.Dispose()
		{
			_Launcher.LaunchablePlaced -= OnPlaceOnRamp;

			if (_CurrentCrabPot != null)
			{
				_CurrentCrabPot.OnWorldStateChanged -= OnCrabPotWorldStateChanged;
				_CurrentCrabPot.OnBuoyMounted -= OnBuoyMounted;
			}
		}

		private void OnPlaceOnRamp(object sender, Launcher.LaunchablePlacedArgs args)
		{
			// Same pattern as the bait listener, except that the pot's OnBuoyMounted event is the
			// one forwarded, as MountBuoyInCrabPot.
			_CurrentCrabPot = (CrabPot.CrabPot) args.Launchable;
			_CurrentCrabPot.OnBuoyMounted += OnBuoyMounted;
			_CurrentCrabPot.OnWorldStateChanged += OnCrabPotWorldStateChanged;
		}

		private void OnBuoyMounted(object sender, CrabPot.CrabPot.BuoyMounted args)
		{
			NotifyStoryJournal(this, args);
		}

		private void OnCrabPotWorldStateChanged(object sender, CrabPot.CrabPot.WorldStateChanged args)
		{
			if (args.WorldState != CrabPot.CrabPot.WorldStateEnum.OnRamp && _CurrentCrabPot != null)
			{
				_CurrentCrabPot.OnBuoyMounted -= OnBuoyMounted;
				_CurrentCrabPot.OnWorldStateChanged -= OnCrabPotWorldStateChanged;
				_CurrentCrabPot = null;
			}
		}
	}

	public sealed class DoorStateChangedEventListener
		: StoryEventListener<CrabPot.CrabPot.DoorStateChanged>, IDisposable
	{
		private readonly Launcher _Launcher;
		private CrabPot.CrabPot _CurrentCrabPot;

		[UsedImplicitly]
		public DoorStateChangedEventListener(Launcher launcher)
		{
			_Launcher = launcher;
			_Launcher.LaunchablePlaced += OnPlaceOnRamp;
		}

		void IDisposable.Dispose()
		{
			_Launcher.LaunchablePlaced -= OnPlaceOnRamp;

			if (_CurrentCrabPot != null)
			{
				_CurrentCrabPot.OnWorldStateChanged -= OnCrabPotWorldStateChanged;
				_CurrentCrabPot.OnDoorStateChanged -= OnDoorStateChanged;
			}
		}

		protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.CrabPotDoorStateChange;

		private void OnPlaceOnRamp(object sender, Launcher.LaunchablePlacedArgs args)
		{
			// Here the pot's door state changes are forwarded, and each change is reported as
			// CrabPotDoorStateChange whatever the new door state is.
			_CurrentCrabPot = (CrabPot.CrabPot) args.Launchable;
			_CurrentCrabPot.OnDoorStateChanged += OnDoorStateChanged;
			_CurrentCrabPot.OnWorldStateChanged += OnCrabPotWorldStateChanged;
		}

		private void OnDoorStateChanged(object sender, CrabPot.CrabPot.DoorStateChanged args)
		{
			NotifyStoryJournal(this, args);
		}

		private void OnCrabPotWorldStateChanged(object sender, CrabPot.CrabPot.WorldStateChanged args)
		{
			if (args.WorldState != CrabPot.CrabPot.WorldStateEnum.OnRamp && _CurrentCrabPot != null)
			{
				_CurrentCrabPot.OnDoorStateChanged -= OnDoorStateChanged;
				_CurrentCrabPot.OnWorldStateChanged -= OnCrabPotWorldStateChanged;
				_CurrentCrabPot = null;
			}
		}
	}
}
