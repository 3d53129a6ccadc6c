/*
 * Shows an icon with a text value beside it; callers set each part separately, and each setter
 * writes straight into its inspector-assigned component.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.UserInterface
{
    /// <summary>
    /// An icon with a text value beside it.
    /// </summary>
    public sealed class SpriteLabeledTextValue : MonoBehaviour
    {
        /// <summary>
        /// Both references must be assigned in the inspector, because the setters use them without
        /// any lookup or null check.
        /// </summary>
        [SerializeField]
        private Image _Icon;

        [SerializeField]
        private TMP_Text _Text;

        public void SetText(string text)
        {
            _Text.text = text;
        }

        public void SetIcon(Sprite icon)
        {
            _Icon.sprite = icon;
        }
    }
}
