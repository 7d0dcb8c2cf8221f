using System;
using System.IO;
using System.Xml.Serialization;

namespace Obrotro.RedirectionManager
{
    /// <summary>
    /// Keeps a manager's settings as an XML file in the user's application-data folder.
    /// </summary>
    internal static class SettingsFile
    {
        private static string PathOf(string name)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Obrotro", "PrefUI", name + ".xml");
        }

        /// <summary>
        /// A missing file gives the defaults.
        /// </summary>
        public static T Load<T>(string name, T defaults)
        {
            string path = PathOf(name);
            if (!File.Exists(path))
            {
                return defaults;
            }

            using (FileStream stream = File.OpenRead(path))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        public static void Save<T>(string name, T data)
        {
            string path = PathOf(name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (FileStream stream = File.Create(path))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, data);
            }
        }
    }

    /// <summary>
    /// A manager's settings object: it holds the data between Get and Set.
    /// </summary>
    public class ManagerSettings<T>
    {
        private T data;

        public ManagerSettings(T data)
        {
            this.data = data;
        }

        public T Get()
        {
            return data;
        }

        public void Set(T data)
        {
            this.data = data;
        }
    }
}
