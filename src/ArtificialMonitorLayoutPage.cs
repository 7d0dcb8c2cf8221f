/*
 * Preferences page for editing an artificial monitor layout on a drawing view. LoadSettings reads
 * the stored settings from the manager, keeps them in a field, and pushes monitors, primary
 * monitor and layout into the view. SaveSettings reads those values back from the view into the
 * same settings object and stores it, so it depends on LoadSettings having run first. Changes in
 * the view are reported to the page owner as a settings change. PerformCustomScale resizes every
 * panel and control from base pixel sizes. The radio buttons and reset button act on the view and
 * then move keyboard focus back to it.
 */
using Obrotro.Diagnostics.Tracing;
using Obrotro.RedirectionManager;
using System;
using System.Drawing;
using System.Windows.Forms;
using static Obrotro.DesktopViewer.PrefUI.Properties.Resources;

namespace Obrotro.DesktopViewer.PrefUI
{
    internal partial class ArtificialMonitorLayoutPage : PreferencesPage
    {
        /// <summary>
        /// Set by the constructor and cleared in DisposeUnmanagedResources, so the page must not
        /// load or save settings after it is disposed.
        /// </summary>
        private ArtificialMonitorLayoutManager artificialMonitorLayoutManager;
        /// <summary>
        /// Null until LoadSettings runs; SaveSettings reuses this object instead of retrieving a
        /// new one.
        /// </summary>
        private ArtificialMonitorLayoutSettings artificialMonitorLayoutSettings;

        public ArtificialMonitorLayoutPage(ArtificialMonitorLayoutManager artificialMonitorLayoutManager)
        {
            using (TraceModuleInstaller.TraceEntryExit())
            {
                this.artificialMonitorLayoutManager = artificialMonitorLayoutManager;
                // The manager is stored before InitializeComponent builds the controls.
                InitializeComponent();
            }
        }

        /// <summary>
        /// Called from the Dispose override on both the disposing and finalizer paths; it only
        /// drops the manager reference.
        /// </summary>
        private void DisposeUnmanagedResources()
        {
            using (TraceModuleInstaller.TraceEntryExit())
            {
                artificialMonitorLayoutManager = null;
            }
        }

        internal override void LoadSettings()
        {
            using (TraceModuleInstaller.TraceEntryExit())
            {
                artificialMonitorLayoutSettings = artificialMonitorLayoutManager.RetrieveSettings();

                ArtificialMonitorLayout artificialMonitorLayout = artificialMonitorLayoutSettings.Get().ArtificialMonitorLayout;
                // Loads the whole stored layout into the view; the view then holds the editable
                // state that SaveSettings reads back.
                drawableMonitorLayoutView.LoadLayout(artificialMonitorLayout.ArtificialMonitors, artificialMonitorLayout.PrimaryMonitor, artificialMonitorLayout.SetLayout);
                drawableMonitorLayoutView.LoadDPIDialogs();
            }
        }

        internal override void SaveSettings()
        {
            using var _ = TraceModuleInstaller.TraceEntryExit();
            // Builds a new layout from the view's current state, so edits reach storage only
            // through this method.
            ArtificialMonitorLayout artificialMonitorLayout = new ArtificialMonitorLayout(drawableMonitorLayoutView.ArtificialMonitors, drawableMonitorLayoutView.PrimaryMonitor, drawableMonitorLayoutView.SetLayout);
            artificialMonitorLayoutSettings.Set(new ArtificialMonitorLayoutSettingsData { ArtificialMonitorLayout = artificialMonitorLayout });

            artificialMonitorLayoutManager.StoreSettings(artificialMonitorLayoutSettings);
        }

