/*
 * Serializable window properties that carry the single message string the bottle message window
 * puts into its label.
 */
using System;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    [Serializable]
    public sealed class BottleMessageWindowProperties : WindowProperties
    {
        public string Message;

        public BottleMessageWindowProperties(string message)
        {
            Message = message;
        }
    }
}
