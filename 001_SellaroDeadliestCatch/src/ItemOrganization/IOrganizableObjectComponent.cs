/*
 * Unity-facing wrapper exposing an organizable object, its Transform and Rigidbody, and flags
 * gating putting it into and taking it from organizers.
 */
using Sellaro.Core;
using UnityEngine;

namespace Sellaro.DeadliestCatch.ItemOrganization
{
    public interface IOrganizableObjectComponent
    {
        public bool CanBePutIntoOrganizer { get; set; }
        public bool CanBeTakenFromOrganizer { get; set; }
        
        public IOrganizableObject OrganizableObject { get; }

        public Transform Transform { get; }
        public Rigidbody Rigidbody { get; }
    }
}
