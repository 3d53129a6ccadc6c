/*
 * Holds the payload for a shop purchase: the EntityType bought and how many, both fixed at
 * construction.
 */
namespace Sellaro.DeadliestCatch.Gameplay.GameEvents
{
    public sealed class ShopArgs
    {
        public sealed class ItemBought : GameEventArgs
        {
            public EntityType ItemType { get; }
            public int Count { get; }

            public ItemBought(EntityType itemType, int count)
            {
                ItemType = itemType;
                Count = count;
            }
        }
    }
}
