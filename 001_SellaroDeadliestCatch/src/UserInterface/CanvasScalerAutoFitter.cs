/*
 * Keeps the sibling CanvasScaler's width-or-height match suited to the screen's aspect ratio,
 * computing it at start and again whenever Update sees the screen size change.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.UserInterface
{
    [RequireComponent(typeof(CanvasScaler))]
    public sealed class CanvasScalerAutoFitter : MonoBehaviour
    {
        private Resolution _LastResolution;
        private CanvasScaler _CanvasScaler;



        private void Awake()
        {
            _CanvasScaler = GetComponent<CanvasScaler>();
        }

        private void Start()
        {
            _LastResolution.width = Screen.width;
            _LastResolution.height = Screen.height;

            CalculateMatchingWidthOrHeight();
        }

        private void Update()
        {
            if (_LastResolution.width != Screen.width
                || _LastResolution.height != Screen.height)
            {
                CalculateMatchingWidthOrHeight();

                _LastResolution.width = Screen.width;
                _LastResolution.height = Screen.height;
            }
        }

        private void CalculateMatchingWidthOrHeight()
        {
            var referencedSize = _CanvasScaler.referenceResolution;
            var referenceAspectRatio = referencedSize.x / referencedSize.y;
            var currentAspectRatio = (float)Screen.width / Screen.height;
            // Example: reference 1920 by 1080 (1.78) on a 4:3 screen (1.33) gives 0.22, leaning
            // toward width; on a 21:9 screen (2.33) the result is negative, so the match becomes
            // 1, fully height.
            var result = (referenceAspectRatio - currentAspectRatio) * 0.5f;

            var value = result < 0.0f ? 1.0f : result;
            _CanvasScaler.matchWidthOrHeight = value;
        }
    }
}
