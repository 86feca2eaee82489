// Stand-in for the host's contracts (application services, app shell, quick log): only the
// members that the plug-in calls. The host implements these and hands them in.
namespace Sage.ApplicationServices.UI
{
    /// <summary>Told when a modeless task closes.</summary>
    public interface ITaskNotification
    {
        /// <summary>The task's window is closing.</summary>
        void TaskClosing();
    }

    /// <summary>A modeless dialog that tells a task notification when it closes.</summary>
    public interface IModelessDialogWithNotification
    {
        /// <summary>Shows the dialog without blocking.</summary>
        void Show();

        /// <summary>The dialog's title.</summary>
        string TitleBarText { get; set; }

        /// <summary>Told when the dialog closes; may be null.</summary>
        ITaskNotification TaskNotification { get; set; }
    }
}

namespace Sage.UI.AppShell
{
    /// <summary>The host's application shell, which hosts content windows.</summary>
    public interface IAppShell
    {
    }
}

namespace Sage.Logging
{
    /// <summary>Posts entries to the host's log.</summary>
    public interface IQuickLogEntry
    {
        /// <summary>Posts an entry and returns its reference.</summary>
        string Log(string task, string message, string details, int logTypeId, int logSeverityId, string styleSheet);

        /// <summary>True when the log type is selected for logging.</summary>
        bool LogTypeSelected(int logTypeId);
    }
}
