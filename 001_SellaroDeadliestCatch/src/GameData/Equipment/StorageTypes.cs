/*
 * Lists the storage kinds, with Undefined as the default zero value.
 */
namespace Sellaro.DeadliestCatch.GameData.Equipment
{
    public enum StorageTypes
    {
        Undefined,
        BuoyBasket,
        Fridge,
        Warehouse,
    }
}
