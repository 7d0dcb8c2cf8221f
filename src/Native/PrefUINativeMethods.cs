/*
 * Declares the interop types and imports used to reach the viewer's windows and the session
 * engine: window placement from user32, and session, security, message and virtual-channel calls
 * from ccmapi. Every ccmapi call reports success only as CCM_OK and returns its results through
 * out parameters.
 */
using System;
using System.Runtime.InteropServices;

namespace Obrotro.DesktopViewer.PrefUI.Native
{
    /// <summary>
    /// Sequential layout keeps the four ints in native order; Right and Bottom are edges, not width
    /// and height.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }

    public enum CCMResult
    {
        /// <summary>
        /// Only these two codes are named; any other native value still casts into the enum,
        /// without a name.
        /// </summary>
        CCM_OK = 0,
        CCM_ERROR = 1
    }

    public enum CCMSecurityOption
    {
        FileAccess = 1,
        AudioAccess = 2,
        TWNAccess = 3
    }

    /// <summary>
    /// Commands posted to the engine window with its private message.
    /// </summary>
    public enum PrivateMessage : uint
    {
        EnterModalWindowMode = 1,
        ExitModalWindowMode = 2
    }

    /// <summary>
    /// The window functions and the session engine's client communication API (CCM).
    /// </summary>
    internal static class NativeMethods
    {
        [DllImport("user32.dll")]
        public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetWindowRect(IntPtr hWnd, out RECT rect);

        [DllImport("ccmapi.dll")]
        public static extern CCMResult CCMInitialize(string appName);

        [DllImport("ccmapi.dll")]
        public static extern CCMResult CCMUninitialize();

        /// <summary>
        /// The window handle comes back as a 64-bit integer whatever the process bitness.
        /// </summary>
        [DllImport("ccmapi.dll")]
        public static extern CCMResult CCMWindowSE_GetEngineMainWindow(uint sessionId, out long hwnd);

        [DllImport("ccmapi.dll")]
        public static extern CCMResult CCMPrivateSE_GetSecuritySettings(uint sessionId, CCMSecurityOption option, out uint value);

        [DllImport("ccmapi.dll")]
        public static extern CCMResult CCMPrivateSE_SetSecuritySettings(uint sessionId, CCMSecurityOption option, int value);

        /// <summary>
        /// The bool is marshaled as a four-byte Win32 BOOL.
        /// </summary>
        [DllImport("ccmapi.dll")]
        public static extern CCMResult CCMPrivateSE_PostMessage(uint sessionId, uint msg, uint wParam, long lParam, [MarshalAs(UnmanagedType.Bool)] bool wait);

        [DllImport("ccmapi.dll")]
        public static extern CCMResult CCMVCSE_GetGlobalChannelNumber(uint sessionId, string channelName, out uint channelNumber);

        [DllImport("ccmapi.dll")]
        public static extern CCMResult CCMVCSE_CreateChannelPipe(uint sessionId, string channelName, string pipeName, out long pipeHandle);
    }
}
