using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Obrotro.DesktopViewer.PrefUI;
using Obrotro.RedirectionManager;
using Xunit;
using AppContext = Obrotro.DesktopViewer.PrefUI.AppContext;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PrefUI.Tests
{
    /// <summary>
    /// Helpers. All UI work runs on one thread, the process's first UI thread, as in the program:
    /// Mono delivers the quit message of Application.Exit to that thread's message loop.
    /// </summary>
    static class TestSupport
    {
        private static readonly BlockingCollection<Action> uiWork = new BlockingCollection<Action>();

        static TestSupport()
        {
            var thread = new Thread(() =>
            {
                foreach (Action work in uiWork.GetConsumingEnumerable())
                {
                    work();
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void OnUiThread(Action action)
        {
            Exception failure = null;
            var done = new ManualResetEventSlim();
            uiWork.Add(() =>
            {
                try { action(); }
                catch (Exception e) { failure = e; }
                done.Set();
            });
            Assert.True(done.Wait(TimeSpan.FromSeconds(60)), "The UI work did not finish.");
            if (failure != null)
            {
                throw new Exception("UI work failed", failure);
            }
        }

        /// <summary>
        /// Calls act with the first visible form of type T, from within whatever message loop
        /// runs on this thread, until act returns true.
        /// </summary>
        public static void WhenOpen<T>(Func<T, bool> act) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null && act(form))
                {
                    timer.Stop();
                }
            };
            timer.Start();
        }

        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        /// <summary>
        /// Points the engine stand-in at a new device list file with the given lines.
        /// </summary>
        public static string UseDevices(params string[] lines)
        {
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, lines);
            Environment.SetEnvironmentVariable("PREFUI_USB_DEVICES", path);
            return path;
        }

        public static AppContext Start(params string[] args)
        {
            return new AppContext(CmdLineParams.Parse(args));
        }

        public static Controller ControllerOf(AppContext context)
        {
            return Get<Controller>(context, "_controller");
        }

        public static UsbManager ActiveUsbManager(Controller controller, uint session)
        {
            var usbManager = (UsbManager)controller.GetManager(session, ManagerCategory.UsbManager);
            for (int i = 0; i < 100 && !usbManager.IsActive(); i++)
            {
                Thread.Sleep(50);
            }
            Assert.True(usbManager.IsActive());
            return usbManager;
        }
    }
}
