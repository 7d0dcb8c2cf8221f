namespace Obrotro.DesktopViewer.PrefUI
{
    /// <summary>
    /// Defines the trace modules belonging to this library. Each trace module can be individually
    /// enabled, disabled, and configured, and messages from the module will be identified by the
    /// specified application-defined 128-bit integer identifier.
    /// </summary>
    [Obrotro.Diagnostics.Tracing.TraceModuleAttribute("IcaClient_DesktopViewer_PrefUI_Lib", "596EDEC0-5BD7-474D-877A-D3FCA751399C", "7777E8D4-E638-4E92-92EA-E708F28128F2")]
    internal sealed class MyTraceModuleInstaller : Obrotro.Diagnostics.Tracing.TraceModuleInstaller {
            
        /// <summary>
        /// Initializes a new instance of the MyTraceModuleInstaller.
        /// </summary>
        public MyTraceModuleInstaller() {
        }
    }
    
    /// <summary>
    /// Defines the trace module with name "IcaClient_DesktopViewer_PrefUI_Lib" to
    /// UUID 596EDEC0-5BD7-474D-877A-D3FCA751399C.
    /// </summary>
    internal sealed class MyTraceModule : Obrotro.Diagnostics.Tracing.TraceModule<MyTraceModuleInstaller> {
            
        /// <summary>
        /// Initializes a new instance of the MyTraceModule.
        /// </summary>
        public MyTraceModule() {
        }
    }
}
