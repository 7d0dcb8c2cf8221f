/*
 * Declares the COM-visible contract of the redirection manager: enums, plain data structs and dual
 * interfaces that unmanaged callers reach through their fixed GUIDs. Flash settings travel as a
 * FlashSettingsData value, read and written whole through IFlashSettings, which IFlashManager
 * hands out and takes back. A USB insert notification receives a session number, an IUsbManager
 * and a raw pointer through Initialize.
 */
#pragma warning disable 1591 // sharing the API to the world to see

using System;
using System.Runtime.InteropServices;
using Obrotro.RedirectionManager.COM;


namespace Obrotro.RedirectionManager.COM
{    
    [ComVisible(true), Guid("282756C7-7342-43BE-A109-05B9B3771143")]
    public enum SettingsCallbackFunction
    {
        Get,
        Set,
        /// <summary>
        /// Load and Save are aliases, not new values: Load equals Get (0) and Save equals Set (1),
        /// so a caller that receives 0 cannot tell Get from Load.
        /// </summary>
        Load = Get,
        Save = Set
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

    [ComVisible(true), Guid("7708861B-B2D7-49B3-B118-1A296FD297F0"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IUsbInsertNotification : IDisposable
    {
        void Initialize(int sessionID, IUsbManager usbManager, IntPtr ptrAppReceiverInstance);
        bool ShowInsertNotification();
    }

    /// <summary>
    /// DisplayMode declares no named values, so DisplaySettingsData.displayMode defaults to 0
    /// unless an integer is cast in.
    /// </summary>
    [ComVisible(true), Guid("3B1F6C52-8E0A-4C57-9D0B-6A2E41F7C9D3")]
    public enum DisplayMode
    {
    }

    [ComVisible(true), Guid("C4E2A9B7-51D3-4F08-8B6E-2D7F93A0E145"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IUsbManager
    {
        bool IsActive();
    }

    [ComVisible(true), Guid("8F3D2B61-07A4-4E9C-B25F-C1E6D84A7F20")]
    public enum FlashFeatureState
    {
        Off,
        On,
        /// <summary>
        /// Implicit numbering gives Off 0, On 1 and Prompt 2, the integers COM clients exchange.
        /// </summary>
        Prompt
    }

    [ComVisible(true), Guid("5A7C1E94-D2B3-4F6A-9E08-B4C3F17D2A56")]
    public struct FlashSettingsData
    {
        public FlashFeatureState FeatureState;
        public bool FeatureStateReadOnly;
        public string DownloadURL;
        public string LearnMoreURL;
    }

    [ComVisible(true), Guid("E19B4D7C-6A2F-4C83-A5D1-37F0B8E2C64A"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFlashSettings
    {
        FlashSettingsData Get();
        void Set(FlashSettingsData data);
    }

    [ComVisible(true), Guid("72D5F0A3-B84E-4D19-8C6B-E0A95C3D1F87"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFlashManager
    {
        IFlashSettings RetrieveSettings();
        void StoreSettings(IFlashSettings settings);
    }


}

#pragma warning restore 1591
