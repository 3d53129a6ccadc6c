/*
 * Device equipment asset type; it adds only a create-asset menu entry to EquipmentPreset.
 */
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Equipment
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Equipment/Device")]
    public class DevicePreset : EquipmentPreset
    {
    }
}
