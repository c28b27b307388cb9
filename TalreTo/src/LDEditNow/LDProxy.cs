using System;
using System.IO;
using System.Linq;
using System.Net;
using LDEditNow.WSClient.Contracts;
using TalreTo.Document;
using TalreTo.util;

namespace LDEditNow.WSClient
{
    /// <summary>A WebClient that sends the cookies of its container.</summary>
    public class CookieAwareWebClient : WebClient
    {
        public CookieContainer Cookies { get; set; }

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            HttpWebRequest http = request as HttpWebRequest;
            if (http != null)
                http.CookieContainer = Cookies;
            return request;
        }
    }

    /// <summary>The query parameters of an EditNow link.</summary>
    public class QueryInfo
    {
        public QueryInfo(string url)
        {
            int index = url.IndexOf('?');
            if (index < 0)
                return;
            foreach (string pair in url.Substring(index + 1).Split('&'))
            {
                string[] parts = pair.Split(new[] { '=' }, 2);
                if (parts.Length == 2 && parts[0].Equals("sid", StringComparison.OrdinalIgnoreCase))
                    Sid = Uri.UnescapeDataString(parts[1]);
            }
        }

        public string Sid { get; private set; }
    }

    /// <summary>
    /// The server calls of a document opened through EditNow. Such a document is marked by its
    /// bootstrap: the file of the same name with the extension .tmp beside it, which says which
    /// server document it is, where the server is and the session to use.
    /// </summary>
    public static class LDProxy
    {
        private static NLog.Logger log = NLog.LogManager.GetCurrentClassLogger();

        private static string BootstrapPath(string docPath)
        {
            return Path.Combine(Path.GetDirectoryName(docPath), Path.GetFileNameWithoutExtension(docPath) + ".tmp");
        }

        public static bool isSolvivoDocument(string docPath)
        {
            return !string.IsNullOrEmpty(docPath) && Path.IsPathRooted(docPath) && File.Exists(BootstrapPath(docPath));
        }

        public static EditNowDocument EditNowDocFromDocPath(string docPath)
        {
            using (FileStream fs = File.OpenRead(BootstrapPath(docPath)))
            {
                return SerializationHelper.Deserialize<EditNowDocument>(fs);
            }
        }

        private static SoapDocumentServiceService Service(EditNowDocument doc, out string sid)
        {
            sid = doc.requestInfo.Sid;
            if (string.IsNullOrEmpty(sid) && doc.requestInfo.cookies != null)
                sid = doc.requestInfo.cookies.Where(c => c.name == "ldoc-sid").Select(c => c.value).FirstOrDefault();
            return new SoapDocumentServiceService { Url = Util.UrlCombine(doc.requestInfo.BaseUrl, "services/Document") };
        }

        public static void lockDocument(string docPath)
        {
            EditNowDocument doc = EditNowDocFromDocPath(docPath);
            string sid;
            Service(doc, out sid).@lock(sid, doc.document.docId);
        }

        /// <summary>Frees the document; a refusal of the server is only logged.</summary>
        public static void unlockDocument(string docPath)
        {
            EditNowDocument doc = EditNowDocFromDocPath(docPath);
            Unlock(doc, doc.document);
        }

        public static void unlockDocument(string docPath, DocumentInfo document)
        {
            Unlock(EditNowDocFromDocPath(docPath), document);
        }

        private static void Unlock(EditNowDocument doc, DocumentInfo document)
        {
            string sid;
            try
            {
                Service(doc, out sid).unlock(sid, document.docId);
            }
            catch (Exception e)
            {
                log.Warn(e, "Unable to unlock document {0}", document.docId);
            }
        }

        /// <summary>True while anyone holds a checkout or lock on the document.</summary>
        public static bool isLocked(string docPath)
        {
            EditNowDocument doc = EditNowDocFromDocPath(docPath);
            string sid;
            return Service(doc, out sid).getDocument(sid, doc.document.docId).status != 0;
        }

        /// <summary>Checks the file in as a new minor version of the document.</summary>
        public static void save(string docPath)
        {
            EditNowDocument doc = EditNowDocFromDocPath(docPath);
            string sid;
            Service(doc, out sid).checkin(sid, doc.document.docId, "", doc.document.fileName, false, File.ReadAllBytes(docPath));
        }

        public static string getDestinationFieldPathsQueryString(DocumentInfo document, RequestInfo requestInfo)
        {
            return "?docId=" + document.docId;
        }

        public static string getFileExtention(string docPath)
        {
            return EditNowDocFromDocPath(docPath).document.fileExtension;
        }
    }
}
