// Stand-in for the SolviVo document server: the data it holds, in memory. Folders, documents
// with their versions and content, named resources, reservations (checkout, lock), sessions,
// templates and document properties, with the rules the clients rely on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace SolviVoServer
{
    public class Fault : Exception
    {
        public Fault(string message) : base(message) { }
    }

    public class Folder
    {
        public long Id, ParentId;
        public string Name, Description = "";
        public int Type, Position;
        public DateTime Created = DateTime.Now;
    }

    public class Version
    {
        public string Number, FileName, Comment;
        public byte[] Content;
        public DateTime Date = DateTime.Now;
    }

    public class Document
    {
        public long Id, FolderId, LockUserId, TemplateId;
        public string FileName, Language = "en";
        public int Status;
        public List<string> Tags = new List<string>();
        public List<XElement> Attributes = new List<XElement>();
        public List<Version> Versions = new List<Version>();
        public Dictionary<string, byte[]> Resources = new Dictionary<string, byte[]>();
        public DateTime Created = DateTime.Now;

        public Version Current { get { return Versions[Versions.Count - 1]; } }
        public string Extension { get { return Path.GetExtension(FileName).TrimStart('.').ToLowerInvariant(); } }
    }

    public class Template
    {
        public long Id;
        public string Name, Description = "";
    }

    public class Store
    {
        public const int StatusFree = 0, StatusCheckedOut = 1, StatusLocked = 2;

        private long nextId = 100;
        public readonly Dictionary<string, long> Users = new Dictionary<string, long>();
        public readonly Dictionary<string, long> Sessions = new Dictionary<string, long>();
        public readonly Dictionary<long, Folder> Folders = new Dictionary<long, Folder>();
        public readonly Dictionary<long, Document> Documents = new Dictionary<long, Document>();
        public readonly Dictionary<long, Template> Templates = new Dictionary<long, Template>();
        public long DefaultWorkspace { get; private set; }

        public Store(IEnumerable<string> apiKeys, string seedFolder)
        {
            long userId = 1;
            foreach (string key in apiKeys)
                Users[key] = userId++;
            DefaultWorkspace = AddFolder("Default", 0, 1).Id;
            Templates[1] = new Template { Id = 1, Name = "default" };
            Templates[2] = new Template { Id = 2, Name = "contract" };
            if (!string.IsNullOrEmpty(seedFolder))
                Seed(seedFolder, DefaultWorkspace);
        }

        private void Seed(string directory, long folderId)
        {
            foreach (string file in Directory.GetFiles(directory).OrderBy(f => f))
                AddDocument(folderId, Path.GetFileName(file), File.ReadAllBytes(file));
            foreach (string sub in Directory.GetDirectories(directory).OrderBy(d => d))
                Seed(sub, AddFolder(Path.GetFileName(sub), folderId, 0).Id);
        }

        public Folder AddFolder(string name, long parentId, int type)
        {
            if (parentId != 0) GetFolder(parentId);
            Folder folder = new Folder { Id = nextId++, Name = name, ParentId = parentId, Type = type };
            Folders[folder.Id] = folder;
            return folder;
        }

        public Document AddDocument(long folderId, string fileName, byte[] content)
        {
            GetFolder(folderId);
            Document document = new Document { Id = nextId++, FolderId = folderId, FileName = fileName };
            document.Versions.Add(new Version { Number = "1.0", FileName = fileName, Content = content ?? new byte[0], Comment = "" });
            Documents[document.Id] = document;
            return document;
        }

        // Sessions

        public string Login(string apiKey)
        {
            long userId;
            if (apiKey == null || !Users.TryGetValue(apiKey, out userId))
                throw new Fault("Invalid API key");
            string sid = Guid.NewGuid().ToString();
            Sessions[sid] = userId;
            return sid;
        }

        public long User(string sid)
        {
            long userId;
            if (sid == null || !Sessions.TryGetValue(sid, out userId))
                throw new Fault("Invalid session");
            return userId;
        }

        /// <summary>Ends every session, as a server restart or a time-out does.</summary>
        public void DropSessions()
        {
            Sessions.Clear();
        }

        // Folders

        public Folder GetFolder(long id)
        {
            Folder folder;
            if (!Folders.TryGetValue(id, out folder))
                throw new Fault("Unknown folder " + id);
            return folder;
        }

        public void DeleteFolder(long id)
        {
            Folder folder = GetFolder(id);
            if (folder.Type == 1)
                throw new Fault("A workspace cannot be deleted");
            foreach (Folder child in Folders.Values.Where(f => f.ParentId == id).ToList())
                DeleteFolder(child.Id);
            foreach (Document document in Documents.Values.Where(d => d.FolderId == id).ToList())
                Documents.Remove(document.Id);
            Folders.Remove(id);
        }

        public void MoveFolder(long id, long parentId)
        {
            Folder folder = GetFolder(id);
            if (folder.Type == 1)
                throw new Fault("A workspace cannot be moved");
            for (Folder target = GetFolder(parentId); target != null; target = target.ParentId == 0 ? null : GetFolder(target.ParentId))
                if (target.Id == id)
                    throw new Fault("A folder cannot be moved into itself");
            folder.ParentId = parentId;
        }

        // Documents

        public Document GetDocument(long id)
        {
            Document document;
            if (!Documents.TryGetValue(id, out document))
                throw new Fault("Unknown document " + id);
            return document;
        }

        private static void CheckNotHeldByOther(Document document, long userId)
        {
            if (document.Status != StatusFree && document.LockUserId != userId)
                throw new Fault("The document is reserved by another user");
        }

        public void Reserve(long id, long userId, int status)
        {
            Document document = GetDocument(id);
            CheckNotHeldByOther(document, userId);
            document.Status = status;
            document.LockUserId = userId;
        }

        public void Unlock(long id, long userId)
        {
            Document document = GetDocument(id);
            CheckNotHeldByOther(document, userId);
            document.Status = StatusFree;
            document.LockUserId = 0;
        }

        /// <summary>Stores a new version: 0.1 more, or the next whole number for a release.</summary>
        public void Checkin(long id, long userId, string comment, string fileName, bool release, byte[] content)
        {
            Document document = GetDocument(id);
            if (document.Status == StatusFree || document.LockUserId != userId)
                throw new Fault("The document must be checked out or locked by the caller");
            string[] parts = document.Current.Number.Split('.');
            int major = int.Parse(parts[0]), minor = int.Parse(parts[1]);
            string number = release ? (major + 1) + ".0" : major + "." + (minor + 1);
            document.Versions.Add(new Version { Number = number, FileName = document.FileName, Comment = comment ?? "", Content = content ?? new byte[0] });
            document.Status = StatusFree;
            document.LockUserId = 0;
        }

        public Version GetVersion(long id, string number)
        {
            Version version = GetDocument(id).Versions.FirstOrDefault(v => v.Number == number);
            if (version == null)
                throw new Fault("Unknown version " + number);
            return version;
        }

        public void Rename(long id, long userId, string name)
        {
            Document document = GetDocument(id);
            CheckNotHeldByOther(document, userId);
            document.FileName = name;
        }

        public void Delete(long id, long userId)
        {
            CheckNotHeldByOther(GetDocument(id), userId);
            Documents.Remove(id);
        }

        public void Move(long id, long userId, long folderId)
        {
            Document document = GetDocument(id);
            CheckNotHeldByOther(document, userId);
            GetFolder(folderId);
            document.FolderId = folderId;
        }

        // Search

        public IEnumerable<Document> FindByFilename(string pattern)
        {
            string regex = "^" + string.Join(".*", (pattern ?? "").Split('%').Select(System.Text.RegularExpressions.Regex.Escape)) + "$";
            return Documents.Values.Where(d => System.Text.RegularExpressions.Regex.IsMatch(d.FileName, regex, System.Text.RegularExpressions.RegexOptions.IgnoreCase));
        }

        public static string Text(Document document)
        {
            return Encoding.UTF8.GetString(document.Current.Content);
        }
    }
}
