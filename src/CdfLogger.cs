using Obrotro.Diagnostics.Tracing;

namespace Obrotro.DesktopViewer.PrefUI
{
    /// <summary>
    /// The older logging calls, handed on to this library's trace module.
    /// </summary>
    internal static class CdfLogger
    {
        public static void TraceEntryExitLog(string message)
        {
            TraceModule<MyTraceModuleInstaller>.TraceInformation(message);
        }

        public static void TraceMessage(string format, params object[] args)
        {
            TraceModule<MyTraceModuleInstaller>.TraceInformation(format, args);
        }
    }
}
