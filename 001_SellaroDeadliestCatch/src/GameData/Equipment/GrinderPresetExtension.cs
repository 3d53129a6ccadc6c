/*
 * Empty abstract base type for assets that extend a grinder preset.
 */
namespace Sellaro.DeadliestCatch.GameData.Equipment
{
    public abstract class GrinderPresetExtension : Sirenix.OdinInspector.SerializedScriptableObject
    {
    }
}
