/*
 * Drives the preferences dialog end to end for session 31 by opening it twice on the UI thread,
 * once closed with OK and once with Cancel. Each pass registers a WhenOpen callback before
 * context.Run, so the callback works on the dialog while it is showing. Afterwards the test reads
 * the IME manager's stored settings and the device file to see what was saved. Both passes share
 * one context, controller and device file, so the second pass starts from what the first one
 * saved.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Obrotro.DesktopViewer.PrefUI;
using Obrotro.RedirectionManager;
using Xunit;
using static PrefUI.Tests.TestSupport;

namespace PrefUI.Tests
{
    public class PreferencesDialogTests
    {
        [Fact]
        public void OkSavesEveryPage_CancelSavesNothing()
        {
            string file = UseDevices("1\t0\tUSB Flash Drive", "2\t0\tUSB Webcam");
            OnUiThread(() =>
            {
                using (var context = Start("-preferences", "-session", "31", "-sessionname", "Office"))
                {
                    Controller controller = ControllerOf(context);
                    ActiveUsbManager(controller, 31);
                    var ime = (LocalIMEManager)controller.GetManager(31, ManagerCategory.LocalIMEManager);
                    // Stores IME off as the starting mode, so reading Seamless later can only come
                    // from the dialog saving on OK.
                    ime.StoreSettings(new LocalIMESettings(new LocalIMESettingsData { IMEMode = LocalIMEMode.LocalIMEOff }));

                    bool shown = false;
                    WhenOpen<PreferencesDialog>(dialog =>
                    {
                        shown = true;
                        Assert.Contains("Office", dialog.Text);
                        var pages = Get<List<PreferencesPage>>(dialog, "pages");
                        Assert.Equal(new[] { typeof(DevicesPage), typeof(LocalIMEPage), typeof(ArtificialMonitorLayoutPage) }, pages.Select(p => p.GetType()));
                        Assert.True(pages[0].Visible);
                        Assert.True(Get<Button>(dialog, "refreshButton").Visible);

                        // Moving to the second page hides the refresh button that was visible on
                        // the devices page.
                        dialog.buttons[1].select();
                        Assert.False(Get<Button>(dialog, "refreshButton").Visible);
                        Get<CtxRadioButton>(pages[1], "ButtonSeamLessIME").Checked = true;
                        // Checks the first device, which the file lists as unchecked; this edit
                        // enables Apply, and OK must then save both pages.
                        Get<FlowLayoutPanel>(pages[0], "flowLayoutPanel_devices").Controls.OfType<CtxCheckBox>().First().Checked = true;
                        Assert.True(Get<Button>(dialog, "applyButton").Enabled);
                        Get<Button>(dialog, "okButton").PerformClick();
                        return true;
                    });
                    context.Run();
                    Assert.True(shown);
                    Assert.Equal(LocalIMEMode.LocalIMESeamless, ime.RetrieveSettings().Get().IMEMode);
                    // Only the flash drive's second field changes, from 0 to 1; the webcam line
                    // stays as it was.
                    Assert.Equal(new[] { "1\t1\tUSB Flash Drive", "2\t0\tUSB Webcam" }, File.ReadAllLines(file));

                    WhenOpen<PreferencesDialog>(dialog =>
                    {
                        var pages = Get<List<PreferencesPage>>(dialog, "pages");
                        Get<CtxRadioButton>(pages[1], "ButtonBufferedIME").Checked = true;
                        Get<FlowLayoutPanel>(pages[0], "flowLayoutPanel_devices").Controls.OfType<CtxCheckBox>().Last().Checked = true;
                        // Cancel comes after edits on both pages, so the IME mode and the device
                        // file must stay exactly as the OK pass left them.
                        Get<Button>(dialog, "cancelButton").PerformClick();
                        return true;
                    });
                    context.Run();
                    Assert.Equal(LocalIMEMode.LocalIMESeamless, ime.RetrieveSettings().Get().IMEMode);
                    Assert.Equal(new[] { "1\t1\tUSB Flash Drive", "2\t0\tUSB Webcam" }, File.ReadAllLines(file));
                }
            });
        }
    }
}
