using System;
using System.Collections.Generic;

namespace Obrotro.RedirectionManager
{
    public enum ManagerCategory
    {
        UsbManager,
        WebCamManager,
        AudioAccessManager,
        FileAccessManager,
        TWAINAccessManager,
        InputManager,
        LocalIMEManager,
        ArtificialMonitorLayoutManager
    }

    /// <summary>
    /// Holds the managers of each session and reaches the engine through the host's callbacks.
    /// </summary>
    public class Controller
    {
        private readonly Dictionary<Tuple<uint, ManagerCategory>, RedirectionManagerBase> managers = new Dictionary<Tuple<uint, ManagerCategory>, RedirectionManagerBase>();
        private InteropCallback callbacks;
        private IntPtr hwndHost;
        private bool hostOwnsDialogs;

        /// <summary>
        /// hostOwnsDialogs: the host window owns the modal dialogs; otherwise the session's main
        /// window does.
        /// </summary>
        public void Initialize(InteropCallback callbacks, IntPtr hwndHost, bool hostOwnsDialogs)
        {
            this.callbacks = callbacks;
            this.hwndHost = hwndHost;
            this.hostOwnsDialogs = hostOwnsDialogs;
        }

        /// <summary>
        /// Adding a category the session already has keeps the existing manager.
        /// </summary>
        public void AddManager(uint sessionId, ManagerCategory category)
        {
            var key = Tuple.Create(sessionId, category);
            if (managers.ContainsKey(key))
            {
                return;
            }

            LogHelper.TraceMessage("Controller::AddManager : session {0}, {1}", sessionId, category);
            managers[key] = CreateManager(sessionId, category);
        }

        public RedirectionManagerBase GetManager(uint sessionId, ManagerCategory category)
        {
            managers.TryGetValue(Tuple.Create(sessionId, category), out RedirectionManagerBase manager);
            return manager;
        }

        /// <summary>
        /// Stops every manager, which raises its OnStopped handlers, and forgets them.
        /// </summary>
        public void RemoveAll()
        {
            foreach (RedirectionManagerBase manager in managers.Values)
            {
                manager.Stop();
            }
            managers.Clear();
        }

        /// <summary>
        /// The window that owns the session's modal dialogs.
        /// </summary>
        public IntPtr GetDialogOwner(uint sessionId)
        {
            if (hostOwnsDialogs)
            {
                return hwndHost;
            }

            var getWindow = callbacks?.Get<InteropCallback.Delegate_for_GetSessionMainWindow>(InteropCallbackFunction.GetSessionMainWindow);
            return new IntPtr(getWindow?.Invoke(sessionId) ?? 0);
        }

        /// <summary>
        /// Once the modal UI has shown, the engine's window enters modal mode; leaving ends it.
        /// </summary>
        public bool SetModalMode(uint sessionId, bool start)
        {
            if (start)
            {
                var waitForInput = callbacks?.Get<InteropCallback.Delegate_for_WaitForUIShowup>(InteropCallbackFunction.WaitForModalInput);
                if (waitForInput != null && !waitForInput(sessionId))
                {
                    return false;
                }
            }

            var modalMode = callbacks?.Get<InteropCallback.Delegate_for_StartOrEndSeamlessModalMode>(InteropCallbackFunction.SeamlessModalMode);
            return modalMode != null && modalMode(sessionId, start);
        }

        private RedirectionManagerBase CreateManager(uint sessionId, ManagerCategory category)
        {
            switch (category)
            {
                case ManagerCategory.UsbManager:
                    return new UsbManager(sessionId, callbacks);
                case ManagerCategory.WebCamManager:
                    return new WebCamManager(sessionId);
                case ManagerCategory.AudioAccessManager:
                    return new AudioAccessManager(sessionId);
                case ManagerCategory.FileAccessManager:
                    return new FileAccessManager(sessionId);
                case ManagerCategory.TWAINAccessManager:
                    return new TWAINAccessManager(sessionId);
                case ManagerCategory.InputManager:
                    return new InputManager(sessionId);
                case ManagerCategory.LocalIMEManager:
                    return new LocalIMEManager(sessionId);
                default:
                    return new ArtificialMonitorLayoutManager(sessionId);
            }
        }
    }
}
