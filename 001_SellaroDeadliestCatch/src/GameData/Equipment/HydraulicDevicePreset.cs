/*
 * Sealed DevicePreset subtype with its own create-asset menu entry and no added data or behaviour.
 */
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Equipment
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Equipment/Hydraulic Device")]
    public sealed class HydraulicDevicePreset : DevicePreset
    {
    }
}
