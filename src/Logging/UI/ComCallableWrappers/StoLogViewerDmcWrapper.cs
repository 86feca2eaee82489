using System;
using Sage.ApplicationServices.UI;
using Sage.ApplicationServices;
using System.Runtime.InteropServices;
using Sage.STO.Logging;

namespace Sage.Logging.UI.ComCallableWrappers
{
    /// <summary>
    /// COM wrapper for upgraded LogViewer modeless dialog.
    /// </summary>
    [Guid("B210A5C2-AC9C-4a33-9967-269C099DD58C"), ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ProgId("Sage.STO.LogViewerUI.v1")]
    public sealed class StoLogViewerDmcWrapper : IModelessDialogWithNotification, IDisposable
    {
        /// <summary>
        /// Created once per wrapper; Show, the properties and Dispose all act on this one form, so
        /// it exists for the wrapper's whole lifetime.
        /// </summary>
        private StoLogViewerDmcForm _form;

        /// <summary>
        /// Creates an instance of STO LogViewer.
        /// </summary>
        public StoLogViewerDmcWrapper()
        {
            // COM activation goes through this parameterless constructor, so no app shell is
            // available and the form gets null.
            _form = new StoLogViewerDmcForm(null);  //This is set to null because it in this mode there was no way of accessing the appshell - which is needed in .net 4.0
        }

        /// <summary>
        /// Launches STO LogViewer with no initial filter criteria.
        /// </summary>
        public void Show()
        {
            // Raising TopMost around Show brings the window in front of the COM host, then drops
            // it so it does not stay above other windows.
            _form.TopMost = true;
            _form.Show();
            _form.TopMost = false;
        }

        /// <summary>
        /// Gets or sets title bar text of the modeless dialog instance.
        /// Gets returns the title bar text.
        /// Sets sets the title bar text for the dialog.
        /// </summary>
        public string TitleBarText
        {
            // Pass-throughs: the wrapper keeps no state of its own, so values set before or after
            // Show go straight to the form.
            get { return _form.TitleBarText; }
            set { _form.TitleBarText = value; }
        }

        /// <summary>
        /// Gets or sets task notification for the modeless dialog instance.
        /// Gets returns an object that implements
        /// ITaskNotification.
        /// Sets sets the task notification object for the dialog.
        /// The task notification object must implement ITaskNotification.
        /// </summary>
        public ITaskNotification TaskNotification
        {
            get { return _form.TaskNotification; }
            // The form calls TaskClosing on this object when it is closed; leaving it null means
            // no notification is sent.
            set { _form.TaskNotification = value; }
        }

        #region IDisposable Members

        /// <summary>
        /// Disposes of Log Viewer STO resources.
        /// </summary>
        public void Dispose()
        {
            _form.Dispose();
            // The class has no finalizer, so this call has no effect on cleanup; disposing the
            // form is what releases it.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
