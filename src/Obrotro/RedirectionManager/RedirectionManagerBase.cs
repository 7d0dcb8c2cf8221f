using System;
using Obrotro.RedirectionManager.COM;

namespace Obrotro.RedirectionManager
{
    /// <summary>
    /// A manager of one session; it keeps the handlers registered for its events and raises them.
    /// </summary>
    public abstract class RedirectionManagerBase
    {
        public delegate void Delegate_for_OnStatusChanged(uint sessionUniqueId);
        public delegate void Delegate_for_OnStopped(uint sessionUniqueId);

        private Delegate_for_OnStatusChanged statusChanged;
        private Delegate_for_OnStopped stopped;

        protected RedirectionManagerBase(uint sessionId)
        {
            SessionId = sessionId;
        }

        public uint SessionId { get; }

        public void RegisterEventHandler(ManagerEventHandler handler, Delegate callback)
        {
            if (handler == ManagerEventHandler.OnStatusChanged)
            {
                statusChanged += (Delegate_for_OnStatusChanged)callback;
            }
            else
            {
                stopped += (Delegate_for_OnStopped)callback;
            }
        }

        protected void OnStatusChanged()
        {
            statusChanged?.Invoke(SessionId);
        }

        protected void OnStopped()
        {
            stopped?.Invoke(SessionId);
        }

        /// <summary>
        /// Called when the controller removes the manager.
        /// </summary>
        internal virtual void Stop()
        {
            OnStopped();
        }
    }
}
