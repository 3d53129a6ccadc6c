/*
 * Exposes a string identifier for an object within the save system.
 */
namespace Sellaro.DeadliestCatch.Systems.SaveSystem
{
    public interface IUniqueId
    {
        public string UniqueId { get; }
    }
}
