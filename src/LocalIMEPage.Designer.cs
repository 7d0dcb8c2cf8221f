using System;
using System.ComponentModel;
using System.Windows.Forms;
using Obrotro.RedirectionManager;

using Obrotro.Diagnostics;
using Obrotro.Diagnostics.Tracing;

using System.Resources;

namespace Obrotro.DesktopViewer.PrefUI
{
    partial class LocalIMEPage
    {
        #region Fields
 
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private CtxRadioButton ButtonLocalIMEOff;
        private CtxRadioButton ButtonSeamLessIME;
        private CtxRadioButton ButtonBufferedIME;
 
        private System.Windows.Forms.Label HeadingLabel;
        private System.Windows.Forms.Label OptionOneLabel;
        private System.Windows.Forms.Label HotkeyInstructionLabel;
        private System.Windows.Forms.Label OptionTwoLabel;
        private System.Windows.Forms.Label OptionThreeLabel;

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_container;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_row1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_row2;
        private System.Windows.Forms.Label label_row2col1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_row2sub;

        #endregion

        #region Cleanup
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            using (MyTraceModule.TraceEntryExit(this))
            {
                if (!_disposed)
                {
                    if (disposing)
                    {
                        components?.Dispose();
                        components = null;
                    }
                    DisposeUnmanagedResources();
                    _disposed = true;
                }

                base.Dispose(disposing);
            }
        }

        #endregion
 
