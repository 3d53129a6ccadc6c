/*
 * Keeps a list of the crab pots currently inside a zone. Each enter appends the pot and each leave
 * removes it, and both raise their event with a PotArgs carrying that pot. ResolveAll hands out a
 * read-only wrapper over the live list, so later enters and leaves show through it.
 */
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    public sealed class CrabPotDetectionTask
    {
        public sealed class PotArgs : GameEventArgs
        {
            public PotArgs(CrabPot.CrabPot crabPot)
            {
                this.CrabPot = crabPot;
            }

            public CrabPot.CrabPot CrabPot { get; }
        }

        private List<CrabPot.CrabPot> _CrabPotsInRange = new List<CrabPot.CrabPot>();

        public event EventHandler PotEntersZone;

        public event EventHandler PotLeavesZone;

        public ReadOnlyCollection<CrabPot.CrabPot> ResolveAll()
        {
            return _CrabPotsInRange.AsReadOnly();
        }

        public void OnPotEntersZone(CrabPot.CrabPot crabPot)
        {
            // Nothing stops the same pot being added twice; Remove then drops one occurrence per
            // leave, and a leave for an unlisted pot still raises PotLeavesZone.
            _CrabPotsInRange.Add(crabPot);
            PotEntersZone?.Invoke(this, new PotArgs(crabPot));
        }

        public void OnPotLeavesZone(CrabPot.CrabPot crabPot)
        {
            _CrabPotsInRange.Remove(crabPot);
            PotLeavesZone?.Invoke(this, new PotArgs(crabPot));
        }
    }
}
