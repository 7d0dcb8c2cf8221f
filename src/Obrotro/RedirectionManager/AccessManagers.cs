using System;
using Obrotro.RedirectionManager.COM;

namespace Obrotro.RedirectionManager
{
    /// <summary>
    /// An access setting as the engine keeps it: one absolute value.
    /// </summary>
    public class AccessSettings
    {
        private int absoluteValue;

        public int GetAbsoluteValue()
        {
            return absoluteValue;
        }

        public void SetAbsoluteValue(int value)
        {
            absoluteValue = value;
        }
    }

    /// <summary>
    /// An access manager reads and writes its setting through the Load and Save callbacks the
    /// host registers.
    /// </summary>
    public abstract class AccessManagerBase : RedirectionManagerBase
    {
        public delegate AccessSettings Delegate_for_RetrieveSettings(uint sessionUniqueId);
        public delegate bool Delegate_for_StoreSettings(uint sessionUniqueId, AccessSettings settings);

        private Delegate_for_RetrieveSettings load;
        private Delegate_for_StoreSettings save;

        protected AccessManagerBase(uint sessionId) : base(sessionId)
        {
        }

        public void RegisterCallback(SettingsCallbackFunction function, Delegate callback)
        {
            if (function == SettingsCallbackFunction.Load)
            {
                load = (Delegate_for_RetrieveSettings)callback;
            }
            else
            {
                save = (Delegate_for_StoreSettings)callback;
            }
        }

        /// <summary>
        /// Without a Load callback the default settings are returned.
        /// </summary>
        public AccessSettings RetrieveSettings()
        {
            return load?.Invoke(SessionId) ?? new AccessSettings();
        }

        public bool StoreSettings(AccessSettings settings)
        {
            return save != null && save(SessionId, settings);
        }
    }

    public class AudioAccessManager : AccessManagerBase
    {
        public AudioAccessManager(uint sessionId) : base(sessionId)
        {
        }
    }

    public class FileAccessManager : AccessManagerBase
    {
        public FileAccessManager(uint sessionId) : base(sessionId)
        {
        }
    }

    public class TWAINAccessManager : AccessManagerBase
    {
        public TWAINAccessManager(uint sessionId) : base(sessionId)
        {
        }
    }
}
