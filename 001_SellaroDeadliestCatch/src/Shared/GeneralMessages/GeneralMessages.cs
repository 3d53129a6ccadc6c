using System;

namespace Sellaro.DeadliestCatch.Shared.GeneralMessages
{
    /// <summary>
    ///     General class containing globally broadcast messages.
    ///     This class should not define any methods.
    /// </summary>
    public sealed class GeneralMessages
    {
        /// <summary>
        ///     Request to display the bug reporter panel.
        /// </summary>
        [Serializable]
        public sealed class ShowBugReporter
        {
        }

        /// <summary>
        ///     Message signaling that bug reporting has been completed.
        /// </summary>
        [Serializable]
        public sealed class BugReporterComplete
        {
        }
    }
}
