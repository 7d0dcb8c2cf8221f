/*
 * Shows a desktop notification through a native AppReceiver component, and only when the static
 * constructor found that component installed. Each public or private entry point checks the
 * _initialized flag first; if it is false, it logs an error and does nothing. To show a
 * notification, a background task creates a hidden Form to get a window handle, registers that
 * handle with the native monitor, and passes title, text and a native callback pointer to
 * NativeMethods.Bubble. Failures inside the task are caught and logged, never thrown to the
 * caller. UnRegister is the public way to release the native registration.
 */
using Obrotro.Diagnostics.Tracing;
using Obrotro.DesktopViewer.Native;
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using static Obrotro.DesktopViewer.PrefUI.Properties.Resources;

namespace Obrotro.DesktopViewer.PrefUI
{
    public static class AppReceiver
    {
        /// <summary>
        /// Set once by the static constructor and read by every method; it stays false when the
        /// native component is missing, which turns all calls into logged no-ops.
        /// </summary>
        private static readonly bool _initialized;
        static AppReceiver()
        {
            TraceModuleInstaller.TraceInformation("Checking if AppReceiver is installed.");
            if (!NativeMethods.IsAppReceiverInstalled())
            {
                TraceModuleInstaller.TraceError("AppReceiver is not installed.");
                return;
            }

            _initialized = true;
        }

        /// <summary>
        /// Returns the native registration result; false also covers the uninitialized case.
        /// </summary>
        private static bool Register(IntPtr handle)
        {
            if (!_initialized)
            {
                TraceModuleInstaller.TraceError("AppReceiver is not initialized.");
                return false;
            }

            TraceModuleInstaller.TraceInformation("Registering with AppReceiver.");
            var result = NativeMethods.RegisterAppMonitor(handle, IntPtr.Zero, IntPtr.Zero, "USBToolbar");
            if (!result)
            {
                TraceModuleInstaller.TraceError("Failed to register with AppReceiver.");
            }
            return result;
        }

        public static void UnRegister()
        {
            if (!_initialized)
            {
                TraceModuleInstaller.TraceError("AppReceiver is not initialized.");
                return;
            }

            TraceModuleInstaller.TraceInformation("Unregistering AppReceiver.");
            NativeMethods.UnRegisterAppMonitor();
        }

        private static void ShowSimpleNotification(string title, string text, IntPtr onclickhandler)
        {
            if (!_initialized)
            {
                TraceModuleInstaller.TraceError("AppReceiver is not initialized.");
                return;
            }

            // The work runs on a thread-pool task, so this method returns at once and the caller
            // never sees success or failure except in the trace.
            Task.Run(() =>
            {
                try
                {
                    // Reading form.Handle forces the window handle to be created on this task's
                    // thread, and that handle is what gets registered and passed to Bubble.
                    var form = new Form();
                    if (!Register(form.Handle))
                    {
                        // Thrown only to reach the catch below, which turns it into a trace error.
                        throw new Exception("Failed to register with AppReceiver.");
                    }
                    TraceModuleInstaller.TraceInformation("Showing AppReceiver notification.");
                    NativeMethods.Bubble(form.Handle, title, text, onclickhandler);
                }
                catch (Exception e)
                {
                    TraceModuleInstaller.TraceError("Exception: {0}", e.Message);
                }
            });
        }

        public static void ShowDeviceNotification(OnNotificationClickedDelegate onNotificationClicked)
        {
            // The brand name is both the title and the value inserted into the resource message
            // format; the delegate becomes a raw function pointer that the native side can call.
            ShowSimpleNotification(BrandingHelperUI.BrandingHelperUI.BrandName, string.Format(UsbInsertNotificationMessage, BrandingHelperUI.BrandingHelperUI.BrandName), Marshal.GetFunctionPointerForDelegate(onNotificationClicked));
        }

        /// <summary>
        /// The native side calls this delegate with the Cdecl calling convention.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void OnNotificationClickedDelegate(IntPtr handle, bool clicked);
    }
}
