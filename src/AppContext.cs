/*
 * Runs this helper process in one of four modes chosen by command-line flags: preferences dialog,
 * device menu, device-insert notification, or message box. The constructor initializes the native
 * CCM layer and, for the dialog and menu modes, builds a Controller wired to interop callbacks and
 * redirection managers. Run then shows the UI for the same mode, because Initialize and Run test
 * the flags in the same order. The notification and message modes read their input from standard
 * input and report back through standard output or the process exit code. Dispose removes the
 * managers and uninitializes CCM, but only if CCM came up.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using Obrotro.DesktopViewer.PrefUI.Native;
using Obrotro.Diagnostics.Tracing;
using Obrotro.RedirectionManager;
using Obrotro.RedirectionManager.COM;


namespace Obrotro.DesktopViewer.PrefUI
{
    /// <summary>
    /// Owns the CCM session for the life of the object, so it must be constructed before Run and
    /// disposed after it.
    /// </summary>
    class AppContext : IDisposable
    {
        #region Member Variables

        /// <summary>
        /// Decides the mode, session id, host window, menu position and message id. It is read both
        /// during construction and in Run.
        /// </summary>
        private readonly CmdLineParams _parameters;
        private bool disposedValue;
        /// <summary>
        /// Copied from _initialized_CCM at the end of Initialize. Every Show method returns at once
        /// while it is false.
        /// </summary>
        private bool _initialized = false;
        /// <summary>
        /// Gates both the creation of the controller and the CCMUninitialize call in Dispose.
        /// </summary>
        private bool _initialized_CCM = false;

        /// <summary>
        /// Created only by InitializeController, together with the controller; it holds the
        /// delegates the controller calls back into.
        /// </summary>
        private InteropCallback _callbacks = null;
        /// <summary>
        /// Stays null in the notification and message modes, or when CCM failed. Every method that
        /// needs it checks for null first.
        /// </summary>
        private Controller _controller = null;

        #endregion

        #region Lifecycle

        public AppContext(CmdLineParams parameters)
        {
            _parameters = parameters;

            // All native setup happens during construction, so Run can be called directly
            // afterwards.
            Initialize();
        }
        ~AppContext()
        {
            // Even on the finalizer path, RemoveAll and CCMUninitialize still run, because they
            // sit outside the disposing branch.
            Dispose(false);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Dispose managed objects.
                }

                // Managers are removed before CCM is uninitialized, which reverses the order of
                // setup.
                _controller?.RemoveAll();

                // CCM is only uninitialized when InitializeCcm succeeded, so a failed start skips
                // this step.
                if (_initialized_CCM)
                {
                    CCMResult result = NativeMethods.CCMUninitialize();
                    if (result != CCMResult.CCM_OK)
                    {
                    }
                }

                // Makes any further Dispose call, whether explicit or from the finalizer, a no-op.
                disposedValue = true;
            }
        }
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// If several flags are set, the preference dialog wins, then the device menu. The
        /// preference dialog loads every manager, the menu loads only USB, and the notification and
        /// message modes need CCM alone.
        /// </summary>
        private void Initialize()
        {
            if (_parameters.ShowPreferenceDialog)
            {
                InitializeCcm();
                InitializeController();
                InitializeAllManagers();
            }
            else if (_parameters.ShowDeviceMenu)
            {
                InitializeCcm();
                InitializeController();
                InitializeDevicesManager();
            }
            else if (_parameters.ShowDeviceNotification || _parameters.ShowMessage)
            {
                // For the device notification dialog or the message dialog, only CCM is required
                // to access the CDF environment. I.e. all the static SE_ methods.
                InitializeCcm();
            }

            // Set only when CCM is initialized, so without it Run shows nothing; no mode flag
            // leaves it unset too, and Run does nothing.
            _initialized = _initialized_CCM;
        }
        /// <summary>
        /// Runs CCMInitialize on a thread-pool task and blocks on Wait, so the constructor still
        /// returns only after the call finishes. The captured result is written before Wait
        /// returns, and an exception inside the task surfaces from Wait as an AggregateException.
        /// </summary>
        private void InitializeCcm()
        {
            CCMResult result = CCMResult.CCM_OK;
            Task initialized = Task.Run(() =>
            {
                TraceModule<MyTraceModuleInstaller>.TraceInformation("CCM initialization started.");
                result = NativeMethods.CCMInitialize("PrefUI.App");
            });
            initialized.Wait();
            if (result != CCMResult.CCM_OK)
            {
                TraceModule<MyTraceModuleInstaller>.TraceError("CCM initialization failed.");
                // Application.Exit does not stop this constructor: _initialized_CCM stays false,
                // so no controller is made, Run shows nothing and uninitialize is skipped.
                Application.Exit();
            }
            else
            {
                _initialized_CCM = true;
                TraceModule<MyTraceModuleInstaller>.TraceInformation("CCM initialized successfully.");
            }
        }
        /// <summary>
        /// Returns without doing anything when CCM is down. The five callbacks must be registered
        /// before Controller.Initialize receives the callback object.
        /// </summary>
        private void InitializeController()
        {
            if (!_initialized_CCM)
                return;

            _callbacks = new InteropCallback();
            _callbacks.RegisterCallback(InteropCallbackFunction.GetGlobalChannelNumber, new InteropCallback.Delegate_for_GetGlobalChannelNumber(this.GetGlobalChannelNumber));
            _callbacks.RegisterCallback(InteropCallbackFunction.CreateChannelComms, new InteropCallback.Delegate_for_CreateChannelComms(this.CreateChannelComms));
            _callbacks.RegisterCallback(InteropCallbackFunction.WaitForModalInput, new InteropCallback.Delegate_for_WaitForUIShowup(this.WaitForUIShowup));
            _callbacks.RegisterCallback(InteropCallbackFunction.SeamlessModalMode, new InteropCallback.Delegate_for_StartOrEndSeamlessModalMode(this.StartOrEndSeamlessModalMode));
            _callbacks.RegisterCallback(InteropCallbackFunction.GetSessionMainWindow, new InteropCallback.Delegate_for_GetSessionMainWindow(this.GetSessionMainWindow));
            _controller = new Controller();
            // ParentId is the numeric handle of the host window that the controller attaches to.
            IntPtr hwndHost = new IntPtr(_parameters.ParentId);
            _controller.Initialize(_callbacks, hwndHost, false);
            TraceModule<MyTraceModuleInstaller>.TraceInformation("Controller initialized successfully.");
        }
        /// <summary>
        /// Adds USB first and then the remaining managers in a fixed order. The audio, file and
        /// TWAIN managers get Load and Save callbacks that read and write the matching CCM security
        /// option.
        /// </summary>
        private void InitializeAllManagers()
        {
            if (_controller == null)
                return;

            InitializeDevicesManager();

            TraceModule<MyTraceModuleInstaller>.TraceInformation("Adding Webcam manager.");
            _controller.AddManager(_parameters.SessionId, ManagerCategory.WebCamManager);

            TraceModule<MyTraceModuleInstaller>.TraceInformation("Adding Audio Access manager.");
            _controller.AddManager(_parameters.SessionId, ManagerCategory.AudioAccessManager);
            var audio = (AudioAccessManager)_controller.GetManager(_parameters.SessionId, ManagerCategory.AudioAccessManager);
            // The null-conditional calls skip registration if GetManager returned no manager of
            // this type.
            audio?.RegisterCallback(SettingsCallbackFunction.Load, new AudioAccessManager.Delegate_for_RetrieveSettings(OnLoadSettings_AudioAccess));
            audio?.RegisterCallback(SettingsCallbackFunction.Save, new AudioAccessManager.Delegate_for_StoreSettings(OnSaveSettings_AudioAccess));

            TraceModule<MyTraceModuleInstaller>.TraceInformation("Adding File Access manager.");
            _controller.AddManager(_parameters.SessionId, ManagerCategory.FileAccessManager);
            var fileAccess = (FileAccessManager)_controller.GetManager(_parameters.SessionId, ManagerCategory.FileAccessManager);
            fileAccess?.RegisterCallback(SettingsCallbackFunction.Load, new FileAccessManager.Delegate_for_RetrieveSettings(OnLoadSettings_FileAccess));
            fileAccess?.RegisterCallback(SettingsCallbackFunction.Save, new FileAccessManager.Delegate_for_StoreSettings(OnSaveSettings_FileAccess));

            TraceModule<MyTraceModuleInstaller>.TraceInformation("Adding TWAIN Access manager.");
            _controller.AddManager(_parameters.SessionId, ManagerCategory.TWAINAccessManager);
            var twainAccess = (TWAINAccessManager)_controller.GetManager(_parameters.SessionId, ManagerCategory.TWAINAccessManager);
            twainAccess?.RegisterCallback(SettingsCallbackFunction.Load, new TWAINAccessManager.Delegate_for_RetrieveSettings(OnLoadSettings_TwainAccess));
            twainAccess?.RegisterCallback(SettingsCallbackFunction.Save, new TWAINAccessManager.Delegate_for_StoreSettings(OnSaveSettings_TwainAccess));

            TraceModule<MyTraceModuleInstaller>.TraceInformation("Adding Input manager.");
            _controller.AddManager(_parameters.SessionId, ManagerCategory.InputManager);

            TraceModule<MyTraceModuleInstaller>.TraceInformation("Adding Artificial Monitor Layout manager.");
            _controller.AddManager(_parameters.SessionId, ManagerCategory.ArtificialMonitorLayoutManager);

            TraceModule<MyTraceModuleInstaller>.TraceInformation("Adding Local IME manager.");
            _controller.AddManager(_parameters.SessionId, ManagerCategory.LocalIMEManager);
            var localIme = (LocalIMEManager)_controller.GetManager(_parameters.SessionId, ManagerCategory.LocalIMEManager);
            localIme.RegisterEventHandler(ManagerEventHandler.OnStatusChanged, new RedirectionManagerBase.Delegate_for_OnStatusChanged(this.OnStatusChanged_LocalIme));
            localIme.RegisterEventHandler(ManagerEventHandler.OnStopped, new RedirectionManagerBase.Delegate_for_OnStopped(this.OnStopped_LocalIme));
        }
        /// <summary>
        /// Shared by the preference and menu modes. The handlers it registers have empty bodies.
        /// </summary>
        private void InitializeDevicesManager()
        {
            if (_controller == null)
                return;

            TraceModule<MyTraceModuleInstaller>.TraceInformation("Adding USB manager.");
            _controller.AddManager(_parameters.SessionId, ManagerCategory.UsbManager);
            var usbManager = (UsbManager)_controller.GetManager(_parameters.SessionId, ManagerCategory.UsbManager);
            usbManager?.RegisterEventHandler(ManagerEventHandler.OnStatusChanged, new RedirectionManagerBase.Delegate_for_OnStatusChanged(this.OnStatusChanged_Usb));
            usbManager?.RegisterEventHandler(ManagerEventHandler.OnStopped, new RedirectionManagerBase.Delegate_for_OnStopped(this.OnStopped_Usb));
        }
        #endregion

        #region Run

        /// <summary>
        /// Tests the flags in the same order as Initialize, so it shows the UI that construction
        /// prepared. With no flag set, it does nothing.
        /// </summary>
        public void Run()
        {
            if (_parameters.ShowPreferenceDialog)
            {
                ShowPreferencesDialog();
            }
            else if (_parameters.ShowDeviceMenu)
            {
                ShowDeviceMenu();
            }
            else if (_parameters.ShowDeviceNotification)
            {
                ShowDeviceNotification();
            }
            else if (_parameters.ShowMessage)
            {
                ShowMessage();
            }
        }
        /// <summary>
        /// Shows the USB device menu as a context menu at the X and Y given on the command line,
        /// then runs a message loop with no main form.
        /// </summary>
        void ShowDeviceMenu()
        {
            if (!_initialized)
                return;

            if (_controller == null)
                return;

            int x = _parameters.X;
            int y = _parameters.Y;

            DeviceMenu menu = new DeviceMenu();

            UsbManager usbManager = (UsbManager)_controller.GetManager(_parameters.SessionId, ManagerCategory.UsbManager);

            // Polls at most 100 times, 50 ms apart, giving up after about 5 seconds. The menu is
            // initialized whether or not the manager became active.
            for (int i = 0; i < 100 && !usbManager.IsActive(); i++)
            {
                Thread.Sleep(50);
            }

            menu.Initialize(_parameters.SessionId, usbManager);
            menu.RegisterEventHandler(new DeviceMenu.Delegate_for_OnManageButtonClicked(this.OnManageDevicesClicked));
            // The menu can only be reparented under the host window once its native handle exists,
            // so that step and the scaling wait for HandleCreated.
            menu.HandleCreated += (sender, e) =>
            {
                TraceModule<MyTraceModuleInstaller>.TraceInformation("Handle created for the menu.");
                IntPtr hwndParent = new IntPtr(_parameters.ParentId);
                NativeMethods.SetParent(menu.Handle, hwndParent);
                menu.PerformCustomScale();
            };
            // Closing the menu ends the message loop unless the menu sets
            // ProhibitApplicationClose.
            menu.Closed += (sender, e) =>
            {
                TraceModule<MyTraceModuleInstaller>.TraceInformation("Menu was closed.");
                if (!menu.ProhibitApplicationClose)
                {
                    TraceModule<MyTraceModuleInstaller>.TraceInformation("Exiting application.");
                    Application.Exit();
                }
            };
            TraceModule<MyTraceModuleInstaller>.TraceInformation("Showing menu at location = ({0},{1})", x, y);
            menu.CtxShow(x, y);

            // Application.Run without a form returns only when Application.Exit is called, either
            // from the Closed handler or from OnManageDevicesClicked.
            Application.Run();
        }
        /// <summary>
        /// Places the dialog using the host window's rectangle, passed as left, top, right and
        /// bottom. The GetWindowRect result is not checked.
        /// </summary>
        void ShowPreferencesDialog()
        {
            if (!_initialized)
                return;

            if (_controller == null)
                return;

            PreferencesDialog dlg = new PreferencesDialog();
            dlg.Initialize(_parameters.SessionId, _parameters.SessionName, _controller);

            IntPtr hwndParent = new IntPtr(_parameters.ParentId);

            RECT rcParent;
            NativeMethods.GetWindowRect(hwndParent, out rcParent);
            dlg.CtxShowDialog(rcParent.Left, rcParent.Top, rcParent.Right, rcParent.Bottom);
        }
        /// <summary>
        /// The message loop runs until OnDeviceNotificationClicked calls Application.Exit. The
        /// receiver is unregistered only after the loop returns.
        /// </summary>
        void ShowDeviceNotification()
        {
            if (!_initialized)
                return;

            AppReceiver.OnNotificationClickedDelegate callback = new AppReceiver.OnNotificationClickedDelegate(OnDeviceNotificationClicked);
            AppReceiver.ShowDeviceNotification(callback);

            Application.Run();
            AppReceiver.UnRegister();
        }

        /// <summary>
        /// Shows a message box owned by the session engine's main window and ends the process with
        /// the pressed button as exit code, for example 1 for OK or 6 for Yes. If the window lookup
        /// fails, or no values arrive, it returns without showing anything.
        /// </summary>
        void ShowMessage()
        {
            if (!_initialized)
                return;

            var result = NativeMethods.CCMWindowSE_GetEngineMainWindow(_parameters.SessionId, out var mainHWND);
            if (result != CCMResult.CCM_OK)
                return;

            List<object> args = new List<object>();
            Task parser = Task.Run(() =>
            {
                // A closed standard input becomes an empty string. The outer pattern then fails,
                // args stays empty, and the method returns below.
                string input = Console.ReadLine() ?? string.Empty;
                TraceModule<MyTraceModuleInstaller>.TraceInformation("Parsing message information: {0}", input);
                // The whole line must be one brace-wrapped object, for example {"a":"x"}. Text
                // before the opening brace or after the closing one makes the match fail.
                const string pattern = @"^\s*{\s*(?<args>.*)\s*}\s*$";
                // A match that runs past the one-second timeout throws inside the task and reaches
                // the caller through parser.Wait.
                Match match = Regex.Match(input, pattern, RegexOptions.Compiled, TimeSpan.FromSeconds(1));
                if (match.Success)
                {
                    string argsText = match.Groups["args"].Value;
                    // Each name: value pair is read whole, so {"a":"x","b":"y"} gives values x and y,
                    // and a comma or colon inside a quoted value stays in it. Only values are kept,
                    // in order; a trailing token without a value is dropped.
                    const string pairPattern = @"\s*(?<name>""[^""]*""|[^:,]*):\s*(?<value>""[^""]*""|[^,]*),?";
                    foreach (Match pair in Regex.Matches(argsText, pairPattern, RegexOptions.Compiled, TimeSpan.FromSeconds(1)))
                    {
                        string name = pair.Groups["name"].Value.Trim().Trim('"');
                        string value = pair.Groups["value"].Value.Trim().Trim('"');
                        TraceModule<MyTraceModuleInstaller>.TraceInformation("    name: {0}, value: {1}", name, value);
                        args.Add(value);
                    }
                }
            });
            parser.Wait();

            // Without values, no box is shown and Run returns normally instead of calling
            // Environment.Exit.
            if (args.Count == 0)
            {
                TraceModule<MyTraceModuleInstaller>.TraceError("No additional arguments were passed for the message");
                return;
            }

            Win32WindowHandle window = new Win32WindowHandle((IntPtr)mainHWND);

            // The same MessageId chooses the text, caption and buttons. The parsed values are
            // passed in the order they arrived.
            string message = MessageBoxHelper.GetText((MessageBoxType)_parameters.MessageId, args.ToArray());
            string caption = MessageBoxHelper.GetCaption((MessageBoxType)_parameters.MessageId);
            MessageBoxButtons buttons = MessageBoxHelper.GetButtons((MessageBoxType)_parameters.MessageId);

            DialogResult pressed = MessageBox.Show(window, message, caption, buttons);

            // Ends the process here, so Run never returns in this mode.
            Environment.Exit((int)pressed);
        }
        /// <summary>
        /// Callback from AppReceiver. An unclicked notification just ends the message loop. A click
        /// reads one device per line from standard input into DeviceList and shows the insert
        /// dialog. The parser task is not awaited, so lines are read and added on a worker thread
        /// while the dialog is created and shown.
        /// </summary>
        void OnDeviceNotificationClicked(IntPtr handle, bool clicked)
        {
            if (!clicked)
            {
                TraceModule<MyTraceModuleInstaller>.TraceInformation("Device notification was not clicked.");
                Application.Exit();
                return;
            }

            var DeviceList = new ObservableCollection<DeviceDialogItem>();

            var parser = Task.Run(() =>
            {
                while (true)
                {
                    string input = Console.ReadLine();
                    if (input == null)
                        break;
                    TraceModule<MyTraceModuleInstaller>.TraceInformation("Parsing device information: {0}", input);

                    // Expects one object per line, such as {"id": 3, "name": "Cam", "ischecked":
                    // true}, which gives the id "3", the name Cam and the flag "true". The "[" and
                    // "]" lines do not match and add nothing.
                    const string pattern = @"^\s*{\s*""id""\s*:\s*(?<id>.+)\s*,\s*""name""\s*:\s*""(?<name>.+)""\s*,\s*""ischecked""\s*:\s*(?<ischecked>.+)\s*},?\s*$";
                    Match match = Regex.Match(input, pattern, RegexOptions.Compiled, TimeSpan.FromSeconds(1));
                    if (match.Success)
                    {
                        var item = new DeviceDialogItem();
                        item.Name = match.Groups["name"].Value;
                        TraceModule<MyTraceModuleInstaller>.TraceInformation("    Parsed Name={0}", item.Name);

                        string idText = match.Groups["id"].Value;
                        // An id or flag that fails to parse drops the whole line. A quoted id such
                        // as "3" fails int.TryParse, so that device is skipped.
                        if (!int.TryParse(idText, out int id))
                            continue;

                        item.Id = id;
                        TraceModule<MyTraceModuleInstaller>.TraceInformation("    Parsed Id={0}", item.Id);

                        string isCheckedText = match.Groups["ischecked"].Value;
                        if (!bool.TryParse(isCheckedText, out bool ischecked))
                            continue;

                        item.IsChecked = ischecked;
                        TraceModule<MyTraceModuleInstaller>.TraceInformation("    Parsed IsChecked={0}", item.IsChecked);

                        DeviceList.Add(item);
                    }

                    // The loop ends on a line ending in "]", or when the parent closes stdin.
                    if (input.EndsWith("]", StringComparison.Ordinal))
                        break;
                }
            });

            // The dialog is shown with no owner window and works on the same DeviceList the parser
            // fills.
            UsbInsertDialog dlg = new UsbInsertDialog();
            var result = dlg.ShowInsertDialog(null, DeviceList);
            TraceModule<MyTraceModuleInstaller>.TraceInformation("User selected to {0}.", result ? "connect or remove devices" : "cancel the dialog");
            if (result)
            {
                // Writes only the id and flag of each device, both in quotes, unlike the input.
                // Two devices with ids 3 and 5 give [, then {"id" : "3", "ischecked" : "true"},,
                // then {"id" : "5", "ischecked" : "false"}, then ].
                StringBuilder builder = new StringBuilder();
                builder.AppendLine("[");
                for (int i = 0; i < DeviceList.Count; i++)
                {
                    DeviceDialogItem item = DeviceList[i];
                    builder.Append("{\"id\" : \"");
                    builder.Append(item.Id);
                    builder.Append("\", \"ischecked\" : \"");
                    builder.Append(item.IsChecked ? "true" : "false");
                    builder.AppendLine(i < DeviceList.Count - 1 ? "\"}," : "\"}");
                }
                builder.AppendLine("]");
                TraceModule<MyTraceModuleInstaller>.TraceInformation(builder.ToString());
                // The list goes to standard output only when the user confirmed. A cancel writes
                // nothing.
                Console.Write(builder.ToString());
            }

            Application.Exit();
        }
        /// <summary>
        /// Called from the device menu. It ignores sessionID, opens the preference dialog for
        /// _parameters.SessionId, and ends the message loop once that call returns.
        /// </summary>
        void OnManageDevicesClicked(uint sessionID)
        {
            ShowPreferencesDialog();
            Application.Exit();
        }

        /// <summary>
        /// Returns default AccessSettings when the CCM read fails. Otherwise the raw option value
        /// is cast to int and stored as the absolute value.
        /// </summary>
        private AccessSettings OnLoadSettings(uint sessionUniqueId, CCMSecurityOption securityType)
        {
            var settings = new AccessSettings();
            var result = NativeMethods.CCMPrivateSE_GetSecuritySettings(sessionUniqueId, securityType, out var param);
            if (result == CCMResult.CCM_OK)
            {
                settings.SetAbsoluteValue((int)param);
            }

            return settings;
        }
        /// <summary>
        /// These manager event handlers are registered but have empty bodies.
        /// </summary>
        private void OnStopped_LocalIme(uint sessionUniqueId)
        {
        }

        private void OnStatusChanged_LocalIme(uint sessionUniqueId)
        {
        }

        /// <summary>
        /// Returns true only when CCM accepts the new TWAIN setting value. The file and audio
        /// savers below follow the same pattern.
        /// </summary>
        private bool OnSaveSettings_TwainAccess(uint sessionUniqueId, AccessSettings settings)
        {
            var result = NativeMethods.CCMPrivateSE_SetSecuritySettings(sessionUniqueId, CCMSecurityOption.TWNAccess, settings.GetAbsoluteValue());
            return (result == CCMResult.CCM_OK);
        }
        private AccessSettings OnLoadSettings_TwainAccess(uint sessionUniqueId)
        {
            return OnLoadSettings(sessionUniqueId, CCMSecurityOption.TWNAccess);
        }
        private bool OnSaveSettings_FileAccess(uint sessionUniqueId, AccessSettings settings)
        {
            var result = NativeMethods.CCMPrivateSE_SetSecuritySettings(sessionUniqueId, CCMSecurityOption.FileAccess, settings.GetAbsoluteValue());
            return (result == CCMResult.CCM_OK);
        }
        private AccessSettings OnLoadSettings_FileAccess(uint sessionUniqueId)
        {
            return OnLoadSettings(sessionUniqueId, CCMSecurityOption.FileAccess);
        }
        private bool OnSaveSettings_AudioAccess(uint sessionUniqueId, AccessSettings settings)
        {
            var result = NativeMethods.CCMPrivateSE_SetSecuritySettings(sessionUniqueId, CCMSecurityOption.AudioAccess, settings.GetAbsoluteValue());
            return (result == CCMResult.CCM_OK);
        }
        private AccessSettings OnLoadSettings_AudioAccess(uint sessionUniqueId)
        {
            return OnLoadSettings(sessionUniqueId, CCMSecurityOption.AudioAccess);
        }
        private void OnStatusChanged_Usb(uint sessionUniqueId)
        {
        }
        private void OnStopped_Usb(uint sessionUniqueId)
        {
        }

        /// <summary>
        /// Reports success at once without waiting for anything.
        /// </summary>
        bool WaitForUIShowup(uint sessionUniqueId)
        {
            return true;
        }
        /// <summary>
        /// Posts the enter or exit command to the session engine, chosen by start, and returns true
        /// only if the post succeeded.
        /// </summary>
        bool StartOrEndSeamlessModalMode(uint sessionUniqueId, bool start)
        {
            const uint engineMsg = 0x501;   // WM_PRIVATE_CCM_SE+1;    // Message identifier for internal window message on CCM engine
            PrivateMessage command = start ? PrivateMessage.EnterModalWindowMode : PrivateMessage.ExitModalWindowMode;
            var result = NativeMethods.CCMPrivateSE_PostMessage(sessionUniqueId, engineMsg, (uint)command, 0, false);
            return (result == CCMResult.CCM_OK);
        }
        /// <summary>
        /// Returns 0 on failure, so callers see 0 as no window.
        /// </summary>
        long GetSessionMainWindow(uint sessionUniqueId)
        {
            var result = NativeMethods.CCMWindowSE_GetEngineMainWindow(sessionUniqueId, out var hwnd);
            return (result == CCMResult.CCM_OK) ? hwnd : 0;
        }

        /// <summary>
        /// Returns 0 when the lookup fails, so 0 doubles as the failure value.
        /// </summary>
        int GetGlobalChannelNumber(uint sessionUniqueId, string channelName)
        {
            var result = NativeMethods.CCMVCSE_GetGlobalChannelNumber(sessionUniqueId, channelName, out var channelId);
            return (result == CCMResult.CCM_OK) ? (int)channelId : 0;
        }
        /// <summary>
        /// True only when the call succeeds and it also returns a non-zero pipe handle.
        /// </summary>
        bool CreateChannelComms(uint sessionUniqueId, string channelName, string pipeName)
        {
            var result = NativeMethods.CCMVCSE_CreateChannelPipe(sessionUniqueId, channelName, pipeName, out var pipeHandle);
            return (result == CCMResult.CCM_OK) && (pipeHandle != 0);
        }

        #endregion
    }
}
