// Stand-in for SRDebugger's bug report sheet: a description field with Send and Cancel; sending writes the report to a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SRDebugger.UI.Other
{
    /// <summary>
    /// The sheet's report service is a web service that is not here, so Send writes the report (description, the
    /// game's log since start-up, system information) to BugReports/ under the persistent data folder.
    /// </summary>
    public sealed class BugReportSheetController : MonoBehaviour
    {
        public TMP_InputField DescriptionField;
        public Button SubmitButton;
        public Button CancelButton;

        internal Services.BugReportCompleteCallback Completed;
        internal IReadOnlyList<string> Log;

        /// <summary>
        /// The sheet as a live object: children Description, Send and Cancel.
        /// </summary>
        internal static BugReportSheetController Show(string description)
        {
            var sheet = new GameObject("BugReportSheet").AddComponent<BugReportSheetController>();
            DontDestroyOnLoad(sheet.gameObject);
            sheet.DescriptionField = Child<TMP_InputField>(sheet, "Description");
            sheet.DescriptionField.text = description ?? string.Empty;
            sheet.SubmitButton = Child<Button>(sheet, "Send");
            sheet.SubmitButton.onClick.AddListener(sheet.Submit);
            sheet.CancelButton = Child<Button>(sheet, "Cancel");
            sheet.CancelButton.onClick.AddListener(sheet.Cancel);
            Debug.Log("[SRDebugger] Bug report sheet: Description \"" + sheet.DescriptionField.text + "\", buttons Send, Cancel");
            return sheet;
        }

        public void Submit()
        {
            if (string.IsNullOrWhiteSpace(DescriptionField.text))
            {
                Debug.Log("[SRDebugger] Bug report sheet: a description is needed");
                return;
            }
            var report = new StringBuilder();
            report.AppendLine("Description: " + DescriptionField.text).AppendLine();
            report.AppendLine("System:");
            report.AppendLine($"  {Application.productName} {Application.version}, {Application.platform}, {SystemInfo.operatingSystem}");
            report.AppendLine($"  {SystemInfo.processorCount} processors, {SystemInfo.systemMemorySize} MB memory, {SystemInfo.deviceName}").AppendLine();
            report.AppendLine("Log:");
            foreach (string line in Log)
            {
                report.AppendLine("  " + line);
            }
            string folder = Path.Combine(Application.persistentDataPath, "BugReports");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "BugReport-" + DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + ".txt");
            File.WriteAllText(file, report.ToString());
            Debug.Log("[SRDebugger] Bug report sent: " + file);
            Close(true);
        }

        public void Cancel() => Close(false);

        private void Close(bool sent)
        {
            Destroy(gameObject);
            Completed?.Invoke(sent);
        }

        private static T Child<T>(Component parent, string name) where T : Component
        {
            var child = new GameObject(name);
            child.transform.SetParent(parent.transform, false);
            return child.AddComponent<T>();
        }
    }
}
