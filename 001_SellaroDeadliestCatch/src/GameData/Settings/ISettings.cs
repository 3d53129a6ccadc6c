/*
 * Defines settings that serialize to and from an untyped object.
 */
using Sellaro.DeadliestCatch.Systems;
using MessagePack;

namespace Sellaro.DeadliestCatch.GameData.Settings
{
    public interface ISettings
    {
        object Serialize();
        void Deserialize(object obj);
    }
}
