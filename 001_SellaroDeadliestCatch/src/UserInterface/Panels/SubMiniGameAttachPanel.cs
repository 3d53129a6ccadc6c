/*
 * A panel with no behavior of its own, declaring empty show and hide message types for signaling
 * it.
 */
using System;

namespace Sellaro.DeadliestCatch.UserInterface.Panels
{
    public class SubMiniGameAttachPanel : Panel
    {
        [Serializable]
        public sealed class ShowMessage
        {
        }

        [Serializable]
        public sealed class HideMessage
        {
        }
    }
}
