// Stand-in for SRDebugger's SRDebug service: the debug panel state, option containers, the console log and the bug report sheet.
using System.Collections.Generic;
using SRDebugger.Services;
using UnityEngine;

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
        private readonly List<string> _Log = new List<string>();

        public DebugService()
        {
            Application.logMessageReceived += (condition, stackTrace, type) => _Log.Add(type + ": " + condition);
            Application.quitting += _Log.Clear;
        }

        public bool IsDebugPanelVisible { get; private set; }

        public IReadOnlyList<object> OptionContainers => _OptionContainers;

        public void Show() => IsDebugPanelVisible = true;

        public void Hide() => IsDebugPanelVisible = false;

        /// <summary>Adds the object's properties and methods to the options tab.</summary>
        public void AddOptionContainer(object container) => _OptionContainers.Add(container);

        /// <summary>Shows the sheet (no screenshot here); onComplete gets whether the report was sent.</summary>
        public void ShowBugReportSheet(BugReportCompleteCallback onComplete = null, bool takeScreenshot = true, string descriptionContent = null)
        {
            var sheet = SRDebugger.UI.Other.BugReportSheetController.Show(descriptionContent);
            sheet.Completed = onComplete;
            sheet.Log = _Log;
        }
    }
}
