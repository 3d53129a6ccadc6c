/*
 * Crane contract for crew tasks, plus the contract for things it can lift. The crane finds,
 * attaches and detaches ICraneAttachable objects, reports head positions and its Crane.WorldState,
 * and moves its head toward a target. Attachables raise their own attach and detach events and
 * report whether they can be picked.
 */
using System;
using Sellaro.DeadliestCatch.ItemOrganization;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    public interface ITaskManageableCrane
    {
        public event EventHandler<ICraneAttachable> OnObjectToAttachFound;
        public event EventHandler<ICraneAttachable> OnObjectAttached;
        public event EventHandler OnObjectDetached;
        
        public Equipment.Crane.WorldState CurrentState { get; }
        public float SafeHeightToPick { get; }
        public Vector3 HeadPosition { get; }
        public Vector3 LastGoodHeadPosition { get; }
        public bool IsObjectAttached { get; }
        public bool IsControlledByPlayer { get; }
        public ICraneAttachable CurrentlyAttachedObject { get; }
        /// <summary>
        /// There are two ways to attach: TryToAttachObject returns a bool and AttachObject returns
        /// nothing, so only the first tells the caller whether it worked.
        /// </summary>
        public bool TryToAttachObject(ICraneAttachable item);
        public void AttachObject(ICraneAttachable item);
        public void DetachObject();
        /// <summary>
        /// Returns a Vector3 rather than void, so each call gives the caller a position back.
        /// </summary>
        public Vector3 MoveTowardPosition(Vector3 target);
        public void SetWorldState(Equipment.Crane.WorldState worldState);
    }

    /// <summary>
    /// Extends IOrganizableObject, so anything the crane lifts is also an organizable object.
    /// </summary>
    public interface ICraneAttachable : IOrganizableObject
    {
        public event EventHandler OnAttachedToCrane;
        public event EventHandler OnDetachedFromCrane;
        public bool IsAttached { get; }
        public bool CanPick { get; }
        
        public void AttachToCrane();
        public void DetachFromCrane();
    }
}
