/*
 * Describes an item sold in a shop: its icon, its entity type, and its localized name and
 * description, of which only the translation keys are exposed.
 */
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Localization;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Shops/ShopItemEntry")]
    public sealed class ShopItemEntry : ScriptableObject
    {
        [SerializeField]
        private string _DisplayName;

        [SerializeField]
        private localized_string _DisplayNameLocalizedString;

        [SerializeField, PreviewField(100, ObjectFieldAlignment.Center)]
        private Sprite _Icon;

        [SerializeField]
        private EntityType _ItemType;

        [SerializeField]
        private localized_string _DescriptionLocalizedString;

        /// <summary>
        /// Returns the translation key only; no text is resolved here, and the same holds for
        /// DescriptionKey.
        /// </summary>
        public string DisplayNameKey => _DisplayNameLocalizedString.TranslationKey;

        public Sprite Icon => _Icon;

        public EntityType ItemType => _ItemType;

        public string DescriptionKey => _DescriptionLocalizedString.TranslationKey;
    }
}
