/*
 * Reads and writes the local IME mode through SettingsFile under one fixed name, and announces
 * each write to the manager's listeners.
 */
namespace Obrotro.RedirectionManager
{
    public enum LocalIMEMode
    {
        LocalIMEOff,
        LocalIMEBuffered,
        LocalIMESeamless
    }

    public struct LocalIMESettingsData
    {
        public LocalIMEMode IMEMode;
    }

    public class LocalIMESettings : ManagerSettings<LocalIMESettingsData>
    {
        public LocalIMESettings(LocalIMESettingsData data) : base(data)
        {
        }
    }

    /// <summary>
    /// Keeps the local IME mode; with nothing stored the local IME is off.
    /// </summary>
    public class LocalIMEManager : RedirectionManagerBase
    {
        private const string FileName = "LocalIMESettings";

        public LocalIMEManager(uint sessionId) : base(sessionId)
        {
        }

        public LocalIMESettings RetrieveSettings()
        {
            // LocalIMEOff is also the enum's zero value, so a default struct agrees with this
            // fallback.
            return new LocalIMESettings(SettingsFile.Load(FileName, new LocalIMESettingsData { IMEMode = LocalIMEMode.LocalIMEOff }));
        }

        public void StoreSettings(LocalIMESettings settings)
        {
            SettingsFile.Save(FileName, settings.Get());
            // Raised after Save, so listeners that reload see the new mode.
            OnStatusChanged();
        }
    }
}
