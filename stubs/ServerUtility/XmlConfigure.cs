// Replacement of the maker's ServerUtility XML configuration reader, which can't be had: only the
// members the server calls. The file is an application config:
// <configuration><appSettings><add key="..." value="..." /></appSettings></configuration>
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace ServerUtility
{
    public class XmlConfigure
    {
        public static readonly XmlConfigure Instance = new XmlConfigure();

        private Dictionary<string, string> _settings = new Dictionary<string, string>();

        /// <summary>
        /// Loads the appSettings of the file; a backslash in the path is a directory separator.
        /// Returns false for a missing or unreadable file.
        /// </summary>
        public bool XmlParseAppConfigure(string path)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path.Replace('\\', Path.DirectorySeparatorChar));
                Dictionary<string, string> settings = new Dictionary<string, string>();
                foreach (XmlElement add in doc.SelectNodes("/configuration/appSettings/add"))
                    settings[add.GetAttribute("key")] = add.GetAttribute("value");
                _settings = settings;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// "" when the key is absent.
        /// </summary>
        public string GetAppConfigString(string key)
        {
            string value;
            return _settings.TryGetValue(key, out value) ? value : "";
        }

        /// <summary>
        /// Throws when the key is absent or its value is not a number.
        /// </summary>
        public int GetAppConfigInt(string key)
        {
            return int.Parse(_settings[key]);
        }
    }
}
