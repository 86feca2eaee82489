using System.Windows.Forms;
using Sage.ApplicationServices.UI;
using Sage.Business.CRE;
using Sage.Formatting;
using Sage.UI.AppShell;
using Sage.Windows.Forms.DataMaintenanceControl;
using Sage.Windows.Forms.EntityActions;
using System.IO;
using Sage.Configuration;
using System;
using Sage.STO.Logging.Internal;
using Sage.Logging.UI;

namespace Sage.STO.Logging
{
    /// <summary>
    /// STO LogViewer Form (Unmodal)
    /// This class allows us to be able to override specific settings in the form if we had to..
    /// </summary>
    [CLSCompliant(false)]
    public class StoLogViewerDmcForm : LogViewerDmcForm
    {
        #region Members

        /// <summary>
        /// Both are created in the constructor and handed to the data maintenance control through
        /// DmcInitialization in place of its default instances.
        /// </summary>
        private MetaDataLoader _metaDataLoader;  // A class providing metadata for Entities (fields, entities, their roles, relationships).  Becomes very valuable later, when additional fields, relationships are added.
        private FormattingService _formattingService; // A class supporting formatting of strings

        /// <summary>
        /// Stores a reference to the Task Notification object (also used in external WIP)
        /// The Task Notification object controls whether the usercontrol is closed automatically.
        /// </summary>
        private ITaskNotification _taskNotification;

        #endregion

        #region Protected Methods

        // Create an event handler to allow the child DMC to have access to the parent app's MetaDataLoader.
        // Create an event handler to allow the child DMC to have access to the parent app's Formatting Service.
        // By default (i.e. without these event handlers wired up), an instance of standard MetaDataLoader BOs & the Formatting Service
        // is created and used in CLEAR.  These ones here will point to STO-enabled metaloader (which adds in Log Setup fields) and (currently) doesn't do anything - but
        // it could be extended to add UI formatting rules, e.g. for showing currencies, dates or customised fields..

        private void StoLogViewerDmcForm_DmcInitialization(object sender, DMCInitializationEventArgs e)
        {
            // Assigning these replaces the defaults, so the control uses this loader, which adds
            // the Log Setup fields.
            e.MetaDataLoaderInstance = _metaDataLoader;
            e.StringFormatter = _formattingService;
        }

        /// <summary>
        /// Exports the logs to the STO "Logs" folder under "My Documents" and opens them in Excel
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Args</param>
        private void StoLogViewerDmcForm_ExportData(object sender, ExportEventArgs e)
        {
            // Exports always go to "Logs" under the STO documents folder, whatever the export
            // options say.
            string logFolder = Path.Combine(Paths.MyDocumentsSTOFolder, "Logs");
            
            // The folder is created on the first export, so no separate setup step is needed.
            if (!Directory.Exists(logFolder))
                Directory.CreateDirectory(logFolder);

            e.ExportInformation.ExportFolder = logFolder;
            // Every export opens in Excel, so exporting assumes Excel is installed.
            e.ExportInformation.OpenInExcel = true;
        }

        #endregion

        /// <summary>
        /// Create an LogViewer modeless window
        /// </summary>
        /// <param name="appShell">AppShell</param>
        public StoLogViewerDmcForm(IAppShell appShell) : base(appShell)
        {
            // Created before the handlers are attached so that DmcInitialization never hands out
            // null instances.
            _metaDataLoader = new MetaDataLoader(); 
            _formattingService = new FormattingService();

            // Attached in the constructor so they are in place before the control fires its
            // initialization and export events.
            DmcInitialization += new System.EventHandler<Sage.Windows.Forms.DataMaintenanceControl.DMCInitializationEventArgs>(this.StoLogViewerDmcForm_DmcInitialization);
            ExportSettings += new System.EventHandler<Sage.Windows.Forms.EntityActions.ExportEventArgs>(this.StoLogViewerDmcForm_ExportData);
            // Closing the form, as opposed to hiding it, raises FormClosed, which is what sends
            // TaskClosing.
            FormClosed += new FormClosedEventHandler(StoLogViewerDmcForm_FormClosed);
        }

        /// <summary>
        /// Task Notification object reference - this one can also be re-initialized
        /// </summary>
        public ITaskNotification TaskNotification 
        {
            // It can be set or replaced at any time; whatever is set when the form closes gets the
            // notification.
            get { return _taskNotification; }
            set { _taskNotification = value; }
        }

        /// <summary>
        /// Method is invoked if the form is closed by the user (rather than being hidden)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void StoLogViewerDmcForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            //When they close the LogViewer form - notify the task notification object that the task is closing
            if(_taskNotification!=null)
                _taskNotification.TaskClosing();
        }
    }

}
