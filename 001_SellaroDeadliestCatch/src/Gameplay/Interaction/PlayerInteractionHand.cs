using System;

namespace Sellaro.DeadliestCatch.Gameplay.Interaction
{
    /// <summary>
    /// The player's own hand, one per game session; crewmen each get a plain InteractionHand. It
    /// holds at most one item: grabbing while full or dropping while empty throws, so callers
    /// check CurrentItem first.
    /// </summary>
    [Serializable]
    public sealed class PlayerInteractionHand : InteractionHand
    {
    }
}
