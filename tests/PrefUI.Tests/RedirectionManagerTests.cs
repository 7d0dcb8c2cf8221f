/*
 * Exercises the redirection managers directly through the controller that Start creates for a
 * session, with no dialog involved. The tests check that access, IME and monitor-layout settings
 * read back what was stored and fall back to defaults when nothing is stored. They also check that
 * the USB manager lists, connects and disconnects devices and raises its events, that it stays
 * inactive for session 0, and how the controller answers dialog-owner and modal-mode requests.
 * Each test uses its own session id, and disposing the context stops the managers it created.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using Obrotro.RedirectionManager;
using Obrotro.RedirectionManager.COM;
using Xunit;
using static PrefUI.Tests.TestSupport;

namespace PrefUI.Tests
{
    public class RedirectionManagerTests
    {
        [Fact]
        public void SettingsAreReadBack_AndDefaultWhenNothingIsStored()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Obrotro", "PrefUI");
            // Deleting the per-user settings folder first ensures the defaults checked below come
            // from an empty store and not from an earlier run.
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            using (var context = Start("-preferences", "-session", "21"))
            {
                Controller controller = ControllerOf(context);

                // Access values go through AppContext's callbacks to the engine, per option.
                var audio = (AudioAccessManager)controller.GetManager(21, ManagerCategory.AudioAccessManager);
                var files = (FileAccessManager)controller.GetManager(21, ManagerCategory.FileAccessManager);
                var access = new AccessSettings();
                access.SetAbsoluteValue(5);
                Assert.True(audio.StoreSettings(access));
                Assert.Equal(5, audio.RetrieveSettings().GetAbsoluteValue());
                // File access was never stored, so it reads 0; storing audio access must not
                // affect any other option.
                Assert.Equal(0, files.RetrieveSettings().GetAbsoluteValue());

                var ime = (LocalIMEManager)controller.GetManager(21, ManagerCategory.LocalIMEManager);
                LocalIMESettings imeSettings = ime.RetrieveSettings();
                // With nothing stored, the IME mode defaults to off.
                Assert.Equal(LocalIMEMode.LocalIMEOff, imeSettings.Get().IMEMode);
                imeSettings.Set(new LocalIMESettingsData { IMEMode = LocalIMEMode.LocalIMESeamless });
                ime.StoreSettings(imeSettings);
                Assert.Equal(LocalIMEMode.LocalIMESeamless, ime.RetrieveSettings().Get().IMEMode);

                var layouts = (ArtificialMonitorLayoutManager)controller.GetManager(21, ManagerCategory.ArtificialMonitorLayoutManager);
                ArtificialMonitorLayoutSettings layoutSettings = layouts.RetrieveSettings();
                ArtificialMonitorLayout layout = layoutSettings.Get().ArtificialMonitorLayout;
                // The default layout is a single monitor covering the whole unit rectangle, with
                // SetLayout false.
                Assert.Equal(new RectangleF(0f, 0f, 1f, 1f), layout.ArtificialMonitors.Single().LayoutRect);
                Assert.False(layout.SetLayout);
                // Two monitors split the unit width at 0.25 and have DPI 96 and 144; the
                // constructor's 1 is read back as PrimaryMonitor and true as SetLayout.
                var monitors = new[] { new ArtificialMonitor(new RectangleF(0f, 0f, 0.25f, 1f), 96f), new ArtificialMonitor(new RectangleF(0.25f, 0f, 0.75f, 1f), 144f) };
                layoutSettings.Set(new ArtificialMonitorLayoutSettingsData { ArtificialMonitorLayout = new ArtificialMonitorLayout(monitors, 1, true) });
                layouts.StoreSettings(layoutSettings);
                layout = layouts.RetrieveSettings().Get().ArtificialMonitorLayout;
                // Rectangles and DPI values are compared in sequence, so storing and reading must
                // keep the monitors in order.
                Assert.Equal(monitors.Select(m => m.LayoutRect), layout.ArtificialMonitors.Select(m => m.LayoutRect));
                Assert.Equal(new[] { 96f, 144f }, layout.ArtificialMonitors.Select(m => m.DPI));
                Assert.Equal(1, layout.PrimaryMonitor);
                Assert.True(layout.SetLayout);
            }
        }

        [Fact]
        public void UsbManager_ListsConnectsAndDisconnectsOverTheChannel_AndStopsWithTheController()
        {
            string file = UseDevices("1\t1\tUSB Flash Drive", "2\t0\tUSB Webcam");
            var context = Start("-devicemenu", "-session", "22");
            UsbManager usbManager = ActiveUsbManager(ControllerOf(context), 22);
            int changes = 0;
            uint stopped = 0;
            // The status handler counts changes, and the stopped handler records which session
            // stopped.
            usbManager.RegisterEventHandler(ManagerEventHandler.OnStatusChanged, new RedirectionManagerBase.Delegate_for_OnStatusChanged(session => changes++));
            usbManager.RegisterEventHandler(ManagerEventHandler.OnStopped, new RedirectionManagerBase.Delegate_for_OnStopped(session => stopped = session));

            var devices = usbManager.GetDevices();
            Assert.Equal(new[] { 1, 2 }, devices.Select(d => d.Id));
            Assert.Equal(new[] { "USB Flash Drive", "USB Webcam" }, devices.Select(d => d.Name));
            Assert.Equal(new[] { true, false }, devices.Select(d => d.IsChecked));

            // Connecting 2 and disconnecting 1 each succeed and each add one status change. The
            // unknown id 9 returns false and adds none, so changes ends at 2 and both flags in the
            // file are swapped.
            Assert.True(usbManager.ConnectDevice(2));
            Assert.True(usbManager.DisconnectDevice(1));
            Assert.False(usbManager.ConnectDevice(9));
            Assert.Equal(new[] { "1\t0\tUSB Flash Drive", "2\t1\tUSB Webcam" }, File.ReadAllLines(file));
            Assert.Equal(2, changes);

            // Disposing the context stops the controller. That must fire OnStopped with session 22
            // and leave the manager inactive with an empty device list.
            context.Dispose();
            Assert.Equal(22u, stopped);
            Assert.False(usbManager.IsActive());
            Assert.Empty(usbManager.GetDevices());
        }

        [Fact]
        public void UsbManager_StaysInactiveWithoutAChannel()
        {
            UseDevices("1\t0\tUSB Flash Drive");
            using (var context = Start("-devicemenu", "-session", "0"))
            {
                var usbManager = (UsbManager)ControllerOf(context).GetManager(0, ManagerCategory.UsbManager);
                // The half-second wait gives any background activation time to happen before the
                // test asserts that it did not.
                Thread.Sleep(500);
                Assert.False(usbManager.IsActive());
                Assert.Empty(usbManager.GetDevices());
                Assert.False(usbManager.ConnectDevice(1));
            }
        }

        [Fact]
        public void Controller_OwnsDialogsByTheSessionWindow_AndSwitchesTheEngineToModalMode()
        {
            using (var context = Start("-preferences", "-session", "23"))
            {
                Controller controller = ControllerOf(context);
                // The owner handle is 0x10000 plus the session id, here 0x10017 for session 23.
                Assert.Equal(new IntPtr(0x10000 + 23), controller.GetDialogOwner(23));
                // Modal mode can be switched on and back off, and both calls report success.
                Assert.True(controller.SetModalMode(23, true));
                Assert.True(controller.SetModalMode(23, false));

                // The engine knows no session 0.
                Assert.Equal(IntPtr.Zero, controller.GetDialogOwner(0));
                Assert.False(controller.SetModalMode(0, true));
            }
        }
    }
}
