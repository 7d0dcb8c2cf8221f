/*
 * Wraps a single flat button that stands for one preferences page inside a PreferencesDialog.
 * Creating the button makes the page load its settings. A click selects it: every selected button
 * in the dialog's buttons collection is reset to white text on dark grey, this one switches to
 * dark text on white, the dialog's refresh button is shown only for a DevicesPage, and the dialog
 * switches to the page. Hover handlers darken the text of unselected buttons, except in high
 * contrast mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Obrotro.DesktopViewer.PrefUI
{
    /// <summary>
    /// This button is associated with a PrefsPage and 
    /// selects that page when clicked.
    /// </summary>
    internal class PreferencesButton : UserControl
    {
        /// <summary>
        /// Read and cleared by other buttons' select, so after a select only this button in the
        /// dialog is marked selected.
        /// </summary>
        private bool selected = false;
        private PreferencesDialog preferencesDialog;
        private PreferencesPage preferencesPage;
        private IContainer components;
        private Button largeButton;

        public PreferencesButton(PreferencesDialog pd, string label, PreferencesPage page)
        {
            CdfLogger.TraceEntryExitLog("PreferencesButton::PreferencesButton : Entry");

            InitializeComponent();
            preferencesDialog = pd;
            preferencesPage = page;
            // The page loads its settings as soon as its button is built, before the dialog ever
            // shows it.
            page.LoadSettings();
            // The text applied from resources acts as a format string, and label fills its
            // placeholder.
            largeButton.Text = string.Format(largeButton.Text, label);
            largeButton.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            largeButton.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);

            CdfLogger.TraceEntryExitLog("PreferencesButton::PreferencesButton : Exit");
        }

        private void buttonImage_Click(object sender, EventArgs e)
        {
            select();
        }

        public void select()
        {
            CdfLogger.TraceEntryExitLog("PreferencesButton::select : Entry");

            // Clicking the button that is already selected does nothing, so the dialog does not
            // switch to the same page again.
            if (!selected)
            {
                // deselect others
                foreach (PreferencesButton button in preferencesDialog.buttons)
                {
                    if (button.selected)
                    {
                        button.selected = false;
                        button.BackColor = Color.Transparent;
                        button.largeButton.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
                        button.largeButton.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
                    }
                }

                // select this one

                selected = true;

                // Only a DevicesPage gets the dialog's refresh button.
                if (preferencesPage is DevicesPage)
                {
                    preferencesDialog.SetRefreshButtonVisible(true);
                }
                else
                {
                    preferencesDialog.SetRefreshButtonVisible(false);
                }

                largeButton.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
                largeButton.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
                preferencesDialog.SwitchTo(preferencesPage);
            }

            CdfLogger.TraceEntryExitLog("PreferencesButton::select : Exit");
        }

        private void largeButton_MouseEnter(object sender, EventArgs e)
        {
            CdfLogger.TraceEntryExitLog("PreferencesButton::largeButton_MouseEnter : Entry");

            // Outside high contrast the hover background is light grey, so the text darkens to
            // stay readable; in high contrast the colors are left alone.
            if (!selected && !SystemInformation.HighContrast)
            {
                largeButton.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            }

            CdfLogger.TraceEntryExitLog("PreferencesButton::largeButton_MouseEnter : Exit");
        }

        private void largeButton_MouseLeave(object sender, EventArgs e)
        {
            CdfLogger.TraceEntryExitLog("PreferencesButton::largeButton_MouseLeave : Entry");

            // Restores the unselected white text, while a selected button keeps its dark text.
            if (!selected)
            {
                largeButton.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            }

            CdfLogger.TraceEntryExitLog("PreferencesButton::largeButton_MouseLeave : Exit");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Transparent backgrounds and light hover and press colors are applied only outside high
        /// contrast mode, so system colors stay in effect otherwise.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PreferencesButton));
            this.largeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // largeButton
            // 
            if (!SystemInformation.HighContrast)
            {
                this.largeButton.BackColor = System.Drawing.Color.Transparent;
            }
            resources.ApplyResources(this.largeButton, "largeButton");
            this.largeButton.FlatAppearance.BorderSize = 0;
            if (!SystemInformation.HighContrast)
            {
                this.largeButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
                this.largeButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            }
            this.largeButton.ForeColor = PrefUI.PreferencesPage.WindowForeColor;
            this.largeButton.Name = "largeButton";
            this.largeButton.UseVisualStyleBackColor = false;
            this.largeButton.MouseLeave += new System.EventHandler(this.largeButton_MouseLeave);
            this.largeButton.Click += new System.EventHandler(this.buttonImage_Click);
            this.largeButton.MouseEnter += new System.EventHandler(this.largeButton_MouseEnter);
            // 
            // PreferencesButton
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            if (!SystemInformation.HighContrast)
            {
                this.BackColor = System.Drawing.Color.Transparent;
            }
            this.Controls.Add(this.largeButton);
            this.ForeColor = PrefUI.PreferencesPage.WindowForeColor;
            this.Name = "PreferencesButton";
            this.ResumeLayout(false);

        }
    }
}
