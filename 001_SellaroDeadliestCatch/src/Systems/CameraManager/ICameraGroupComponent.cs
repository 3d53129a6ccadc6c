/*
 * Cinemachine camera group contract: it reports its type and current camera, cycles cameras,
 * rotates from mouse delta, and resets defaults and priorities.
 */
using Cinemachine;
using Sellaro.DeadliestCatch.Systems.CameraManager;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.CameraManager
{
    public interface ICameraGroupComponent
    {
        public CameraManager.CameraGroupType Type { get; }
        public ICinemachineCamera CurrentCamera { get; }

        public void NextCamera();
        public void Rotate(Vector2 mouseDelta);
        public void SetDefaultCamera();
        public void ResetPriorities();
    }
}
