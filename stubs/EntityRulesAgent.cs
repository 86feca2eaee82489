// Stand-in for the host framework's entity rules agent and configuration paths.
using System;
using System.Data;
using System.IO;

namespace Sage.Business.AOF
{
    /// <summary>Rules that run on a table an entity data source has loaded.</summary>
    public class EntityRulesAgent
    {
        /// <summary>The loaded table.</summary>
        protected DataTable dataTable;

        /// <summary>Runs when the table is activated.</summary>
        protected virtual void OnActivate()
        {
        }

        /// <summary>Called by the entity data source with the loaded table.</summary>
        public void Activate(DataTable table)
        {
            dataTable = table;
            OnActivate();
        }
    }
}

namespace Sage.Configuration
{
    /// <summary>Well-known folders.</summary>
    public static class Paths
    {
        /// <summary>The STO folder under My Documents.</summary>
        public static string MyDocumentsSTOFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "STO"); }
        }
    }
}
