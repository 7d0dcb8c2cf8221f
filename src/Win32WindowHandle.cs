using System;
using System.Windows.Forms;

namespace Obrotro.DesktopViewer.PrefUI
{
    /// <summary>
    /// Wraps a native window handle so it can be passed where an IWin32Window owner is expected.
    /// </summary>
    public class Win32WindowHandle : IWin32Window
    {
        public Win32WindowHandle(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }
    }
}
