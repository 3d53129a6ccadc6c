/*
 * Displays one upgrade in the tablet list. Refresh copies the definition's icon, name, description
 * and unlock price into the row, stores its id and status for the owning screen, and styles the
 * row by status. Each status picks its own localization term and background colour. When
 * _AllowBuying is set, Available shows the buy button and hides the state object, and the other
 * three statuses do the reverse; when it is clear, neither object is touched. The screen attaches
 * purchase handling through Buying, reads EnhancementStatus for filtering and uses EnhancementId
 * for unlocking.
 */
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Gameplay.Enhancements;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public sealed class UpgradesEntryView : MonoBehaviour
    {
        private const string _SettingsGroup = "Settings";
        private const string _ReferencesGroup = "References";

        /// <summary>
        /// When false, Refresh never changes which of the buy button and state object is active, so
        /// they stay as set in the scene.
        /// </summary>
        [SerializeField, BoxGroup(_SettingsGroup)] private bool _AllowBuying = false;
        [SerializeField, BoxGroup(_SettingsGroup)] private GameData.EnhancementsColorSettings _ColorSettings = default;

        [SerializeField, BoxGroup(_ReferencesGroup)] private I2.Loc.Localize _UpgradeStateLocalize = default;
        [SerializeField, BoxGroup(_ReferencesGroup)] private TMPro.TextMeshProUGUI _UpgradeNameText = default;
        [SerializeField, BoxGroup(_ReferencesGroup)] private TMPro.TextMeshProUGUI _UpgradeDescriptionText = default;
        [SerializeField, BoxGroup(_ReferencesGroup)] private TMPro.TextMeshProUGUI _UpgradeCostLabel = default;
        [SerializeField, BoxGroup(_ReferencesGroup)] private Image _Icon = default;
        [SerializeField, BoxGroup(_ReferencesGroup)] private Image _StateBackground = default;
        [SerializeField, BoxGroup(_ReferencesGroup)] private RectTransform _SkillStateObject = default;
        [SerializeField, BoxGroup(_ReferencesGroup)] private Button _BuyButton = default;

        /// <summary>
        /// Kept from the last Refresh so that the screen's filtering can run without asking the
        /// service again.
        /// </summary>
        public EnhancementStatus EnhancementStatus { get; private set; }
        public EnhancementId EnhancementId { get; private set; }

        /// <summary>
        /// Exposed so the screen can attach and clear click listeners; this view adds none itself.
        /// </summary>
        public Button Buying => _BuyButton;

        public void Refresh(IEnhancementDefinition definition, EnhancementStatus enhancementStatus)
        {
            EnhancementStatus   = enhancementStatus;
            EnhancementId       = definition.Id;
            
            _Icon.sprite                        = definition.Icon;
            _UpgradeNameText.text               = definition.Name;
            _UpgradeDescriptionText.text        = definition.Description;
            _UpgradeCostLabel.text              = definition.UnlockPrice.GetText("{1}{0:N0}");

            // A status outside these four cases leaves the label, colour and buttons as the
            // previous Refresh set them.
            switch (enhancementStatus)
            {
                case EnhancementStatus.Available:
                    _UpgradeStateLocalize.SetTerm("TABLET/UPGRADES_AVAILABLE_LABEL");
                    _StateBackground.color = _ColorSettings.AvailableColor;

                    if (_AllowBuying == true)
                    {
                        _SkillStateObject.gameObject.SetActive(false);
                        _BuyButton.gameObject.SetActive(true);
                    }

                    break;

                case EnhancementStatus.Owned:
                    _UpgradeStateLocalize.SetTerm("TABLET/UPGRADES_OWNED_LABEL");
                    _StateBackground.color = _ColorSettings.OwnedColor;

                    if (_AllowBuying == true)
                    {
                        _BuyButton.gameObject.SetActive(false);
                        _SkillStateObject.gameObject.SetActive(true);
                    }

                    break;

                case EnhancementStatus.Locked:
                    _UpgradeStateLocalize.SetTerm("TABLET/UPGRADES_LOCKED_LABEL");
                    _StateBackground.color = _ColorSettings.LockedColor;

                    if (_AllowBuying == true)
                    {
                        _BuyButton.gameObject.SetActive(false);
                        _SkillStateObject.gameObject.SetActive(true);
                    }

                    break;

                case EnhancementStatus.NotAffordable:
                    _UpgradeStateLocalize.SetTerm("TABLET/UPGRADES_TOO_EXPENSIVE_LABEL");
                    // Shares LockedColor with the Locked case, so only the label tells the two
                    // apart.
                    _StateBackground.color = _ColorSettings.LockedColor;

                    if (_AllowBuying == true)
                    {
                        _BuyButton.gameObject.SetActive(false);
                        _SkillStateObject.gameObject.SetActive(true);
                    }
                    break;
            }
        }
    }
}
