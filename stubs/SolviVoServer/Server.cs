// Stand-in for the SolviVo document server: SOAP 1.1 document/literal wrapped services at
// {base}/services/..., the EditNow bootstrap at {base}/editnow and the content at
// {base}/download, served by HttpListener on 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace SolviVoServer
{
    public class Server : IDisposable
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Ws = "http://ws.solvivo.com";
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        private readonly HttpListener listener = new HttpListener();
        private Thread thread;

        public Server(int port, IEnumerable<string> apiKeys, string seedFolder)
        {
            Port = port;
            Store = new Store(apiKeys, seedFolder);
            listener.Prefixes.Add(BaseUrl);
        }

        public int Port { get; private set; }
        public Store Store { get; private set; }
        public string BaseUrl { get { return "http://127.0.0.1:" + Port + "/"; } }

        public void Start()
        {
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true, Name = "SolviVoServer" };
            thread.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            try
            {
                string path = context.Request.Url.AbsolutePath.TrimEnd('/');
                if (context.Request.HttpMethod == "POST" && path.StartsWith("/services/"))
                    HandleSoap(context);
                else if (path == "/editnow" || path == "/download")
                    HandleEditNow(context, path);
                else
                    Reply(context, 404, "text/plain", Encoding.UTF8.GetBytes("Not found"));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                try { Reply(context, 500, "text/plain", Encoding.UTF8.GetBytes(e.Message)); } catch (Exception) { }
            }
        }

        private static void Reply(HttpListenerContext context, int status, string contentType, byte[] body)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        // EditNow

        private void HandleEditNow(HttpListenerContext context, string path)
        {
            Cookie cookie = context.Request.Cookies["ldoc-sid"];
            byte[] body;
            lock (Store)
            {
                long docId;
                if (cookie == null || !Store.Sessions.ContainsKey(cookie.Value) || !long.TryParse(context.Request.QueryString["docId"], out docId) || !Store.Documents.ContainsKey(docId))
                {
                    Reply(context, 403, "text/plain", Encoding.UTF8.GetBytes("Forbidden"));
                    return;
                }
                Document document = Store.GetDocument(docId);
                if (path == "/download")
                {
                    Reply(context, 200, MimeType(document.Extension), document.Current.Content);
                    return;
                }
                XElement bootstrap = new XElement("EditNowDocument",
                    new XElement("document",
                        new XElement("docId", document.Id),
                        new XElement("fileName", document.FileName),
                        new XElement("fileExtension", document.Extension),
                        new XElement("mimetype", MimeType(document.Extension)),
                        new XElement("folderId", document.FolderId),
                        new XElement("lang", document.Language),
                        new XElement("isLocked", document.Status != Store.StatusFree ? "true" : "false"),
                        new XElement("authorizedExtensions", new XElement("string", document.Extension))),
                    new XElement("requestInfo",
                        new XElement("BaseUrl", BaseUrl),
                        new XElement("cookies", new XElement("CookieInfo", new XElement("name", cookie.Name), new XElement("value", cookie.Value)))),
                    new XElement("actionSelector", context.Request.QueryString["action"] ?? "editExisting"));
                body = Encoding.UTF8.GetBytes(bootstrap.ToString());
            }
            Reply(context, 200, "text/xml", body);
        }

        private static string MimeType(string extension)
        {
            switch (extension)
            {
                case "doc": return "application/msword";
                case "docx": return "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
                case "xls": return "application/vnd.ms-excel";
                case "xlsx": return "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                case "ppt": return "application/vnd.ms-powerpoint";
                case "pptx": return "application/vnd.openxmlformats-officedocument.presentationml.presentation";
                case "odt": return "application/vnd.oasis.opendocument.text";
                case "txt": return "text/plain";
                case "png": return "image/png";
                default: return "application/octet-stream";
            }
        }

        // SOAP

        private void HandleSoap(HttpListenerContext context)
        {
            XElement request;
            using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                request = XDocument.Parse(reader.ReadToEnd()).Root.Element(Soap + "Body").Elements().First();
            string operation = request.Name.LocalName;
            XElement response = new XElement(Ws + (operation + "Response"), new XAttribute(XNamespace.Xmlns + "ns2", Ws.NamespaceName));
            int status = 200;
            object body;
            try
            {
                lock (Store)
                    response.Add(Call(operation, new Args(request)));
                body = response;
            }
            catch (Fault fault)
            {
                status = 500;
                body = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", fault.Message), new XElement("detail"));
            }
            XElement envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap.NamespaceName), new XElement(Soap + "Body", body));
            Reply(context, status, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting)));
        }

        private class Args
        {
            private readonly XElement element;

            public Args(XElement element)
            {
                this.element = element;
            }

            public XElement Element(string name)
            {
                return element.Elements().FirstOrDefault(e => e.Name.LocalName == name);
            }

            public string Str(string name)
            {
                XElement e = Element(name);
                return e == null ? null : e.Value;
            }

            public long Long(string name)
            {
                return long.Parse(Str(name) ?? "0", CultureInfo.InvariantCulture);
            }

            public bool Bool(string name)
            {
                return Str(name) == "true";
            }

            public byte[] Bytes(string name)
            {
                string value = Str(name);
                return value == null ? new byte[0] : Convert.FromBase64String(value);
            }

            public Args Child(string name)
            {
                XElement e = Element(name);
                if (e == null)
                    throw new Fault("Missing " + name);
                return new Args(e);
            }

            public IEnumerable<XElement> All(string name)
            {
                return element.Elements().Where(e => e.Name.LocalName == name);
            }
        }

        private IEnumerable<XElement> Call(string operation, Args a)
        {
            switch (operation)
            {
                case "loginApiKey": return Return(Store.Login(a.Str("apiKey")));
                case "valid": return Return(a.Str("sid") != null && Store.Sessions.ContainsKey(a.Str("sid")));
                case "renew": Store.User(a.Str("sid")); return None;
                case "logout": Store.User(a.Str("sid")); Store.Sessions.Remove(a.Str("sid")); return None;
            }
            long user = Store.User(a.Str("sid"));
            switch (operation)
            {
                // System: the stand-in has no licence, so it enables no feature.
                case "getInfo": return Return(new[] { new XElement("productName", "SolviVo server stand-in"), new XElement("release", "1.0") });
                case "getLanguages": return new[] { "en", "de", "fr", "it" }.Select(l => new XElement("return", l));

                case "listWorkspaces": return Store.Folders.Values.Where(f => f.Type == 1).Select(FolderXml);
                case "listChildren": Store.GetFolder(a.Long("folderId")); return Store.Folders.Values.Where(f => f.ParentId == a.Long("folderId")).Select(FolderXml);
                case "getFolder": return new[] { FolderXml(Store.GetFolder(a.Long("folderId"))) };
                case "create":
                    if (a.Element("folder") != null)
                    {
                        Args f = a.Child("folder");
                        return new[] { FolderXml(Store.AddFolder(f.Str("name"), f.Long("parentId"), 0)) };
                    }
                    Args d = a.Child("document");
                    Document created = Store.AddDocument(d.Long("folderId"), d.Str("fileName"), a.Bytes("content"));
                    created.Language = d.Str("language") ?? created.Language;
                    return new[] { DocumentXml(created) };
                case "rename":
                    Store.GetFolder(a.Long("folderId")).Name = a.Str("name");
                    return None;
                case "delete":
                    if (a.Element("folderId") != null) Store.DeleteFolder(a.Long("folderId"));
                    else Store.Delete(a.Long("docId"), user);
                    return None;
                case "move":
                    if (a.Element("parentId") != null) Store.MoveFolder(a.Long("folderId"), a.Long("parentId"));
                    else Store.Move(a.Long("docId"), user, a.Long("folderId"));
                    return None;

                case "listDocuments":
                    long folderId = a.Long("folderId");
                    Store.GetFolder(folderId);
                    string name = a.Str("fileName");
                    return Store.Documents.Values.Where(x => x.FolderId == folderId && (name == null || x.FileName == name)).Select(DocumentXml);
                case "getDocument": return new[] { DocumentXml(Store.GetDocument(a.Long("docId"))) };
                case "getContent": return Return(Convert.ToBase64String(Store.GetDocument(a.Long("docId")).Current.Content));
                case "checkout": Store.Reserve(a.Long("docId"), user, Store.StatusCheckedOut); return None;
                case "lock": Store.Reserve(a.Long("docId"), user, Store.StatusLocked); return None;
                case "unlock": Store.Unlock(a.Long("docId"), user); return None;
                case "checkin": Store.Checkin(a.Long("docId"), user, a.Str("comment"), a.Str("filename"), a.Bool("release"), a.Bytes("content")); return None;
                case "update":
                    Args u = a.Child("document");
                    Document doc = Store.GetDocument(u.Long("id"));
                    doc.Language = u.Str("language") ?? doc.Language;
                    doc.Tags = u.All("tags").Select(t => t.Value).ToList();
                    doc.TemplateId = u.Long("templateId");
                    doc.Attributes = u.All("attributes").Select(x => new XElement("attributes", x.Elements().Select(c => new XElement(c.Name.LocalName, c.Value)))).ToList();
                    return None;
                case "renameFile":
                    Store.Rename(a.Long("docId"), user, a.Str("name"));
                    return None;
                case "getVersions":
                    Document versioned = Store.GetDocument(a.Long("docId"));
                    return versioned.Versions.Select(v => new XElement("return", new XElement("id", versioned.Id), new XElement("fileName", v.FileName), new XElement("version", v.Number), new XElement("fileVersion", v.Number), new XElement("date", v.Date.ToString(DateFormat)), new XElement("comment", v.Comment)));
                case "getVersionContent": return Return(Convert.ToBase64String(Store.GetVersion(a.Long("docId"), a.Str("version")).Content));
                case "uploadResource":
                    Document withResource = Store.GetDocument(a.Long("docId"));
                    withResource.Resources[a.Str("fileVersion") + "/" + a.Str("suffix")] = a.Bytes("content");
                    return None;

                case "findByFilename": return Store.FindByFilename(a.Str("filename")).Select(x => SearchXml(x, 0, null));
                case "find": return Find(a.Child("options"));

                case "listTemplates": return Store.Templates.Values.Select(t => TemplateXml(t, "template"));
                case "getTemplateById":
                    Template template;
                    if (!Store.Templates.TryGetValue(a.Long("templateId"), out template)) throw new Fault("Unknown template");
                    return new[] { TemplateXml(template, "template") };
            }
            throw new Fault("Unknown operation " + operation);
        }

        private static readonly XElement[] None = new XElement[0];

        private static IEnumerable<XElement> Return(object value)
        {
            return new[] { new XElement("return", value is bool ? ((bool)value ? "true" : "false") : value) };
        }

        private IEnumerable<XElement> Find(Args options)
        {
            Stopwatch watch = Stopwatch.StartNew();
            string expression = options.Str("expression") ?? "";
            int maxHits = (int)options.Long("maxHits");
            List<XElement> hits = new List<XElement>();
            int total = 0;
            foreach (Document document in Store.Documents.Values)
            {
                string text = Store.Text(document);
                int inText = CultureInfo.InvariantCulture.CompareInfo.IndexOf(text, expression, CompareOptions.IgnoreCase);
                bool inName = document.FileName.IndexOf(expression, StringComparison.OrdinalIgnoreCase) >= 0;
                if (expression.Length == 0 || (inText < 0 && !inName))
                    continue;
                total++;
                if (maxHits > 0 && hits.Count >= maxHits)
                    continue;
                string summary = inText < 0 ? "" : text.Substring(0, inText) + "<b>" + text.Substring(inText, expression.Length) + "</b>" + text.Substring(inText + expression.Length);
                hits.Add(SearchXml(document, inName && inText >= 0 ? 100 : inName ? 80 : 60, summary.Length > 200 ? summary.Substring(0, 200) : summary, "hits"));
            }
            return new[] { new XElement("return", hits, new XElement("totalHits", total), new XElement("time", watch.ElapsedMilliseconds)) };
        }

        private static XElement FolderXml(Folder folder)
        {
            return new XElement("return",
                new XElement("id", folder.Id), new XElement("name", folder.Name), new XElement("parentId", folder.ParentId),
                new XElement("description", folder.Description), new XElement("type", folder.Type), new XElement("position", folder.Position),
                new XElement("creation", folder.Created.ToString(DateFormat)));
        }

        private static XElement DocumentXml(Document d)
        {
            XElement x = new XElement("return",
                d.Attributes,
                new XElement("creation", d.Created.ToString(DateFormat)),
                new XElement("date", d.Current.Date.ToString(DateFormat)),
                new XElement("fileName", d.FileName),
                new XElement("fileSize", d.Current.Content.Length),
                new XElement("fileVersion", d.Current.Number),
                new XElement("folderId", d.FolderId),
                new XElement("id", d.Id),
                new XElement("language", d.Language),
                new XElement("lastModified", d.Current.Date.ToString(DateFormat)),
                new XElement("status", d.Status),
                d.Tags.Select(t => new XElement("tags", t)),
                new XElement("type", d.Extension),
                new XElement("version", d.Current.Number));
            if (d.LockUserId != 0) x.Add(new XElement("lockUserId", d.LockUserId));
            if (d.TemplateId != 0) x.Add(new XElement("templateId", d.TemplateId));
            return x;
        }

        private static XElement SearchXml(Document d, int score, string summary, string name = "return")
        {
            return new XElement(name,
                new XElement("id", d.Id), new XElement("fileName", d.FileName), new XElement("fileSize", d.Current.Content.Length),
                new XElement("type", d.Extension), new XElement("folderId", d.FolderId), new XElement("language", d.Language),
                new XElement("date", d.Current.Date.ToString(DateFormat)), new XElement("lastModified", d.Current.Date.ToString(DateFormat)),
                new XElement("fileVersion", d.Current.Number), new XElement("version", d.Current.Number),
                new XElement("score", score), new XElement("summary", summary ?? ""));
        }

        private static XElement TemplateXml(Template t, string name)
        {
            return new XElement(name, new XElement("id", t.Id), new XElement("name", t.Name), new XElement("description", t.Description));
        }
    }
}
