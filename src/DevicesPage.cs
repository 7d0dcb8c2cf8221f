/*
 * Shows the session's USB devices as check boxes on a preferences page and applies the user's
 * changes only when the page is saved. LoadSettings rebuilds the list from the manager, and
 * SaveSettings sends a connect or disconnect for each box that differs from its loaded state. The
 * manager's status-change event can arrive on another thread, so it is posted back to this
 * control's thread to reload the list; this lets the page follow the channel opening and devices
 * changing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Obrotro.Diagnostics.Tracing;
using Obrotro.RedirectionManager;
using Obrotro.RedirectionManager.COM;

namespace Obrotro.DesktopViewer.PrefUI
{
    /// <summary>
    /// A check box per USB device of the session, checked when the device is connected. Saving
    /// connects or disconnects the devices whose box changed.
    /// </summary>
    internal partial class DevicesPage : PreferencesPage
    {
        /// <summary>
        /// Set to null, not disposed, in Dispose.
        /// </summary>
        private UsbManager usbManager;

        public DevicesPage(UsbManager manager)
        {
            using (TraceModule<MyTraceModuleInstaller>.TraceEntryExit(this))
            {
                InitializeComponent();
                usbManager = manager;

                // The handle exists before the manager can report a change, so the list can be
                // reloaded on this thread whenever the channel opens or a device changes.
                CreateHandle();
                usbManager.RegisterEventHandler(ManagerEventHandler.OnStatusChanged, new RedirectionManagerBase.Delegate_for_OnStatusChanged(OnUsbStatusChanged));
            }
        }

        internal override void LoadSettings()
        {
            using (TraceModule<MyTraceModuleInstaller>.TraceEntryExit(this))
            {
                // Clear also detaches NoDevicesLabel, which is why Dispose disposes that label
                // itself and why the label is added back below when needed.
                flowLayoutPanel_devices.Controls.Clear();
                foreach (DeviceDialogItem device in usbManager.GetDevices())
                {
                    var checkBox = new CtxCheckBox();
                    checkBox.AutoSize = true;
                    checkBox.Checked = device.IsChecked;
                    // Left margin 8 and the others 3, scaled and floored: at CustomScale 1.5 this
                    // gives 12, 4, 4, 4.
                    checkBox.Margin = new Padding((int)Math.Floor(8F * CustomScale), (int)Math.Floor(3F * CustomScale), (int)Math.Floor(3F * CustomScale), (int)Math.Floor(3F * CustomScale));
                    checkBox.Tag = device;
                    checkBox.Text = device.Name;
                    // A change only marks the page as changed; devices are switched in
                    // SaveSettings. Checked is set above, before this hook, so loading marks
                    // nothing.
                    checkBox.CheckedChanged += (sender, e) => OnSettingsChanged(EventArgs.Empty);
                    flowLayoutPanel_devices.Controls.Add(checkBox);
                }

                // The panel was emptied above, so zero controls means the manager listed no
                // devices, as it does while the channel is closed.
                if (flowLayoutPanel_devices.Controls.Count == 0)
                {
                    flowLayoutPanel_devices.Controls.Add(NoDevicesLabel);
                }
            }
        }

        internal override void SaveSettings()
        {
            using (TraceModule<MyTraceModuleInstaller>.TraceEntryExit(this))
            {
                foreach (Control control in flowLayoutPanel_devices.Controls)
                {
                    // The pattern skips NoDevicesLabel and any box whose state already matches the
                    // device.
                    if (control is CtxCheckBox checkBox && checkBox.Tag is DeviceDialogItem device && checkBox.Checked != device.IsChecked)
                    {
                        // A successful call raises the manager's status change, and the reload it
                        // posts runs after this loop when called on the control's thread.
                        bool done = checkBox.Checked ? usbManager.ConnectDevice(device.Id) : usbManager.DisconnectDevice(device.Id);
                        TraceModule<MyTraceModuleInstaller>.TraceInformation(this, "{0} device {1}: {2}", checkBox.Checked ? "Connect" : "Disconnect", device.Id, done);
                        // IsChecked changes only on success, so a failed change is tried again on
                        // the next save.
                        if (done)
                        {
                            device.IsChecked = checkBox.Checked;
                        }
                    }
                }
            }
        }

        internal override void PerformCustomScale()
        {
            TraceModule<MyTraceModuleInstaller>.TraceInformation(this, "Performing custom scaling: [Scale: {0}, InitialScale: {1}]", CustomScale, InitialCustomScale);
            float rescale = CustomScale / InitialCustomScale;

            // Base size 784 x 460; at CustomScale 1.25 it becomes 980 x 575.
            Size = new Size((int)Math.Floor(784F * CustomScale), (int)Math.Floor(460F * CustomScale));
            HeadingLabel.Font = new Font("Segoe UI", 11F * rescale, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            HeadingLabel.Location = new Point((int)Math.Floor(19F * CustomScale), (int)Math.Floor(19F * CustomScale));
            flowLayoutPanel_devices.Location = new Point((int)Math.Floor(16F * CustomScale), (int)Math.Floor(56F * CustomScale));
            flowLayoutPanel_devices.Size = new Size((int)Math.Floor(752F * CustomScale), (int)Math.Floor(390F * CustomScale));
            flowLayoutPanel_devices.Font = new Font("Segoe UI", 10F * rescale, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            foreach (Control control in flowLayoutPanel_devices.Controls)
            {
                (control as CtxCheckBox)?.PerformCustomScale(CustomScale);
            }
        }

        private void OnUsbStatusChanged(uint sessionUniqueId)
        {
            // BeginInvoke needs a window handle; the session id argument is ignored.
            if (IsHandleCreated && !IsDisposed)
            {
                BeginInvoke(new MethodInvoker(LoadSettings));
            }
        }
    }
}
