using System.Drawing;

namespace Obrotro.RedirectionManager
{
    /// <summary>
    /// One area of the layout, in fractions of the whole (0..1 on each axis), with its DPI.
    /// </summary>
    public class ArtificialMonitor
    {
        public ArtificialMonitor()
        {
        }

        public ArtificialMonitor(RectangleF layoutRect, float dpi)
        {
            LayoutRect = layoutRect;
            DPI = dpi;
        }

        public RectangleF LayoutRect { get; set; }

        public float DPI { get; set; }
    }

    public class ArtificialMonitorLayout
    {
        public ArtificialMonitorLayout()
        {
        }

        public ArtificialMonitorLayout(ArtificialMonitor[] artificialMonitors, int primaryMonitor, bool setLayout)
        {
            ArtificialMonitors = artificialMonitors;
            PrimaryMonitor = primaryMonitor;
            SetLayout = setLayout;
        }

        public ArtificialMonitor[] ArtificialMonitors { get; set; }

        /// <summary>
        /// Index of the primary area in ArtificialMonitors.
        /// </summary>
        public int PrimaryMonitor { get; set; }

        /// <summary>
        /// Whether the user has set the layout.
        /// </summary>
        public bool SetLayout { get; set; }
    }

    public struct ArtificialMonitorLayoutSettingsData
    {
        public ArtificialMonitorLayout ArtificialMonitorLayout;
    }

    public class ArtificialMonitorLayoutSettings : ManagerSettings<ArtificialMonitorLayoutSettingsData>
    {
        public ArtificialMonitorLayoutSettings(ArtificialMonitorLayoutSettingsData data) : base(data)
        {
        }
    }

    /// <summary>
    /// Keeps the monitor layout; with nothing stored it is one monitor covering the whole area.
    /// </summary>
    public class ArtificialMonitorLayoutManager : RedirectionManagerBase
    {
        private const string FileName = "ArtificialMonitorLayoutSettings";

        public ArtificialMonitorLayoutManager(uint sessionId) : base(sessionId)
        {
        }

        public ArtificialMonitorLayoutSettings RetrieveSettings()
        {
            var defaults = new ArtificialMonitorLayoutSettingsData
            {
                ArtificialMonitorLayout = new ArtificialMonitorLayout(new[] { new ArtificialMonitor(new RectangleF(0f, 0f, 1f, 1f), 96f) }, 0, false)
            };
            return new ArtificialMonitorLayoutSettings(SettingsFile.Load(FileName, defaults));
        }

        public void StoreSettings(ArtificialMonitorLayoutSettings settings)
        {
            SettingsFile.Save(FileName, settings.Get());
            OnStatusChanged();
        }
    }
}
