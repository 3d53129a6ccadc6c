/*
 * Lets a rigidbody object be held by a crane. Attaching turns off gravity and physics simulation.
 * Detaching turns them back on and unparents the object so it falls freely.
 */
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using UnityEngine;

namespace DefaultNamespace
{
    public class DebugPot : MonoBehaviour, ICraneAttachableComponent
    {
        [SerializeField] private Rigidbody _Rigidbody;

        public bool CaBeAttached => true;

        public void AttachToCrane()
        {
            _Rigidbody.useGravity = false;
            _Rigidbody.isKinematic = true;
        }

        public void DetachFromCrane()
        {
            _Rigidbody.useGravity = true;
            _Rigidbody.isKinematic = false;
            // Detaching clears any parent so the object stops following the transform it was
            // attached under.
            transform.SetParent(null);
        }

        public void NotifyFailedToAttach()
        {
        }
    }
}
