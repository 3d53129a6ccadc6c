/*
 * Raises OnDescriptionShown with the entity type whose description was shown; nothing happens if
 * there are no subscribers.
 */
using System;
using static Sellaro.DeadliestCatch.Gameplay.GameEvents.InteractionEventsArgs;

namespace Sellaro.DeadliestCatch.Gameplay
{
	public sealed class InteractionEvents
	{
		public event EventHandler<DescriptionShown> OnDescriptionShown;

		public void InvokeDescriptionShown(EntityType itemType)
		{
			OnDescriptionShown?.Invoke(this, new DescriptionShown(itemType));
		}
	}
}
