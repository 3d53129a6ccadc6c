/*
 * Crab pot operations for crew tasks: opening and closing the door, mounting and removing bait and
 * a buoy, and reading door, bait, buoy and crab state.
 */
using System;
using Sellaro.DeadliestCatch.Structure;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    public interface ITaskManageableCrabPot
    {
        /// <summary>
        /// Door, bait and buoy each have their own events, so listeners can follow changes whoever
        /// makes them.
        /// </summary>
        public event EventHandler<CrabPot.CrabPot.DoorStateChanged> OnDoorStateChanged;
        public event EventHandler<CrabPot.CrabPot.BaitMounted> OnBaitMounted;
        public event EventHandler<CrabPot.CrabPot.BaitRemoved> OnBaitRemoved;
        public event EventHandler<CrabPot.CrabPot.BuoyMounted> OnBuoyMounted;
        public event EventHandler<CrabPot.CrabPot.BuoyRemoved> OnBuoyRemoved;

        public bool IsBaitMounted { get; }
        public bool IsBuoyMounted { get; }

        public bool IsDoorOpen { get; }
        public bool HasCrabs { get; }
        public int CrabsCount { get; }

        public bool TryOpenDoor();
        /// <summary>
        /// Bait and buoy are passed in as objects, but removal takes no argument and returns only a
        /// bool, so the removed object is not handed back.
        /// </summary>
        public bool TryMountBait(Bait.Bait bait);
        public bool TryMountBuoy(Buoy buoy);
        public bool TryCloseDoor();
        public bool TryRemoveBait();
        public bool TryRemoveBuoy();
    }
}
