/*
 * Story task that completes when the sorting table reports changing to the state chosen in the
 * inspector; other state changes are ignored.
 */
using System;
using UnityEngine;
using CrabsSortingTable = Sellaro.DeadliestCatch.Gameplay.CrabsSorting.SortingTable;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [Serializable]
    public sealed class ChangeSortingTableStateStoryTask : StoryTask<CrabsSortingTable.ChangeState>
    {
        [SerializeField] private CrabsSortingTable.SortingTableState _State;

        internal override void Notify(CrabsSortingTable.ChangeState args)
        {
            if (_State == args.State)
                Complete();
        }
    }
}
