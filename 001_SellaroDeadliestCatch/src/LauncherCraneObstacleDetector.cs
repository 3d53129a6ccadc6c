/*
 * Reports whether any collider tagged Crane overlaps a world-axis-aligned box centred on this
 * object, whose full size is _Bounds. OnDrawGizmos draws the same box.
 */
using System.Linq;
using UnityEngine;

using static UnityEngine.Physics;

namespace Sellaro.DeadliestCatch
{
    public sealed class LauncherCraneObstacleDetector : MonoBehaviour
    {
        [SerializeField] Vector3 _Bounds;
        readonly Collider[] _ThingsInBounds = new Collider[32];

        public bool CheckIsCraneInTrigger()
        {
            // _Bounds is halved because OverlapBoxNonAlloc takes half extents. The shared buffer
            // holds at most 32 hits, so overlaps past that are not seen.
            int thingsAmount = OverlapBoxNonAlloc(transform.position, _Bounds * 0.5f, _ThingsInBounds);
            if (thingsAmount > 0)
            {
                return _ThingsInBounds.Take(thingsAmount).Count(x => x != null && x.CompareTag(Tags.Crane)) > 0;
            }

            return false;
        }

        private void OnDrawGizmos()
        {
            Vector3 pos = transform.position;
            Gizmos.color = Color.yellow;
            Gizmos.DrawWireCube(pos, _Bounds);
        }
    }
}
