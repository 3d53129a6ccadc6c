/*
 * Draws one enhancement slot on the tablet. Refresh sets the icon sprite and picks the border
 * color from the given status, the Selected property tints the icon, and ExternalLock lets other
 * components force the slot to look locked. Colors come from a serialized
 * EnhancementsColorSettings asset, and the button is exposed for selection handling elsewhere.
 */
using Sellaro.DeadliestCatch.Gameplay.Enhancements;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public sealed class SkillSlotComponent : MonoBehaviour
    {
        /// <summary>
        /// Refresh is the only place that reads this flag, so a change takes effect on the next
        /// Refresh call.
        /// </summary>
        public bool ExternalLock;

        [SerializeField, BoxGroup(_SettingsGroup)]
        private EnhancementId _BoundEnhancementId;

        [SerializeField, BoxGroup(_SettingsGroup)]
        private GameData.EnhancementsColorSettings _ColorSettings;

        public EnhancementId EnhancementId => _BoundEnhancementId;

        private const string _SettingsGroup = "Settings";
        private const string _ReferencesGroup = "References";
        
        [SerializeField, BoxGroup(_ReferencesGroup)]
        private Image _IconImage;
        
        [SerializeField, BoxGroup(_ReferencesGroup)]
        private Image _BorderImage;

        [SerializeField, BoxGroup(_ReferencesGroup)]
        private Button _ButtonComponent;

        public Button Selection => _ButtonComponent;

        private bool _Selected;

        public bool Selected
        {
            get => _Selected;
            set
            {
                _Selected = value;
                // Changes only the icon tint; the border keeps whatever color the last Refresh
                // set.
                _IconImage.color = _Selected ? _ColorSettings.SeletionColor : _ColorSettings.DefaultColor;
            }
        }

        public void Refresh(EnhancementStatus enhancementStatus, Sprite icon)
        {
            _IconImage.sprite = icon;
            _IconImage.color = Selected ? _ColorSettings.SeletionColor : _ColorSettings.DefaultColor;
            
            // Overrides the status passed in, so a locked slot uses LockedColor whatever its real
            // status is.
            if (ExternalLock)
            {
                enhancementStatus = EnhancementStatus.Locked;
            }

            // Locked and NotAffordable share LockedColor. Each listed status also sets the icon to
            // the default color; a status outside these four keeps the selection-based tint set
            // above.
            switch (enhancementStatus)
            {
                case EnhancementStatus.Available:
                    _BorderImage.color = _ColorSettings.AvailableColor;
                    _IconImage.color = _ColorSettings.DefaultColor;
                    break;
                case EnhancementStatus.Owned:
                    _BorderImage.color = _ColorSettings.OwnedColor;
                    _IconImage.color = _ColorSettings.DefaultColor;
                    break;
                case EnhancementStatus.Locked:
                    _BorderImage.color = _ColorSettings.LockedColor;
                    _IconImage.color = _ColorSettings.DefaultColor;
                    break;
                case EnhancementStatus.NotAffordable:
                    _BorderImage.color = _ColorSettings.LockedColor;
                    _IconImage.color = _ColorSettings.DefaultColor;
                    break;
            }
        }
    }
}
