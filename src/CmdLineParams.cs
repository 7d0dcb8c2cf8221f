/*
 * Turns the program's argument array into one mode flag and the values that mode needs. Parse
 * walks the arguments once: a mode switch sets its flag, any other listed switch takes the next
 * argument as its value, and anything else throws. Switch names match without regard to case, and
 * a value switch given twice keeps its last value.
 */
using System;
using System.Globalization;

namespace Obrotro.DesktopViewer.PrefUI
{
    /// <summary>
    /// The switches the viewer starts the program with. One mode switch picks what is shown;
    /// the others give its values.
    /// </summary>
    class CmdLineParams
    {
        /// <summary>
        /// Shown to the user; Parse does not read it, so a switch added to Parse has to be added
        /// here separately.
        /// </summary>
        public const string Usage =
            "Usage: PrefUI.exe MODE [-parent HWND] [-session N] [-sessionname NAME] [-x N] [-y N] [-messageid N]\n" +
            "MODE is one of:\n" +
            "  -preferences          the preferences dialog, centred on the parent window\n" +
            "  -devicemenu           the USB device menu at -x, -y\n" +
            "  -devicenotification   the device notification; devices are read from stdin\n" +
            "  -message              the message -messageid; its arguments are read from stdin\n";

        /// <summary>
        /// Every switch that takes a value; the second switch statement in Parse only ever sees
        /// these names, which is why its default branch handles -messageid.
        /// </summary>
        private static readonly string[] ValueSwitches = { "-parent", "-session", "-sessionname", "-x", "-y", "-messageid" };

        public bool ShowPreferenceDialog { get; private set; }
        public bool ShowDeviceMenu { get; private set; }
        public bool ShowDeviceNotification { get; private set; }
        public bool ShowMessage { get; private set; }

        /// <summary>
        /// The viewer's window handle.
        /// </summary>
        public long ParentId { get; private set; }
        public uint SessionId { get; private set; }
        /// <summary>
        /// Empty rather than null when -sessionname is absent.
        /// </summary>
        public string SessionName { get; private set; } = string.Empty;
        public int X { get; private set; }
        public int Y { get; private set; }
        public int MessageId { get; private set; }

        /// <summary>
        /// Throws FormatException for an unknown switch, a missing value or a bad number.
        /// </summary>
        public static CmdLineParams Parse(string[] args)
        {
            var parameters = new CmdLineParams();
            for (int i = 0; i < args.Length; i++)
            {
                // Lowered only for matching; error messages quote the argument as the user gave
                // it.
                string name = args[i].ToLowerInvariant();
                switch (name)
                {
                    // continue skips the value handling below. Several mode flags can be set in
                    // one call; each stays true.
                    case "-preferences": parameters.ShowPreferenceDialog = true; continue;
                    case "-devicemenu": parameters.ShowDeviceMenu = true; continue;
                    case "-devicenotification": parameters.ShowDeviceNotification = true; continue;
                    case "-message": parameters.ShowMessage = true; continue;
                }

                if (Array.IndexOf(ValueSwitches, name) < 0)
                {
                    throw new FormatException("Unknown switch " + args[i]);
                }
                // For example, "-x 5 -y" fails here on -y.
                if (i + 1 >= args.Length)
                {
                    throw new FormatException("Missing value for " + args[i]);
                }
                // Advances i past the value, so a value that starts with a dash is still taken as
                // a value: "-sessionname -x" sets SessionName to "-x".
                string value = args[++i];
                switch (name)
                {
                    // Numbers use the invariant culture, so they don't depend on the user's
                    // locale; a number outside the type's range makes the parse throw
                    // OverflowException, and -session rejects negative numbers this way.
                    case "-parent": parameters.ParentId = long.Parse(value, CultureInfo.InvariantCulture); break;
                    case "-session": parameters.SessionId = uint.Parse(value, CultureInfo.InvariantCulture); break;
                    case "-sessionname": parameters.SessionName = value; break;
                    case "-x": parameters.X = int.Parse(value, CultureInfo.InvariantCulture); break;
                    case "-y": parameters.Y = int.Parse(value, CultureInfo.InvariantCulture); break;
                    default: parameters.MessageId = int.Parse(value, CultureInfo.InvariantCulture); break;
                }
            }
            return parameters;
        }
    }
}
