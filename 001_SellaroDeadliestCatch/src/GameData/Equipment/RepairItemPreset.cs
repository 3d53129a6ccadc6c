/*
 * Shop item preset for a repair item, which links one repair-level asset and one usage-rate asset,
 * both edited inline in a "Repair Item" box.
 */
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Equipment
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Equipment/Repair Item")]
    [HideMonoScript]
    public sealed class RepairItemPreset : ShopItemPreset
    {
        private const string _RepairBoxGroup = "Split/Left/Repair Item";

        [BoxGroup(_RepairBoxGroup)]
        [InlineEditor(Expanded = true, ObjectFieldMode = InlineEditorObjectFieldModes.Hidden)]
        public RepairLevelPreset RepairLevel;

        [BoxGroup(_RepairBoxGroup)]
        [InlineEditor(Expanded = true, ObjectFieldMode = InlineEditorObjectFieldModes.Hidden)]
        public UsageRatePreset UsageRate;
    }
}