        internal override void PerformCustomScale()
        {
            TraceModuleInstaller.TraceInformation("Performing custom scaling: [Scale: {0}, InitialScale: {1}]", CustomScale, InitialCustomScale);
            // Control sizes scale from base values by CustomScale, while fonts scale by this
            // ratio. For example, CustomScale 1.5 and InitialCustomScale 1.25 give a ratio of 1.2,
            // so the 11pt heading becomes 13.2pt.
            float changeSizeRatio = CustomScale / InitialCustomScale;
            // Math.Floor truncates each scaled value; at CustomScale 1.5 the page becomes 1176 by
            // 690 pixels.
            this.Size = new Size((int)Math.Floor(784 * CustomScale), (int)Math.Floor(460 * CustomScale));
            // flow layout

            flowLayoutPanel_container.Padding = new Padding((int)Math.Floor((3 * CustomScale)));
            flowLayoutPanel_container.Size = new Size((int)Math.Floor((784 * CustomScale)), (int)Math.Floor(460 * CustomScale));

            flowLayoutPanel_row1.Margin = new Padding((int)Math.Floor((3 * CustomScale)));
            flowLayoutPanel_row1.Padding = new Padding((int)Math.Floor(16 * CustomScale));
            // The row width of 772 comes from 784 minus 3 pixels of container padding and 3 pixels
            // of row margin on each side.
            flowLayoutPanel_row1.Size = new Size((int)Math.Floor((772 * CustomScale)), (int)Math.Floor(72 * CustomScale));

            flowLayoutPanel_row2.Margin = new Padding((int)Math.Floor((3 * CustomScale)));
            // The bottom padding is zero so the drawing area sits directly above row 3.
            flowLayoutPanel_row2.Padding = new Padding((int)Math.Floor(16 * CustomScale), (int)Math.Floor(16 * CustomScale), (int)Math.Floor(16 * CustomScale), 0);
            flowLayoutPanel_row2.Size = new Size((int)Math.Floor((772 * CustomScale)), (int)Math.Floor(330 * CustomScale));

            flowLayoutPanel_row3.Margin = new Padding((int)Math.Floor((3 * CustomScale)));
            flowLayoutPanel_row3.Padding = new Padding((int)Math.Floor(16 * CustomScale), 0, (int)Math.Floor(16 * CustomScale), 0);
            flowLayoutPanel_row3.Size = new Size((int)Math.Floor((772 * CustomScale)), (int)Math.Floor(35 * CustomScale));

            // Each column is 370 wide, so the two columns together take 740, which is the 772 row
            // width minus 16 pixels of padding on each side.
            flowLayoutPanel_row3col1.Size = new Size((int)Math.Floor((370 * CustomScale)), (int)Math.Floor(35 * CustomScale));

            flowLayoutPanel_row3col2.Size = new Size((int)Math.Floor((370 * CustomScale)), (int)Math.Floor(35 * CustomScale));

            HeadingLabel.Font = new Font("Segoe UI", 11F * changeSizeRatio, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            HeadingLabel.Margin = new Padding((int)Math.Floor((3 * CustomScale)), 0, (int)Math.Floor((3 * CustomScale)), 0);
            // The view's width of 740 also equals 772 minus row 2's 16-pixel side padding.
            drawableMonitorLayoutView.Size = new Size((int)Math.Floor(740 * CustomScale), (int)Math.Floor(310 * CustomScale));

            horizontalRadioButton.Font = new Font("Segoe UI", 10F * changeSizeRatio, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            horizontalRadioButton.Margin = new Padding((int)Math.Floor((3 * CustomScale)));
            horizontalRadioButton.PerformCustomScale(CustomScale);

            verticalRadioButton.Font = new Font("Segoe UI", 10F * changeSizeRatio, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            verticalRadioButton.Margin = new Padding((int)Math.Floor((3 * CustomScale)));
            verticalRadioButton.PerformCustomScale(CustomScale);

            resetDrawingBoardButton.Font = new Font("Segoe UI", 10F * changeSizeRatio, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            // The view receives both scales so it can resize its own contents.
            drawableMonitorLayoutView.PerformCustomScale(CustomScale, InitialCustomScale);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            // This is to set the focus on the monitor drawing board when parent pane is clicked.
            // Keeps delete/escape key hook working, which allows removing/clearing the monitor(s) with keyboard
            drawableMonitorLayoutView.Focus();
        }

        private void resetDrawingBoardButton_Click(object sender, EventArgs e)
        {
            using (TraceModuleInstaller.TraceEntryExit())
            {
                // Empties the drawing board; any resulting change notification comes from the view
                // itself.
                drawableMonitorLayoutView.Clear();
                drawableMonitorLayoutView.Focus();
            }
        }

        private void artificialMonitorLayoutChanged(object sender, EventArgs e)
        {
            // Forwards the view's change event as the page's settings-changed event with empty
            // arguments.
            OnSettingsChanged(EventArgs.Empty);
        }

        private void horizontalRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            using (TraceModuleInstaller.TraceEntryExit())
            {
                // CheckedChanged also fires on the button being unchecked, so this guard makes
                // only the newly checked button apply its orientation.
                if (horizontalRadioButton.Checked)
                {
                    drawableMonitorLayoutView.SetSplitOrientation(System.Windows.Forms.Orientation.Horizontal);
                    // re-focus from the status bar back to ones drawing board for delete/escape key hook to work
                    drawableMonitorLayoutView.Focus();
                }
            }
        }
        private void verticalRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            using (TraceModuleInstaller.TraceEntryExit())
            {
                // Same guard as the horizontal handler, so each switch applies the orientation
                // exactly once.
                if (verticalRadioButton.Checked)
                {
                    drawableMonitorLayoutView.SetSplitOrientation(System.Windows.Forms.Orientation.Vertical);
                    // re-focus from the status bar back to ones drawing board for delete/escape key hook to work
                    drawableMonitorLayoutView.Focus();
                }
            }
        }
    }
}
