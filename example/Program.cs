/*
 * Fills the host core's installed-application list from configuration, then builds a Log Setup
 * table of log types 1 to 6 and passes it through the row filter. The filtered table becomes the
 * selected log types. The order matters because the filter checks installed applications, and the
 * quick-log checks below read the selected types. Command-line entries are then posted, and the
 * program runs either the shell form or the modeless viewer until it closes.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Sage.ApplicationServices.UI;
using Sage.GoldInterop;
using Sage.Logging;
using Sage.Logging.UI.ComCallableWrappers;
using Sage.STO.Logging;
using Sage.UI.AppShell;

namespace Example
{
    /// <summary>
    /// Does the host's part: its core, the Log Setup data source, a quick-log caller, and the COM
    /// client or (with --shell) the app shell.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            // A missing setting counts as no installed applications; a setting of "PJ, XY" adds
            // "PJ" and "XY".
            string installed = ConfigurationManager.AppSettings["InstalledApplications"] ?? "";
            tsxCore.InstalledApplications.AddRange(installed.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(id => id.Trim()));

            DataTable logSetup = new DataTable("LogSetup");
            logSetup.Columns.Add("LTID", typeof(int));
            for (int logTypeId = 1; logTypeId <= 6; logTypeId++)
                logSetup.Rows.Add(logTypeId);
            // Must follow the installed-application setup; the tests show type 5 is kept only when
            // "PJ" is installed.
            new StoLogSetupRowFilter().Activate(logSetup);
            tsxCore.SelectedLogTypes.AddRange(logSetup.Rows.Cast<DataRow>().Select(row => (int)row["LTID"]));
            Console.WriteLine("Log types: " + string.Join(", ", tsxCore.SelectedLogTypes));

            // The switch counts only as the first argument; every other argument is read as a log
            // entry.
            bool shell = args.Length > 0 && args[0] == "--shell";
            IQuickLogEntry quickLog = new QuickLogEntry();
            foreach (string entry in args.Skip(shell ? 1 : 0))
            {
                // For example, "Sync|done|none|2|1" posts task Sync, message done, details none,
                // type 2, severity 1. A non-numeric type or severity makes int.Parse throw.
                string[] fields = entry.Split('|');
                if (fields.Length != 5)
                {
                    Console.WriteLine("Expected task|message|details|logTypeId|logSeverityId: " + entry);
                    continue;
                }
                int logTypeId = int.Parse(fields[3]);
                if (quickLog.LogTypeSelected(logTypeId))
                    Console.WriteLine("Logged: " + quickLog.Log(fields[0], fields[1], fields[2], logTypeId, int.Parse(fields[4]), null));
                else
                    Console.WriteLine("Log type " + logTypeId + " is not selected");
            }

            if (shell)
            {
                // Runs until the shell form closes; the return keeps the viewer path from running
                // as well.
                Application.Run(new Shell());
                return;
            }
            // Application.Run with no form only ends through ExitThread, which ExitOnClose calls
            // when the viewer closes; disposing afterwards disposes the viewer's form.
            IModelessDialogWithNotification viewer = new StoLogViewerDmcWrapper();
            viewer.TitleBarText = "STO Log Viewer";
            viewer.TaskNotification = new ExitOnClose();
            viewer.Show();
            Application.Run();
            ((IDisposable)viewer).Dispose();
        }

        /// <summary>
        /// Ends the message loop when the viewer closes.
        /// </summary>
        private class ExitOnClose : ITaskNotification
        {
            public void TaskClosing()
            {
                Console.WriteLine("Log viewer closed");
                Application.ExitThread();
            }
        }

        /// <summary>
        /// An app shell that hosts the viewer's content window inside itself.
        /// </summary>
        private class Shell : Form, IAppShell
        {
            public Shell()
            {
                Text = "App Shell";
                // TopLevel must be cleared before Controls.Add, because WinForms rejects adding a
                // top-level form as a child control.
                Form viewer = new StoLogViewerContentWindow().Open(this);
                viewer.TopLevel = false;
                viewer.Dock = DockStyle.Fill;
                Controls.Add(viewer);
                viewer.Show();
            }
        }
    }
}
