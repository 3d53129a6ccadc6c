/*
 * Draws a thrown hook's trajectory as a line through the given points, shifted by an optional
 * offset. The line is shown or hidden by enabling or disabling its LineRenderer.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling {
    [RequireComponent(typeof(LineRenderer))]
    public sealed class ThrowableHookTrajectoryComponent : MonoBehaviour {

        [SerializeField]
        private LineRenderer _LineRenderer;

        public void SetActive(bool active) {
            _LineRenderer.enabled = active;
        }

        public void UpdateLine(Vector3[] positions, Vector3 offset = default) {
            int positionCount = positions.Length;
            // The count is set first so that every index written below is valid; an empty array
            // clears the line.
            _LineRenderer.positionCount = positionCount;

            for(int i = 0; i < positionCount; i++) {
                _LineRenderer.SetPosition(i, positions[i] + offset);
            }
        }
    }
}
