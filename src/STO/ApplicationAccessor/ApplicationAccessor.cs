using Sage.GoldInterop;

namespace Sage.STO.ApplicationAccessor
{
    /// <summary>
    /// Tells which applications the host has installed
    /// </summary>
    public static class ApplicationAccessor
    {
        /// <summary>
        /// True when tsxCore reports the application as installed; this class adds no checks of its
        /// own.
        /// </summary>
        /// <param name="applicationId">Application Id, e.g. "PJ"</param>
        public static bool IsApplicationInstalled(string applicationId)
        {
            return tsxCore.IsApplicationInstalled(applicationId);
        }
    }
}
