namespace Sage.STO.Logging.Internal
{
    /// <summary>
    /// Constants shared by the STO logging classes
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// DataTable.Select filter of a column ({0}) equal to a value ({1})
        /// </summary>
        public const string QueryFormat2 = "{0} = {1}";
    }
}
