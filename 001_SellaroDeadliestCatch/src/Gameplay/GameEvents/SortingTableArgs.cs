/*
 * Holds the payloads for sorting-table events: a crab added to a given SortingTable pile, and the
 * results of the gender check and the size check as booleans. SizeDetermined exposes its result as
 * MaturityCorrect. Every value is set once in a constructor.
 */
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;

namespace Sellaro.DeadliestCatch.Gameplay.GameEvents
{
    public sealed class SortingTableArgs
    {
        public sealed class CrabAddedToPile : GameEventArgs
        {
            public SortingTable.Pile Pile { get; }
            public Crab.Crab Crab { get; }

            public CrabAddedToPile(SortingTable.Pile pile, Crab.Crab crab)
            {
                Pile = pile;
                Crab = crab;
            }
        }

        public sealed class GenderDetermined : GameEventArgs
        {
            public bool GenderCorrect { get; }

            public GenderDetermined(bool genderCorrect)
            {
                GenderCorrect = genderCorrect;
            }
        }

        public sealed class SizeDetermined : GameEventArgs
        {
            public bool MaturityCorrect { get; }

            public SizeDetermined(bool maturityCorrect)
            {
                MaturityCorrect = maturityCorrect;
            }
        }
    }
}
