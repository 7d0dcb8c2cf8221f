namespace Obrotro.DesktopViewer.PrefUI
{
    partial class FlashPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label HeadingLabel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.LinkLabel FlashSecurityLink;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label flashOffDescription;
        private System.Windows.Forms.Label flashOnDescription;
        private System.Windows.Forms.RadioButton buttonPrompt;
        private System.Windows.Forms.RadioButton buttonOff;
        private System.Windows.Forms.RadioButton buttonUse;
        private System.Windows.Forms.LinkLabel pluginLabel;
        private System.Windows.Forms.PictureBox infoPictureBox;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel missingFlashPanel;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlashPage));
            this.HeadingLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.missingFlashPanel = new System.Windows.Forms.Panel();
            this.pluginLabel = new System.Windows.Forms.LinkLabel();
            this.infoPictureBox = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.FlashSecurityLink = new System.Windows.Forms.LinkLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.flashOffDescription = new System.Windows.Forms.Label();
            this.flashOnDescription = new System.Windows.Forms.Label();
            this.buttonUse = new System.Windows.Forms.RadioButton();
            this.buttonOff = new System.Windows.Forms.RadioButton();
            this.buttonPrompt = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.missingFlashPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoPictureBox)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // HeadingLabel
            // 
            resources.ApplyResources(this.HeadingLabel, "HeadingLabel");
            this.HeadingLabel.ForeColor = PreferencesPage.TextForeColor_101;
            this.HeadingLabel.MaximumSize = new System.Drawing.Size(600, 0);
            this.HeadingLabel.Name = "HeadingLabel";
            // 
            // panel1
            // 
            if (!System.Windows.Forms.SystemInformation.HighContrast)
            {
                this.panel1.BackColor = System.Drawing.Color.Transparent;
            }
            this.panel1.Controls.Add(this.missingFlashPanel);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.flashOffDescription);
            this.panel1.Controls.Add(this.flashOnDescription);
            this.panel1.Controls.Add(this.buttonUse);
            this.panel1.Controls.Add(this.buttonOff);
            this.panel1.Controls.Add(this.buttonPrompt);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // missingFlashPanel
            // 
            this.missingFlashPanel.Controls.Add(this.pluginLabel);
            this.missingFlashPanel.Controls.Add(this.infoPictureBox);
            resources.ApplyResources(this.missingFlashPanel, "missingFlashPanel");
            this.missingFlashPanel.Name = "missingFlashPanel";
            // 
            // pluginLabel
            // 
            resources.ApplyResources(this.pluginLabel, "pluginLabel");
            this.pluginLabel.ForeColor = System.Windows.Forms.SystemInformation.HighContrast ? System.Drawing.SystemColors.WindowText : System.Drawing.SystemColors.ControlDarkDark;
            this.pluginLabel.LinkColor = System.Windows.Forms.SystemInformation.HighContrast ? System.Drawing.SystemColors.HotTrack : System.Drawing.Color.FromArgb(25, 118, 212);
            this.pluginLabel.Name = "pluginLabel";
            this.pluginLabel.TabStop = true;
            this.pluginLabel.UseCompatibleTextRendering = true;
            this.pluginLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // infoPictureBox
            // 
            if (!System.Windows.Forms.SystemInformation.HighContrast)
            {
                this.infoPictureBox.BackColor = System.Drawing.Color.Transparent;
            }
            this.infoPictureBox.BackgroundImage = global::Obrotro.DesktopViewer.PrefUI.Properties.Resources._000_Info_h32bit_12;
            resources.ApplyResources(this.infoPictureBox, "infoPictureBox");
            this.infoPictureBox.Name = "infoPictureBox";
            this.infoPictureBox.TabStop = false;
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            if (!System.Windows.Forms.SystemInformation.HighContrast)
            {
                this.panel2.BackColor = System.Drawing.Color.Transparent;
            }
            this.panel2.Controls.Add(this.FlashSecurityLink);
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Name = "panel2";
            // 
            // FlashSecurityLink
            // 
            resources.ApplyResources(this.FlashSecurityLink, "FlashSecurityLink");
            this.FlashSecurityLink.LinkColor = System.Windows.Forms.SystemInformation.HighContrast ? System.Drawing.SystemColors.HotTrack : System.Drawing.Color.FromArgb(25, 118, 212);
            this.FlashSecurityLink.MaximumSize = new System.Drawing.Size(578, 0);
            this.FlashSecurityLink.Name = "FlashSecurityLink";
            this.FlashSecurityLink.TabStop = true;
            this.FlashSecurityLink.UseCompatibleTextRendering = true;
            this.FlashSecurityLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.FlashSecurityLink_LinkClicked);
            // 
            // pictureBox1
            // 
            if (!System.Windows.Forms.SystemInformation.HighContrast)
            {
                this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            }
            this.pictureBox1.BackgroundImage = global::Obrotro.DesktopViewer.PrefUI.Properties.Resources._000_Security_h32bit_16;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // flashOffDescription
            // 
            resources.ApplyResources(this.flashOffDescription, "flashOffDescription");
            this.flashOffDescription.ForeColor = System.Windows.Forms.SystemInformation.HighContrast ? System.Drawing.SystemColors.WindowText : System.Drawing.SystemColors.ControlText;
            this.flashOffDescription.MaximumSize = new System.Drawing.Size(375, 0);
            this.flashOffDescription.Name = "flashOffDescription";
            // 
            // flashOnDescription
            // 
            resources.ApplyResources(this.flashOnDescription, "flashOnDescription");
            this.flashOnDescription.ForeColor = System.Windows.Forms.SystemInformation.HighContrast ? System.Drawing.SystemColors.WindowText : System.Drawing.SystemColors.ControlText;
            this.flashOnDescription.MaximumSize = new System.Drawing.Size(450, 0);
            this.flashOnDescription.Name = "flashOnDescription";
            // 
            // buttonUse
            // 
            resources.ApplyResources(this.buttonUse, "buttonUse");
            this.buttonUse.ForeColor = PreferencesPage.TextForeColor;
            this.buttonUse.Name = "buttonUse";
            this.buttonUse.TabStop = true;
            this.buttonUse.UseVisualStyleBackColor = true;
            this.buttonUse.CheckedChanged += new System.EventHandler(this.buttonSelected);
            // 
            // buttonOff
            // 
            resources.ApplyResources(this.buttonOff, "buttonOff");
            this.buttonOff.ForeColor = PreferencesPage.TextForeColor;
            this.buttonOff.Name = "buttonOff";
            this.buttonOff.TabStop = true;
            this.buttonOff.UseVisualStyleBackColor = true;
            this.buttonOff.CheckedChanged += new System.EventHandler(this.buttonSelected);
            // 
            // buttonPrompt
            // 
            resources.ApplyResources(this.buttonPrompt, "buttonPrompt");
            this.buttonPrompt.ForeColor = PreferencesPage.TextForeColor;
            this.buttonPrompt.Name = "buttonPrompt";
            this.buttonPrompt.TabStop = true;
            this.buttonPrompt.UseVisualStyleBackColor = true;
            this.buttonPrompt.CheckedChanged += new System.EventHandler(this.buttonSelected);
            // 
            // FlashPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            if (!System.Windows.Forms.SystemInformation.HighContrast)
            {
                this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            }
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.HeadingLabel);
            this.Name = "FlashPage";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.missingFlashPanel.ResumeLayout(false);
            this.missingFlashPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoPictureBox)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