        #region Component Designer generated code
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocalIMEPage));
            this.label_row2col1 = new System.Windows.Forms.Label();
            this.OptionThreeLabel = new System.Windows.Forms.Label();
            this.HotkeyInstructionLabel = new System.Windows.Forms.Label();
            this.OptionTwoLabel = new System.Windows.Forms.Label();
            this.ButtonSeamLessIME = new Obrotro.DesktopViewer.PrefUI.CtxRadioButton();
            this.OptionOneLabel = new System.Windows.Forms.Label();
            this.ButtonBufferedIME = new Obrotro.DesktopViewer.PrefUI.CtxRadioButton();
            this.ButtonLocalIMEOff = new Obrotro.DesktopViewer.PrefUI.CtxRadioButton();
            this.HeadingLabel = new System.Windows.Forms.Label();
            this.flowLayoutPanel_container = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel_row1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel_row2 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel_row2sub = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel_container.SuspendLayout();
            this.flowLayoutPanel_row1.SuspendLayout();
            this.flowLayoutPanel_row2.SuspendLayout();
            this.flowLayoutPanel_row2sub.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_row2col1
            // 
            resources.ApplyResources(this.label_row2col1, "label_row2col1");
            this.label_row2col1.Name = "label_row2col1";
            // 
            // OptionThreeLabel
            // 
            resources.ApplyResources(this.OptionThreeLabel, "OptionThreeLabel");
            this.OptionThreeLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.OptionThreeLabel.Name = "OptionThreeLabel";
            // 
            // HotkeyInstructionLabel
            // 
            resources.ApplyResources(this.HotkeyInstructionLabel, "HotkeyInstructionLabel");
            this.HotkeyInstructionLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.HotkeyInstructionLabel.Name = "HotkeyInstructionLabel";
            // 
            // OptionTwoLabel
            // 
            resources.ApplyResources(this.OptionTwoLabel, "OptionTwoLabel");
            this.OptionTwoLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.OptionTwoLabel.Name = "OptionTwoLabel";
            // 
            // ButtonSeamLessIME
            // 
            resources.ApplyResources(this.ButtonSeamLessIME, "ButtonSeamLessIME");
            this.ButtonSeamLessIME.Name = "ButtonSeamLessIME";
            this.ButtonSeamLessIME.TabStop = true;
            this.ButtonSeamLessIME.UseVisualStyleBackColor = true;
            this.ButtonSeamLessIME.CheckedChanged += new System.EventHandler(this.buttonSelected);
            // 
            // OptionOneLabel
            // 
            resources.ApplyResources(this.OptionOneLabel, "OptionOneLabel");
            this.OptionOneLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.OptionOneLabel.Name = "OptionOneLabel";
            // 
            // ButtonBufferedIME
            // 
            resources.ApplyResources(this.ButtonBufferedIME, "ButtonBufferedIME");
            this.ButtonBufferedIME.Name = "ButtonBufferedIME";
            this.ButtonBufferedIME.TabStop = true;
            this.ButtonBufferedIME.UseVisualStyleBackColor = true;
            this.ButtonBufferedIME.CheckedChanged += new System.EventHandler(this.buttonSelected);
            // 
            // ButtonLocalIMEOff
            // 
            resources.ApplyResources(this.ButtonLocalIMEOff, "ButtonLocalIMEOff");
            this.ButtonLocalIMEOff.Name = "ButtonLocalIMEOff";
            this.ButtonLocalIMEOff.TabStop = true;
            this.ButtonLocalIMEOff.UseVisualStyleBackColor = true;
            this.ButtonLocalIMEOff.CheckedChanged += new System.EventHandler(this.buttonSelected);
            // 
            // HeadingLabel
            // 
            resources.ApplyResources(this.HeadingLabel, "HeadingLabel");
            this.HeadingLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.HeadingLabel.Name = "HeadingLabel";
            // 
            // flowLayoutPanel_container
            // 
            this.flowLayoutPanel_container.Controls.Add(this.flowLayoutPanel_row1);
            this.flowLayoutPanel_container.Controls.Add(this.flowLayoutPanel_row2);
            resources.ApplyResources(this.flowLayoutPanel_container, "flowLayoutPanel_container");
            this.flowLayoutPanel_container.Name = "flowLayoutPanel_container";
            // 
            // flowLayoutPanel_row1
            // 
            resources.ApplyResources(this.flowLayoutPanel_row1, "flowLayoutPanel_row1");
            this.flowLayoutPanel_row1.Controls.Add(this.HeadingLabel);
            this.flowLayoutPanel_row1.Name = "flowLayoutPanel_row1";
            // 
            // flowLayoutPanel_row2
            // 
            resources.ApplyResources(this.flowLayoutPanel_row2, "flowLayoutPanel_row2");
            this.flowLayoutPanel_row2.Controls.Add(this.label_row2col1);
            this.flowLayoutPanel_row2.Controls.Add(this.flowLayoutPanel_row2sub);
            this.flowLayoutPanel_row2.Controls.Add(this.HotkeyInstructionLabel);
            this.flowLayoutPanel_row2.Name = "flowLayoutPanel_row2";
            // 
            // flowLayoutPanel_row2sub
            // 
            resources.ApplyResources(this.flowLayoutPanel_row2sub, "flowLayoutPanel_row2sub");
            this.flowLayoutPanel_row2sub.Controls.Add(this.ButtonLocalIMEOff);
            this.flowLayoutPanel_row2sub.Controls.Add(this.OptionOneLabel);
            this.flowLayoutPanel_row2sub.Controls.Add(this.ButtonBufferedIME);
            this.flowLayoutPanel_row2sub.Controls.Add(this.OptionTwoLabel);
            this.flowLayoutPanel_row2sub.Controls.Add(this.ButtonSeamLessIME);
            this.flowLayoutPanel_row2sub.Controls.Add(this.OptionThreeLabel);
            this.flowLayoutPanel_row2sub.Name = "flowLayoutPanel_row2sub";
            // 
            // LocalIMEPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.flowLayoutPanel_container);
            this.Name = "LocalIMEPage";
            this.flowLayoutPanel_container.ResumeLayout(false);
            this.flowLayoutPanel_container.PerformLayout();
            this.flowLayoutPanel_row1.ResumeLayout(false);
            this.flowLayoutPanel_row1.PerformLayout();
            this.flowLayoutPanel_row2.ResumeLayout(false);
            this.flowLayoutPanel_row2.PerformLayout();
            this.flowLayoutPanel_row2sub.ResumeLayout(false);
            this.flowLayoutPanel_row2sub.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
