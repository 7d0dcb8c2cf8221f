/*
 * Styles a flat button as dark-on-white while it is selected or under the pointer and
 * white-on-dark otherwise; the selected and hovered flags decide which colour pair SelectButton
 * and the mouse handlers apply.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.DesktopViewer.PrefUI
{
    public partial class TabButton : Button
    {
        /// <summary>
        /// While true, the mouse handlers leave the colours alone, so a selected button stays white
        /// when the pointer leaves.
        /// </summary>
        private bool selected = false;
        private bool hovered = false;

        public TabButton()
        {
            // Designer setup starts the button in the unselected dark colours and hooks MouseEnter
            // and MouseLeave to the handlers below.
            this.InitializeComponent();
        }

        public void SelectButton(bool newState)
        {
            TraceModule<MyTraceModuleInstaller>.TraceInformation("TabButton.SelectButton: [label: {0}, selected: {1}, newState: {2}]", Text, selected, newState);
            this.selected = newState;

            if (newState)
            {
                ForeColor = Color.FromArgb(51, 51, 51);
                BackColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                // A button deselected under the pointer keeps the hover colours until MouseLeave
                // restores the dark pair.
                if (hovered)
                {
                    ForeColor = Color.FromArgb(51, 51, 51);
                    BackColor = Color.FromArgb(255, 255, 255);
                }
                else
                {
                    ForeColor = Color.FromArgb(255, 255, 255);
                    BackColor = Color.FromArgb(51, 51, 51);
                }
            }
        }

        private void TabButton_MouseEnter(object sender, EventArgs e)
        {
            hovered = true;
            if (!selected)
            {
                ForeColor = Color.FromArgb(51, 51, 51);
                BackColor = Color.FromArgb(255, 255, 255);
            }
        }

        private void TabButton_MouseLeave(object sender, EventArgs e)
        {
            hovered = false;
            if (!selected)
            {
                ForeColor = Color.FromArgb(255, 255, 255);
                BackColor = Color.FromArgb(51, 51, 51);
            }
        }
    }
}
