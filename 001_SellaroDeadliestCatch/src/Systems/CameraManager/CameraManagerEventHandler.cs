/*
 * Asset whose public methods can be hooked to inspector events; each one forwards to the injected
 * CameraManager. The installer must queue this asset for injection before either method is called.
 */
using Sellaro.Core;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems.CameraManager
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Systems/Input/CameraManagerEventHandler")]
    public sealed class CameraManagerEventHandler : ScriptableObject
    {
        [Inject]
        private CameraManager _CameraManager;

        
        [UsedInInspector]
        public void SetCurrentCameraGroup(CameraGroup cameraGroup)
        {
            _CameraManager.SetCurrentCameraGroup(cameraGroup as ICameraGroupComponent);
        }

        [UsedInInspector]
        public void NextCamera()
        {
            _CameraManager.NextCamera();
        }
    }
}
