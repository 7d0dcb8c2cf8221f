namespace Obrotro.DesktopViewer.PrefUI.Properties
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Obrotro.DesktopViewer.PrefUI.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all resource lookups
        /// using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string BrandName => ResourceManager.GetString("BrandName", resourceCulture);

        internal static string UsbInsertNotificationMessage => ResourceManager.GetString("UsbInsertNotificationMessage", resourceCulture);

        internal static string MBCaption_DeviceAttachFailure => ResourceManager.GetString("MBCaption_DeviceAttachFailure", resourceCulture);

        internal static string MBText_DeviceAttachFailure => ResourceManager.GetString("MBText_DeviceAttachFailure", resourceCulture);

        internal static string MBCaption_DeviceReleaseFailure => ResourceManager.GetString("MBCaption_DeviceReleaseFailure", resourceCulture);

        internal static string MBText_DeviceReleaseFailure => ResourceManager.GetString("MBText_DeviceReleaseFailure", resourceCulture);

        internal static string DevicesPageLabel => ResourceManager.GetString("DevicesPageLabel", resourceCulture);

        internal static string LocalIMEPageLabel => ResourceManager.GetString("LocalIMEPageLabel", resourceCulture);

        internal static string MonitorLayoutPageLabel => ResourceManager.GetString("MonitorLayoutPageLabel", resourceCulture);

        internal static global::System.Drawing.Bitmap _000_Info_h32bit_12 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("_000_Info_h32bit_12", resourceCulture);

        internal static global::System.Drawing.Bitmap _000_Security_h32bit_16 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("_000_Security_h32bit_16", resourceCulture);

        internal static global::System.Drawing.Icon dazzleSmall => (global::System.Drawing.Icon)ResourceManager.GetObject("dazzleSmall", resourceCulture);
    }
}
