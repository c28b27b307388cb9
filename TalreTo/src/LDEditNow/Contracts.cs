/*
 * Plain classes with public fields, which XmlSerializer maps to XML elements by field name, plus a
 * helper that reads any such type from a stream and writes one to a file, so the same shapes
 * round-trip through XML.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace LDEditNow.WSClient.Contracts
{
    /// <summary>
    /// The EditNow bootstrap: the server document to edit, how to reach the server, and what to do.
    /// </summary>
    [Serializable]
    public class EditNowDocument
    {
        public DocumentInfo document;
        public RequestInfo requestInfo;
        public EditNowAction actionSelector;
    }

    public enum EditNowAction
    {
        editExisting,
        editForTemplateCreation,
        createNew
    }

    [Serializable]
    public class DocumentInfo
    {
        public long docId;
        public string fileName;
        public string fileExtension;
        public string mimetype;
        public long folderId;
        public string lang;
        /// <summary>
        /// Stored as a string rather than a bool, so whatever text the XML element holds is kept
        /// as-is.
        /// </summary>
        public string isLocked;
        public string[] authorizedExtensions;
    }

    [Serializable]
    public class RequestInfo
    {
        public string BaseUrl;
        public string Sid;
        public CookieInfo[] cookies;
    }

    [Serializable]
    public class CookieInfo
    {
        public string name;
        public string value;
    }

    public static class SerializationHelper
    {
        public static T Deserialize<T>(Stream stream)
        {
            // XmlSerializer reports malformed or mismatched XML as an InvalidOperationException,
            // which reaches the caller unchanged.
            return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }

        public static void Serialize(object value, string path)
        {
            using (FileStream fs = File.Create(path))
            {
                // The runtime type is used, so a subclass is written with its own fields;
                // File.Create overwrites an existing file, and the using block closes it even if
                // serialization throws.
                new XmlSerializer(value.GetType()).Serialize(fs, value);
            }
        }
    }
}
