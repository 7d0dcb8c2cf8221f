/*
 * Parses the command line and runs the application context on an STA thread, returning 0 when the
 * run ends.
 */
using System;
using System.Windows.Forms;

namespace Obrotro.DesktopViewer.PrefUI
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            CmdLineParams parameters;
            try
            {
                parameters = CmdLineParams.Parse(args);
            }
            catch (Exception e) when (e is FormatException || e is OverflowException)
            {
                // Only format and overflow errors are caught; they print the message and the usage
                // text and exit with code 2.
                Console.Error.WriteLine(e.Message);
                Console.Error.Write(CmdLineParams.Usage);
                return 2;
            }

            Application.EnableVisualStyles();
            using (var context = new AppContext(parameters))
            {
                context.Run();
            }
            return 0;
        }
    }
}
