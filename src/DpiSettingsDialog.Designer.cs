namespace Obrotro.DesktopViewer.PrefUI
{
    partial class DpiSettingsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.NumericUpDown dpiUpDown;
        private System.Windows.Forms.Label label_dpi;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dpiUpDown = new System.Windows.Forms.NumericUpDown();
            this.label_dpi = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dpiUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // dpiUpDown
            // 
            this.dpiUpDown.Increment = new decimal(new int[] { 24, 0, 0, 0 });
            this.dpiUpDown.Location = new System.Drawing.Point(0, 0);
            this.dpiUpDown.Maximum = new decimal(new int[] { 480, 0, 0, 0 });
            this.dpiUpDown.Minimum = new decimal(new int[] { 72, 0, 0, 0 });
            this.dpiUpDown.Name = "dpiUpDown";
            this.dpiUpDown.Size = new System.Drawing.Size(60, 23);
            this.dpiUpDown.TabIndex = 0;
            this.dpiUpDown.Value = new decimal(new int[] { 96, 0, 0, 0 });
            // 
            // label_dpi
            // 
            this.label_dpi.AutoSize = true;
            this.label_dpi.BackColor = System.Drawing.Color.Transparent;
            this.label_dpi.Location = new System.Drawing.Point(64, 4);
            this.label_dpi.Name = "label_dpi";
            this.label_dpi.TabIndex = 1;
            this.label_dpi.Text = "DPI";
            // 
            // DpiSettingsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.dpiUpDown);
            this.Controls.Add(this.label_dpi);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Name = "DpiSettingsDialog";
            this.Size = new System.Drawing.Size(104, 24);
            ((System.ComponentModel.ISupportInitialize)(this.dpiUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
