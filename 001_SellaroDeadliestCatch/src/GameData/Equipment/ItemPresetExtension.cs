/*
 * Empty abstract base type for assets that extend an item preset.
 */
namespace Sellaro.DeadliestCatch.GameData.Equipment
{
    public abstract class ItemPresetExtension : Sirenix.OdinInspector.SerializedScriptableObject
    {
    }
}
