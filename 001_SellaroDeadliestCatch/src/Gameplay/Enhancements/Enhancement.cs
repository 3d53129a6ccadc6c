/*
 * Base for unlockable enhancements. Unlock and Reset set the IsUnlocked flag first and then call
 * the subclass hook, so UnlockEnhancement and ResetEnhancement already see the new flag value.
 */
using System;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
    [Serializable]
    public abstract class Enhancement : IEnhancement
    {
        [ShowInInspector, HideInEditorMode]
        public bool IsUnlocked { get; private set; }

        public abstract string EnhancementValue { get; }

        public void Unlock()
        {
            IsUnlocked = true;
            UnlockEnhancement();
        }

        public void Reset()
        {
            IsUnlocked = false;
            ResetEnhancement();
        }

        protected abstract void UnlockEnhancement();
        protected abstract void ResetEnhancement();
    }
}
