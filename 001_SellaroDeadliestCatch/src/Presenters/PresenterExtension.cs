/*
 * Abstract focus hook that presenters activate and deactivate as focus changes.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.Presenters
{
    public abstract class PresenterExtension : MonoBehaviour
    {
        public abstract void Activate();
        public abstract void Deactivate();
    }
}
