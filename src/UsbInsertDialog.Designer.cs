using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Obrotro.DesktopViewer.PrefUI.Properties;

namespace Obrotro.DesktopViewer.PrefUI
{
    partial class UsbInsertDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            if (disposing)
            {
                background?.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UsbInsertDialog));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.deviceList = new System.Windows.Forms.CheckedListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.sellectAll = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.mainTablePanel = new System.Windows.Forms.TableLayoutPanel();
            this.topTablePanel = new System.Windows.Forms.TableLayoutPanel();
            this.bottomTablePanel = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.mainTablePanel.SuspendLayout();
            this.topTablePanel.SuspendLayout();
            this.bottomTablePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonConnect
            // 
            resources.ApplyResources(this.buttonConnect, "buttonConnect");
            this.buttonConnect.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.UseVisualStyleBackColor = true;
            // 
            // deviceList
            // 
            this.deviceList.CheckOnClick = true;
            resources.ApplyResources(this.deviceList, "deviceList");
            this.deviceList.FormattingEnabled = true;
            this.deviceList.Name = "deviceList";
            this.deviceList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(deviceList_ItemCheck);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // sellectAll
            // 
            resources.ApplyResources(this.sellectAll, "sellectAll");
            this.sellectAll.Name = "sellectAll";
            this.sellectAll.UseVisualStyleBackColor = true;
            this.sellectAll.CheckedChanged += new System.EventHandler(this.sellectAll_CheckedChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Controls.Add(this.buttonConnect);
            this.panel1.Name = "panel1";
            // 
            // mainTablePanel
            // 
            resources.ApplyResources(this.mainTablePanel, "mainTablePanel");
            this.mainTablePanel.Controls.Add(this.deviceList, 0, 1);
            this.mainTablePanel.Controls.Add(this.topTablePanel, 0, 0);
            this.mainTablePanel.Controls.Add(this.bottomTablePanel, 0, 2);
            this.mainTablePanel.Name = "mainTablePanel";
            this.mainTablePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.mainTablePanel_Paint);
            // 
            // topTablePanel
            // 
            resources.ApplyResources(this.topTablePanel, "topTablePanel");
            this.topTablePanel.Controls.Add(this.sellectAll, 0, 1);
            this.topTablePanel.Controls.Add(this.label1, 0, 0);
            this.topTablePanel.Name = "topTablePanel";
            // 
            // bottomTablePanel
            // 
            resources.ApplyResources(this.bottomTablePanel, "bottomTablePanel");
            this.bottomTablePanel.Controls.Add(this.panel1, 0, 1);
            this.bottomTablePanel.Controls.Add(this.panel2, 0, 0);
            this.bottomTablePanel.Controls.Add(this.panel3, 0, 2);
            this.bottomTablePanel.Name = "bottomTablePanel";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // UsbInsertDialog
            // 
            this.AcceptButton = this.buttonConnect;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.mainTablePanel);
            this.Icon = Obrotro.DesktopViewer.PrefUI.Properties.Resources.dazzleSmall;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UsbInsertDialog";
            this.ShowInTaskbar = false;
            this.panel1.ResumeLayout(false);
            this.mainTablePanel.ResumeLayout(false);
            this.mainTablePanel.PerformLayout();
            this.topTablePanel.ResumeLayout(false);
            this.topTablePanel.PerformLayout();
            this.bottomTablePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox sellectAll;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel mainTablePanel;
        private System.Windows.Forms.TableLayoutPanel topTablePanel;
        private System.Windows.Forms.TableLayoutPanel bottomTablePanel;
        private System.Windows.Forms.CheckedListBox deviceList;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
    }
}
