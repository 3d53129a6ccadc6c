/*
 * A list entry for an upgrade that holds references for cost, icon, name and description. Its only
 * behaviour is wiring an action to the buy button.
 */
using System;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public sealed class UpgradeEntry: MonoBehaviour
    {
        [SerializeField]
        private TextMeshProUGUI _Cost;

        [SerializeField]
        private Image _Icon;

        [SerializeField]
        private Button _BuyButton;

        [SerializeField]
        private Localize _NameLocalizeComponent;

        [SerializeField]
        private Localize _DescriptionLocalizeComponent;
        
        private bool _AlreadyBought;

        public void AddBuyButtonAction(Action action)
        {
            // Each call adds another listener and nothing here removes them, so calling twice
            // makes one click run both actions.
            _BuyButton.onClick.AddListener(action.Invoke);
        }
    }
}
