using Sellaro.DeadliestCatch.Gameplay.GameEvents;

namespace Sellaro.DeadliestCatch.Gameplay.Interaction
{
    /// <summary>
    /// Payloads raised by character hands; only the nested types are used.
    /// </summary>
    public sealed class Interactions
    {
        /// <summary>
        /// Entity types of items that stay tied to the world while held; the winch hook keeps its
        /// rope to the winch.
        /// </summary>
        public static class InteractionType
        {
            public const EntityType World = EntityType.WinchHook;
        }

        public sealed class ItemGrabbedArgs : GameEventArgs
        {
            public IPickableItem Item { get; }

            public ItemGrabbedArgs(IPickableItem item)
            {
                Item = item;
            }
        }

        /// <summary>
        /// Item may be null when a listener is refreshed for an empty hand.
        /// </summary>
        public sealed class ItemDroppedArgs : GameEventArgs
        {
            public IPickableItem Item { get; }

            public ItemDroppedArgs(IPickableItem item)
            {
                Item = item;
            }
        }
    }
}
