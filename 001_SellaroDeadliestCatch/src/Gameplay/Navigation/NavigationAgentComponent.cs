/*
 * Wraps the sibling NavMeshAgent, exposes its motion and path state, lets callers steer it, and
 * checks for arrival on each Update. SetDestination and AssignPath clear a private reached flag.
 * Once every arrival check passes in a frame, the agent is stopped, the flag is set and
 * DestinationReached fires, so the event fires once per destination until a new one is given.
 */
#region Usings
using System;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.AI;
#endregion

namespace Sellaro.DeadliestCatch.Gameplay.Navigation
{
    [RequireComponent(typeof(NavMeshAgent))]
    public sealed class NavigationAgentComponent : MonoBehaviour
    {
        #region Nested: DestinationReachedArg

        public sealed class DestinationReachedArgs : GameEventArgs
        {
            #region Construction

            public DestinationReachedArgs(Vector3 newDestination)
            {
                NewDestination = newDestination;
            }

            #endregion

            #region Public Properties

            public Vector3 NewDestination { get; }

            #endregion
        }

        #endregion
        #region Public Events

        public event EventHandler<DestinationReachedArgs> DestinationReached;

        #endregion


        #region Public Properties

        public bool IsPaused => _NavMeshAgent.isStopped;

        public Vector3 Position => _NavMeshAgent.transform.position;

        public Quaternion Rotation => _NavMeshAgent.transform.rotation;

        public float MaximumSpeed => _NavMeshAgent.speed;

        public float CurrentSpeed => _NavMeshAgent.velocity.magnitude;

        public Vector3 Velocity => _NavMeshAgent.velocity;

        public NavMeshAgent NavMeshAgent => _NavMeshAgent;

        /// <summary>
        /// Corner 0 of a Unity path is its start, so corner 1 is the next point to head for. The
        /// result is that point minus the agent's position, not normalized, and zero when the path
        /// has fewer than two corners.
        /// </summary>
        public Vector3 Direction => _NavMeshAgent.path.corners.Length > 1 ? _NavMeshAgent.path.corners[1] - _NavMeshAgent.transform.position : Vector3.zero;

        public Vector3? NextCorner => _NavMeshAgent.path.corners.Length > 1 ? _NavMeshAgent.path.corners[1] : (Vector3?) null;

        /// <summary>
        /// Exposes the inverse of Unity's avoidancePriority, where a lower number is more
        /// important, so a larger Priority here wins avoidance. Out-of-range input is clamped with
        /// a warning: setting 120 stores 99 and writes 0 to the agent, while setting -5 stores 0
        /// and writes 99.
        /// </summary>
        public int Priority
        {
            get => 99 - _NavMeshAgent.avoidancePriority;
            set
            {
                if (value > 99)
                {
                    value = 99;
                    Debug.LogWarning("NavigationAgent's priority can't be more than 99. - Unity's inner limit.");
                }

                if (value < 0)
                {
                    value = 0;
                    Debug.LogWarning("NavigationAgent's priority can't be less than 0. - Unity's inner limit.");
                }

                value = 99 - value;
                _NavMeshAgent.avoidancePriority = value;
            }
        }

        #endregion


        #region Public Methods

        public void Pause()
        {
            _NavMeshAgent.isStopped = true;
        }

        public void Resume()
        {
            _NavMeshAgent.isStopped = false;
        }

        public Transform GetTransform()
        {
            return _NavMeshAgent.transform;
        }

        #endregion


        #region Public Methods

        [BoxGroup("Actions"), Button]
        public void TeleportToPosition(Vector3 position)
        {
            _NavMeshAgent.Warp(position);
        }

        [BoxGroup("Actions"), Button]
        public void SetDestination(Vector3 position)
        {
            // Sets the destination, then at once replaces the agent's path with one computed
            // synchronously by CalculatePath. Clearing the flag afterwards re-arms
            // DestinationReached for this target.
            _NavMeshAgent.SetDestination(position);
            _NavMeshAgent.SetPath(CalculatePath(position));
            _ReachedDestination = false;
        }

        [BoxGroup("Actions"), Button]
        public NavMeshPath CalculatePath(Vector3 position)
        {
            var path = new NavMeshPath();
            // The success result of CalculatePath is discarded, so callers must check the returned
            // path's status.
            _NavMeshAgent.CalculatePath(position, path);
            return path;
        }

        public void AssignPath(NavMeshPath path)
        {
            _NavMeshAgent.path = path;
            _ReachedDestination = false;
        }

        [BoxGroup("Actions"), Button]
        public void StopMovement()
        {
            _NavMeshAgent.ResetPath();
        }

        #endregion


        #region Unity's Methods

        private void Start()
        {
            // Replaces the serialized reference with the sibling agent that RequireComponent
            // guarantees. Members used before Start see only the inspector-assigned value.
            _NavMeshAgent = GetComponent<NavMeshAgent>();
        }

        private void Update()
        {
            HasReachedDestination();
        }

        #endregion


        #region Private Fields

        [UnityEngine.SerializeField]
        private float _MinVelocityToStop = 0.1f;

        /// <summary>
        /// The arrival check accepts only paths with fewer than this many corners, that is, a start
        /// and at most one more point.
        /// </summary>
        private const int _MinPathCornersCount = 3;

        private float _MinDistanceToDestination => _NavMeshAgent.stoppingDistance;

        [SerializeField] private NavMeshAgent _NavMeshAgent;

        /// <summary>
        /// Latch that stops DestinationReached from firing every frame after arrival; only
        /// SetDestination and AssignPath clear it.
        /// </summary>
        private bool _ReachedDestination;

        #endregion


        #region Private Methods

        private void HasReachedDestination()
        {
            // All four checks must pass in the same frame, and the chain stops at the first
            // failure. Example: remaining distance 0.3 with stoppingDistance 0.5 and speed 0.05
            // still fails at IsPathCompleted while the agent has a path, so nothing fires yet.
            if (!IsPathValid() ||
                !IsDistanceValid() ||
                !IsVelocityValid() ||
                !IsPathCompleted())
            {
                return;
            }

            if (_ReachedDestination)
            {
                return;
            }

            // The agent is stopped and the flag latched before the event is invoked, so a handler
            // that calls SetDestination clears the latch and that clearing is not overwritten
            // here.
            StopMovement();
            _ReachedDestination = true;
            DestinationReached?.Invoke(this, new DestinationReachedArgs(_NavMeshAgent.destination));
        }

        private bool IsPathCompleted()
        {
            return _NavMeshAgent.path.corners.Length < 2 && !_NavMeshAgent.hasPath;
        }

        private bool IsVelocityValid()
        {
            return _NavMeshAgent.velocity.magnitude < _MinVelocityToStop;
        }

        private bool IsPathValid()
        {
            var path = _NavMeshAgent.path;
            return path.corners.Length < _MinPathCornersCount && (path.status == NavMeshPathStatus.PathComplete || path.status == NavMeshPathStatus.PathPartial);
        }

        private bool IsDistanceValid()
        {
            // A partial path ends short of the target, so its remaining distance can stay above
            // stoppingDistance; such paths pass whatever the distance.
            return _NavMeshAgent.remainingDistance <= _MinDistanceToDestination || _NavMeshAgent.path.status == NavMeshPathStatus.PathPartial;
        }

        #endregion
    }
}
