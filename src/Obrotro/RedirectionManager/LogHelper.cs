using Obrotro.Diagnostics.Tracing;

namespace Obrotro.RedirectionManager
{
    /// <summary>
    /// The older logging call of the redirection manager, handed on to the tracing module.
    /// </summary>
    public static class LogHelper
    {
        public static void TraceMessage(string format, params object[] args)
        {
            TraceModuleInstaller.TraceInformation(format, args);
        }
    }
}
