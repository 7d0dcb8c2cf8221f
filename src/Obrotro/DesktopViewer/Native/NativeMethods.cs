/*
 * Declares the user32 window calls and the notification-host imports that the viewer's controls
 * use.
 */
using System;
using System.Runtime.InteropServices;

namespace Obrotro.DesktopViewer.Native
{
    /// <summary>
    /// Bit flags to combine with |; the values match the Win32 SWP_ constants with the same
    /// meaning.
    /// </summary>
    [Flags]
    public enum SetWindowPosFlags : uint
    {
        NoSize = 0x0001,
        NoMove = 0x0002,
        NoActivate = 0x0010
    }

    /// <summary>
    /// The window functions and the notification host (AppReceiver) the controls call.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// Returns the window's DPI, where 96 means 100 percent, and 0 for an invalid handle.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern uint GetDpiForWindow(IntPtr hwnd);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, SetWindowPosFlags flags);

        [DllImport("appreceiver.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool IsAppReceiverInstalled();

        [DllImport("appreceiver.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool RegisterAppMonitor(IntPtr hwnd, IntPtr reserved1, IntPtr reserved2, string appName);

        [DllImport("appreceiver.dll")]
        public static extern void UnRegisterAppMonitor();

        /// <summary>
        /// The title and text strings are marshaled with the default character set, like the other
        /// string parameters here.
        /// </summary>
        [DllImport("appreceiver.dll")]
        public static extern void Bubble(IntPtr hwnd, string title, string text, IntPtr onClickHandler);
    }
}
