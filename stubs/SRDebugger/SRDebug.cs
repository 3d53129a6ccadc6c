// Stand-in for SRDebugger's SRDebug service: the debug panel state and option containers; there is no panel UI.
using System.Collections.Generic;
using SRDebugger.Services;

public static class SRDebug
{
    public static DebugService Instance { get; } = new DebugService();
}

namespace SRDebugger.Services
{
    public delegate void BugReportCompleteCallback(bool didSucceed);

    public class DebugService
    {
        private readonly List<object> _OptionContainers = new List<object>();

        public bool IsDebugPanelVisible { get; private set; }

        public IReadOnlyList<object> OptionContainers => _OptionContainers;

        public void Show() => IsDebugPanelVisible = true;

        public void Hide() => IsDebugPanelVisible = false;

        /// <summary>Adds the object's properties and methods to the options tab.</summary>
        public void AddOptionContainer(object container) => _OptionContainers.Add(container);

        /// <summary>There is no bug report sheet or report service here, so the sheet closes at once without sending.</summary>
        public void ShowBugReportSheet(BugReportCompleteCallback onComplete = null, bool takeScreenshot = true, string descriptionContent = null) =>
            onComplete?.Invoke(false);
    }
}
