/*
 * A skills window that, when disabled, invokes the exit callback passed into its properties'
 * constructor.
 */
using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public sealed class SkillsWindow: Window<SkillsWindowProperties>
    {
        [Serializable]
        public sealed class ShowMessage
        {
            public SkillsWindowProperties Properties;
        }
        
        private void OnDisable()
        {
            // Both null-conditionals make a disable before properties are set, or with no
            // callback, do nothing.
            Properties?.OnInteractionExit?.Invoke();
        }
    }

    [Serializable]
    public sealed class SkillsWindowProperties: WindowProperties
    {
        public Action OnInteractionExit;

        public SkillsWindowProperties(Action onInteractionExit)
        {
            // Adding to the still-null field simply stores the given callback.
            OnInteractionExit += onInteractionExit;
        }
    }
}
