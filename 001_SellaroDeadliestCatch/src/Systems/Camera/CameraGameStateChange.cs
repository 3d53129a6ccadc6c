/*
 * Locks and restores the look speeds of a Cinemachine POV camera as the game state changes. While
 * the state is not the tablet state, Update keeps copying the current POV speeds, so speeds set by
 * other components are the ones restored later. Entering the tablet state zeroes both speeds, and
 * any other state restores them. Entering ship steering also resets the view angles and, when the
 * virtual camera sits low, moves the player.
 */
using Cinemachine;
using static Sellaro.DeadliestCatch.Gameplay.GameEvents.GameStateArgs;
using Sellaro.DeadliestCatch.GameData.GameState;
using Sellaro.DeadliestCatch.GameData.Settings;
using JetBrains.Annotations;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems.Camera
{
    public sealed class CameraGameStateChange : MonoBehaviour
    {
        [SerializeField] private CinemachineVirtualCamera _VirtualCamera;
        [SerializeField] private Vector2 _VesselLeaveTargetRotation;
        [SerializeField] private Transform _VesselLeaveTarget;
        private CinemachinePOV _CinemachinePOV;
        [Inject, UsedImplicitly] private GameStateManager _GameStateManager;
        [Inject, UsedImplicitly] private PlayerController _PlayerController;
        private float _HorizontalMaxSpeed;
        private float _VerticalMaxSpeed;

        private void Start()
        {
            _CinemachinePOV = _VirtualCamera.GetCinemachineComponent<CinemachinePOV>();
            _HorizontalMaxSpeed = _CinemachinePOV.m_HorizontalAxis.m_MaxSpeed;
            _VerticalMaxSpeed = _CinemachinePOV.m_VerticalAxis.m_MaxSpeed;
            // Subscribing after the first read means the restore branch always has saved speeds to
            // write back.
            _GameStateManager.OnGameStateChanged += GameStateManagerOnStateChanged;
        }

        private void Update()
        {
            // Skipping the copy in the tablet state keeps the zeroed speeds from replacing the
            // saved ones.
            if (_GameStateManager.CurrentState != GameStates.TabletState)
            {
                _HorizontalMaxSpeed = _CinemachinePOV.m_HorizontalAxis.m_MaxSpeed;
                _VerticalMaxSpeed = _CinemachinePOV.m_VerticalAxis.m_MaxSpeed;
            }
        }

        private void OnDestroy()
        {
            _GameStateManager.OnGameStateChanged -= GameStateManagerOnStateChanged;
        }

        private void GameStateManagerOnStateChanged(object sender, GameStateChanged args)
        {
            if (args.GameStates == GameStates.TabletState)
            {
                _CinemachinePOV.m_VerticalAxis.m_MaxSpeed = 0;
                _CinemachinePOV.m_HorizontalAxis.m_MaxSpeed = 0;
            }
            else
            {
                _CinemachinePOV.m_VerticalAxis.m_MaxSpeed = _VerticalMaxSpeed;
                _CinemachinePOV.m_HorizontalAxis.m_MaxSpeed = _HorizontalMaxSpeed;

                if (args.GameStates == GameStates.ShipSteering)
                {
                    // Above a local height of 6, only the horizontal angle is reset, to 0.
                    // Otherwise the angle comes from the vessel-leave rotation and the player is
                    // moved to the vessel-leave target.
                    if (_VirtualCamera.transform.localPosition.y > 6)
                    {
                        _CinemachinePOV.m_HorizontalAxis.Value = 0;
                    }
                    else
                    {
                        _CinemachinePOV.m_HorizontalAxis.Value = _VesselLeaveTargetRotation.x;
                        _PlayerController.SetPosition(_VesselLeaveTarget.position);
                    }

                    _CinemachinePOV.m_VerticalAxis.Value = _VesselLeaveTargetRotation.y;
                }
            }
        }
    }
}
