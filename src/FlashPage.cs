/*
 * Presents the Flash feature state as three radio buttons on a preferences page, reading it from
 * and writing it back through the manager passed to the constructor. LoadSettings fetches a
 * settings object from the manager, checks the matching button, and shows or hides the
 * plugin-install panel depending on whether a download URL exists. buttonSelected writes the
 * chosen state into that same object and raises a change notification, and SaveSettings hands the
 * object back to the manager. LoadSettings must run before OnActivate, SaveSettings or any
 * handler, because they all read flashSettings, which stays null until then.
 */
using System;
using Obrotro.RedirectionManager.COM;

namespace Obrotro.DesktopViewer.PrefUI
{
    internal partial class FlashPage : PreferencesPage
    {
        private IFlashManager flashManager;
        private IFlashSettings flashSettings;

        public FlashPage(IFlashManager manager)
        {
            CdfLogger.TraceEntryExitLog("FlashPage::FlashPage : Entry");
            InitializeComponent();
            flashManager = manager;
            CdfLogger.TraceEntryExitLog("FlashPage::FlashPage : Exit");
        }

        internal override void LoadSettings()
        {
            CdfLogger.TraceEntryExitLog("FlashPage::LoadSettings : Entry");
            // Replaces the shared settings object, so buttonSelected, SaveSettings and the link
            // handlers all work on whatever object the latest load returned.
            flashSettings = flashManager.RetrieveSettings();
            FlashSettingsData data = flashSettings.Get();

            //
            // First enable/disable the radio buttons as appropriate.
            //
            buttonOff.Enabled = !data.FeatureStateReadOnly;
            buttonPrompt.Enabled = !data.FeatureStateReadOnly;
            buttonUse.Enabled = !data.FeatureStateReadOnly;

            //
            // Now check the appropriate button.
            //
            switch (data.FeatureState)
            {
                case FlashFeatureState.Off:
                    // Setting Checked raises CheckedChanged, so buttonSelected runs during loading
                    // and writes the state back and raises OnSettingsChanged.
                    buttonOff.Checked = true;
                    break;
                case FlashFeatureState.On:
                    buttonUse.Checked = true;
                    break;
                case FlashFeatureState.Prompt:
                    buttonPrompt.Checked = true;
                    break;
                default:
                    break;
            }

            /*
             * If there's no download URL, don't show the Flash plugin
             * installation instruction.
             */
            if (data.DownloadURL.Length == 0)
            {
                // The Visible check keeps the shift from being applied twice when LoadSettings
                // runs again from OnActivate; with a panel height of 40 the three controls move up
                // 40 once, not 80.
                if (missingFlashPanel.Visible)
                {
                    missingFlashPanel.Hide();
                    buttonOff.Top -= missingFlashPanel.Height;
                    flashOffDescription.Top -= missingFlashPanel.Height;
                    buttonPrompt.Top -= missingFlashPanel.Height;
                }
            }
            else
            {
				/*
				* Otherwise show the installation instruction and remove the "On" option.
				* If the "On" option was selected, set it to the "Ask" option.
				*/
				if (data.FeatureState == FlashFeatureState.On)
				{
					data.FeatureState = FlashFeatureState.Prompt;
					// Checking buttonPrompt fires buttonSelected, which is what stores Prompt
					// through flashSettings.Set; buttonUse was checked above, so the check really
					// changes and the event fires.
					buttonPrompt.Checked = true;
				}
				if (!missingFlashPanel.Visible)
				{
					missingFlashPanel.Show();
					buttonOff.Top += missingFlashPanel.Height;
					flashOffDescription.Top += missingFlashPanel.Height;
					buttonPrompt.Top += missingFlashPanel.Height;
				}
				// Whenever a download URL exists, the On option is disabled whatever
				// FeatureStateReadOnly says.
				buttonUse.Enabled = false;
			}
            CdfLogger.TraceEntryExitLog("FlashPage::LoadSettings : Exit");
        }

        internal override void SaveSettings()
        {
            CdfLogger.TraceEntryExitLog("FlashPage::SaveSettings : Entry");

            // When the state is read-only nothing is handed to the manager.
            if (!flashSettings.Get().FeatureStateReadOnly)
            {
                flashManager.StoreSettings(flashSettings);
            }

            CdfLogger.TraceEntryExitLog("FlashPage::SaveSettings : Exit");
        }

        internal override void OnActivate(bool pageIsSelected)
        {
            CdfLogger.TraceEntryExitLog("FlashPage::OnActivate : Entry");

            FlashSettingsData data = flashSettings.Get();

            // Reloads only when the page becomes selected and a download URL exists, so the panel
            // and buttons follow settings fetched again from the manager; with an empty URL
            // nothing is refreshed.
            if (pageIsSelected && data.DownloadURL.Length != 0)
            {
                LoadSettings();
            }

            CdfLogger.TraceEntryExitLog("FlashPage::OnActivate : Exit");
        }

        /// <summary>
        /// Event handler to open the Adobe Flash security page.
        /// </summary>
        /// <param name="sender">Event initiator.</param>
        /// <param name="e">Event arguments.</param>
        private void FlashSecurityLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            CdfLogger.TraceEntryExitLog("FlashPage::FlashSecurityLink_LinkClicked : Entry");

            FlashSettingsData data = flashSettings.Get();

            try
            {
                // Any exception from launching the URL, such as an empty or invalid one, is logged
                // and swallowed, so the click shows no error.
                System.Diagnostics.Process.Start(data.LearnMoreURL);
            }
            catch (Exception ex)
            {
                CdfLogger.TraceMessage("FlashPage::FlashSecurityLink_LinkClicked : Exception {0}", ex.ToString());
            }

            CdfLogger.TraceEntryExitLog("FlashPage::FlashSecurityLink_LinkClicked : Exit");
        }

        /// <summary>
        /// Event handler to open the plugin install help page by default browser.
        /// </summary>
        /// <param name="sender">Event initiator.</param>
        /// <param name="e">Event arguments.</param>
        private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            CdfLogger.TraceEntryExitLog("FlashPage::linkLabel1_LinkClicked : Entry");

            FlashSettingsData data = flashSettings.Get();

            try
            {
                System.Diagnostics.Process.Start(data.DownloadURL);
            }
            catch (Exception ex)
            {
                CdfLogger.TraceMessage("FlashPage::linkLabel1_LinkClicked : Exception {0}", ex.ToString());
            }

            CdfLogger.TraceEntryExitLog("FlashPage::linkLabel1_LinkClicked : Exit");
        }

        /// <summary>
        /// Shared by all three buttons; CheckedChanged fires on both the button losing and the one
        /// gaining the check, so a click can run this twice, each time writing the currently
        /// checked state. With no button checked, the state read is written back unchanged.
        /// </summary>
        private void buttonSelected(object sender, EventArgs e)
        {
            CdfLogger.TraceEntryExitLog("FlashPage::buttonSelected : Entry");

            FlashSettingsData data = flashSettings.Get();

            if (buttonPrompt.Checked)
            {
                data.FeatureState = FlashFeatureState.Prompt;
            }
            else if (buttonOff.Checked)
            {
                data.FeatureState = FlashFeatureState.Off;
            }
            else if (buttonUse.Checked)
            {
                data.FeatureState = FlashFeatureState.On;
            }

            flashSettings.Set(data);
            OnSettingsChanged(EventArgs.Empty);

            CdfLogger.TraceEntryExitLog("FlashPage::buttonSelected : Exit");
        }
    }
}
