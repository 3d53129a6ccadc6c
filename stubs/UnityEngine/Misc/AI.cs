// Stand-in for UnityEngine.AI (engine not available here). Model: the whole world is one open navigation
// surface, so a path is the straight line to the target and agents walk it at their speed each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.AI
{
    public enum NavMeshPathStatus
    {
        PathComplete = 0,
        PathPartial = 1,
        PathInvalid = 2
    }

    public sealed class NavMeshPath
    {
        internal Vector3[] m_Corners = new Vector3[0];

        public NavMeshPath() { }

        public Vector3[] corners => (Vector3[])m_Corners.Clone();
        public NavMeshPathStatus status { get; internal set; } = NavMeshPathStatus.PathInvalid;

        public int GetCornersNonAlloc(Vector3[] results)
        {
            int n = Math.Min(results.Length, m_Corners.Length);
            Array.Copy(m_Corners, results, n);
            return n;
        }

        public void ClearCorners()
        {
            m_Corners = new Vector3[0];
            status = NavMeshPathStatus.PathInvalid;
        }

        internal NavMeshPath Copy() => new NavMeshPath { m_Corners = (Vector3[])m_Corners.Clone(), status = status };
    }

    public struct NavMeshHit
    {
        public Vector3 position { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public int mask { get; set; }
        public bool hit { get; set; }
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;

        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            // Always succeeds with the source point itself, whatever maxDistance and areaMask are;
            // Unity returns false when no navmesh point lies within maxDistance.
            hit = new NavMeshHit { position = sourcePosition, normal = Vector3.up, distance = 0f, mask = 1, hit = true };
            return true;
        }

        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            // The path is the straight segment from source to target and is always complete, with
            // areaMask ignored; Unity routes around the navmesh and can report a partial or
            // invalid path.
            path.m_Corners = new[] { sourcePosition, targetPosition };
            path.status = NavMeshPathStatus.PathComplete;
            return true;
        }
    }

    public enum ObstacleAvoidanceType
    {
        NoObstacleAvoidance = 0,
        LowQualityObstacleAvoidance = 1,
        MedQualityObstacleAvoidance = 2,
        GoodQualityObstacleAvoidance = 3,
        HighQualityObstacleAvoidance = 4
    }

    public sealed class NavMeshAgent : Behaviour
    {
        static readonly List<NavMeshAgent> s_Agents = new List<NavMeshAgent>();

        NavMeshPath m_Path = new NavMeshPath();
        Vector3 m_Destination;

        public NavMeshAgent() => s_Agents.Add(this);

        public float speed { get; set; } = 3.5f;
        public float angularSpeed { get; set; } = 120f;
        public float acceleration { get; set; } = 8f;
        public float stoppingDistance { get; set; }
        public bool autoBraking { get; set; } = true;
        public int avoidancePriority { get; set; } = 50;
        public ObstacleAvoidanceType obstacleAvoidanceType { get; set; } = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public float baseOffset { get; set; }
        public int areaMask { get; set; } = NavMesh.AllAreas;
        public bool updatePosition { get; set; } = true;
        public bool updateRotation { get; set; } = true;
        public bool isStopped { get; set; }
        /// <summary>
        /// Any active, enabled agent counts as placed here, while Unity reports whether the agent
        /// actually stands on a navmesh.
        /// </summary>
        public bool isOnNavMesh => isActiveAndEnabled;
        /// <summary>
        /// Always false because paths exist at once here; Unity can keep this true for frames while
        /// it computes a path.
        /// </summary>
        public bool pathPending => false;
        public bool hasPath => m_Path.m_Corners.Length > 1;
        public Vector3 velocity { get; set; }
        public Vector3 desiredVelocity => hasPath && !isStopped ? (m_Path.m_Corners[1] - transform.position).normalized * speed : Vector3.zero;
        public Vector3 nextPosition { get => transform.position; set => transform.position = value; }
        public Vector3 steeringTarget => hasPath ? m_Path.m_Corners[1] : transform.position;
        public NavMeshPathStatus pathStatus => m_Path.status;

        public Vector3 destination
        {
            get => m_Destination;
            set => SetDestination(value);
        }

        public float remainingDistance
        {
            get
            {
                Vector3[] c = m_Path.m_Corners;
                if (c.Length < 2) return 0f;
                float d = Vector3.Distance(transform.position, c[1]);
                for (int i = 2; i < c.Length; i++) d += Vector3.Distance(c[i - 1], c[i]);
                return d;
            }
        }

        public NavMeshPath path
        {
            get => m_Path.Copy();
            set => SetPath(value);
        }

        public bool SetDestination(Vector3 target)
        {
            m_Destination = target;
            // The path is ready immediately and true is returned even without a navmesh; Unity
            // returns false when the request fails.
            NavMesh.CalculatePath(transform.position, target, areaMask, m_Path);
            return true;
        }

        public bool CalculatePath(Vector3 targetPosition, NavMeshPath path) => NavMesh.CalculatePath(transform.position, targetPosition, areaMask, path);

        public bool SetPath(NavMeshPath path)
        {
            if (path == null || path.status == NavMeshPathStatus.PathInvalid || path.m_Corners.Length == 0) return false;
            m_Path = path.Copy();
            m_Destination = m_Path.m_Corners[m_Path.m_Corners.Length - 1];
            return true;
        }

        public void ResetPath()
        {
            m_Path.m_Corners = new Vector3[0];
            velocity = Vector3.zero;
        }

        public bool Warp(Vector3 newPosition)
        {
            transform.position = newPosition;
            ResetPath();
            return true;
        }

        public void Move(Vector3 offset) => transform.position += offset;

        // Walks the current path for one frame; on arrival the path is cleared (status kept), as the engine does.
        void Tick(float deltaTime)
        {
            if (!hasPath || isStopped || !isActiveAndEnabled)
            {
                if (isStopped || !hasPath) velocity = Vector3.zero;
                return;
            }
            Vector3 position = transform.position;
            if (stoppingDistance > 0f && remainingDistance <= stoppingDistance)
            {
                m_Path.m_Corners = new Vector3[0];
                velocity = Vector3.zero;
                return;
            }
            float step = speed * deltaTime;
            List<Vector3> corners = new List<Vector3>(m_Path.m_Corners);
            corners[0] = position;
            while (corners.Count > 1 && step > 0f)
            {
                float d = Vector3.Distance(corners[0], corners[1]);
                if (d <= step)
                {
                    step -= d;
                    corners.RemoveAt(0);
                }
                else
                {
                    corners[0] = Vector3.MoveTowards(corners[0], corners[1], step);
                    step = 0f;
                }
            }
            Vector3 next = corners[0];
            velocity = deltaTime > 0f ? (next - position) / deltaTime : Vector3.zero;
            if (updatePosition) transform.position = next;
            if (updateRotation && corners.Count > 1)
            {
                Vector3 dir = corners[1] - next;
                dir.y = 0f;
                // The agent faces its walking direction within one frame and moves at full speed
                // at once, whereas Unity turns at angularSpeed and speeds up by acceleration.
                if (dir.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(dir);
            }
            bool arrived = corners.Count < 2 || Vector3.Distance(next, m_Destination) <= Math.Max(stoppingDistance, 1e-4f);
            if (arrived)
            {
                m_Path.m_Corners = new Vector3[0];
                velocity = Vector3.zero;
            }
            else
            {
                m_Path.m_Corners = corners.ToArray();
            }
        }

        internal static void TickAll(float deltaTime)
        {
            if (s_Agents.Count == 0) return;
            s_Agents.RemoveAll(a => a.m_Destroyed);
            foreach (NavMeshAgent agent in s_Agents.ToArray()) agent.Tick(deltaTime);
        }
    }
}
