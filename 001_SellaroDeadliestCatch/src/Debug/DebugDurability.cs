/*
 * Singleton debug bar that shows a durability fraction as an image fill and a rounded percent
 * label, hidden on Start until Show is called.
 */
using Sellaro.Core;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.Debug
{
    public class DebugDurability : MonoSingleton<DebugDurability>
    {
        public Image _Fill;
        public TMP_Text _DurabilityText;
        public GameObject _Main;

        public void Show()
        {
            _Main.SetActive(true);
        }

        public void Hide()
        {
            _Main.SetActive(false);
        }

        public void SetDurability(float durability)
        {
            // Expects a 0 to 1 fraction: 0.75 fills three quarters of the image and P0 prints it
            // as about 75%.
            _Fill.fillAmount = durability;
            _DurabilityText.text = durability.ToString("P0");
        }

        private void Start()
        {
            Hide();
        }
    }
}
