/*
 * Scene component holding one group of Cinemachine cameras. It registers with the injected
 * CameraManager while enabled and unregisters when disabled. The live camera is chosen by
 * priority: the current camera gets 100 and the others 0. CameraManager calls ResetPriorities on
 * the old group before it calls SetDefaultCamera on the new one.
 */
using System;
using System.Collections.Generic;
using Cinemachine;
using JetBrains.Annotations;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems.CameraManager
{
    public sealed class CameraGroup : SerializedMonoBehaviour, ICameraGroupComponent
    {
        [SerializeField]
        private CameraManager.CameraGroupType _Type;
        
        [SerializeField]
        private List<ICinemachineCamera> _CinemachineCameras = new List<ICinemachineCamera>();

        [Inject]
        private CameraManager _CameraManager;

        private int _CurrentCameraIndex;
        
        //ICameraGroupComponent
        public CameraManager.CameraGroupType Type => _Type;

        /// <summary>
        /// Throws when the list is empty; SetDefaultCamera does the same.
        /// </summary>
        public ICinemachineCamera CurrentCamera => _CinemachineCameras[_CurrentCameraIndex];
        //ICameraGroupComponent
        
        
        public void NextCamera()
        {
            int pastIndex = _CurrentCameraIndex;
         
            // Wraps to the start: with three cameras, index 2 goes to 0; any lower index moves up
            // by one.
            _CurrentCameraIndex = _CinemachineCameras.Count - 1 <= _CurrentCameraIndex ? 0 : _CurrentCameraIndex + 1;

            // With one camera, or none, the index stays 0 and the priorities are left unchanged.
            if (pastIndex == _CurrentCameraIndex)
            {
                return;
            }
            
            _CinemachineCameras[pastIndex].Priority = 0;
            _CinemachineCameras[_CurrentCameraIndex].Priority = 100;
        }

        public void Rotate(Vector2 mouseDelta)
        {
        }
        
        public void SetDefaultCamera()
        {
            _CurrentCameraIndex = 0;
            // Only camera 0 is set; the other cameras keep their priorities, and clearing them is
            // left to ResetPriorities.
            _CinemachineCameras[_CurrentCameraIndex].Priority = 100;
        }

        public void ResetPriorities()
        {
            for(int i=0; i<_CinemachineCameras.Count; ++i)
            {
                _CinemachineCameras[i].Priority = 0;
            }
        }

        #region Operation
        [UsedImplicitly]
        private void OnEnable()
        {
            _CameraManager.RegisterCameraGroup(this);
        }

        [UsedImplicitly]
        private void OnDisable()
        {
            _CameraManager.UnRegisterCameraGroup(this);
        }
        #endregion


    }
}
