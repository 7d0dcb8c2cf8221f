#pragma warning disable 1591 // sharing the API to the world to see

using System;
using System.Runtime.InteropServices;
using Obrotro.RedirectionManager.COM;


namespace Obrotro.RedirectionManager.COM
{    
    /// <summary>
    /// Explicit GUID keeps the COM type identity stable across rebuilds; changing it breaks clients
    /// registered against this value.
    /// </summary>
    [ComVisible(true), Guid("282756C7-7342-43BE-A109-05B9B3771143")]
    public enum SettingsCallbackFunction
    {
        /// <summary>
        /// Get is value zero, Set is one; COM clients pass these integers, so keep the order.
        /// </summary>
        Get,
        Set
    }   

    // Display Settings exposed data structure 
    [ComVisible(true), Guid("DAE7D2C5-2E95-4806-B1EB-1CF4B8BAE483")]
    public struct DisplaySettingsData
    {
        public DisplayMode displayMode;
    }

    [ComVisible(true), Guid("58321056-f662-4f07-8b79-a1d3f899a576")]
    public enum ManagerEventHandler
    {
        OnStatusChanged,
        OnStopped
    }

    /// <summary>
    /// Dual interface lets clients call through IDispatch or the vtable, so member order and
    /// signatures must not change once published.
    /// </summary>
    [ComVisible(true), Guid("7708861B-B2D7-49B3-B118-1A296FD297F0"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IUsbInsertNotification : IDisposable
    {
        void Initialize(int sessionID, IUsbManager usbManager, IntPtr ptrAppReceiverInstance);
        bool ShowInsertNotification();
    }


}

#pragma warning restore 1591
