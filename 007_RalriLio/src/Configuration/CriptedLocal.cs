using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace System.Configuration
{
    /// <summary>
    /// Settings kept in an XML file of key/value pairs, each value encrypted for the current user.
    /// A relative file name is read from the program's folder.
    /// </summary>
    public static class CriptedLocal
    {
        /// <summary>The settings file that AppSettings reads and writes.</summary>
        public static string file;
        /// <summary>Set while a job runs.</summary>
        public static bool proccessing;

        private static readonly object fileLock = new object();
        private static readonly Settings settings = new Settings();

        public static Settings AppSettings
        {
            get { return settings; }
        }

        public class Settings
        {
            /// <summary>
            /// Get: the value, or null when the key or the file is missing. Set: written to the
            /// file at once.
            /// </summary>
            public string this[string key]
            {
                get
                {
                    lock (fileLock)
                    {
                        XmlDocument doc = Load();
                        XmlElement entry = doc == null ? null : Find(doc, key);
                        if (entry == null)
                            return null;
                        byte[] secret = Convert.FromBase64String(entry.GetAttribute("value"));
                        return Encoding.UTF8.GetString(ProtectedData.Unprotect(secret, null, DataProtectionScope.CurrentUser));
                    }
                }
                set
                {
                    lock (fileLock)
                    {
                        XmlDocument doc = Load();
                        if (doc == null)
                        {
                            doc = new XmlDocument();
                            doc.AppendChild(doc.CreateElement("settings"));
                        }
                        XmlElement entry = Find(doc, key);
                        if (entry == null)
                        {
                            entry = doc.CreateElement("add");
                            entry.SetAttribute("key", key);
                            doc.DocumentElement.AppendChild(entry);
                        }
                        byte[] secret = ProtectedData.Protect(Encoding.UTF8.GetBytes(value ?? ""), null, DataProtectionScope.CurrentUser);
                        entry.SetAttribute("value", Convert.ToBase64String(secret));
                        string path = FullPath();
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                        doc.Save(path);
                    }
                }
            }

            private static string FullPath()
            {
                return Path.Combine(Application.StartupPath, file);
            }

            private static XmlDocument Load()
            {
                if (file == null || !File.Exists(FullPath()))
                    return null;
                XmlDocument doc = new XmlDocument();
                doc.Load(FullPath());
                return doc;
            }

            private static XmlElement Find(XmlDocument doc, string key)
            {
                foreach (XmlElement entry in doc.DocumentElement.GetElementsByTagName("add"))
                    if (entry.GetAttribute("key") == key)
                        return entry;
                return null;
            }
        }
    }

    /// <summary>
    /// Reads and writes the current CriptedLocal file; a missing value reads as "".
    /// </summary>
    public static class settingsHandler
    {
        public static string getSetting(string key)
        {
            return CriptedLocal.AppSettings[key] ?? "";
        }

        public static void saveSetting(string key, string value)
        {
            CriptedLocal.AppSettings[key] = value;
        }
    }
}
