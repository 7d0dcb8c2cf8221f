using Obrotro.DesktopViewer.PrefUI.Properties;
using Obrotro.Diagnostics.Tracing;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Obrotro.DesktopViewer.PrefUI
{
    partial class ArtificialMonitorLayoutPage
    {
        private Label HeadingLabel;
        private bool _disposed = false;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            using (TraceModuleInstaller.TraceEntryExit())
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

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ArtificialMonitorLayoutPage));
            this.HeadingLabel = new System.Windows.Forms.Label();
            this.drawableMonitorLayoutView = new Obrotro.DesktopViewer.PrefUI.DrawableArtificialMonitorLayoutView();
            this.flowLayoutPanel_container = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel_row1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel_row2 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel_row3 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel_row3col1 = new System.Windows.Forms.FlowLayoutPanel();
            this.horizontalRadioButton = new Obrotro.DesktopViewer.PrefUI.CtxRadioButton();
            this.verticalRadioButton = new Obrotro.DesktopViewer.PrefUI.CtxRadioButton();
            this.flowLayoutPanel_row3col2 = new System.Windows.Forms.FlowLayoutPanel();
            this.resetDrawingBoardButton = new System.Windows.Forms.Button();
            this.flowLayoutPanel_container.SuspendLayout();
            this.flowLayoutPanel_row1.SuspendLayout();
            this.flowLayoutPanel_row2.SuspendLayout();
            this.flowLayoutPanel_row3.SuspendLayout();
            this.flowLayoutPanel_row3col1.SuspendLayout();
            this.flowLayoutPanel_row3col2.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeadingLabel
            // 
            resources.ApplyResources(this.HeadingLabel, "HeadingLabel");
            this.HeadingLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.HeadingLabel.Name = "HeadingLabel";
            // 
            // drawableMonitorLayoutView
            // 
            this.drawableMonitorLayoutView.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.drawableMonitorLayoutView, "drawableMonitorLayoutView");
            this.drawableMonitorLayoutView.Name = "drawableMonitorLayoutView";
            this.drawableMonitorLayoutView.ArtificialMonitorLayoutChanged += new System.EventHandler(this.artificialMonitorLayoutChanged);
            // 
            // flowLayoutPanel_container
            // 
            this.flowLayoutPanel_container.Controls.Add(this.flowLayoutPanel_row1);
            this.flowLayoutPanel_container.Controls.Add(this.flowLayoutPanel_row2);
            this.flowLayoutPanel_container.Controls.Add(this.flowLayoutPanel_row3);
            resources.ApplyResources(this.flowLayoutPanel_container, "flowLayoutPanel_container");
            this.flowLayoutPanel_container.Name = "flowLayoutPanel_container";
            // 
            // flowLayoutPanel_row1
            // 
            this.flowLayoutPanel_row1.Controls.Add(this.HeadingLabel);
            resources.ApplyResources(this.flowLayoutPanel_row1, "flowLayoutPanel_row1");
            this.flowLayoutPanel_row1.Name = "flowLayoutPanel_row1";
            // 
            // flowLayoutPanel_row2
            // 
            this.flowLayoutPanel_row2.Controls.Add(this.drawableMonitorLayoutView);
            resources.ApplyResources(this.flowLayoutPanel_row2, "flowLayoutPanel_row2");
            this.flowLayoutPanel_row2.Name = "flowLayoutPanel_row2";
            // 
            // flowLayoutPanel_row3
            // 
            this.flowLayoutPanel_row3.Controls.Add(this.flowLayoutPanel_row3col1);
            this.flowLayoutPanel_row3.Controls.Add(this.flowLayoutPanel_row3col2);
            resources.ApplyResources(this.flowLayoutPanel_row3, "flowLayoutPanel_row3");
            this.flowLayoutPanel_row3.Name = "flowLayoutPanel_row3";
            // 
            // flowLayoutPanel_row3col1
            // 
            this.flowLayoutPanel_row3col1.Controls.Add(this.horizontalRadioButton);
            this.flowLayoutPanel_row3col1.Controls.Add(this.verticalRadioButton);
            resources.ApplyResources(this.flowLayoutPanel_row3col1, "flowLayoutPanel_row3col1");
            this.flowLayoutPanel_row3col1.Name = "flowLayoutPanel_row3col1";
            // 
            // horizontalRadioButton
            // 
            resources.ApplyResources(this.horizontalRadioButton, "horizontalRadioButton");
            this.horizontalRadioButton.Checked = true;
            this.horizontalRadioButton.Name = "horizontalRadioButton";
            this.horizontalRadioButton.TabStop = true;
            this.horizontalRadioButton.UseVisualStyleBackColor = true;
            this.horizontalRadioButton.CheckedChanged += new System.EventHandler(this.horizontalRadioButton_CheckedChanged);
            // 
            // verticalRadioButton
            // 
            resources.ApplyResources(this.verticalRadioButton, "verticalRadioButton");
            this.verticalRadioButton.Name = "verticalRadioButton";
            this.verticalRadioButton.UseVisualStyleBackColor = true;
            this.verticalRadioButton.CheckedChanged += new System.EventHandler(this.verticalRadioButton_CheckedChanged);
            // 
            // flowLayoutPanel_row3col2
            // 
            this.flowLayoutPanel_row3col2.Controls.Add(this.resetDrawingBoardButton);
            resources.ApplyResources(this.flowLayoutPanel_row3col2, "flowLayoutPanel_row3col2");
            this.flowLayoutPanel_row3col2.Name = "flowLayoutPanel_row3col2";
            // 
            // resetDrawingBoardButton
            // 
            resources.ApplyResources(this.resetDrawingBoardButton, "resetDrawingBoardButton");
            this.resetDrawingBoardButton.Name = "resetDrawingBoardButton";
            this.resetDrawingBoardButton.UseVisualStyleBackColor = true;
            this.resetDrawingBoardButton.Click += new System.EventHandler(this.resetDrawingBoardButton_Click);
            // 
            // ArtificialMonitorLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.flowLayoutPanel_container);
            this.Name = "ArtificialMonitorLayoutPage";
            this.flowLayoutPanel_container.ResumeLayout(false);
            this.flowLayoutPanel_row1.ResumeLayout(false);
            this.flowLayoutPanel_row1.PerformLayout();
            this.flowLayoutPanel_row2.ResumeLayout(false);
            this.flowLayoutPanel_row3.ResumeLayout(false);
            this.flowLayoutPanel_row3col1.ResumeLayout(false);
            this.flowLayoutPanel_row3col1.PerformLayout();
            this.flowLayoutPanel_row3col2.ResumeLayout(false);
            this.flowLayoutPanel_row3col2.PerformLayout();
            this.ResumeLayout(false);
        }
        private DrawableArtificialMonitorLayoutView drawableMonitorLayoutView;
        private FlowLayoutPanel flowLayoutPanel_container;
        private FlowLayoutPanel flowLayoutPanel_row1;
        private FlowLayoutPanel flowLayoutPanel_row2;
        private FlowLayoutPanel flowLayoutPanel_row3;
        private Button resetDrawingBoardButton;
        private FlowLayoutPanel flowLayoutPanel_row3col1;
        private FlowLayoutPanel flowLayoutPanel_row3col2;
        private CtxRadioButton verticalRadioButton;
        private CtxRadioButton horizontalRadioButton;
    }
}
