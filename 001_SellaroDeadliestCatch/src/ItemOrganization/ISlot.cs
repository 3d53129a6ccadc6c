/*
 * Single organizer position with its index, occupancy, held object, position and the slot beneath
 * it; TryPut reports success, and TryTake returns an object.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.ItemOrganization
{
    public interface ISlot
    {
        public int Index { get; }
        public bool IsFree { get; }
        public IOrganizableObject OrganizableObject { get; }
        public Vector3 Position { get; }
        
        public ObjectOrganizerSlot SlotUnder { get; }

        public bool TryPut(IOrganizableObject organizableObject);
        public IOrganizableObject TryTake();
    }
}
