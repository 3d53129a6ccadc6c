/*
 * When Active, checks each frame for colliders on the blocking layers inside a box around the
 * object and stores the answer in IsLocked. The IsLocked setter raises Locked or Unlocked only
 * when the value actually changes. Turning Active off stops the checks and leaves IsLocked at its
 * last value, with no event.
 */
#region Usings

using System;
using System.Linq;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sirenix.OdinInspector;
using UnityEngine;

#endregion

namespace Sellaro.DeadliestCatch.Gameplay.ObstacleDetector
{
    public sealed class ObstacleDetector : MonoBehaviour
    {
        #region Nested: LockedArgs

        public sealed class LockedArgs : GameEventArgs
        {
        }

        #endregion


        #region Nested: UnlockedArgs

        public sealed class UnlockedArgs : GameEventArgs
        {
        }

        #endregion


        #region Public Events

        public event EventHandler<LockedArgs> Locked;
        public event EventHandler<UnlockedArgs> Unlocked;

        #endregion


        #region Public Properties

        [ShowInInspector]
        public bool Active { get; set; }

        [ShowInInspector]
        public bool IsLocked
        {
            get => _IsLocked;
            private set
            {
                if (_IsLocked == value)
                {
                    return;
                }

                _IsLocked = value;
                if (_IsLocked)
                {
                    Locked?.Invoke(this, new LockedArgs());
                }
                else
                {
                    Unlocked?.Invoke(this, new UnlockedArgs());
                }
            }
        }

        #endregion


        #region Public Methods

        public bool CheckIsObstacleInTrigger()
        {
            // The box is axis-aligned, and _Bounds is its full size halved into half-extents:
            // _Bounds (2, 1, 4) tests 1, 0.5 and 2 units on each side of the position. Hits beyond
            // the buffer's 20 slots are not stored, which does not change a yes/no answer.
            var objectsInBounds = Physics.OverlapBoxNonAlloc(transform.position, _Bounds * 0.5f, _ThingsInBounds, Quaternion.identity, _BlockingMask);
            return objectsInBounds > 0 && _ThingsInBounds.Take(objectsInBounds).Count(x => x != null) > 0;
        }

        #endregion


        #region Private Fields

        [SerializeField, BoxGroup("Settings")]
        private LayerMask _BlockingMask;
        [SerializeField, BoxGroup("Settings")]
        private Vector3 _Bounds;

        /// <summary>
        /// Reused buffer, so the overlap test allocates nothing; only the first count entries of
        /// each call are current.
        /// </summary>
        [ShowInInspector, NonSerialized]
        private readonly Collider[] _ThingsInBounds = new Collider[20];

        private bool _IsLocked;

        #endregion


        #region Private Methods

        private void Update()
        {
            if (Active)
            {
                IsLocked = CheckIsObstacleInTrigger();
            }
        }

        #endregion
    }
}
