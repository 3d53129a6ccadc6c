using System.Collections.Generic;
using System.Linq;
using Sellaro.DeadliestCatch.Systems.Input;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using Zenject;

namespace Sellaro
{
    /// <summary>
    /// Renders a single rebindable action's key as a TextMeshPro label.
    /// Drop one on a panel, pick an action ID from the dropdown, and it
    /// refreshes the label whenever it is enabled.
    /// </summary>
    public sealed class ControlsPanelCustomKey : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI _Text;

        [SerializeField, ValueDropdown(nameof(Generate))] private int _ActionId;

        [Inject] private GameInput _GameInput;

        /// <summary>
        /// Refreshed only on enable, so a rebind while the panel is open shows up next time it is
        /// enabled.
        /// </summary>
        private void OnEnable()
        {
            Refresh();
        }

        private void Refresh()
        {
            string key = _GameInput.GetButtonString(_ActionId);
            // An empty result keeps whatever the label already shows.
            if (string.IsNullOrEmpty(key))
            {
                return;
            }

            _Text.text = key;
        }

        /// <summary>
        /// Inspector dropdown of the action IDs that can be picked; the values are the
        /// InputConstants.Action IDs passed to GetButtonString.
        /// </summary>
        private List<ValueDropdownItem> Generate()
        {
            List<ValueDropdownItem> items = new List<ValueDropdownItem>();
            items.Add(new ValueDropdownItem("ControlsPanel", InputConstants.Action.ControlsPanel));
            items.Add(new ValueDropdownItem("Recover Rope", InputConstants.Action.TrackingRecover));
            return items;
        }
    }
}
