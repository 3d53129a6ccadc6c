/*
 * Empty abstract base type for assets that extend a storage preset.
 */
namespace Sellaro.DeadliestCatch.GameData.Equipment
{
    public abstract class StoragePresetExtension : Sirenix.OdinInspector.SerializedScriptableObject
    {

    }
}
