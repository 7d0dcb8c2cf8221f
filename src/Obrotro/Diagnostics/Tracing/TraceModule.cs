/*
 * Traces under one module name for each installer type T, passing each message with that name and
 * an error flag to TraceModuleInstaller.Write, which puts the name in front and sends the text to
 * System.Diagnostics.Trace. The overloads that take a source put its runtime type name before the
 * text. TraceEntryExit returns a scope that writes Entry at once and Exit when disposed, so
 * callers wrap it in using.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// Traces under the module named by the TraceModuleAttribute of the installer T.
    /// </summary>
    public class TraceModule<T> where T : TraceModuleInstaller
    {
        /// <summary>
        /// Read once for each closed type T; if T has no TraceModuleAttribute, T's own class name
        /// is used.
        /// </summary>
        private static readonly string ModuleName = typeof(T).GetCustomAttribute<TraceModuleAttribute>()?.Name ?? typeof(T).Name;

        public static void TraceInformation(string format, params object[] args)
        {
            TraceModuleInstaller.Write(ModuleName, false, format, args);
        }

        /// <summary>
        /// Traces on behalf of a component, whose type name leads the message.
        /// </summary>
        public static void TraceInformation(IComponent source, string format, params object[] args)
        {
            TraceModuleInstaller.Write(ModuleName, false, source.GetType().Name + ": " + format, args);
        }

        public static void TraceError(string format, params object[] args)
        {
            TraceModuleInstaller.Write(ModuleName, true, format, args);
        }

        public static IDisposable TraceEntryExit([CallerMemberName] string method = "")
        {
            return new TraceModuleInstaller.EntryExitScope(ModuleName, method);
        }

        public static IDisposable TraceEntryExit(object source, [CallerMemberName] string method = "")
        {
            return new TraceModuleInstaller.EntryExitScope(ModuleName, source.GetType().Name + "::" + method);
        }
    }
}
