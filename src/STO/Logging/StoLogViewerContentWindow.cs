using System;
using Sage.Windows.Forms;
using System.Windows.Forms;
using Sage.STO.Logging;
using Sage.Logging.UI;

namespace Sage.STO.Logging
{
    /// <summary>
    /// Content window for STO LogViewer
    /// </summary>
    [CLSCompliant(false)]
    public class StoLogViewerContentWindow : LogViewerDmcContentWindow
    {
        #region Overrides of LogViewerContentWindow

        /// <summary>
        /// Instantiates STO LogViewer window
        /// </summary>
        /// <returns>Form</returns>
        protected override Form CreateContentWindow()
        {
            // Unlike the COM path, this one passes the shell's AppShell through, and the form has
            // no border because its host draws the frame.
            StoLogViewerDmcForm form = new StoLogViewerDmcForm(base.AppShell);
            form.FormBorderStyle = FormBorderStyle.None;
            return form;
        }

        #endregion
    }
}
