using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// Base of each library's trace module installer. Its static members trace without a module
    /// name; TraceModule&lt;T&gt; traces under the name of T's TraceModuleAttribute. All output goes
    /// through System.Diagnostics.Trace, so the configured listeners decide where it appears.
    /// </summary>
    public abstract class TraceModuleInstaller
    {
        public static void TraceInformation(string format, params object[] args)
        {
            Write(null, false, format, args);
        }

        public static void TraceError(string format, params object[] args)
        {
            Write(null, true, format, args);
        }

        public static IDisposable TraceEntryExit([CallerMemberName] string method = "")
        {
            return new EntryExitScope(null, method);
        }

        internal static void Write(string module, bool error, string format, object[] args)
        {
            // A message without arguments is written as it is, so braces in it need no escaping.
            string message = (args == null || args.Length == 0) ? format : string.Format(CultureInfo.InvariantCulture, format, args);
            if (module != null)
            {
                message = module + ": " + message;
            }

            if (error)
            {
                Trace.TraceError(message);
            }
            else
            {
                Trace.TraceInformation(message);
            }
        }

        /// <summary>
        /// Traces the entry when created and the exit when disposed.
        /// </summary>
        internal sealed class EntryExitScope : IDisposable
        {
            private readonly string _module;
            private readonly string _name;

            internal EntryExitScope(string module, string name)
            {
                _module = module;
                _name = name;
                Write(_module, false, "{0} : Entry", new object[] { _name });
            }

            public void Dispose()
            {
                Write(_module, false, "{0} : Exit", new object[] { _name });
            }
        }
    }
}
