/*
 * Provides the crab pot pulling tools when the scene starts and hands them to the injected pulling
 * facade. The hook, rope and trajectory each use the instance assigned in the inspector, or one
 * created from the tools data's prefab when none is assigned. The hook is placed under the tools
 * camera and the other two under the static parent. Each one starts inactive.
 */
using Sellaro.DeadliestCatch.GameData.MiniGames.CrabPotPulling;
using UnityEngine;
using Zenject;
namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling {
    public sealed class CrabPotPullingToolsSpawner : MonoBehaviour {
        [SerializeField]
        private CrabPotPullingToolsData _Settings;
        [SerializeField]
        private Transform _ToolsCamera;
        [SerializeField]
        private Transform _StaticParent;
        [SerializeField]
        private ThrowableHookComponent _Hook;
        [SerializeField]
        private RopeComponent _Rope;
        [SerializeField]
        private ThrowableHookTrajectoryComponent _Trajectory;

        [Inject]
        private CrabPotPullingFacade _ToolsController;

        private void Start() {
            // Arguments are evaluated left to right, so the hook, rope and trajectory are made
            // ready in that order before the facade receives them.
            _ToolsController.RegisterComponents(_ToolsCamera, _StaticParent, SpawnHook(), SpawnRope(), SpawnTrajectory());
        }

        private ThrowableHookComponent SpawnHook() {
            if(_Hook == null) {
                _Hook = Instantiate(_Settings.HookPrefab, _ToolsCamera).GetComponent<ThrowableHookComponent>();
            } else {
                // An assigned hook is reparented under the camera, so it ends up where a spawned
                // hook would be.
                _Hook.transform.SetParent(_ToolsCamera);
            }

            _Hook.SetActive(false);
            return _Hook;
        }

        private RopeComponent SpawnRope() {
            if(_Rope == null) {
                _Rope = Instantiate(_Settings.RopePrefab, _StaticParent).GetComponent<RopeComponent>();
            } else {
                _Rope.transform.SetParent(_StaticParent);
            }

            _Rope.SetActive(false);
            return _Rope;
        }

        private ThrowableHookTrajectoryComponent SpawnTrajectory() {
            if(_Trajectory == null) {
                _Trajectory = Instantiate(_Settings.TrajectoryPrefab, _StaticParent).GetComponent<ThrowableHookTrajectoryComponent>();
            } else {
                _Trajectory.transform.SetParent(_StaticParent);
            }

            _Trajectory.SetActive(false);
            return _Trajectory;
        }
    }
}
