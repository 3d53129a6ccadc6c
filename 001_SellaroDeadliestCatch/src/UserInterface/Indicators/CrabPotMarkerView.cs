/*
 * Shows and hides a hover label: Show writes the text and activates the hover object, and Hide
 * deactivates it; each checks activeSelf first, so SetActive is only called when the state
 * actually changes.
 */
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;

namespace Sellaro.DeadliestCatch.UserInterface.Indicators
{
    public sealed class CrabPotMarkerView : MonoBehaviour
    {
        [SerializeField, BoxGroup("References")] private GameObject _OnHoverObject = default;
        [SerializeField, BoxGroup("References")] private TextMeshProUGUI _OnHoverText = default;

        public void Show(string text)
        {
            _OnHoverText.SetText(text);

            if (_OnHoverObject.activeSelf == false)
            {
                _OnHoverObject.SetActive(true);
            }
        }

        public void Hide()
        {
            if (_OnHoverObject.activeSelf == true)
            {
                _OnHoverObject.SetActive(false);
            }
        }
    }
}
