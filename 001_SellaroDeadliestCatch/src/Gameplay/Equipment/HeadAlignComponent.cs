/*
 * Points the head straight down every frame and lets the pickup lock its hinge swing to a range
 * taken from the current angle.
 */
using DG.Tweening;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public class HeadAlignComponent : MonoBehaviour
    {
        [SerializeField] private HingeJoint _HingeJoint;
        
        public void Lock()
        {
            _HingeJoint.useLimits = true;
        }

        public void Align()
        {
            // Example: local x of 350 gives limits from -10 to 0.
            _HingeJoint.limits = new JointLimits
            {
                min = -(360f - Mathf.Abs(transform.localEulerAngles.x)), max = 0
            };
        }

        public void Unlock()
        {
            _HingeJoint.useLimits = false;
        }

        private void Update()
        {
            transform.DOLookAt(transform.position + Vector3.down, 0);
        }
    }
}
