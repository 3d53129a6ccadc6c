using System;
using Sellaro.DeadliestCatch.Gameplay.Interaction;

namespace Sellaro.DeadliestCatch.GameData.Equipment
{
    /// <summary>
    /// Item that a storage can hold; storages keep each type's list sorted by CompareTo, so index
    /// 0 is the item that is taken first.
    /// </summary>
    public interface IStoredItem : IPickableItem, IComparable<IStoredItem>
    {
    }
}
