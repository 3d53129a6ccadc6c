/*
 * Signals crab pots entering and leaving a zone, and ResolveAll returns crab pots as a read-only
 * collection.
 */
using System;
using System.Collections.ObjectModel;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    public interface ITaskManageablePotDetection
    {
        public event EventHandler PotEntersZone;
        public event EventHandler PotLeavesZone;

        public ReadOnlyCollection<CrabPot.CrabPot> ResolveAll();
    }
}
