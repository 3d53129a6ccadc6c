/*
 * Moves the tooltip's target RectTransform to the mouse position every frame and on enable. The
 * screen position is converted to world space with the camera taken from the panel properties.
 */
using Sellaro.DeadliestCatch.UserInterface;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Presenters.MainMenu {
    public sealed class ComingSoonTooltip : Panel<ComingSoonTooltipProperties> {
        
        [SerializeField]
        RectTransform _TargetTransform;

        Camera _Camera;

        void Update() {
            SetPosition();
        }

        void OnEnable()
        {
            SetPosition();
        }

        protected override void OnPropertiesSet() {
            _Camera = Properties.TargetCamera;
        }

        void SetPosition() {
            // Without a camera the tooltip falls back to the world origin. z is forced to 0 so the
            // converted point sits on the z = 0 plane instead of at the camera's depth.
            Vector3 mousePos = _Camera != null ? _Camera.ScreenToWorldPoint(Input.mousePosition) : new Vector3(0, 0);
            mousePos.z = 0f;
            _TargetTransform.position = mousePos;
        }
    }
}
