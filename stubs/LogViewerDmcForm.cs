// Stand-in for the host framework's log viewer (data maintenance control form and content
// window) and the types its events carry. It shows tsxCore's log in a grid and exports it as
// CSV; Excel is not rebuilt, so OpenInExcel is only recorded.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Sage.Business.CRE;
using Sage.Formatting;
using Sage.GoldInterop;
using Sage.UI.AppShell;
using Sage.Windows.Forms.DataMaintenanceControl;
using Sage.Windows.Forms.EntityActions;

namespace Sage.Logging.UI
{
    /// <summary>Modeless form that shows the host's log.</summary>
    public class LogViewerDmcForm : Form
    {
        private MetaDataLoader _metaDataLoader;
        private FormattingService _stringFormatter;
        private readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, DataSource = tsxCore.Log };
        private readonly Button _exportButton = new Button { Text = "Export", Dock = DockStyle.Bottom };

        /// <summary>Creates the viewer; appShell may be null.</summary>
        public LogViewerDmcForm(IAppShell appShell)
        {
            Controls.Add(_grid);
            Controls.Add(_exportButton);
            _exportButton.Click += (sender, e) => Export();
        }

        /// <summary>Raised on load, so a subclass can hand in its own loader and formatter.</summary>
        public event EventHandler<DMCInitializationEventArgs> DmcInitialization;

        /// <summary>Raised on export, so a subclass can set the export options.</summary>
        public event EventHandler<ExportEventArgs> ExportSettings;

        /// <summary>The form's title.</summary>
        public string TitleBarText
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>Raises DmcInitialization and keeps what it hands back, else the defaults.</summary>
        protected override void OnLoad(EventArgs e)
        {
            DMCInitializationEventArgs args = new DMCInitializationEventArgs();
            DmcInitialization?.Invoke(this, args);
            _metaDataLoader = args.MetaDataLoaderInstance ?? new MetaDataLoader();
            _stringFormatter = args.StringFormatter ?? new FormattingService();
            base.OnLoad(e);
        }

        private void Export()
        {
            ExportEventArgs args = new ExportEventArgs();
            ExportSettings?.Invoke(this, args);
            using (StreamWriter writer = new StreamWriter(Path.Combine(args.ExportInformation.ExportFolder, "Log.csv")))
            {
                writer.WriteLine(string.Join(",", tsxCore.Log.Columns.Cast<System.Data.DataColumn>().Select(c => Quote(c.ColumnName))));
                foreach (System.Data.DataRow row in tsxCore.Log.Rows)
                    writer.WriteLine(string.Join(",", row.ItemArray.Select(v => Quote(Convert.ToString(v)))));
            }
        }

        private static string Quote(string value)
        {
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }

    /// <summary>Content window that the app shell opens.</summary>
    public abstract class LogViewerDmcContentWindow
    {
        /// <summary>The app shell that opened this window.</summary>
        protected IAppShell AppShell { get; private set; }

        /// <summary>Creates the form to show.</summary>
        protected abstract Form CreateContentWindow();

        /// <summary>Called by the app shell with itself; returns the form to host.</summary>
        public Form Open(IAppShell appShell)
        {
            AppShell = appShell;
            return CreateContentWindow();
        }
    }
}

namespace Sage.Windows.Forms.DataMaintenanceControl
{
    /// <summary>What a form hands the control when it initializes.</summary>
    public class DMCInitializationEventArgs : EventArgs
    {
        /// <summary>The metadata loader to use; null for the default.</summary>
        public MetaDataLoader MetaDataLoaderInstance { get; set; }

        /// <summary>The string formatter to use; null for the default.</summary>
        public FormattingService StringFormatter { get; set; }
    }
}

namespace Sage.Windows.Forms.EntityActions
{
    /// <summary>Export options a form may set.</summary>
    public class ExportEventArgs : EventArgs
    {
        /// <summary>Where and how to export.</summary>
        public ExportInformation ExportInformation { get; } = new ExportInformation();
    }

    /// <summary>Where and how to export.</summary>
    public class ExportInformation
    {
        /// <summary>The folder the export is written to.</summary>
        public string ExportFolder { get; set; } = "";

        /// <summary>Whether the export should open in Excel (recorded only).</summary>
        public bool OpenInExcel { get; set; }
    }
}

namespace Sage.Business.CRE
{
    /// <summary>Metadata for entities; nothing is called on it.</summary>
    public class MetaDataLoader
    {
    }
}

namespace Sage.Formatting
{
    /// <summary>Formats strings for display; nothing is called on it.</summary>
    public class FormattingService
    {
    }
}
