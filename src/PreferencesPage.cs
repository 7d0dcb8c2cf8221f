using Obrotro.Diagnostics.Tracing;

using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Obrotro.DesktopViewer.PrefUI
{
    internal partial class PreferencesPage : UserControl
    {
        /// <summary>
        /// Any UI change (which need to be saved) should raise the SettingsChanged event
        /// </summary>
        public event EventHandler SettingsChanged;

        /// <summary>
        /// Some controls must save the CustomScale value for the calculations on page load
        /// DO NOT rely on this to perform scaling calculations! There could be multiple scale changes
        /// while these preference pages are loaded. Instead, < source > ScreenDiaplaySetting.CustomScale </ source >
        /// property immediately after we return from this control!
        /// </summary>
        public float InitialCustomScale = 1.0f;

        /// <summary>
        /// Some controls must save the current CustomScale value for the calculations
        /// after the user changes it.
        /// </summary>
        public float CustomScale = 1.0f;

        /// <summary>
        /// Colours the page designers read: window text, body text and the lighter heading text.
        /// </summary>
        public static readonly Color WindowForeColor = SystemColors.WindowText;
        public static readonly Color TextForeColor = Color.FromArgb(51, 51, 51);
        public static readonly Color TextForeColor_101 = Color.FromArgb(101, 101, 101);

        public PreferencesPage()
        {
            using (TraceModule<MyTraceModuleInstaller>.TraceEntryExit())
            {
                InitializeComponent();
            }
        }

        /// <summary>
        /// Load, save, cancel and scale are hooks for derived pages; the base versions do nothing.
        /// </summary>
        internal virtual void LoadSettings()
        {
        }

        internal virtual void SaveSettings()
        {
        }

        internal virtual void CancelSettings()
        {
        }

        /// <summary>
        /// Called by the dialog when the page is shown (true) or hidden (false).
        /// </summary>
        internal virtual void OnActivate(bool pageIsSelected)
        {
        }

        /// <summary>
        /// With no subscribers this does nothing.
        /// </summary>
        public void OnSettingsChanged(EventArgs e)
        {
            using (TraceModule<MyTraceModuleInstaller>.TraceEntryExit())
            {
                SettingsChanged?.Invoke(this, e);
            }
        }

        /// <summary>
        /// Defaults to true. Only a default value that reads "false" in any letter case turns it
        /// off; "FALSE" gives false, while "0" or "no" give true.
        /// </summary>
        protected bool InstantiatedSecurityPolicyEditable()
        {
            using (TraceModule<MyTraceModuleInstaller>.TraceEntryExit())
            {
                //Default value of InstantiatedSecurityPolicyEditable is true
                //Since InstantiatedSecurityPolicyEditable is a local machine setting, we want the next key if the first key doesn't exist
                bool value = true;
                RegistryKey rootKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Obrotro\ICA Client\Client Selective Trust\oidPredefinedSecurityPolicySettings\InstantiatedSecurityPolicyEditable");
                if (rootKey == null)
                {
                    // The machine-wide key may sit in the 32-bit registry view, so that path is
                    // tried when the native one is absent.
                    rootKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Obrotro\ICA Client\Client Selective Trust\oidPredefinedSecurityPolicySettings\InstantiatedSecurityPolicyEditable");
                }

                if (rootKey == null)
                {
                    TraceModule<MyTraceModuleInstaller>.TraceInformation("PreferencesPage::instantiatedSecurityPolicyEditable : InstantiatedSecurityPolicyEditable not defined");
                }
                else
                {
                    try
                    {
                        // A key without a default value returns null here, and ToString throws.
                        // The catch then keeps the default of true.
                        value = !rootKey.GetValue(null).ToString().ToLowerInvariant().Equals("false");
                    }
                    catch (Exception)
                    {
                        TraceModule<MyTraceModuleInstaller>.TraceInformation("PreferencesPage::instantiatedSecurityPolicyEditable : default value for " +
                        "InstantiatedSecurityPolicyEditable not defined");
                    }
                    rootKey.Close();
                }
                return value;
            }
        }

        internal virtual void PerformCustomScale()
        {
        }
    }
}
