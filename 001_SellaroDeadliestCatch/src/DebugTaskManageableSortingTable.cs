/*
 * Injects a stub sorting table whose state is always the default value, whose open and close
 * attempts always return false, and whose state-changed event is never raised.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Systems.Input;
using UnityEngine;
using Zenject;

public class DebugTaskManageableSortingTable : MonoBehaviour
{
	[Inject]
	private TaskManageableSortingTable _TaskManageableLauncher;


	public class TaskManageableSortingTable : ITaskManageableSortingTable
    {
        public SortingTable.SortingTableState CurrentState => default;

        public event EventHandler<SortingTable.ChangeState> StateChanged;

        public bool TryClose()
        {
            return false;
        }

        public bool TryOpen()
        {
            return false;
        }
    }
}
