/*
 * An upgrades window that, when disabled, invokes the exit callback passed into its properties'
 * constructor.
 */
using System;

using Sirenix.OdinInspector;

using UnityEngine;
using UnityEngine.Events;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public sealed class UpgradesWindow: Window<UpgradesWindowProperties>
    {
        #region Fields.

        [SerializeField]
        [FoldoutGroup("References")]
        private UnityEvent _OnConfirmTransaction;
        
        #endregion

        #region Callbacks.

        private void OnDisable()
        {
            // Both null-conditionals make a disable before properties are set, or with no
            // callback, do nothing.
            Properties?.OnInteractionExit?.Invoke();
        }
        
        #endregion

        #region Nested.

        [Serializable]
        public sealed class ShowMessage
        {
            public UpgradesWindowProperties Properties;
        }
        
        #endregion
    }

    [Serializable]
    public class UpgradesWindowProperties : WindowProperties
    {
        public Action OnInteractionExit;
        
        public UpgradesWindowProperties(Action onInteractionExit)
        {
            // Adding to the still-null field simply stores the given callback; a null argument
            // leaves it null.
            OnInteractionExit += onInteractionExit;
        }
    }
}
