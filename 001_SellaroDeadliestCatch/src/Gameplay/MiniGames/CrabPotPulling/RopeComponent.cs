/*
 * Draws a two-point rope with a LineRenderer between two transforms. SetParameters supplies the
 * end transforms and their offsets. SetActive starts or stops a per-frame coroutine that rewrites
 * the two line positions, and it toggles the renderer. ScrollTexture shifts a material value.
 * Callers set parameters before activating; otherwise each frame logs an error and skips the
 * update.
 */
using System.Collections.Generic;
using MEC;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    [RequireComponent(typeof(LineRenderer))]
    public sealed class RopeComponent : MonoBehaviour
    {
        [SerializeField] LineRenderer _Renderer;
        
        /// <summary>
        /// Property ID looked up once; ScrollTexture stores its accumulated scroll amount in the
        /// red channel of this color property.
        /// </summary>
        readonly int _OffsetID = Shader.PropertyToID("_Offset");
        
        Transform _BeginTransform;
        Transform _EndTransform;

        Vector3 _OffsetFromBeginTransform;
        Vector3 _OffsetFromEndTransform;

        CoroutineHandle _UpdateCoroutine;

        public void SetActive(bool active)
        {
            if (!active)
            {
                Timing.KillCoroutines(_UpdateCoroutine);
                _Renderer.enabled = false;
                return;
            }

            // CancelWith ties the coroutine to this GameObject's lifetime, in addition to the
            // explicit kill on deactivation.
            _UpdateCoroutine = Timing.RunCoroutine(UpdatePosition().CancelWith(gameObject));
            _Renderer.enabled = true;
        }
        public void ScrollTexture(float offset)
        {
            var color = _Renderer.material.GetColor(_OffsetID);
            // Offsets accumulate, so two calls with 0.1 raise the red channel by 0.2; reading
            // material gives this renderer its own material instance.
            color.r += offset;
            _Renderer.material.SetColor(_OffsetID, color);
        }

        public void SetParameters(Transform begin, Transform end, Vector3 offsetFromBeginTransform = default, Vector3 offsetFromEndTransform = default)
        {
            _BeginTransform = begin;
            _EndTransform = end;
            _OffsetFromBeginTransform = offsetFromBeginTransform;
            _OffsetFromEndTransform = offsetFromEndTransform;
        }

        IEnumerator<float> UpdatePosition()
        {
            while (true)
            {
                // Waits a frame before each write, so the first positions appear one frame after
                // activation.
                yield return Timing.WaitForOneFrame;
                
                if (_BeginTransform == null || _EndTransform == null)
                {
                    Debug.LogError("Rope component is trying to update position but the target transforms are null");
                    continue;
                }
                
                // The offsets are added in world space, and the sum is then converted into the
                // renderer's local space before being written.
                var begin = _Renderer.transform.InverseTransformPoint(_BeginTransform.position + _OffsetFromBeginTransform);
                var end = _Renderer.transform.InverseTransformPoint(_EndTransform.position + _OffsetFromEndTransform);
                _Renderer.SetPositions(new []{begin, end});
            }
        }
    }
}
