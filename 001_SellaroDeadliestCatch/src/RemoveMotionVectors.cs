/*
 * Copies the serialized depth texture mode onto the required Camera whenever the editor validates
 * this component, so the camera keeps that mode.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch
{
    [RequireComponent(typeof(Camera))]
    public class RemoveMotionVectors : MonoBehaviour
    {
        [SerializeField]
        private DepthTextureMode _Mode;
        
        private void OnValidate()
        {
            var camera = GetComponent<Camera>();
            camera.depthTextureMode = _Mode;
        }
    }
}
