/*
 * A preferences page that lets the user choose one of three local IME modes through radio buttons.
 * LoadSettings pulls a settings object from the LocalIMEManager and checks the button matching its
 * stored mode. The shared CheckedChanged handler writes the checked button's mode back into that
 * object and raises OnSettingsChanged. SaveSettings hands the object back to the manager.
 * PerformCustomScale recomputes sizes, margins and fonts from the current scale factor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Obrotro.RedirectionManager;
using Obrotro.Diagnostics;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.DesktopViewer.PrefUI
{
    internal partial class LocalIMEPage : PreferencesPage
    {
        #region Local Variables

        /// <summary>
        /// Supplied by the constructor and used to fetch and store settings. Set to null during
        /// disposal, so LoadSettings and SaveSettings need it before the page is disposed.
        /// </summary>
        private LocalIMEManager localIMEManager;

        /// <summary>
        /// Assigned only in LoadSettings, so buttonSelected and SaveSettings rely on LoadSettings
        /// having run first. The page edits this single object in place.
        /// </summary>
        private LocalIMESettings localIMESettings;

        /// <summary>
        /// Checked and set by Dispose so that DisposeUnmanagedResources and the component cleanup
        /// run at most once, even if Dispose is called repeatedly.
        /// </summary>
        private bool _disposed;

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the controls first, then keeps the manager. No settings are read here; the
        /// buttons stay unchecked until LoadSettings runs.
        /// </summary>
        public LocalIMEPage(LocalIMEManager manager)
        {
            using (MyTraceModule.TraceEntryExit(this))
            {
                InitializeComponent();

                // Save manager and init controls
                localIMEManager = manager;
            }
        }

        #endregion

        #region Helpers

        #region Cleanup

        /// <summary>
        /// Called from Dispose whether or not disposing is true. It only drops the manager
        /// reference; no other resource is released here.
        /// </summary>
        void DisposeUnmanagedResources()
        {
            using (MyTraceModule.TraceEntryExit(this))
            {
                // Release local variables
                localIMEManager = null;
            }
        }

        #endregion

        #endregion

        #region Overrides

        internal override void LoadSettings()
        {
            using (MyTraceModule.TraceEntryExit(this))
            {
                // Retrieve the stored settings and select the matching option
                localIMESettings = localIMEManager.RetrieveSettings();
                // A mode other than the three listed matches no case and leaves every button as it
                // was.
                switch (localIMESettings.Get().IMEMode)
                {
                    case LocalIMEMode.LocalIMEOff:
                        ButtonLocalIMEOff.Checked = true;
                        break;
                    case LocalIMEMode.LocalIMEBuffered:
                        ButtonBufferedIME.Checked = true;
                        break;
                    case LocalIMEMode.LocalIMESeamless:
                        ButtonSeamLessIME.Checked = true;
                        break;
                }
            }
        }

        internal override void SaveSettings()
        {
            using (MyTraceModule.TraceEntryExit(this))
            {
                localIMESettings.Get();
                // The manager receives the same object that buttonSelected has been updating, so
                // it includes every selection made since LoadSettings.
                localIMEManager.StoreSettings(localIMESettings);
            }
        }

        internal override void PerformCustomScale()
        {
            TraceModule<MyTraceModuleInstaller>.TraceInformation(this, "Performing custom scaling: [Scale: {0}, InitialScale: {1}]", CustomScale, InitialCustomScale);
            // Fonts are sized by the ratio of the current scale to the initial scale, while sizes,
            // paddings and margins are multiplied by CustomScale directly. For example, with
            // CustomScale 1.5 and InitialCustomScale 1.25, rescale is 1.2, so an 11-point font
            // becomes 13.2 points.
            float rescale = CustomScale / InitialCustomScale;                   

            // Math.Floor rounds scaled pixel values down before the int cast. At CustomScale 1.5
            // this gives 1176 by 690, and a base margin of 3 becomes 4 rather than 4.5.
            Size = new System.Drawing.Size((int)Math.Floor(784F * CustomScale), (int)Math.Floor(460F * CustomScale));

            flowLayoutPanel_container.Padding = new System.Windows.Forms.Padding((int)Math.Floor(3F * CustomScale));
            flowLayoutPanel_container.Size = new Size((int)Math.Floor(784F * CustomScale), (int)Math.Floor(460F * CustomScale));

            flowLayoutPanel_row1.Margin = new System.Windows.Forms.Padding((int)Math.Floor(3F * CustomScale));
            flowLayoutPanel_row1.Padding = new System.Windows.Forms.Padding((int)Math.Floor(16F * CustomScale));

            flowLayoutPanel_row2.Margin = new System.Windows.Forms.Padding((int)Math.Floor(3F * CustomScale));
            flowLayoutPanel_row2.Padding = new System.Windows.Forms.Padding((int)Math.Floor(16F * CustomScale));

            HeadingLabel.Font = new System.Drawing.Font("Segoe UI", 11F * rescale, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            HeadingLabel.Margin = new System.Windows.Forms.Padding((int)Math.Floor(3F * CustomScale), 0, (int)Math.Floor(3F * CustomScale), 0);

            label_row2col1.Font = new System.Drawing.Font("Segoe UI Semibold", 11F * rescale, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            label_row2col1.Margin = new System.Windows.Forms.Padding((int)Math.Floor(3F * CustomScale), 0, (int)Math.Floor(3F * CustomScale), 0);

            ButtonLocalIMEOff.Font = new System.Drawing.Font("Segoe UI", 10F * rescale, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            ButtonLocalIMEOff.Margin = new System.Windows.Forms.Padding((int)Math.Floor(8F * CustomScale), (int)Math.Floor(3F * CustomScale), (int)Math.Floor(3F * CustomScale), (int)Math.Floor(3F * CustomScale));
            
            // The button's own scaling receives the absolute CustomScale, not rescale.
            ButtonLocalIMEOff.PerformCustomScale(CustomScale);

            OptionOneLabel.Font = new Font("Segoe UI", 10F * rescale, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The wider 25-pixel base left margin indents each description label past its radio
            // button, whose base left margin is 8.
            OptionOneLabel.Margin = new Padding((int)Math.Floor(25F * CustomScale), (int)Math.Floor(3F * CustomScale), (int)Math.Floor(3F * CustomScale), (int)Math.Floor(3F * CustomScale));

            ButtonBufferedIME.Font = new System.Drawing.Font("Segoe UI", 10F * rescale, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            ButtonBufferedIME.Margin = new System.Windows.Forms.Padding((int)Math.Floor(8F * CustomScale), (int)Math.Floor(3F * CustomScale), (int)Math.Floor(3F * CustomScale), (int)Math.Floor(3F * CustomScale));

            ButtonBufferedIME.PerformCustomScale(CustomScale);

            OptionTwoLabel.Font = new Font("Segoe UI", 10F * rescale, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            OptionTwoLabel.Margin = new Padding((int)Math.Floor(25F * CustomScale), (int)Math.Floor(3F * CustomScale), (int)Math.Floor(3F * CustomScale), (int)Math.Floor(3F * CustomScale));

            ButtonSeamLessIME.Font = new System.Drawing.Font("Segoe UI", 10F * rescale, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            ButtonSeamLessIME.Margin = new System.Windows.Forms.Padding((int)Math.Floor(8F * CustomScale), (int)Math.Floor(3F * CustomScale), (int)Math.Floor(3F * CustomScale), (int)Math.Floor(3F * CustomScale));

            ButtonSeamLessIME.PerformCustomScale(CustomScale);

            OptionThreeLabel.Font = new Font("Segoe UI", 10F * rescale, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            OptionThreeLabel.Margin = new Padding((int)Math.Floor(25F * CustomScale), (int)Math.Floor(3F * CustomScale), (int)Math.Floor(3F * CustomScale), (int)Math.Floor(3F * CustomScale));

            HotkeyInstructionLabel.Font = new System.Drawing.Font("Segoe UI", 11F * rescale, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The 30-pixel base top margin separates the hotkey text from the option list above
            // it.
            HotkeyInstructionLabel.Margin = new Padding((int)Math.Floor(3F * CustomScale), (int)Math.Floor(30F * CustomScale), (int)Math.Floor(3F * CustomScale), 0);
        }

        #endregion

        #region Event Processing

        /// <summary>
        /// Serves as the CheckedChanged handler for all three radio buttons. It ignores sender and
        /// checks the buttons in a fixed order, so the outcome does not depend on which button
        /// raised the event.
        /// </summary>
        private void buttonSelected(object sender, EventArgs e)
        {
            using (MyTraceModule.TraceEntryExit(this))
            {
                // The data is read here, changed, and written back with Set. If no button is
                // checked, IMEMode keeps its previous value, but Set and the change notification
                // still run.
                LocalIMESettingsData mData = localIMESettings.Get();
                if (
                     this.ButtonLocalIMEOff.Checked
                   )
                {
                    mData.IMEMode = LocalIMEMode.LocalIMEOff;
                }
                else if (
                    this.ButtonBufferedIME.Checked
                   )
                {
                    mData.IMEMode = LocalIMEMode.LocalIMEBuffered;
                }
                else if (
                   this.ButtonSeamLessIME.Checked
                   )
                {
                    mData.IMEMode = LocalIMEMode.LocalIMESeamless;
                }

                localIMESettings.Set(mData);

                // Raised on every CheckedChanged, including when LoadSettings checks a button
                // programmatically.
                OnSettingsChanged(EventArgs.Empty);
            }
        }

        #endregion
    }
}
