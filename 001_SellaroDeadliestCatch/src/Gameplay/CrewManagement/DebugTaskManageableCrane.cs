/*
 * Models a crane head whose position can be checked in the Scene view. The nested
 * TaskManageableCrane queues translations with OrderMovement and applies one per AcceptMovement
 * call. Each applied position is recorded as the last good one, and ResetHeadToLastGoodPosition
 * returns the head to it. The outer component draws a magenta wire sphere at the injected crane's
 * head position.
 */
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using static Sellaro.DeadliestCatch.Gameplay.Equipment.Crane;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    [Serializable]
    public class DebugTaskManageableCrane : MonoBehaviour
    {
        [SerializeField] private Transform _CraneHead;
        
        [Inject] private ITaskManageableCrane _TaskManageableCrane;

        private void Start()
        {
            
        }

        private void Update()
        {
            
        }

        /// <summary>
        /// Saves the current gizmo color first and restores it at the end so later gizmo drawing
        /// keeps its own color. The null check is needed because OnDrawGizmos also runs in the
        /// editor, where nothing has been injected.
        /// </summary>
        private void OnDrawGizmos()
        {
            var c = Gizmos.color;

            Gizmos.color = Color.magenta;
            
            if (_TaskManageableCrane != null)
            {
                // Radius is 1 world unit, centred on the model's head position.
                Gizmos.DrawWireSphere(_TaskManageableCrane.HeadPosition, 1f);
            }

            Gizmos.color = c;
        }



        #region Movement

        [Sirenix.OdinInspector.Button]
        private void MoveCraneRight()
        {
        }
        
        [Sirenix.OdinInspector.Button]
        private void MoveCraneLeft()
        {
        }
        
        [Sirenix.OdinInspector.Button]
        private void MoveCraneBack()
        {
        }
        
        [Sirenix.OdinInspector.Button]
        private void MoveCraneForward()
        {
        }

        #endregion
        



        #region Internal classes

        public class TaskManageableCrane : ITaskManageableCrane
        {
            /// <summary>
            /// FIFO queue of relative translations, filled by OrderMovement and drained one entry
            /// per AcceptMovement call.
            /// </summary>
            Queue<Vector3> MovementQueue = new Queue<Vector3>();
            
            #region Implementation of ITaskManageableCrane

            public float Speed { get; private set; }


            public bool IsObjectAttached { get; private set; }
            /// <summary>
            /// Never assigned, so it reads null even after AttachObject; IsObjectAttached is the
            /// only attach state kept.
            /// </summary>
            public ICraneAttachable CurrentlyAttachedObject { get; }

            public float SafeHeightToPick { get; }
            public Vector3 HeadPosition { get; set ; }

            public Vector3 LastGoodHeadPosition { get; set ; }

            public bool IsControlledByPlayer => throw new NotImplementedException();

            public WorldState CurrentState => throw new NotImplementedException();

            public event EventHandler<ICraneAttachable> OnObjectToAttachFound;
            public event EventHandler<ICraneAttachable> OnObjectAttached;
            public event EventHandler OnObjectDetached;
            public event EventHandler<Vector3> OnDestinationChanged;
            public event EventHandler<Vector3> OnDestinationReached;

            /// <summary>
            /// Always attaches and reports success.
            /// </summary>
            public bool TryToAttachObject(ICraneAttachable item)
            {
                AttachObject(item);
                return true;
            }

            public void AttachObject(ICraneAttachable item)
            {
                IsObjectAttached = true;
                // The attached item travels only as the event payload and is not stored.
                OnObjectAttached?.Invoke(this, item);
            }

            public void DetachObject()
            {
                IsObjectAttached = false;
                // Subscribers receive null EventArgs.
                OnObjectDetached?.Invoke(this, null);
            }

            public void OrderMovement(Vector3 translation)
            {
                MovementQueue.Enqueue(translation);
            }

            /// <summary>
            /// Applies only the oldest queued translation and does nothing on an empty queue.
            /// Example: after ordering (1,0,0) then (0,0,2) from the origin, the first call moves
            /// the head to (1,0,0) and the second to (1,0,2).
            /// </summary>
            public void AcceptMovement()
            {
                if (MovementQueue.Count > 0)
                {
                    HeadPosition += MovementQueue.Dequeue();
                    LastGoodHeadPosition = HeadPosition;
                }
            }

            /// <summary>
            /// Drops pending translations only; HeadPosition and LastGoodHeadPosition keep their
            /// values.
            /// </summary>
            public void DiscardMoves()
            {
                MovementQueue.Clear();
            }

            /// <summary>
            /// After this, both properties hold the last good position.
            /// </summary>
            public void ResetHeadToLastGoodPosition()
            {
                HeadPosition = LastGoodHeadPosition;
                LastGoodHeadPosition = HeadPosition;
            }

            /// <summary>
            /// Does not update LastGoodHeadPosition or the queue, so a later reset returns to the
            /// position from before the jump.
            /// </summary>
            public void MoveHeadInstantly(Vector3 position)
            {
                HeadPosition = position;
            }

            public Vector3 MoveTowardPosition(Vector3 target) => throw new NotImplementedException();
            
            public void SetWorldState(WorldState worldState) => throw new NotImplementedException();

            #endregion
        }

        #endregion
        
    }
}
