/*
 * Item preset that adds a non-negative price, entered in dollars, shown in a "Shop" box.
 */
using Sellaro.DeadliestCatch.Gameplay;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Equipment
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Equipment/Shop Item")]
    [HideMonoScript]
    public class ShopItemPreset : ItemPreset
    {
        private const string _ShopBoxGroup = "Split/Left/Shop";

        [BoxGroup(_ShopBoxGroup)]
        [SuffixLabel("in United States dollars")]
        [MinValue(0)]
        public float Price;
    }
}
