/*
 * Panel properties that tell the loading screen whether to lock input and which callbacks to run
 * when its fade in and fade out finish.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    [Serializable]
    public sealed class LoadingScreenProperties : PanelProperties
    {
        [SerializeField, FormerlySerializedAs("LockInput")]
        private bool _LockInput;

        public bool LockInput => _LockInput;
        
        public LoadingScreenProperties(bool lockInput, Action onFadeInCompleted = null, Action onFadeOutCompleted = null)
        {
            _LockInput = lockInput;

            // Null callbacks are skipped, which leaves the fields null. The readonly fields can
            // still be assigned here because this is the constructor.
            if (onFadeInCompleted != null)
                OnFadeInCompleted += onFadeInCompleted;

            if (onFadeOutCompleted != null)
                OnFadeOutCompleted += onFadeOutCompleted;
        }

        public readonly Action OnFadeInCompleted;
        public readonly Action OnFadeOutCompleted;
    }
}
