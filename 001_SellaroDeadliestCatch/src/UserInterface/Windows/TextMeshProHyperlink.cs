/*
 * Opens the link ID of a clicked TextMeshPro link tag with Application.OpenURL. Start picks the
 * camera used for hit testing from the parent canvas.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public sealed class TextMeshProHyperlink : MonoBehaviour, IPointerClickHandler
    {
        // REFERENCES

        [SerializeField]
        private TextMeshProUGUI _TextForHyperlink;

        private Camera _RaycastingCamera;

        // INSPECTOR CALLBACKS

        public void OnPointerClick(PointerEventData eventData)
        {
            var linkIndex = TMP_TextUtilities.FindIntersectingLink(_TextForHyperlink, UnityEngine.Input.mousePosition, _RaycastingCamera);
            // A value of -1 means the pointer hit no link, so clicks on plain text do nothing.
            if (linkIndex != -1)
            {
                var linkInfo = _TextForHyperlink.textInfo.linkInfo[linkIndex];
                Application.OpenURL(linkInfo.GetLinkID());
            }
        }

        private void Start()
        {
            var canvas = gameObject.GetComponentInParent<Canvas>();
            if (canvas != null)
            {
                // Overlay canvases need a null camera for TMP hit tests, while other render modes
                // use the canvas world camera. Without a parent canvas the camera stays null.
                _RaycastingCamera = canvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : canvas.worldCamera;
            }
        }
    }
}
