using System.Collections.Generic;
using System.Linq;
using Sage.STO.Logging;
using Sage.Business;
using Sage.Business.AOF;
using Sage.STO.Logging.Internal;
using System.Data;
using System.Globalization;
using Sage.ApplicationServices;
using System.Windows.Forms;
using Sage.UI.AppShell;
using Sage.STO.ApplicationAccessor;

namespace Sage.STO.Logging
{
    /// <summary>
    /// Row Filter for data returned by EntityDataSource for the Log Setup Entity
    /// </summary>
    public class StoLogSetupRowFilter : EntityRulesAgent
    {

        /// <summary>
        /// Runs when the setup data is activated and changes the loaded table in place, so the
        /// removed row never reaches the UI.
        /// </summary>
        protected override void OnActivate()
        {
            //This filter -removes- any LTID not enabled in accordance with available APIs to HR. 
            //LT5 should only be selectable if PJ is installed.

            bool pjInstalled = ApplicationAccessor.ApplicationAccessor.IsApplicationInstalled("PJ");
            if (!pjInstalled)
            {
                // Log type 5 belongs to the PJ module; when PJ is absent its row is removed so it
                // cannot be selected.
                string query = string.Format(CultureInfo.InvariantCulture, Internal.Constants.QueryFormat2, "LTID", 5);
                DataRow[] rows = dataTable.Select(query);

                // Only the first match is removed; if none is found nothing changes.
                if (rows.Length > 0)
                    dataTable.Rows.Remove(rows[0]);

                // Committing the removal keeps it from showing up as a pending delete when the
                // data is saved.
                dataTable.AcceptChanges();
            }
        }
    }
}
