/*
 * Wraps a numeric up-down that holds a DPI value from 72 to 480 in steps of 24, starts at the
 * value it is given, and raises DpiSet on every later change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.DesktopViewer.PrefUI
{
    /// <summary>
    /// A small control in a monitor area that shows the area's DPI and lets the user set it.
    /// </summary>
    internal partial class DpiSettingsDialog : UserControl
    {
        /// <summary>
        /// Raised when the user sets a value.
        /// </summary>
        public event EventHandler DpiSet;

        public DpiSettingsDialog(float dpi)
        {
            using (TraceModule<MyTraceModuleInstaller>.TraceEntryExit())
            {
                InitializeComponent();
                // Set before ValueChanged is hooked, so the starting value raises no DpiSet; a dpi
                // outside 72 to 480 makes NumericUpDown throw.
                dpiUpDown.Value = (decimal)dpi;
                dpiUpDown.ValueChanged += dpiUpDown_ValueChanged;
            }
        }

        public float DPI => (float)dpiUpDown.Value;

        internal void PerformCustomScale(float scale, float initialScale)
        {
            TraceModule<MyTraceModuleInstaller>.TraceInformation("Performing custom scaling: [Scale: {0}, InitialScale: {1}]", scale, initialScale);
            float rescale = scale / initialScale;
            Font = new Font("Segoe UI", 9F * rescale, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            // Sizes are floored from the 96-DPI layout: at scale 1.5 the control is 156 x 36 and
            // the up-down is 90 x 34.
            Size = new Size((int)Math.Floor(104F * scale), (int)Math.Floor(24F * scale));
            dpiUpDown.Size = new Size((int)Math.Floor(60F * scale), (int)Math.Floor(23F * scale));
            label_dpi.Location = new Point((int)Math.Floor(64F * scale), (int)Math.Floor(4F * scale));
        }

        private void dpiUpDown_ValueChanged(object sender, EventArgs e)
        {
            TraceModule<MyTraceModuleInstaller>.TraceInformation("DPI set to {0}", DPI);
            // Raised for each arrow step as well as for typed values, so a listener sees every
            // intermediate value.
            DpiSet?.Invoke(this, EventArgs.Empty);
        }
    }
}
