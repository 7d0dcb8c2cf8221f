/*
 * Builds a borderless, top-most menu with one check box per USB device the manager reports, and
 * connects or disconnects a device as soon as its box changes. The caller constructs it, calls
 * Initialize with the session and manager, registers a handler for the manage button, then places
 * it with CtxShow. Leaving the menu or pressing Escape closes it; the manage button also closes it
 * and then passes the session id to the registered handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Obrotro.DesktopViewer.Native;
using Obrotro.Diagnostics.Tracing;
using Obrotro.RedirectionManager;

namespace Obrotro.DesktopViewer.PrefUI
{
    /// <summary>
    /// A small borderless menu of the session's USB devices. Ticking a device connects it at once
    /// and clearing it disconnects it; "Manage devices" hands over to the preferences dialog.
    /// Escape or leaving the menu closes it.
    /// </summary>
    public partial class DeviceMenu : Form
    {
        public delegate void Delegate_for_OnManageButtonClicked(uint sessionID);

        /// <summary>
        /// Multicast: every handler passed to RegisterEventHandler is invoked, in the order it was
        /// registered.
        /// </summary>
        private Delegate_for_OnManageButtonClicked manageButtonClicked;
        private UsbManager usbManager;
        private uint sessionId;

        public DeviceMenu()
        {
            using (TraceModule<MyTraceModuleInstaller>.TraceEntryExit())
            {
                InitializeComponent();
            }
        }

        /// <summary>
        /// Set when the menu closes to open another window, so closing it does not end the
        /// application.
        /// </summary>
        public bool ProhibitApplicationClose { get; private set; }

        public void Initialize(uint sessionId, UsbManager usbManager)
        {
            using (TraceModule<MyTraceModuleInstaller>.TraceEntryExit())
            {
                this.sessionId = sessionId;
                this.usbManager = usbManager;

                // Each box is appended after NoDevicesLabel, which the designer already placed in
                // this panel.
                foreach (DeviceDialogItem device in usbManager.GetDevices())
                {
                    var checkBox = new CtxCheckBox();
                    checkBox.AutoSize = true;
                    // Checked is set before CheckedChanged is hooked, so building the list does
                    // not connect or disconnect anything.
                    checkBox.Checked = device.IsChecked;
                    checkBox.Margin = NoDevicesLabel.Margin;
                    checkBox.Tag = device;
                    checkBox.Text = device.Name;
                    checkBox.CheckedChanged += deviceCheckBox_CheckedChanged;
                    flowLayoutPanel_devices.Controls.Add(checkBox);
                }
                // The label is the panel's only control when no boxes were added; two devices, for
                // example, make the count 3 and hide it.
                NoDevicesLabel.Visible = flowLayoutPanel_devices.Controls.Count == 1;
            }
        }

        public void RegisterEventHandler(Delegate_for_OnManageButtonClicked handler)
        {
            manageButtonClicked += handler;
        }

        public void CtxShow(int x, int y)
        {
            // Location is honoured by Show only when the start position is manual.
            StartPosition = FormStartPosition.Manual;
            Location = new Point(x, y);
            Show();
        }

        public void PerformCustomScale()
        {
            // Reading Handle creates the window if it does not exist yet. At 144 DPI the scale is
            // 1.5; if the form was laid out at 120 DPI, rescale is 1.5 / 1.25 = 1.2 and the font
            // becomes 10.8 pt, while the padding uses the full scale: floor(6 * 1.5) = 9.
            float scale = NativeMethods.GetDpiForWindow(Handle) / 96.0f;
            float rescale = scale / (CurrentAutoScaleDimensions.Width / 96.0f);
            TraceModule<MyTraceModuleInstaller>.TraceInformation("Performing custom scaling: [Scale: {0}]", scale);

            Font = new Font("Segoe UI", 9F * rescale, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            flowLayoutPanel_menu.Padding = new Padding((int)Math.Floor(6F * scale));
            foreach (Control control in flowLayoutPanel_devices.Controls)
            {
                (control as CtxCheckBox)?.PerformCustomScale(scale);
            }
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            Close();
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        private void deviceCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            var checkBox = (CtxCheckBox)sender;
            var device = (DeviceDialogItem)checkBox.Tag;
            // The box keeps the user's state even when the call fails; the result is only traced.
            bool done = checkBox.Checked ? usbManager.ConnectDevice(device.Id) : usbManager.DisconnectDevice(device.Id);
            TraceModule<MyTraceModuleInstaller>.TraceInformation("{0} device {1}: {2}", checkBox.Checked ? "Connect" : "Disconnect", device.Id, done);
        }

        private void manageButton_Click(object sender, EventArgs e)
        {
            // Set before Close so it is already true while the form closes; the handlers run after
            // that.
            ProhibitApplicationClose = true;
            Close();
            manageButtonClicked?.Invoke(sessionId);
        }
    }
}
