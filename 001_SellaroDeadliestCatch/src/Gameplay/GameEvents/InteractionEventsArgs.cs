/*
 * Holds the payload raised when a description is shown, naming the EntityType of its item.
 */
namespace Sellaro.DeadliestCatch.Gameplay.GameEvents
{
    public sealed class InteractionEventsArgs
    {
        public sealed class DescriptionShown : GameEventArgs
        {
            public EntityType ItemType { get; }

            public DescriptionShown(EntityType itemType)
            {
                ItemType = itemType;
            }
        }
    }
}
