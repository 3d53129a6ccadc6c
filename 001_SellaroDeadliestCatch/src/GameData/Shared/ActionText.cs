/*
 * A ScriptableObject asset wrapping one localized_string. It exposes the translated text and its
 * translation key as read-only properties for other code to display or look up.
 */
using System;
using Sirenix.OdinInspector;
using UnityEngine;
using I2.Loc;
using Sellaro.DeadliestCatch.Localization;

namespace Sellaro.DeadliestCatch.GameData.Shared
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Shared/Action Text")]
    public sealed class ActionText : ScriptableObject
    {
        [SerializeField]
        private localized_string _LocalizedString;

        public string StringVariable => _LocalizedString.Translation;
        public string LocalizedStringVariableKey => _LocalizedString.TranslationKey;
    }
}
