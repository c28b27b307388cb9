using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TalreTo.bean;
using TalreTo.config;
using TalreTo.Document;
using TalreTo.SystemService;
using TalreTo.form;
using TalreTo.Folder;
using TalreTo.Metadata;
using TalreTo.resources;
using TalreTo.util;

namespace TalreTo.logic
{
    /// <summary>
    /// The server work of the client: every call takes the session of SessionManager for the
    /// account. Downloaded documents land in FileUtil's cache folder.
    /// </summary>
    public class DocumentLogic
    {
        private const string OfficeAddinFeature = "Feature_20";

        private readonly LDAccount account;
        private readonly SoapDocumentServiceService documentService = new SoapDocumentServiceService();
        private readonly SoapFolderServiceService folderService = new SoapFolderServiceService();
        private readonly SoapSystemServiceService systemService = new SoapSystemServiceService();

        public DocumentLogic(LDAccount account)
        {
            this.account = account;
            documentService.Url = Util.UrlCombine(account.Uri, "services/Document");
            folderService.Url = Util.UrlCombine(account.Uri, "services/Folder");
            systemService.Url = Util.UrlCombine(account.Uri, "services/System");
        }

        private string Sid
        {
            get { return SessionManager.GetInstance(account).GetSID(); }
        }

        /// <summary>Logs in and out with the account, without touching the shared session.</summary>
        public bool testConnection()
        {
            SessionManagerHelper helper = new SessionManagerHelper(account);
            string sid = helper.login();
            if (string.IsNullOrEmpty(sid))
                return false;
            helper.logout(sid);
            return true;
        }

        /// <summary>True when the server's licence enables the feature.</summary>
        public bool isFeatureEnabled(string feature)
        {
            string[] features = GetSystemInfo().features;
            return features != null && features.Contains(feature);
        }

        public bool isOfficeAddinFeatureEnabled()
        {
            return isFeatureEnabled(OfficeAddinFeature);
        }

        public WSSystemInfo GetSystemInfo()
        {
            return systemService.getInfo(Sid);
        }

        public string[] GetLanguages()
        {
            return systemService.getLanguages(Sid);
        }

        public WSDocument GetWSDocument(long docId)
        {
            return documentService.getDocument(Sid, docId);
        }

        /// <summary>Downloads the current content into the cache without reserving the document.</summary>
        public LDDocument downloadDocument(LDDocument document)
        {
            LDDocument downloaded = Util.copy(GetWSDocument(document.ID), document.Type);
            WriteFile(downloaded.LocalFilename, documentService.getContent(Sid, document.ID));
            return downloaded;
        }

        /// <summary>Checks the document out for the user, then downloads it.</summary>
        public LDDocument forceCheckoutDocument(LDDocument document)
        {
            documentService.checkout(Sid, document.ID);
            return downloadDocument(document);
        }

        /// <summary>
        /// Checks the local file in as a new version (a major one when asked) and checks the
        /// document out again, since it stays open for editing. When the user is to comment the
        /// save and cancels, nothing is uploaded and the document comes back as it was.
        /// </summary>
        public LDDocument commitNewVersion(LDDocument document, bool majorVersion)
        {
            string comment = "";
            if (ConfigXML.Instance.AddCommentBeforeSave)
            {
                InputForm commentForm = new InputForm(CoreStrings.addCommentTitle, CoreStrings.addCommentText);
                if (commentForm.ShowDialog(out comment) != DialogResult.OK)
                    return document;
            }
            string sid = Sid;
            documentService.checkin(sid, document.ID, comment, document.FileName, majorVersion, File.ReadAllBytes(document.LocalFilename));
            documentService.checkout(sid, document.ID);
            return Util.copy(documentService.getDocument(sid, document.ID), document.Type);
        }

        public void unlock(LDDocument document)
        {
            documentService.unlock(Sid, document.ID);
        }

        /// <summary>Stores the file as the named resource of the document's current version.</summary>
        public void uploadResource(long docId, FileInfo file)
        {
            string sid = Sid;
            WSDocument document = documentService.getDocument(sid, docId);
            documentService.uploadResource(sid, docId, document.fileVersion, "conversion.pdf", File.ReadAllBytes(file.FullName));
        }

