/*
 * Implements the interaction handler for testing. It returns inspector-set active and blocking
 * flags and logs focus-in, focus-out and use events along with the object's name.
 */
using Sellaro.DeadliestCatch.Systems.Interaction;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Debug
{
    public class TestPresenter : MonoBehaviour, IInteractionEventHandler
    {
        #region IInteractionEventHandler implementations

        [SerializeField] private bool _IsActive;
        [SerializeField] private bool _IsBlocking;
        
        public bool IsActive => _IsActive;

        public bool IsBlocking => _IsBlocking;

        public void OnFocusIn()
        {
            UnityEngine.Debug.Log($"OnFocusIn -> object name: {name}");
        }

        public void OnFocusOut()
        {
            UnityEngine.Debug.Log($"OnFocusOut -> object name: {name}");
        }

        /// <summary>
        /// The log text says OnClick even though the callback is OnUse.
        /// </summary>
        public void OnUse()
        {
            UnityEngine.Debug.Log($"OnClick -> object name: {name}");
        }

        #endregion
    }
}
