/*
 * A UI panel that shows one action string: when its ActionPanelProperties are assigned,
 * OnPropertiesSet copies Action into a TextMeshPro label. ShowMessage carries those properties,
 * and HideMessage carries nothing.
 */
using Sirenix.OdinInspector;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;

namespace Sellaro.DeadliestCatch.UserInterface.Panels
{
    public sealed class ActionPanel : Panel<ActionPanelProperties>
    {
        [SerializeField]
        [TitleGroup("References"), FoldoutGroup("References/Panel")]
        private TextMeshProUGUI _Action;

        protected override void OnPropertiesSet()
        {
            _Action.text = Properties.Action;
        }

        [Serializable]
        public sealed class ShowMessage
        {
            public ActionPanelProperties Properties;
        }

        [Serializable]
        public sealed class HideMessage
        {
        }
    }
}
