/*
 * Moves two test obstacles next to the launcher or back to where they started, using number keys 3
 * to 6. The keys 1 and 2 are polled but do nothing.
 */
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Debug
{
    public class LauncherDebugInput : MonoBehaviour
    {
        [SerializeField] private LauncherComponent _LauncherComponent;
        [SerializeField] private Transform[] _Obstacles;
        
        private Vector3[] _ObstPos;

        private void Start()
        {
            // Needs at least two obstacles assigned. Their starting positions are cached in Start
            // so they can be restored later.
            _ObstPos = new[] {_Obstacles[0].position, _Obstacles[1].position};
        }

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Alpha1))
            {
            }

            if (Input.GetKeyDown(KeyCode.Alpha2))
            {
            }

            if (Input.GetKeyDown(KeyCode.Alpha3))
            {
                SetObstacle(0, true);
            }

            if (Input.GetKeyDown(KeyCode.Alpha4))
            {
                SetObstacle(0, false);
            }

            if (Input.GetKeyDown(KeyCode.Alpha5))
            {
                SetObstacle(1, true);
            }

            if (Input.GetKeyDown(KeyCode.Alpha6))
            {
                SetObstacle(1, false);
            }
        }

        private void SetObstacle(int id, bool asBlocker)
        {
            if (asBlocker)
            {
                // The offset scales with the id. Obstacle 0 goes to the launcher's own position,
                // and obstacle 1 goes 1 unit along -x. For a launcher at (5,0,0) that gives
                // (5,0,0) and (4,0,0).
                _Obstacles[id].position = _LauncherComponent.transform.position + (float)-id * new Vector3(1f, 0f, 0f);
            }
            else
            {
                _Obstacles[id].position = _ObstPos[id];
            }
        }
    }
}
