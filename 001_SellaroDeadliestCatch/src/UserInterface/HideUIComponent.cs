using UnityEngine;
using Sellaro.DeadliestCatch.Systems.Input;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface
{
    /// <summary>
    /// Hides and shows the whole UI of a frame on the Hide UI input. Only the frame's canvas is
    /// switched off, so windows and panels keep their state and keep running.
    /// </summary>
    public sealed class HideUIComponent : MonoBehaviour
    {
        [Inject]
        private GameInput _GameInput;

        private UIFrame _UIFrame;

        public void SetUIFrame(UIFrame frame)
        {
            _UIFrame = frame;
        }

        private void Update()
        {
            if (_UIFrame == null || _GameInput == null || !_GameInput.HideUIButtonDown)
            {
                return;
            }

            Canvas canvas = _UIFrame.MainCanvas;

            if (canvas != null)
            {
                canvas.enabled = !canvas.enabled;
            }
        }
    }
}
