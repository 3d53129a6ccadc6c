/*
 * Object that can sit in an organizer slot, tracking its organized flag, slot index and a settable
 * transform callback.
 */
using Sellaro.Core;
using UnityEngine;

namespace Sellaro.DeadliestCatch.ItemOrganization
{
    public interface IOrganizableObject
    {
        public Vector3 Position { get; }
        public bool IsOrganized { get; set; }
        public int OccupiedOrganizerSlotIndex { get; set; }
        public GetTransform GetTransform { get; set; }

        public void AttachToSlot(ISlot slot);
    }
}
