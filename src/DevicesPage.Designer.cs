using Obrotro.Diagnostics.Tracing;

namespace Obrotro.DesktopViewer.PrefUI
{
    partial class DevicesPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label HeadingLabel;
        private System.Windows.Forms.Label NoDevicesLabel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_devices;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            using (TraceModule<MyTraceModuleInstaller>.TraceEntryExit(this))
            {
                if (disposing)
                {
                    components?.Dispose();
                    NoDevicesLabel.Dispose();
                    usbManager = null;
                }
                base.Dispose(disposing);
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DevicesPage));
            this.HeadingLabel = new System.Windows.Forms.Label();
            this.NoDevicesLabel = new System.Windows.Forms.Label();
            this.flowLayoutPanel_devices = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // HeadingLabel
            // 
            resources.ApplyResources(this.HeadingLabel, "HeadingLabel");
            this.HeadingLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.HeadingLabel.Name = "HeadingLabel";
            // 
            // NoDevicesLabel
            // 
            resources.ApplyResources(this.NoDevicesLabel, "NoDevicesLabel");
            this.NoDevicesLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.NoDevicesLabel.Name = "NoDevicesLabel";
            // 
            // flowLayoutPanel_devices
            // 
            resources.ApplyResources(this.flowLayoutPanel_devices, "flowLayoutPanel_devices");
            this.flowLayoutPanel_devices.Name = "flowLayoutPanel_devices";
            // 
            // DevicesPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.HeadingLabel);
            this.Controls.Add(this.flowLayoutPanel_devices);
            this.Name = "DevicesPage";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
