/*
 * InvokeOnToolRepair wraps the repaired item in a ToolRepaired argument and raises OnToolRepair,
 * doing nothing when nobody is subscribed.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using static Sellaro.DeadliestCatch.Gameplay.GameEvents.RepairableToolEventsArgs;

namespace Sellaro.DeadliestCatch.Gameplay
{
	public sealed class RepairableToolEvents
	{
		public event EventHandler<ToolRepaired> OnToolRepair;

		public void InvokeOnToolRepair(IRepairable repairable) => this.OnToolRepair?.Invoke(this, new ToolRepaired(repairable));
	}
}
