/*
 * Shared holder for the crab pot pulling tools: camera, static parent, hook, rope and trajectory.
 * RegisterComponents stores them and looks up the transpose-link destinations of the camera, the
 * parent and the hook, which it exposes as their dynamic counterparts. Every property is null
 * until RegisterComponents is called.
 */
using UnityEngine;
using Sellaro.DeadliestCatch.Systems.Transpose;
namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling {
    public sealed class CrabPotPullingTools {
        public Transform Camera { get; private set; }
        public Transform StaticParent { get; private set; }
        public ThrowableHookComponent Hook { get; private set; }
        public RopeComponent Rope { get; private set; }
        public ThrowableHookTrajectoryComponent Trajectory { get; private set; }

        public Transform DynamicCamera { get; private set; }
        public Transform DynamicParent { get; private set; }
        public Transform DynamicHook { get; private set; }

        public void RegisterComponents(Transform toolsCamera, Transform staticParent, ThrowableHookComponent hook, RopeComponent rope, ThrowableHookTrajectoryComponent trajectory) {
            Camera = toolsCamera;
            StaticParent = staticParent;
            Hook = hook;
            Rope = rope;
            Trajectory = trajectory;

            DynamicCamera = GetTransposeLinkDestination(Camera);
            DynamicParent = GetTransposeLinkDestination(StaticParent);
            DynamicHook = GetTransposeLinkDestination(Hook.transform);
        }

        private Transform GetTransposeLinkDestination(Transform sourceTransform) {
            var linkComponent = sourceTransform.GetComponent<TransposeLink>();
            if(linkComponent != null) {
                return linkComponent.Destination;
            }

            // A missing link is logged and leaves that dynamic property null rather than throwing,
            // so registration continues with the others.
            Debug.LogError($"Transpose link of object {sourceTransform.name} not found");
            return null;
        }
    }
}
