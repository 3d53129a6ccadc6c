using Sellaro.DeadliestCatch.Systems.Input;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Sellaro
{
    /// <summary>
    /// One icon in a key binding: usually just the key text (e.g. "Q"),
    /// optionally tinted by the binding's hex color.
    ///
    /// If a binding has more than one key,
    /// ControlEntry instantiates multiple copies of this component.
    /// </summary>
    public sealed class ControlIcon : MonoBehaviour
    {
        [SerializeField, TitleGroup("References"), FoldoutGroup("References/Panel")]
        private TMP_Text _ControlKey;

        [SerializeField, TitleGroup("References"), FoldoutGroup("References/Panel")]
        private Image _ControlFrame;

        public void Initialize(KeyActionBinding binding, int index)
        {
            // Relies on IdentifierNames having at least as many entries as KeyCodes for this
            // index.
            _ControlKey.text = KeyNamesConsts.ResolveName(binding.KeyCodes[index], binding.IdentifierNames[index]);

            // An empty or unparsable colour leaves the prefab colours as they are.
            if (!string.IsNullOrEmpty(binding.HexColor) &&
                ColorUtility.TryParseHtmlString(binding.HexColor, out Color color))
            {
                _ControlKey.color = color;
                _ControlFrame.color = color;
            }
        }
    }
}
