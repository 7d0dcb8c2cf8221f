/*
 * Checks command-line handling in two ways. Parse is called directly to read one mode switch and
 * every value switch. The program is also run as a child process to see how it fails on bad input.
 * Only the chosen mode flag may be set, and a signed value such as -10 must be taken as a value,
 * not as a switch.
 */
using System.Diagnostics;
using Obrotro.DesktopViewer.PrefUI;
using Xunit;

namespace PrefUI.Tests
{
    public class StartTests
    {
        [Fact]
        public void Parse_ReadsTheModeAndEveryValue()
        {
            var parameters = CmdLineParams.Parse(new[] { "-devicemenu", "-parent", "4096", "-session", "3", "-sessionname", "Office", "-x", "-10", "-y", "20", "-messageid", "1" });

            Assert.True(parameters.ShowDeviceMenu);
            Assert.False(parameters.ShowPreferenceDialog || parameters.ShowDeviceNotification || parameters.ShowMessage);
            Assert.Equal(4096, parameters.ParentId);
            Assert.Equal(3u, parameters.SessionId);
            Assert.Equal("Office", parameters.SessionName);
            Assert.Equal(-10, parameters.X);
            Assert.Equal(20, parameters.Y);
            Assert.Equal(1, parameters.MessageId);
        }

        [Fact]
        public void Start_PrintsTheUsageAndFails_OnAnUnknownSwitchAMissingValueOrABadNumber()
        {
            // The four cases are an unknown switch, a switch with no value, a non-integer value
            // and a negative session id.
            foreach (string args in new[] { "-preferences -bogus", "-devicemenu -x", "-devicemenu -x 1.5", "-preferences -session -1" })
            {
                // The assembly runs under mono in a child process, so its exit code and both
                // output streams can be inspected.
                var start = new ProcessStartInfo("mono", "\"" + typeof(CmdLineParams).Assembly.Location + "\" " + args)
                {
                    UseShellExecute = false,
                    RedirectStandardError = true,
                    RedirectStandardOutput = true
                };
                using (Process process = Process.Start(start))
                {
                    // Standard error is read to the end before WaitForExit, so the child is not
                    // left blocked on a full pipe.
                    string error = process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    // Every failure must exit with 2, print the usage on standard error and write
                    // nothing to standard output.
                    Assert.Equal(2, process.ExitCode);
                    Assert.Contains("Usage: PrefUI.exe", error);
                    Assert.Equal("", process.StandardOutput.ReadToEnd());
                }
            }
        }
    }
}
