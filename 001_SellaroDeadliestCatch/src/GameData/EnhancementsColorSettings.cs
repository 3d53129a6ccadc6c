/*
 * A designer-made asset that holds five colors, shown together under one "Settings" box in the
 * inspector and exposed through read-only getters. Nothing in this type changes them at run time.
 */
using Sirenix.OdinInspector;

using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Settings/Enhancements Color Settings")]
    public sealed class EnhancementsColorSettings:ScriptableObject
    {
        /// <summary>
        /// Each color is set on the asset in the editor and read through the matching getter below.
        /// </summary>
        [SerializeField]
        [BoxGroup(SETTINGS_GROUP)]
        private Color _AvailableColor;

        [SerializeField]
        [BoxGroup(SETTINGS_GROUP)]
        private Color _OwnedColor;

        [SerializeField]
        [BoxGroup(SETTINGS_GROUP)] 
        private Color _LockedColor;

        [SerializeField]
        [BoxGroup(SETTINGS_GROUP)]
        private Color _DefaultColor;

        [SerializeField]
        [BoxGroup(SETTINGS_GROUP)]
        private Color _SelectionColor;

        public Color AvailableColor => _AvailableColor;
        public Color OwnedColor => _OwnedColor;
        public Color LockedColor => _LockedColor;
        public Color DefaultColor => _DefaultColor;
        /// <summary>
        /// The getter is named SeletionColor and returns _SelectionColor, so callers must use that
        /// spelling.
        /// </summary>
        public Color SeletionColor => _SelectionColor;

        /// <summary>
        /// Used as the BoxGroup name on every field above, so all five colors appear in the same
        /// inspector box.
        /// </summary>
        private const string SETTINGS_GROUP = "Settings";
    }
}