        /// <summary>Downloads one version of a document into the cache.</summary>
        public LDDocument GetVersionContent(LDDocument document, long docId, string version, string fileName)
        {
            byte[] content = documentService.getVersionContent(Sid, docId, version);
            LDDocument result = Util.copy(new WSDocument { id = docId, fileName = fileName, type = FileUtil.getFileNameExtension(fileName), folderId = document.FolderID, version = version }, document.Type);
            WriteFile(result.LocalFilename, content);
            return result;
        }

        public List<LDVersion> GetVersions(LDDocument document)
        {
            WSDocument[] versions = documentService.getVersions(Sid, document.ID) ?? new WSDocument[0];
            return versions.Select(v => new LDVersion { DocumentID = document.ID, Version = v.version, FileName = v.fileName }).ToList();
        }

        /// <summary>The document of that file name in the folder, or null.</summary>
        public WSDocument FindDocument(long folderId, string fileName)
        {
            WSDocument[] documents = documentService.listDocuments(Sid, folderId, fileName);
            return documents == null ? null : documents.FirstOrDefault(d => d.fileName == fileName);
        }

        /// <summary>Uploads a new document and checks it out, since it stays open for editing.</summary>
        public LDDocument createDocument(long folderId, string fileName, string localPath)
        {
            string sid = Sid;
            WSDocument document = new WSDocument { folderId = folderId, folderIdSpecified = true, fileName = fileName, language = account.Language };
            WSDocument created = documentService.create(sid, document, File.ReadAllBytes(localPath));
            documentService.checkout(sid, created.id);
            return Util.copy(documentService.getDocument(sid, created.id));
        }

        /// <summary>Replaces the content of an existing document by a new version of the local file.</summary>
        public LDDocument replaceDocument(WSDocument existing, string localPath)
        {
            string sid = Sid;
            documentService.checkout(sid, existing.id);
            documentService.checkin(sid, existing.id, "", existing.fileName, false, File.ReadAllBytes(localPath));
            documentService.checkout(sid, existing.id);
            return Util.copy(documentService.getDocument(sid, existing.id));
        }

        /// <summary>Saves language, tags, document type and extended attributes of the document.</summary>
        public void updateDocument(LDDocument document, string language, string[] tags, long templateId, LDField[] fields)
        {
            string sid = Sid;
            WSDocument ws = documentService.getDocument(sid, document.ID);
            ws.language = language;
            ws.tags = tags;
            ws.templateId = templateId;
            ws.templateIdSpecified = templateId != 0;
            ws.attributes = fields.Select(Util.ConvertToWSAttribute).Where(a => a != null).ToArray();
            documentService.update(sid, ws);
        }

        public WSTemplate[] listTemplates()
        {
            SoapDocumentMetadataServiceService metadataService = new SoapDocumentMetadataServiceService();
            metadataService.Url = Util.UrlCombine(account.Uri, "services/DocumentMetadata");
            return metadataService.listTemplates(Sid) ?? new WSTemplate[0];
        }

        public WSFolder createFolder(string name, long parentId)
        {
            return folderService.create(Sid, new WSFolder { name = name, parentId = parentId, type = 0 });
        }

        public void renameFolder(string name, long folderId)
        {
            folderService.rename(Sid, folderId, name);
        }

        public void deleteFolder(long folderId)
        {
            folderService.delete(Sid, folderId);
        }

        public void moveFolder(long folderId, long parentId)
        {
            folderService.move(Sid, folderId, parentId);
        }

        public void rename(ref WSDocument document, string newName)
        {
            string sid = Sid;
            documentService.renameFile(new renameFile { sid = sid, docId = document.id, name = newName });
            document = documentService.getDocument(sid, document.id);
        }

        public void delete(List<LDDocument> documents)
        {
            string sid = Sid;
            foreach (LDDocument document in documents)
                documentService.delete(sid, document.ID);
        }

        public void move(List<long> docIds, long folderId)
        {
            string sid = Sid;
            foreach (long docId in docIds)
                documentService.move(sid, docId, folderId);
        }

        /// <summary>Checks the checked-out document in again unchanged, as a major version.</summary>
        public WSDocument copyToMajorVersion(LDDocument document)
        {
            string sid = Sid;
            documentService.checkin(sid, document.ID, "", document.FileName, true, File.ReadAllBytes(document.LocalFilename));
            return documentService.getDocument(sid, document.ID);
        }

        private static void WriteFile(string path, byte[] content)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, content ?? new byte[0]);
        }
    }
}
