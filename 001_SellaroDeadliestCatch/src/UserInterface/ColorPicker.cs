/*
 * Turns pointer positions over a RawImage into colors sampled from its texture. Update samples
 * under the mouse each frame and raises OnChanged; a click raises OnClicked with the sampled
 * color, or OnCanceled when it lands outside the image's screen rectangle. Both paths share Find,
 * which maps the pointer to 0 to 1 coordinates inside that rectangle and reads the pixel
 * bilinearly.
 */
using Sirenix.OdinInspector;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.UserInterface
{
    public sealed class ColorPicker : MonoBehaviour, IPointerClickHandler
    {
        public sealed class ColorArgs : EventArgs
        {
            public Color Color { get; }


            public ColorArgs(Color color)
            {
                Color = color;
            }
        }


        /// <summary>
        /// Public delegate fields rather than events, so outside code can also assign or invoke
        /// them directly.
        /// </summary>
        public EventHandler<ColorArgs> OnChanged;
        public EventHandler<ColorArgs> OnClicked;
        public EventHandler OnCanceled;


        [SerializeField, BoxGroup("References")]
        private RawImage _Image;

        private RectTransform _RectTransform;
        private Camera _Camera;
        /// <summary>
        /// Scratch buffer for GetWorldCorners, shared by every instance and overwritten on each
        /// call.
        /// </summary>
        private static readonly Vector3[] _Corners = new Vector3[4];



        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            var color = Color.black;
            if (Find(eventData.position, ref color))
            {
               OnClicked?.Invoke(this, new ColorArgs(color));
            }
            else
            {
                OnCanceled?.Invoke(this, EventArgs.Empty);
            }
        }

        private void Awake()
        {
            _RectTransform = (RectTransform) transform;
        }

        private void Update()
        {
            var color = Color.black;
            // Fires every frame the mouse is inside, even when the color has not changed.
            if (Find(Input.mousePosition, ref color))
            {
                OnChanged?.Invoke(this, new ColorArgs(color));
            }
        }

        private bool Find(Vector2 position, ref Color color)
        {
            _Camera = GameObject.FindGameObjectWithTag("UI Camera").GetComponent<Camera>();

            if (_Camera == null) { throw new InvalidOperationException("No UI camera found"); }

            //Compare mouse position to tool bounds
            var bounds = RectTransformToScreenSpace(_RectTransform);

            // Example: bounds starting at (100, 50) with size 200 by 100 and a pointer at (150,
            // 100) give (0.25, 0.5); anything outside 0 to 1 on either axis is a miss.
            var percentage = (position - bounds.min) / new Vector2(bounds.width, bounds.height);
            if (percentage.x < 0.0f || percentage.x > 1.0f || percentage.y < 0.0f || percentage.y > 1.0f) 
            {
                return false;
            }

            var texture = _Image.mainTexture as Texture2D;
            if (texture == null) { throw new InvalidOperationException(); }

            // Bilinear sampling takes normalized coordinates, which the percentage already is.
            color = texture.GetPixelBilinear(percentage.x, percentage.y);
            return true;
        }

        /// <summary>
        /// Projects the four world corners through the UI camera and takes their minimum and
        /// maximum, giving the screen-space box around the rectangle even if it is rotated.
        /// </summary>
        private static Rect RectTransformToScreenSpace(RectTransform transform)
        {
            var camera = GameObject.FindGameObjectWithTag("UI Camera").GetComponent<Camera>();

            if (camera == null) { throw new InvalidOperationException("No UI camera found"); }

            transform.GetWorldCorners(_Corners);

            // Convert to screen space
            _Corners[0] = camera.WorldToScreenPoint(_Corners[0]);
            _Corners[1] = camera.WorldToScreenPoint(_Corners[1]);
            _Corners[2] = camera.WorldToScreenPoint(_Corners[2]);
            _Corners[3] = camera.WorldToScreenPoint(_Corners[3]);

            float minX = _Corners.Min(p => p.x);
            float minY = _Corners.Min(p => p.y);
            float maxX = _Corners.Max(p => p.x);
            float maxY = _Corners.Max(p => p.y);
            
            return Rect.MinMaxRect(minX, minY, maxX, maxY);
        }
    }
}
