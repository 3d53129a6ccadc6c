/*
 * Highlights whichever tablet tab was last clicked, Upgrades or Inventory. Inventory starts
 * active, and the listeners added in Awake swap the active and inactive colors on each tab's icon
 * and text.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Galmevio.DeadliestCatch.UserInterface.Windows.Tablet
{
    public sealed class NavigationButtons : MonoBehaviour
    {
        [SerializeField] private Button _UpgradesButton;
        [SerializeField] private Image _UpgradesIcon;
        [SerializeField] private TextMeshProUGUI _UpgradesText;
        [SerializeField] private Button _InventoryButton;
        [SerializeField] private Image _InventoryIcon;
        [SerializeField] private TextMeshProUGUI _InventoryText;
        [SerializeField] private Color _ActiveColor;
        [SerializeField] private Color _InactiveColor;

        private void Awake()
        {
            // This starting state matches SelectInventory, so Inventory shows as selected before
            // any click.
            _InventoryIcon.color = _ActiveColor;
            _InventoryText.color= _ActiveColor;
            _UpgradesIcon.color = _InactiveColor;
            _UpgradesText.color = _InactiveColor;
            
            _UpgradesButton.onClick.AddListener(SelectUpgrades);
            _InventoryButton.onClick.AddListener(SelectInventory);
        }

        /// <summary>
        /// Each handler sets all four graphics, so clicking the tab that is already selected
        /// changes nothing.
        /// </summary>
        private void SelectUpgrades()
        {
            _InventoryIcon.color = _InactiveColor;
            _InventoryText.color= _InactiveColor;
            _UpgradesIcon.color = _ActiveColor;
            _UpgradesText.color = _ActiveColor;
        }

        private void SelectInventory()
        {
            _InventoryIcon.color = _ActiveColor;
            _InventoryText.color= _ActiveColor;
            _UpgradesIcon.color = _InactiveColor;
            _UpgradesText.color = _InactiveColor;
        }
    }
}
