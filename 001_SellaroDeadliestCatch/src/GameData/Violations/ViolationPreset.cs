/*
 * Asset describing one violation kind: its type plus a localized name and description. The
 * inspector shows all three as a stacked column inside a General Info box.
 */
using Sellaro.DeadliestCatch.Localization;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Violations
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Violations/Violation Preset")]
    public class ViolationPreset : ScriptableObject
    {
        [SerializeField, HideLabel, Title("Violation Type", Bold = false), BoxGroup(_GeneralInfoGroup), VerticalGroup(_VerticalInfoGroup)]
        private ViolationType _Type;
        
        /// <summary>
        /// Negative top padding pulls the name field up toward the type field above it.
        /// </summary>
        [SerializeField, HideLabel, Title("Violation Name", Bold = false), BoxGroup(_GeneralInfoGroup), VerticalGroup(_VerticalInfoGroup, PaddingTop = -8)]
        private localized_string _Name;

        [SerializeField, HideLabel, Title("Violation Description", Bold = false), BoxGroup(_GeneralInfoGroup), VerticalGroup(_VerticalInfoGroup)]
        private localized_string _Description;
        
        private const string _GeneralInfoGroup = "General Info";
        private const string _VerticalInfoGroup = _GeneralInfoGroup + "/Vertical";

        public ViolationType Type => _Type;
        /// <summary>
        /// Returns the stored localized_string's Translation at call time; nothing is cached here.
        /// </summary>
        public string Name => _Name.Translation;
        public string Description => _Description.Translation;
    }
}
