namespace Obrotro.DesktopViewer.PrefUI
{
    partial class DeviceMenu
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_menu;
        private System.Windows.Forms.Label HeadingLabel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_devices;
        private System.Windows.Forms.Label NoDevicesLabel;
        private System.Windows.Forms.Button manageButton;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceMenu));
            this.flowLayoutPanel_menu = new System.Windows.Forms.FlowLayoutPanel();
            this.HeadingLabel = new System.Windows.Forms.Label();
            this.flowLayoutPanel_devices = new System.Windows.Forms.FlowLayoutPanel();
            this.NoDevicesLabel = new System.Windows.Forms.Label();
            this.manageButton = new System.Windows.Forms.Button();
            this.flowLayoutPanel_menu.SuspendLayout();
            this.flowLayoutPanel_devices.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel_menu
            // 
            resources.ApplyResources(this.flowLayoutPanel_menu, "flowLayoutPanel_menu");
            this.flowLayoutPanel_menu.Controls.Add(this.HeadingLabel);
            this.flowLayoutPanel_menu.Controls.Add(this.flowLayoutPanel_devices);
            this.flowLayoutPanel_menu.Controls.Add(this.manageButton);
            this.flowLayoutPanel_menu.Name = "flowLayoutPanel_menu";
            // 
            // HeadingLabel
            // 
            resources.ApplyResources(this.HeadingLabel, "HeadingLabel");
            this.HeadingLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.HeadingLabel.Name = "HeadingLabel";
            // 
            // flowLayoutPanel_devices
            // 
            resources.ApplyResources(this.flowLayoutPanel_devices, "flowLayoutPanel_devices");
            this.flowLayoutPanel_devices.Controls.Add(this.NoDevicesLabel);
            this.flowLayoutPanel_devices.Name = "flowLayoutPanel_devices";
            // 
            // NoDevicesLabel
            // 
            resources.ApplyResources(this.NoDevicesLabel, "NoDevicesLabel");
            this.NoDevicesLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.NoDevicesLabel.Name = "NoDevicesLabel";
            // 
            // manageButton
            // 
            resources.ApplyResources(this.manageButton, "manageButton");
            this.manageButton.Name = "manageButton";
            this.manageButton.UseVisualStyleBackColor = true;
            this.manageButton.Click += new System.EventHandler(this.manageButton_Click);
            // 
            // DeviceMenu
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.flowLayoutPanel_menu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DeviceMenu";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.flowLayoutPanel_menu.ResumeLayout(false);
            this.flowLayoutPanel_menu.PerformLayout();
            this.flowLayoutPanel_devices.ResumeLayout(false);
            this.flowLayoutPanel_devices.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
