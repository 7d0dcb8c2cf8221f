/*
 * Builds a modal preferences dialog for one session. Initialize asks the controller for each known
 * manager of that session, adds a hidden page and a button for each one it finds, scales the pages
 * to the window's DPI and selects the first button. CtxShowDialog uses the controller and session
 * id stored by Initialize, so it must be called after it. Edits raised through SettingsChanged
 * enable Apply; OK and Apply save every page, and Cancel cancels every page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Obrotro.DesktopViewer.Native;
using Obrotro.Diagnostics.Tracing;
using Obrotro.RedirectionManager;
using static Obrotro.DesktopViewer.PrefUI.Properties.Resources;

namespace Obrotro.DesktopViewer.PrefUI
{
    /// <summary>
    /// The preferences of one session: a button and a page for each manager the controller holds.
    /// OK and Apply save every page; Cancel cancels them.
    /// </summary>
    internal partial class PreferencesDialog : Form
    {
        internal readonly List<PreferencesButton> buttons = new List<PreferencesButton>();
        private readonly List<PreferencesPage> pages = new List<PreferencesPage>();
        private DevicesPage devicesPage;
        private PreferencesPage currentPage;
        private Controller controller;
        private uint sessionId;

        public PreferencesDialog()
        {
            using (TraceModule<MyTraceModuleInstaller>.TraceEntryExit())
            {
                InitializeComponent();
            }
        }

        public void Initialize(uint sessionId, string sessionName, Controller controller)
        {
            using (TraceModule<MyTraceModuleInstaller>.TraceEntryExit())
            {
                this.sessionId = sessionId;
                this.controller = controller;
                // The designer title is used as a format string, with the session name as its
                // first argument.
                Text = string.Format(Text, sessionName);

                // A page is added only when the controller returns a manager of the matching type,
                // so the buttons keep this order among the managers that are present.
                if (controller.GetManager(sessionId, ManagerCategory.UsbManager) is UsbManager usbManager)
                {
                    devicesPage = new DevicesPage(usbManager);
                    AddPage(DevicesPageLabel, devicesPage);
                }
                if (controller.GetManager(sessionId, ManagerCategory.LocalIMEManager) is LocalIMEManager localIMEManager)
                {
                    AddPage(LocalIMEPageLabel, new LocalIMEPage(localIMEManager));
                }
                if (controller.GetManager(sessionId, ManagerCategory.ArtificialMonitorLayoutManager) is ArtificialMonitorLayoutManager layoutManager)
                {
                    AddPage(MonitorLayoutPageLabel, new ArtificialMonitorLayoutPage(layoutManager));
                }

                // Pages are scaled from the window's DPI against the scale they were created at.
                float scale = NativeMethods.GetDpiForWindow(Handle) / 96.0f;
                // For example, a window at 144 DPI gives a scale of 1.5, and a page whose
                // auto-scale width is 120 starts from 1.25.
                foreach (PreferencesPage page in pages)
                {
                    page.InitialCustomScale = page.CurrentAutoScaleDimensions.Width / 96.0f;
                    page.CustomScale = scale;
                    page.PerformCustomScale();
                }

                // With no manager there are no buttons, so no page is ever shown.
                if (buttons.Count > 0)
                {
                    buttons[0].select();
                }
            }
        }

        /// <summary>
        /// Centres the dialog on the given screen rectangle and shows it modally, with the
        /// session's engine in modal mode while it is shown.
        /// </summary>
        public void CtxShowDialog(int left, int top, int right, int bottom)
        {
            using (TraceModule<MyTraceModuleInstaller>.TraceEntryExit())
            {
                StartPosition = FormStartPosition.Manual;
                // Integer halves of the spare room centre the dialog: left 0, right 1920 and a
                // width of 400 give x = 0 + (1920 - 400) / 2 = 760.
                Location = new Point(left + (right - left - Width) / 2, top + (bottom - top - Height) / 2);
                TraceModule<MyTraceModuleInstaller>.TraceInformation("Dialog location = {0}", Location);

                IntPtr owner = controller.GetDialogOwner(sessionId);
                TraceModule<MyTraceModuleInstaller>.TraceInformation("Dialog owner = {0}", owner);
                // Modal mode is entered only once the dialog is on screen, and the finally block
                // leaves it even when ShowDialog throws.
                Shown += (sender, e) => controller.SetModalMode(sessionId, true);
                try
                {
                    // A zero owner handle shows the dialog without an owner window.
                    ShowDialog(owner == IntPtr.Zero ? null : new Win32WindowHandle(owner));
                }
                finally
                {
                    controller.SetModalMode(sessionId, false);
                }
            }
        }

        internal void SwitchTo(PreferencesPage page)
        {
            // currentPage is null only before the first switch; the old page is hidden and
            // deactivated before the new one is activated.
            if (currentPage != null)
            {
                currentPage.Visible = false;
                currentPage.OnActivate(false);
            }
            currentPage = page;
            page.Visible = true;
            page.OnActivate(true);
        }

        internal void SetRefreshButtonVisible(bool visible)
        {
            refreshButton.Visible = visible;
        }

        private void AddPage(string label, PreferencesPage page)
        {
            page.Visible = false;
            pagePanel.Controls.Add(page);
            pages.Add(page);

            // The button loads the page's settings, so changes are watched only after it.
            var button = new PreferencesButton(this, label, page);
            buttons.Add(button);
            buttonPanel.Controls.Add(button);
            // An edit on any page enables Apply, and only SaveSettings disables it again.
            page.SettingsChanged += (sender, e) => applyButton.Enabled = true;
        }

        private void SaveSettings()
        {
            foreach (PreferencesPage page in pages)
            {
                page.SaveSettings();
            }
            applyButton.Enabled = false;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            SaveSettings();
            // Setting DialogResult closes the modal dialog after the save, while Apply saves
            // without closing.
            DialogResult = DialogResult.OK;
        }

        private void applyButton_Click(object sender, EventArgs e)
        {
            SaveSettings();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            foreach (PreferencesPage page in pages)
            {
                page.CancelSettings();
            }
            DialogResult = DialogResult.Cancel;
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            // Only the devices page reloads; without a USB manager devicesPage is null and Refresh
            // does nothing.
            devicesPage?.LoadSettings();
        }
    }
}
