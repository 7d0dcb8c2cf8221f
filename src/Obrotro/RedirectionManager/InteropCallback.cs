/*
 * Keeps the engine functions the host supplies, one delegate per InteropCallbackFunction, and
 * hands each back typed to the Controller, which treats a missing one as null and checks before
 * calling.
 */
using System;
using System.Collections.Generic;

namespace Obrotro.RedirectionManager
{
    public enum InteropCallbackFunction
    {
        GetGlobalChannelNumber,
        CreateChannelComms,
        WaitForModalInput,
        SeamlessModalMode,
        GetSessionMainWindow
    }

    /// <summary>
    /// The engine functions the host hands to the controller, one delegate per function.
    /// </summary>
    public class InteropCallback
    {
        public delegate int Delegate_for_GetGlobalChannelNumber(uint sessionUniqueId, string channelName);
        public delegate bool Delegate_for_CreateChannelComms(uint sessionUniqueId, string channelName, string pipeName);
        public delegate bool Delegate_for_WaitForUIShowup(uint sessionUniqueId);
        public delegate bool Delegate_for_StartOrEndSeamlessModalMode(uint sessionUniqueId, bool start);
        /// <summary>
        /// The window handle comes back as a long; Controller wraps it in an IntPtr and uses 0 when
        /// no such callback is registered.
        /// </summary>
        public delegate long Delegate_for_GetSessionMainWindow(uint sessionUniqueId);

        private readonly Dictionary<InteropCallbackFunction, Delegate> callbacks = new Dictionary<InteropCallbackFunction, Delegate>();

        public void RegisterCallback(InteropCallbackFunction function, Delegate callback)
        {
            // Registering a function again replaces the earlier delegate; the delegate must be of
            // the matching Delegate_for_ type, or the cast in Get throws InvalidCastException.
            callbacks[function] = callback;
        }

        /// <summary>
        /// The delegate registered for the function, or null when none is.
        /// </summary>
        internal T Get<T>(InteropCallbackFunction function) where T : Delegate
        {
            return callbacks.TryGetValue(function, out Delegate callback) ? (T)callback : null;
        }
    }
}
