/*
 * Turns an Animator on while the player is near and off once they leave. It does this by
 * subscribing to the PlayerProximity events on the same object in Awake and unsubscribing in
 * OnDestroy. The Animator is looked up on first use: first on this object, then on the Destination
 * of this object's TransposeLink.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch
{
    [RequireComponent(typeof(PlayerProximity))]
    public class AnimatorProximity : MonoBehaviour
    {
        private Animator _Animator;
        
        public void Activate()
        {
            GetAnimator().enabled = true;
        }

        public void Deactivate()
        {
            GetAnimator().enabled = false;
        }

        private void Awake()
        {
            // RequireComponent guarantees the PlayerProximity is present, so Activate and
            // Deactivate follow its enter and leave events without a null check.
            var prox = GetComponent<PlayerProximity>();
            prox.OnActivate.AddListener(Activate);
            prox.OnDeactivate.AddListener(Deactivate);
        }

        private void OnDestroy()
        {
            var prox = GetComponent<PlayerProximity>();
            prox.OnActivate.RemoveListener(Activate);
            prox.OnDeactivate.RemoveListener(Deactivate);
        }

        /// <summary>
        /// Only a non-null result is cached. While no Animator is found, each call repeats both
        /// lookups.
        /// </summary>
        private Animator GetAnimator()
        {
            // Get animator from cache
            if (_Animator != null)
            {
                return _Animator;
            }

            // Get animator from current object
            _Animator = GetComponent<Animator>();
            if (_Animator != null)
            {
                return _Animator;
            }

            // Get animator from destionation
            _Animator = GetComponent<Systems.Transpose.TransposeLink>().Destination.GetComponent<Animator>();
            if (_Animator != null)
            {
                return _Animator;
            }

            return null;
        }
    }
}
