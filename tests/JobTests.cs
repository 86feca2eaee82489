/*
 * Tests the modeless viewer wrapper, the shell content window, CSV export, quick logging and the
 * Log Setup filter against tsxCore's static state. Tests that change the selected-type or
 * installed-application lists restore them before returning. The log table is never cleared, so
 * checks look entries up by reference instead of counting rows.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Sage.ApplicationServices.UI;
using Sage.Configuration;
using Sage.GoldInterop;
using Sage.Logging;
using Sage.Logging.UI.ComCallableWrappers;
using Sage.STO.Logging;
using Sage.UI.AppShell;
using Xunit;

namespace Sage.STO.Logging.Tests
{
    /// <summary>
    /// One class, so tests that share tsxCore's static state run one at a time.
    /// </summary>
    public class JobTests
    {
        private class CountingNotification : ITaskNotification
        {
            /// <summary>
            /// Number of TaskClosing calls, so a test can tell one notification from none or
            /// several.
            /// </summary>
            public int Count;
            public void TaskClosing() { Count++; }
        }

        private class Shell : IAppShell
        {
        }

        /// <summary>
        /// Application.OpenForms lists forms in the order they opened, so Last gives the viewer
        /// just shown; it throws if no viewer is open.
        /// </summary>
        private static StoLogViewerDmcForm LastViewer()
        {
            return Application.OpenForms.OfType<StoLogViewerDmcForm>().Last();
        }

        [Fact]
        public void ComViewerShowsTitleNotifiesOnCloseAndDisposesForm()
        {
            CountingNotification notification = new CountingNotification();
            IModelessDialogWithNotification dialog = new StoLogViewerDmcWrapper();
            dialog.TitleBarText = "Logs";
            dialog.TaskNotification = notification;
            dialog.Show();
            StoLogViewerDmcForm form = LastViewer();
            Assert.True(form.Visible);
            Assert.Equal("Logs", form.Text);
            // Closing the form must raise exactly one TaskClosing on the notification that was
            // set.
            form.Close();
            Assert.Equal(1, notification.Count);

            StoLogViewerDmcWrapper silent = new StoLogViewerDmcWrapper();
            silent.TaskNotification = notification;
            // After the notification is set back to null, closing the viewer must not notify, so
            // the count stays at 1.
            silent.TaskNotification = null;
            silent.Show();
            LastViewer().Close();
            Assert.Equal(1, notification.Count);

            StoLogViewerDmcWrapper disposed = new StoLogViewerDmcWrapper();
            disposed.Show();
            form = LastViewer();
            // Disposing the wrapper must also dispose the form it showed, even while that form is
            // still open.
            disposed.Dispose();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void ContentWindowGivesShellBorderlessViewer()
        {
            // A viewer hosted in a shell is borderless, so it fits inside the shell's client area.
            using (Form form = new StoLogViewerContentWindow().Open(new Shell()))
            {
                Assert.IsType<StoLogViewerDmcForm>(form);
                Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
            }
        }

        [Fact]
        public void ExportButtonWritesLogIntoStoLogsFolder()
        {
            string folder = Path.Combine(Paths.MyDocumentsSTOFolder, "Logs");
            // The folder is deleted afterwards only if this test created it.
            bool existed = Directory.Exists(folder);
            // The comma and quotes test CSV quoting: the value is wrapped in quotes and each inner
            // quote is doubled, giving "exported, ""quoted""".
            new QuickLogEntry().Log("Export", "exported, \"quoted\"", "", 1, 1, null);
            using (StoLogViewerDmcForm form = new StoLogViewerDmcForm(null))
            {
                form.Show();
                // Export runs on the click itself, so the file exists as soon as the form is
                // disposed.
                form.Controls.OfType<Button>().Single(b => b.Text == "Export").PerformClick();
            }
            Assert.Contains("\"exported, \"\"quoted\"\"\"", File.ReadAllText(Path.Combine(folder, "Log.csv")));
            if (!existed)
                Directory.Delete(folder, true);
        }

        [Fact]
        public void QuickLogPostsToCoreAndFollowsSelection()
        {
            IQuickLogEntry quickLog = new QuickLogEntry();
            // The reference column auto-increments, so two posts get different references; on an
            // empty log they would be "1" and "2".
            string first = quickLog.Log("Task", "first", "", 2, 1, null);
            string second = quickLog.Log("Task", "second", "", 2, 1, null);
            Assert.NotEqual(first, second);
            Assert.Equal("second", tsxCore.Log.Select("Reference = " + second).Single()["Message"]);

            // LogTypeSelected reads the live list, so adding and removing type 3 changes its
            // answer at once.
            tsxCore.SelectedLogTypes.Add(3);
            Assert.True(quickLog.LogTypeSelected(3));
            tsxCore.SelectedLogTypes.Remove(3);
            Assert.False(quickLog.LogTypeSelected(3));
        }

        private static DataTable Filtered(params int[] logTypeIds)
        {
            DataTable table = new DataTable();
            table.Columns.Add("LTID", typeof(int));
            foreach (int id in logTypeIds)
                table.Rows.Add(id);
            // Runs the filter the way an entity data source would, on a table holding only the
            // given LTID rows.
            new StoLogSetupRowFilter().Activate(table);
            return table;
        }

        [Fact]
        public void LogSetupFilterDropsLogType5UnlessPJInstalled()
        {
            tsxCore.InstalledApplications.Remove("PJ");
            DataTable table = Filtered(1, 2, 3, 4, 5, 6);
            Assert.Equal(new[] { 1, 2, 3, 4, 6 }, table.Rows.Cast<DataRow>().Select(r => (int)r["LTID"]));
            // When the filter drops type 5, no row is left with pending changes; a table without
            // 5, such as 1 and 2, keeps both rows.
            Assert.Null(table.GetChanges());
            Assert.Equal(2, Filtered(1, 2).Rows.Count);

            tsxCore.InstalledApplications.Add("PJ");
            table = Filtered(1, 2, 3, 4, 5, 6);
            Assert.Equal(6, table.Rows.Count);
            // With "PJ" installed, all six rows stay in the Added state, so the filter left the
            // table unchanged.
            Assert.Equal(6, table.GetChanges(DataRowState.Added).Rows.Count);
            // Removes "PJ" again so other tests start with no installed applications.
            tsxCore.InstalledApplications.Remove("PJ");
        }
    }
}
