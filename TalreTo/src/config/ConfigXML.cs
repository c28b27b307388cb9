/*
 * Holds the user's connection and behaviour settings in one instance for the whole process. The
 * first access to Instance reads config.xml once, and later changes stay in memory until Save
 * rewrites the whole file. getAccount copies the current values into a new LDAccount, so later
 * edits to the settings do not change an account already handed out.
 */
using System;
using System.IO;
using System.Xml.Linq;
using TalreTo.bean;

namespace TalreTo.config
{
    /// <summary>
    /// The user's settings, kept in config.xml in the SolviVo folder of the user's
    /// application-data folder. Loaded once; Save writes them back.
    /// </summary>
    public class ConfigXML
    {
        private static ConfigXML instance;

        public static ConfigXML Instance
        {
            get
            {
                if (instance == null)
                    instance = new ConfigXML();
                return instance;
            }
        }

        public static string ConfigFilePath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SolviVo", "config.xml"); }
        }

        public string Uri { get; set; }
        public string ApiKey { get; set; }
        public string Language { get; set; }
        public bool EditPropertiesAfterSave { get; set; }
        public bool AddCommentBeforeSave { get; set; }

        private ConfigXML()
        {
            // "en" stays the language when no file exists or the file has no language element.
            Language = "en";
            if (!File.Exists(ConfigFilePath))
                return;
            // A missing element casts to null, so an absent uri or apiKey leaves that property
            // null. A malformed file makes XDocument.Load throw out of the first Instance access.
            XElement root = XDocument.Load(ConfigFilePath).Root;
            Uri = (string)root.Element("uri");
            ApiKey = (string)root.Element("apiKey");
            Language = (string)root.Element("language") ?? Language;
            // A missing flag reads as false; text that is not a valid XML boolean makes the cast
            // throw.
            EditPropertiesAfterSave = (bool?)root.Element("editPropertiesAfterSave") ?? false;
            AddCommentBeforeSave = (bool?)root.Element("addCommentBeforeSave") ?? false;
        }

        /// <summary>True when the server address or the API key is missing.</summary>
        public bool IsEmptyConfiguration()
        {
            return string.IsNullOrEmpty(Uri) || string.IsNullOrEmpty(ApiKey);
        }

        public LDAccount getAccount()
        {
            return new LDAccount { Uri = Uri, ApiKey = ApiKey, Language = Language };
        }

        public void Save()
        {
            // The folder is created first because XDocument.Save does not create missing
            // directories.
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigFilePath));
            // Null strings are written as empty elements and come back as empty strings after a
            // reload; IsEmptyConfiguration treats those the same as null.
            new XDocument(new XElement("configuration",
                new XElement("uri", Uri ?? ""),
                new XElement("apiKey", ApiKey ?? ""),
                new XElement("language", Language ?? ""),
                new XElement("editPropertiesAfterSave", EditPropertiesAfterSave),
                new XElement("addCommentBeforeSave", AddCommentBeforeSave))).Save(ConfigFilePath);
        }
    }
}
