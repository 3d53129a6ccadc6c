/*
 * Keyboard harness for camera switching. Start invokes the cubes event once. After that, on each
 * frame, keys 1, 2 and N invoke the cubes, cylinders and next-camera events wired in the
 * inspector.
 */
using JetBrains.Annotations;
using Sellaro.Core;
using UnityEngine;
using UnityEngine.Events;

namespace Sellaro.DeadliestCatch.Systems.CameraManager
{
    public class CameraManagerTEST : MonoBehaviour
    {
        [UsedInInspector]
        public UnityEvent OnCubesCameraGroup;
        
        [UsedInInspector]
        public UnityEvent OnCylindersCameraGroup;

        [UsedInInspector]
        public UnityEvent NextCamera;

        [UsedImplicitly]
        private void Start()
        {
            OnCubesCameraGroup.Invoke();
        }

        [UsedImplicitly]
        private void Update()
        {
            // GetKeyDown is true only in the frame the key goes down, so holding a key fires its
            // event once.
            if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha1))
            {
                OnCubesCameraGroup.Invoke();
            }
            
            if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha2))
            {
                OnCylindersCameraGroup.Invoke();
            }
            
            if (UnityEngine.Input.GetKeyDown(KeyCode.N))
            {
                NextCamera.Invoke();
            }
        }

    }
}
