using System;

using Sage.GoldInterop;
using Sage.Logging;
using Sage.STO.Logging;

namespace Sage.STO.Logging
{
    /// <summary>
    /// The STO QuickLog Entry Class
    /// </summary>
    public class QuickLogEntry : IQuickLogEntry
    {
        #region IQuickLogEntry Members

        /// <summary>
        /// Posts an entry to STO Log Viewer
        /// </summary>
        /// <param name="task">Task Name</param>
        /// <param name="message">Short log message (MaxLength=255)</param>
        /// <param name="details">Extended log message (MaxLength=2000)</param>
        /// <param name="logTypeId">Log Type Id</param>
        /// <param name="logSeverityId">Log Severity Id</param>
        /// <param name="styleSheet">StyleSheet</param>
        /// <returns>Log Reference</returns>
        public string Log(string task, string message, string details, int logTypeId, int logSeverityId, string styleSheet)
        {
            // Both members forward to tsxCore and return its results unchanged, so reference
            // strings and log-type checks come from there.
            return tsxCore.CreateLogEntry(task, message, details, logTypeId, logSeverityId, styleSheet);
        }

        /// <summary>
        /// True when the given log type id is selected in tsxCore; this class adds no checks of its
        /// own.
        /// </summary>
        public bool LogTypeSelected(int logTypeId)
        {
            return tsxCore.LogTypeSelected(logTypeId);
        }


        #endregion
    }
}
