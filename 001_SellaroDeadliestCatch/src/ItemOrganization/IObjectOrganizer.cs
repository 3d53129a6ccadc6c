/*
 * Slot-based container contracts. An organizer reports its capacity and fills or empties slots,
 * either choosing the slot itself or using a given index, slot or object. It also exposes put and
 * take events. A second interface only yields an optional next object position.
 */
using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.ItemOrganization
{
    public interface IObjectOrganizer
    {
        public event EventHandler<ObjectOrganizerArgs.Put> OnPut;
        public event EventHandler<ObjectOrganizerArgs.Take> OnTake;

        public bool HasSpace { get; }
        public int MaxCapacity { get; }
        public int LeftCapacity { get; }

        public void Put(IOrganizableObject organizable);
        public void Put(IOrganizableObject organizable, int slotIndex);
        public void Put(IOrganizableObject organizable, ISlot slot);
        
        public IOrganizableObject Take(int slotIndex);
        public IOrganizableObject Take();
        public IOrganizableObject Take(ISlot slot);
        public IOrganizableObject Take(IOrganizableObject organizable);
    }

    public interface ITaskManageableObjectOrganizer
    {
        /// <summary>
        /// Nullable return, so callers must handle the case where no position exists.
        /// </summary>
        public Vector3? NextObjectPosition();
    }
}
