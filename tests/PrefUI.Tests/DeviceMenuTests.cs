/*
 * Tests the device menu started with the -devicemenu switch. Its check boxes mirror the device
 * file prepared by UseDevices and rewrite it. Its manage button closes the menu but keeps the
 * application running, so the preferences dialog opens on the devices page.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Obrotro.DesktopViewer.PrefUI;
using Xunit;
using static PrefUI.Tests.TestSupport;

namespace PrefUI.Tests
{
    public class DeviceMenuTests
    {
        [Fact]
        public void TickingADeviceInTheMenuConnectsIt_ClearingItDisconnectsIt()
        {
            // Each line holds an id, a 0 or 1 flag and a name, separated by tabs; the later
            // assertion shows that ticking a box rewrites the flag.
            string file = UseDevices("1\t1\tUSB Flash Drive", "2\t0\tUSB Webcam");
            OnUiThread(() =>
            {
                using (var context = Start("-devicemenu", "-session", "41", "-x", "100", "-y", "100"))
                {
                    WhenOpen<DeviceMenu>(menu =>
                    {
                        // The -x and -y values place the menu at (100, 100).
                        Assert.Equal(new System.Drawing.Point(100, 100), menu.Location);
                        var boxes = Get<FlowLayoutPanel>(menu, "flowLayoutPanel_devices").Controls.OfType<CtxCheckBox>().ToList();
                        Assert.Equal(new[] { "USB Flash Drive", "USB Webcam" }, boxes.Select(b => b.Text));
                        Assert.Equal(new[] { true, false }, boxes.Select(b => b.Checked));
                        // Ticking the webcam and clearing the flash drive flips both flags in the
                        // file: 1 becomes 0 on line one and 0 becomes 1 on line two.
                        boxes[1].Checked = true;
                        boxes[0].Checked = false;
                        Assert.Equal(new[] { "1\t0\tUSB Flash Drive", "2\t1\tUSB Webcam" }, File.ReadAllLines(file));
                        menu.Close();
                        return true;
                    });
                    // Closing the menu ends the run.
                    context.Run();
                }
            });
        }

        [Fact]
        public void ManageDevices_OpensThePreferencesOnTheDevicesPage_WithoutEndingTheApplication()
        {
            UseDevices("1\t1\tUSB Flash Drive");
            OnUiThread(() =>
            {
                using (var context = Start("-devicemenu", "-session", "42"))
                {
                    DeviceMenu closedMenu = null;
                    bool preferencesShown = false;
                    WhenOpen<DeviceMenu>(menu =>
                    {
                        closedMenu = menu;
                        Get<Button>(menu, "manageButton").PerformClick();
                        return true;
                    });
                    WhenOpen<PreferencesDialog>(dialog =>
                    {
                        preferencesShown = true;
                        // Exactly one child of pagePanel is visible and it is the devices page,
                        // and the dialog holds a single button.
                        Assert.IsType<DevicesPage>(dialog.Controls.Find("pagePanel", false).Single().Controls.Cast<Control>().Single(c => c.Visible));
                        Assert.Single(dialog.buttons);
                        Get<Button>(dialog, "cancelButton").PerformClick();
                        return true;
                    });
                    context.Run();
                    // The menu is disposed, yet its ProhibitApplicationClose flag kept the run
                    // going until Cancel closed the preferences.
                    Assert.True(closedMenu.ProhibitApplicationClose);
                    Assert.True(closedMenu.IsDisposed);
                    Assert.True(preferencesShown);
                }
            });
        }
    }
}
