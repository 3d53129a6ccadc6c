/*
 * InvokeSubmersionStateEvent packs the sampler's submersion state and the affected entity into
 * SubmersionStateChanged and raises OnSubmersionStateChanged, doing nothing when nobody is
 * subscribed.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using static Sellaro.DeadliestCatch.Gameplay.GameEvents.WaterEventsArgs;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using Sellaro.DeadliestCatch.Systems.Entities;
using UltimateWater;

namespace Sellaro.DeadliestCatch.Gameplay
{
	public class WaterEvents
	{
		public event EventHandler<SubmersionStateChanged> OnSubmersionStateChanged;

		public void InvokeSubmersionStateEvent(WaterSampler.SubmersionState state, IEntity item)
		{
			OnSubmersionStateChanged?.Invoke(this, new SubmersionStateChanged(state, item));
		}
	}
}
