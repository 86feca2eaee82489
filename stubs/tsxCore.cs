// Stand-in for the host application's core (GoldInterop): an in-memory log table and the
// lists of selected log types and installed applications, which the host fills.
using System.Collections.Generic;
using System.Data;

namespace Sage.GoldInterop
{
    /// <summary>The host application's core.</summary>
    public static class tsxCore
    {
        /// <summary>The log; each entry's Reference is its sequence number.</summary>
        public static readonly DataTable Log = CreateLogTable();

        /// <summary>Ids of the log types selected for logging.</summary>
        public static readonly List<int> SelectedLogTypes = new List<int>();

        /// <summary>Ids of the installed applications, e.g. "PJ".</summary>
        public static readonly List<string> InstalledApplications = new List<string>();

        /// <summary>Appends an entry to the log and returns its reference.</summary>
        public static string CreateLogEntry(string task, string message, string details, int logTypeId, int logSeverityId, string styleSheet)
        {
            DataRow row = Log.Rows.Add(null, task, message, details, logTypeId, logSeverityId, styleSheet);
            return row["Reference"].ToString();
        }

        /// <summary>True when the log type is in SelectedLogTypes.</summary>
        public static bool LogTypeSelected(int logTypeId)
        {
            return SelectedLogTypes.Contains(logTypeId);
        }

        /// <summary>True when the application is in InstalledApplications.</summary>
        public static bool IsApplicationInstalled(string applicationId)
        {
            return InstalledApplications.Contains(applicationId);
        }

        private static DataTable CreateLogTable()
        {
            DataTable table = new DataTable("Log");
            DataColumn reference = table.Columns.Add("Reference", typeof(int));
            reference.AutoIncrement = true;
            reference.AutoIncrementSeed = 1;
            table.Columns.Add("Task");
            table.Columns.Add("Message");
            table.Columns.Add("Details");
            table.Columns.Add("LogTypeId", typeof(int));
            table.Columns.Add("LogSeverityId", typeof(int));
            table.Columns.Add("StyleSheet");
            return table;
        }
    }
}
