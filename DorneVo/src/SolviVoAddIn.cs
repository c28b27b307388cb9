/*
 * Connects a Word host to a remote document store. It opens remote documents through a local cache
 * folder, commits edits back as new versions, and handles save-as, property editing and comparison
 * against an earlier version. The shared state is docCache, which maps local file paths to remote
 * document records. Open and save-as add entries to it, and SaveInLD, IsDocSavedOnline,
 * EditProperties and CompareVersion use membership in it to tell whether a file came from the
 * store. OpenFromLD, GetPictureFromLD and SaveAsInLD first pass through a remote feature check.
 * The fileBrowser field carries dialog browsing state from one form to the next, and OnShutdown
 * empties the cache folder and temp files.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using TalreTo;
using TalreTo.bean;
using TalreTo.logic;
using TalreTo.config;
using TalreTo.form;
using TalreTo.util;
using TalreTo.form.Controls;

namespace DorneVo
{
    /// <summary>
    /// Holds per-instance state: the cache reference, the feature-check result, the browser state,
    /// the fetched language list and the major-version choice.
    /// </summary>
    public class SolviVoAddIn
    {
        private static NLog.Logger log = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Interface for managing the documents cached locally
        /// </summary>
        private IDocumentCache docCache;

        /// <summary>
        /// Indicates if we have checked if the feature is enabled or not
        /// </summary>
        private bool featureCheckPerformed;

        /// <summary>
        /// Indicates if the upload/sync feature has been checked and enabled
        /// </summary>
        private bool featureEnabled;

        /// <summary>
        /// Passed into each new OpenForm and SaveForm and replaced by that form's FileBrowser after
        /// it closes, even on cancel, so the next dialog continues from the same browsing state.
        /// ResetFilebrowser sets it back to null.
        /// </summary>
        private SolviVoFileBrowser fileBrowser;
        /// <summary>
        /// Filled lazily by GetEnabledLanguages and then reused. It is rebuilt only while it is
        /// null or empty.
        /// </summary>
        private List<Locale> locales;

        /// <summary>
        /// Indicates if new versions are committed as major versions
        /// </summary>
        private bool saveMajorVersion;

        /// <summary>
        /// The cache object comes from DocumentMemCache.GetInstance(), and every cache lookup in
        /// this class goes through it.
        /// </summary>
        public SolviVoAddIn()
        {
            docCache = DocumentMemCache.GetInstance();
        }
   
        /// <summary>
        /// Returns false when the feature check fails or the dialog is cancelled. It returns true
        /// otherwise, including when Word cannot open the downloaded file, in which case only an
        /// info message is shown and nothing is cached.
        /// </summary>
        public bool OpenFromLD(Object hostApplication)
        {
            // Purging first removes files left in the cache folder that no cache entry references,
            // before another download is added next to them.
            PurgeDocumentCache();

            if (!CheckFeatureEnabled())
                return false;

            OpenForm form = GetOpenForm();
            log.Debug("OpenFromLD called");
            log.Debug("creating and showing the OpenForm control");
            form.ShowDialog();
            
            // Taken before the cancel check so browsing state is kept even when the user backs
            // out.
            fileBrowser = form.FileBrowser;
            if (form.DialogResult == DialogResult.Cancel)
            {
                // Operation canceled
                return false;
            }
            else
            {
                // Opens the local copy that the form downloaded, identified by its LocalFilename.
                Object openedDocumentObject = OfficeDocumentHelper.OpenDocument(form.OpenedSolviVoFile.LocalFilename, true);
                if (openedDocumentObject == null)
                {
                    MessageBoxHandler.ShowInfo(Resources.Messages.info_filecantbeopened);
                }
                else
                {
                    LDDocument ldDocument = form.OpenedSolviVoFile;
                    //must be added here because once edited, changes are saved online
                    //and should not be sincronized (i.e. downloaded from SolviVo)
                    docCache.Add(ldDocument);
                }
                // Because the entry is cached only after a successful open, a later SaveInLD on
                // this file commits a new version instead of showing the save-as dialog.
                return true;
            }
        }

        /// <summary>
        /// Unlike OpenFromLD, this neither purges nor adds to docCache. It returns the chosen
        /// record so the caller can use its local file, or null when the feature is off or the
        /// dialog is cancelled.
        /// </summary>
        public LDDocument GetPictureFromLD(Object hostApplication)
        {
            if (!CheckFeatureEnabled())
                return null;

            // The extension filter limits the dialog to image types, and the true flag marks the
            // form as being used to add a picture.
            OpenForm form = GetOpenForm(".gif,.jpg,.jpeg,.png,.bmp,.eps", true);
            log.Debug("GetPictureFromLD called");
            log.Debug("creating and showing the OpenForm control");
            form.ShowDialog();

            fileBrowser = form.FileBrowser;
            if (form.DialogResult == DialogResult.Cancel)
                return null;
            else
                return form.OpenedSolviVoFile;
        }

        /// <summary>
        /// Deletes files directly in the cache folder (GetFiles does not recurse) that docCache
        /// does not reference by local filename. For example, if the folder holds a.docx and b.docx
        /// and only a.docx is cached, b.docx is deleted and the count logged is 1. A file that
        /// cannot be deleted, such as one still open, is logged and skipped. Matching compares the
        /// full paths from GetFiles with the stored LocalFilename strings.
        /// </summary>
        private void PurgeDocumentCache()
        {
            FileUtil fileUtil = new FileUtil();
            String cachedDocumentsPath = fileUtil.getDocumentCacheFolderPath();

            if (Directory.Exists(cachedDocumentsPath))
            {
                string[] filePaths = Directory.GetFiles(cachedDocumentsPath);
                int deletedFilesCount = 0;
                foreach (string filePath in filePaths)
                {
                    if (!docCache.ContainsLocalFilename(filePath))
                    {
                        log.Debug("docCache does not reference {0}", filePath);
                        try
                        {  
                            File.Delete(filePath);
                            deletedFilesCount++;
                        }
                        catch (Exception e)
                        {
                            log.Error(e, "ClearDocumentCache exception: ");
                        }
                    }
                }
                log.Debug("PurgeDocumentCache deleted {0} files", deletedFilesCount);
            }
        }

        /// <summary>
        /// Plain save that never exports a PDF.
        /// </summary>
        public bool SaveInLD(Object hostApplication, Object activeDocument)
        {
            return SaveInLD(hostApplication, activeDocument, false);
        }

        /// <summary>Returns false, after showing the error, when the save fails.</summary>
        public bool SaveInLD(Object hostApplication, Object activeDocument, Boolean exportPDF)
        {
            // For a cached document it saves to disk, commits a new remote version and optionally
            // uploads a PDF. For any other document it falls through to SaveAsInLD.
            log.Debug("SaveInLD called");

            OfficeDocument activeOfficeDocument = new OfficeDocument(activeDocument);
            try
            {
                string localFileName = activeOfficeDocument.GetPath();
                log.Debug("localFileName: " + localFileName);
                // When the save-as branch is taken the method still returns true, even if the user
                // cancels or SaveAsInLD fails, because that method handles its own errors.
                if (docCache.ContainsLocalFilename(localFileName))
                {
                    // The local file must be written before the commit so the new version carries
                    // the current content.
                    activeOfficeDocument.LocalSave();
                    LDDocument localDocument = docCache.GetByLocalFilename(localFileName);

                    //Commit a new version to the current document
                    ConfigXML configXML = ConfigXML.Instance;
                    DocumentLogic documentLogic = new DocumentLogic(configXML.getAccount());
                    // SaveMajorVersion decides whether the commit is made as a major version.
                    LDDocument updatedLDDocument = documentLogic.commitNewVersion(localDocument, SaveMajorVersion);
                    // The updated record takes over the local document's Path and LocalFilename so
                    // the replaced cache entry still matches this file on later saves.
                    updatedLDDocument.Path = localDocument.Path;
                    updatedLDDocument.LocalFilename = localDocument.LocalFilename;
                    docCache.Update(localDocument.ID, updatedLDDocument);

                    log.Debug("exportPDF: {0}", exportPDF);
                    if (exportPDF)
                    {
                        // Runs after the commit. ExportPDF logs its own failures, so a failed
                        // export does not turn this save into a failure.
                        ExportPDF(activeOfficeDocument, configXML, localDocument);
                    }
                }
                else
                {
                    log.Debug("Document doesn't come from SolviVo");
                    //Open the SaveForm (SaveAsInLD)
                    SaveAsInLD(hostApplication, activeDocument);
                }
                return true;
            }
            catch (Exception e)
            {
                // Any failure in the local save, the commit or the cache update ends here, and the
                // user sees the message text.
                log.Error(e, "[SaveInLD] Error during save.");
                MessageBoxHandler.ShowError(Resources.Messages.error_duringsave + Environment.NewLine + "Error: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// The defaults (no filter, not adding a picture) are what OpenFromLD uses. The account
        /// comes from the ConfigXML instance, and the current fileBrowser is handed in.
        /// </summary>
        private OpenForm GetOpenForm(string filter = null, bool isAddingPicture = false)
        {
            try
            {
                ConfigXML configXML = ConfigXML.Instance;
                log.Debug("SolviVoAddIn.GetOpenForm() filter: " + filter);
                return new OpenForm(configXML.getAccount(), fileBrowser, filter, isAddingPicture);
            }
            catch (Exception e)
            {
                throw (e);
            }
        }

        /// <summary>
        /// The dialog is seeded with the active file's name without its extension as the suggested
        /// name.
        /// </summary>
        private SaveForm GetSaveForm(Object hostApp, OfficeDocument document)
        {
            try
            {
                ConfigXML configXML = ConfigXML.Instance;
                return new SaveForm(configXML.getAccount(), document.GetFileNameWithoutExtension(), fileBrowser);
            }
            catch (Exception e)
            {
                throw (e);
            }
        }

        /// <summary>
        /// Shows SaveForm and then either delegates to SaveInLD (overwrite) or registers the
        /// document under its new remote record. Errors are shown to the user and not rethrown.
        /// </summary>
        public void SaveAsInLD(Object hostApp, Object activeDocument)
        {
            log.Debug("SaveAsInLD called");
            if (!CheckFeatureEnabled())
                return;

            try
            {
                OfficeDocument activeOfficeDocument = new OfficeDocument(activeDocument);
                String localFileName = activeOfficeDocument.GetPath();
                // Read before the dialog and before any cache change, so it reflects whether the
                // file was already linked to a remote document.
                bool isOnlineDoc = IsDocSavedOnline(activeDocument);
                log.Debug("first save from OS or saveAs from OS");

                // ask for taking a name/location 
                SaveForm form = GetSaveForm(hostApp, activeOfficeDocument);
                DialogResult drUserChoice = form.ShowDialog();
                log.Debug("DialogResult: {0}", drUserChoice);

                fileBrowser = form.FileBrowser;

                if (drUserChoice == DialogResult.Cancel)
                {
                    log.Debug("saveForm canceled, returning.");
                    return;
                }

                log.Debug("form.OverwriteOpenedFile: {0}", form.OverwriteOpenedFile);
                // Overwrite keeps the existing remote document. SaveInLD commits a new version,
                // carrying over the form's PDF choice.
                if (form.OverwriteOpenedFile)
                {
                    SaveInLD(hostApp, activeDocument, form.SaveExportPDF);
                    return;
                }

                // With no metadata from the form, nothing else happens and no message is shown.
                if (form.FileMetaData != null)
                {
                    // User choice confirmed
                    ConfigXML configXML = ConfigXML.Instance;

                    log.Debug("onlineDoc: {0}", isOnlineDoc);
                    // If the file was linked to another remote document, that document is unlocked
                    // and its cache entry removed. This keeps the new entry from competing with
                    // the old one for the same local filename.
                    if (isOnlineDoc)
                    {
                        // Remove the document from cache to allow other docs with the same name
                        log.Debug("Unlocking and removing from cache: " + localFileName);
                        UnlockAndRemove(localFileName);
                    }
                    LDDocument fileMetaData = form.FileMetaData;
                    // The new record is bound to the active document's current path so later saves
                    // find it in the cache.
                    fileMetaData.LocalFilename = activeOfficeDocument.GetPath();

                    log.Debug("Adding to document cache: " + fileMetaData.LocalFilename);
                    docCache.Add(fileMetaData);

                    IFolderCache folderCache = FolderCache.GetInstance();
                    // The chosen folder is also stored in the shared folder cache.
                    folderCache.Add(form.SelectedFolder);

                    if (form.SaveExportPDF)
                    {
                        ExportPDF(activeOfficeDocument, configXML, fileMetaData);
                    }

                    // EditProps is opened with a null host app because only the document and the
                    // account are needed.
                    if (configXML.EditPropertiesAfterSave)
                    {                                          
                        EditProps editProps = GetEditPropsForm(null, activeOfficeDocument);
                        editProps.ShowDialog();
                    }
                }
            }
            catch (Exception e)
            {
                log.Error(e, "[SaveAsInLD] Error during save.");
                MessageBoxHandler.ShowError(Resources.Messages.error_duringsave + Environment.NewLine + "Error: " + e.Message);
            }
        }

        /// <summary>
        /// Writes the document as a PDF to a fixed temp file name and uploads it as a resource of
        /// savedDocument.ID. The upload happens only when ExportTempPDF reports success. Any
        /// exception is logged and not shown to the user.
        /// </summary>
        private static void ExportPDF(OfficeDocument document, ConfigXML configXML, LDDocument savedDocument)
        {
            try
            {
                String tempFilePathWithFileName = TempFileHandler.GetTempFilePathWithFileName("exportedPreview.pdf");
                log.Debug("tempFilePathWithFileName: {0}", tempFilePathWithFileName);
                FileInfo fileInfo = new FileInfo(tempFilePathWithFileName);
                // An earlier export with the same name is removed first so it cannot remain in
                // place if this export does not write the file.
                if (fileInfo.Exists)
                {
                    fileInfo.Delete();
                }
                bool success = document.ExportTempPDF(tempFilePathWithFileName);
                log.Debug("success: {0}", success);
                if (success)
                {
                    DocumentLogic documentLogic = new DocumentLogic(configXML.getAccount());
                    documentLogic.uploadResource(savedDocument.ID, fileInfo);
                }
            }
            catch (Exception e)
            {
                log.Error(e, "[SaveAsInLD] Error saving renderedPreview");
            }

        }

        /// <summary>
        /// The remote check runs until a call completes without an exception, and its answer is
        /// then kept for this instance. If the call throws, the connection error is shown,
        /// featureCheckPerformed stays false, and the next call asks again. Each false result also
        /// shows the warning, so a connection failure produces two messages.
        /// </summary>
        private bool CheckFeatureEnabled()
        {
            if (!featureCheckPerformed)
            {
                try
                {
                    ConfigXML configXML = ConfigXML.Instance;
                    DocumentLogic documentLogic = new DocumentLogic(configXML.getAccount());
                    bool result = documentLogic.isFeatureEnabled("Feature_20");
                    featureCheckPerformed = true;
                    // Only a positive answer sets the flag, and nothing here ever clears it.
                    if (result) featureEnabled = true;
                }
                catch (Exception e)
                {
                    log.Error(e, "Error in CheckFeatureEnabled");
                    MessageBoxHandler.ShowError(Resources.Messages.error_connectingtoserver + Environment.NewLine + "Error: " + e.Message);
                }
            }

            if (!featureEnabled) {
               MessageBoxHandler.ShowWarn(
                  MessageBoxButtons.OK, Resources.Messages.warn_operationnotallowed);
            }
            return featureEnabled;
        }

        internal void OnShutdown()
        {
            ClearFSCache();
        }

        /// <summary>
        /// Unlike PurgeDocumentCache, this deletes every file in the cache folder whether or not it
        /// is referenced, then removes the temp files.
        /// </summary>
        internal void ClearFSCache()
        {
            FileUtil fileUtil = new FileUtil();
            ClearDocumentCache(fileUtil.getDocumentCacheFolderPath());

            log.Info("Calling DeleteTempFiles");
            TempFileHandler.DeleteTempFiles();
        }

        /// <summary>
        /// Non-recursive. Each file that fails to delete is logged and skipped, and the rest are
        /// still attempted.
        /// </summary>
        private void ClearDocumentCache(String path)
        {
            log.Debug("ClearDocumentCache: {0}", path);
            if (Directory.Exists(path))
            {
                string[] filePaths = Directory.GetFiles(path);
                int deletedFilesCount = 0;
                foreach (string filePath in filePaths)
                {
                    try
                    {
                        File.Delete(filePath);
                        deletedFilesCount++;
                    }
                    catch (Exception e)
                    {
                        log.Error(e, "ClearDocumentCache exception: ");
                    }
                }
                log.Info("ClearDocumentCache deleted {0} files", deletedFilesCount);
            }
        }

        /// <summary>
        /// Here "online" means only that the file's current path is a key in docCache. The server
        /// is not contacted.
        /// </summary>
        internal bool IsDocSavedOnline(Object documentObj)
        {
            OfficeDocument officeDocument = new OfficeDocument(documentObj);
            string localFileName = officeDocument.GetPath();
            log.Debug("localFileName: " + localFileName);
            if (docCache.ContainsLocalFilename(localFileName))
            {
                log.Debug("IsDocSavedOnline return true");
                return true;
            }
            else
            {
                log.Debug("IsDocSavedOnline return FALSE");
                return false;
            }
        }

        /// <summary>
        /// The server unlock runs before the cache removal. If the unlock throws, the entry stays
        /// cached and the user sees the save error. A path that is not cached is only logged as a
        /// warning.
        /// </summary>
        internal void UnlockAndRemove(String documentPath)
        {
            log.Debug("UnlockAndRemove called");
            try
            {
                log.Debug("First unlock the document then remove it from the cache");
                if (docCache.ContainsLocalFilename(documentPath))
                {
                    LDDocument ldDocument = docCache.GetByLocalFilename(documentPath);
                    ConfigXML configXML = ConfigXML.Instance;
                    DocumentLogic documentLogic = new DocumentLogic(configXML.getAccount());
                    log.Debug("ldDocument.FileName: " + ldDocument.FileName);
                    documentLogic.unlock(ldDocument);
                    log.Debug("Completed the unlock of the document");
                    log.Debug("Trying to remove from the cache: " + documentPath);
                    docCache.RemoveByLocalFilename(documentPath);
                }
                else
                {
                    log.Warn("Document {0} not found in the cache, Unable To Remove", documentPath);
                    // Cannot find the document it means it doesn't come from SolviVo
                }
            }
            catch (Exception e)
            {
                log.Error(e, "[UnlockAndRemove] exception");
                MessageBoxHandler.ShowError(Resources.Messages.error_duringsave + Environment.NewLine + "Error: " + e.Message);
            }
        }

        /// <summary>
        /// Lets other add-in code register a document it opened so later saves on it commit
        /// versions.
        /// </summary>
        internal void AddDocToCache(LDDocument ldDocument)
        {
            docCache.Add(ldDocument);
        }

        /// <summary>
        /// Only cached documents get the properties dialog. For any other document the call is only
        /// logged and the user sees nothing, unlike CompareVersion, which shows a message.
        /// </summary>
        internal void EditProperties(Object hostApp, Object activeDocument)
        {
            log.Debug("EditProperties called");
            bool onlineDoc = IsDocSavedOnline(activeDocument);
            if (onlineDoc)
            {
                OfficeDocument officeDocument = new OfficeDocument(activeDocument);

                log.Debug("Open the editform");

                EditProps ed = GetEditPropsForm(hostApp, officeDocument);
                DialogResult drUserChoice = ed.ShowDialog();
            }
            else
            {
                log.Debug("Doc seems not coming from LD server");
            }
        }

        /// <summary>
        /// Read by SaveInLD on each commit. Defaults to false, which is passed to commitNewVersion.
        /// </summary>
        public bool SaveMajorVersion
        {
            get { return saveMajorVersion; }
            set { saveMajorVersion = value; }
        }

        /// <summary>
        /// Builds a fresh DocumentLogic for the account and the language list the form offers.
        /// Exceptions are logged and rethrown, so SaveAsInLD reports them while EditProperties lets
        /// them reach its caller.
        /// </summary>
        private EditProps GetEditPropsForm(Object hostApp, OfficeDocument document)
        {

            try
            {
                log.Debug("document: " + document);
                ConfigXML configXML = ConfigXML.Instance;
                DocumentLogic documentLogic = new DocumentLogic(configXML.getAccount());
                List<Locale> locales = this.GetEnabledLanguages(documentLogic);
                EditProps form = new EditProps(documentLogic, document, locales);
                return form;
            }
            catch (Exception e)
            {
                log.Error(e, "Exception in GetEditPropsForm");
                throw (e);
            }
        }

        /// <summary>
        /// Turns server language codes into Locale objects, with the display name from knownLocales
        /// when the code is listed and the code itself otherwise. For example, a server answer of
        /// {"en","xx"} gives ("English","en") and ("xx","xx"). If the call fails or returns
        /// nothing, every known pair is used instead. The result is cached in the locales field, so
        /// that fallback is also kept and the server is not asked again while the list is
        /// non-empty.
        /// </summary>
        private List<Locale> GetEnabledLanguages(DocumentLogic dl)
        {
            Dictionary<String, String> knownLocales = new Dictionary<String, String>();
            knownLocales.Add("standard", "standard");
            knownLocales.Add("en", "English");
            knownLocales.Add("de", "German");
            knownLocales.Add("es", "Spanish");
            knownLocales.Add("it", "Italian");
            knownLocales.Add("fr", "French");
            knownLocales.Add("nl", "Dutch");
            knownLocales.Add("zh", "Chinese");
            knownLocales.Add("no", "Norwegian");
            knownLocales.Add("pt_BR", "Brazilian");
            knownLocales.Add("da", "Danish");
            knownLocales.Add("sv", "Swedish");
            knownLocales.Add("ja", "Japanese");
            knownLocales.Add("ru", "Russian");
            knownLocales.Add("ar", "Arabic");
            knownLocales.Add("hu", "Hungarian");
            knownLocales.Add("tr", "Turkish");
            knownLocales.Add("el", "Greek");
            knownLocales.Add("cs", "Czech");
            knownLocales.Add("ko", "Korean");
            knownLocales.Add("pt", "Portoguese");
            knownLocales.Add("fa", "Persian");

            // knownLocales is built on every call, but the server is queried only when no list is
            // cached yet.
            if (locales == null || locales.Count == 0)
            {
                locales = new List<TalreTo.bean.Locale>();
                String[] recLocales = null;
                try
                {
                    recLocales = dl.GetLanguages();
                }
                catch (Exception e)
                {
                    // The failure is logged at debug level and swallowed, which leads into the
                    // default list below.
                    log.Debug(e, "Exception getting languages");
                }
                TalreTo.bean.Locale locale;
                if (recLocales != null && recLocales.Length > 0)
                {
                    foreach (String recLocale in recLocales)
                    {
                        locale = new Locale(recLocale, recLocale);
                        if (knownLocales.ContainsKey(recLocale))
                        {
                            locale = new Locale(knownLocales[recLocale], recLocale);
                        }
                        locales.Add(locale);
                    }
                }
                else
                { //If no languages exist, return the default list
                    foreach (String key in knownLocales.Keys)
                    {
                        locale = new Locale(knownLocales[key], key);
                        locales.Add(locale);
                    }
                }
            }

            return locales;
        }

        /// <summary>
        /// The next open or save dialog then gets a null browser and starts without earlier
        /// browsing state.
        /// </summary>
        internal void ResetFilebrowser()
        {
            fileBrowser = null;
        }

        /// <summary>
        /// For a cached document, the user picks a remote version, which is downloaded and compared
        /// in Word against the active document. Uncached documents get an info message instead.
        /// </summary>
        internal void CompareVersion(Object hostApp, Object activeDocument)
        {
            log.Debug("CompareVersion called");
            bool onlineDoc = IsDocSavedOnline(activeDocument);
            if (onlineDoc)
            {
                OfficeDocument officeDocument = new OfficeDocument(activeDocument);

                log.Debug("Open the VersionSelectForm");

                VersionSelect ed = GetVersionSelectForm(hostApp, officeDocument);
                DialogResult drUserChoice = ed.ShowDialog();

                if (drUserChoice == DialogResult.Cancel)
                    return;

                //The user has chosen a version, perform the comparison
                LDVersion version = ed.selectedVersion;
                String documentPath = officeDocument.GetPath();
                // The lookup cannot miss here because IsDocSavedOnline has just matched the same
                // path.
                LDDocument document = docCache.GetByLocalFilename(documentPath);

                // When the chosen version number equals the cached document's version, no download
                // or comparison is made.
                if (document.Version == version.Version)
                {
                    MessageBoxHandler.ShowInfo(MessageBoxButtons.OK, Resources.Messages.info_version_same);
                    return;
                }

                try
                {
                    //Prepare the version document
                    ConfigXML configXML = ConfigXML.Instance;
                    DocumentLogic documentLogic = new DocumentLogic(configXML.getAccount());
                    // Downloads the selected version's content, and the returned record's
                    // LocalFilename points at the local copy opened below.
                    LDDocument vdoc = documentLogic.GetVersionContent(document, version.DocumentID, version.Version, version.FileName);

                    Microsoft.Office.Interop.Word.Document docToCompare = (Microsoft.Office.Interop.Word.Document)activeDocument;

                    //Open the temporary version document
                    Microsoft.Office.Interop.Word.Document versionDoc = (Microsoft.Office.Interop.Word.Document)OfficeDocumentHelper.OpenDocument(vdoc.LocalFilename, false);
                    // Both casts require a Word Document and a Word Application. The comparison
                    // treats the downloaded version as the original and the active document as the
                    // revision, writes the result into a new document at word granularity, and
                    // enables all listed comparison categories.
                    Microsoft.Office.Interop.Word.Application app = (Microsoft.Office.Interop.Word.Application)hostApp;

                    //Compare documents
                    Microsoft.Office.Interop.Word.Document formatted = app.CompareDocuments(versionDoc, docToCompare, 
                            WdCompareDestination.wdCompareDestinationNew, WdGranularity.wdGranularityWordLevel,
                            /*CompareFormatting*/ true, /*CompareCaseChanges*/ true, /*CompareWhitespace*/ true, /*CompareTables*/ true, /*CompareHeadersFooters*/ true, /*CompareComments*/ true, /*CompareFields*/ true, 
                            /*CompareFootnotes*/ true, /*CompareTextboxes*/ true, /*CompareMoves*/ true, "", false);
                }
                catch (Exception e)
                {
                    // Unlike the save paths, the error is rethrown to the caller instead of being
                    // shown.
                    log.Error(e, "Exception during comparison");
                    throw (e);
                }
            }
            else
            {
                MessageBoxHandler.ShowInfo(MessageBoxButtons.OK, Resources.Messages.info_docnotfromld);
            }
        }

        /// <summary>
        /// Creates the version picker with its own DocumentLogic for the configured account.
        /// Exceptions are logged and rethrown into CompareVersion.
        /// </summary>
        private VersionSelect GetVersionSelectForm(Object hostApp, OfficeDocument document)
        {

            try
            {
                log.Debug("document: " + document);
                ConfigXML configXML = ConfigXML.Instance;
                DocumentLogic documentLogic = new DocumentLogic(configXML.getAccount());
                VersionSelect form = new VersionSelect(documentLogic, document);
                return form;
            }
            catch (Exception e)
            {
                log.Error(e, "Exception in GetEditPropsForm");
                throw (e);
            }
        }
    }
}
