/*
 * Tests the device notification started with -devicenotification, and the message texts.
 * RunNotification feeds a JSON device list on standard input, sets PREFUI_BUBBLE and captures
 * standard output, then restores all three afterwards. The test compares the reply that the dialog
 * writes. MessageBoxHelper maps each message type to a caption, a text that includes the device
 * name, and a button set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Obrotro.DesktopViewer.PrefUI;
using Xunit;
using static PrefUI.Tests.TestSupport;

namespace PrefUI.Tests
{
    public class DeviceNotificationAndMessageTests
    {
        /// <summary>
        /// The second entry's id is not a number, and the expected reply holds only ids 4 and 5, so
        /// that entry is left out of the list.
        /// </summary>
        private const string Devices =
            "[\n" +
            "{\"id\": 4, \"name\": \"USB Flash Drive\", \"ischecked\": false},\n" +
            "{\"id\": x7, \"name\": \"Broken\", \"ischecked\": false},\n" +
            "{\"id\": 5, \"name\": \"Security Key\", \"ischecked\": true}\n" +
            "]\n";

        private static string RunNotification(string bubble)
        {
            // The console streams are saved so the finally block can restore them even when an
            // assertion fails.
            TextReader input = Console.In;
            TextWriter output = Console.Out;
            var reply = new StringWriter();
            Environment.SetEnvironmentVariable("PREFUI_BUBBLE", bubble);
            try
            {
                Console.SetIn(new StringReader(Devices));
                Console.SetOut(reply);
                OnUiThread(() =>
                {
                    using (var context = Start("-devicenotification", "-session", "51"))
                    {
                        // The dialog runs on the notification's own thread.
                        WhenOpen<UsbInsertDialog>(dialog => (bool)dialog.Invoke(new Func<bool>(() =>
                        {
                            var list = Get<CheckedListBox>(dialog, "deviceList");
                            // Returns false while the list holds fewer than two items; items 0 and
                            // 1 are devices 4 and 5, as the expected reply shows.
                            if (list.Items.Count < 2)
                            {
                                return false;
                            }
                            list.SetItemChecked(0, true);
                            list.SetItemChecked(1, false);
                            Get<Button>(dialog, "buttonConnect").PerformClick();
                            return true;
                        })));
                        context.Run();
                    }
                });
            }
            finally
            {
                Console.SetIn(input);
                Console.SetOut(output);
                Environment.SetEnvironmentVariable("PREFUI_BUBBLE", null);
            }
            // Carriage returns are removed so the comparison holds for either newline style.
            return reply.ToString().Replace("\r", "");
        }

        [Fact]
        public void Notification_RepliesWithTheTickedDevices_AndADismissedBubbleWritesNothing()
        {
            // Device 4 came unticked and is ticked, and device 5 came ticked and is cleared, which
            // yields true for 4 and false for 5, both written as strings.
            Assert.Equal("[\n{\"id\" : \"4\", \"ischecked\" : \"true\"},\n{\"id\" : \"5\", \"ischecked\" : \"false\"}\n]\n", RunNotification(null));
            Assert.Equal("", RunNotification("dismissed"));
        }

        [Fact]
        public void EachMessage_HasItsTextCaptionAndButtons()
        {
            Assert.Equal("Device not connected", MessageBoxHelper.GetCaption(MessageBoxType.DeviceAttachFailure));
            Assert.Equal("The device \"USB Webcam\" could not be connected to your session. Do you want to try again?", MessageBoxHelper.GetText(MessageBoxType.DeviceAttachFailure, "USB Webcam"));
            Assert.Equal(MessageBoxButtons.YesNo, MessageBoxHelper.GetButtons(MessageBoxType.DeviceAttachFailure));

            Assert.Equal("Device not released", MessageBoxHelper.GetCaption(MessageBoxType.DeviceReleaseFailure));
            Assert.Equal("The device \"USB Webcam\" could not be released from your session. Close the applications that use it, then try again.", MessageBoxHelper.GetText(MessageBoxType.DeviceReleaseFailure, "USB Webcam"));
            Assert.Equal(MessageBoxButtons.OK, MessageBoxHelper.GetButtons(MessageBoxType.DeviceReleaseFailure));

            // A type value with no entry throws KeyNotFoundException rather than returning a
            // default caption.
            Assert.Throws<KeyNotFoundException>(() => MessageBoxHelper.GetCaption((MessageBoxType)7));
        }
    }
}
