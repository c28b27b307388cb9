/*
 * Wraps whichever Office application has been registered (Word, Excel, PowerPoint, Visio or
 * Project) in static helpers that open, locate, save, convert and inspect its active document. A
 * host calls one of the Set/set methods first. That method stores the COM application in a static
 * field and records its version string and a form type name, and most later methods branch on
 * which application fields are non-null. SaveDocument either saves in place or saves into the temp
 * folder, and for uploads it copies the file, then downgrades the copy through ConvertDocument
 * when the wanted type's extension differs. IgnoreSave, IgnoreClose and IgnoreOpen are raised
 * around or before the calls this code makes into the application, so code that reads them can
 * tell these operations apart from the user's own.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.MSProject;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Interop.Visio;
using Microsoft.Office.Interop.Word;
using TalreTo.bean;
using TalreTo.config;
using TalreTo.util;
using System.IO;
using System.Linq;

namespace TalreTo
{
    /// <summary>
    /// All state is static, so the process holds one application field per kind plus a single
    /// shared version and form type. Registering a second kind does not clear the first field.
    /// </summary>
    public class OfficeDocumentHelper
    {
        private static NLog.Logger log = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Version string of the most recently registered application of any kind.
        /// GetDefaultFileType compares it with "11.0" to choose the older file types.
        /// </summary>
        private static String _currentVersion;
        /// <summary>
        /// Each application field is set only by its setter and never cleared here. When several
        /// are set, GetDefaultFileType, OpenDocument and GetCurrentDoc take the first non-null in
        /// the order Word, Excel, PowerPoint, Visio, Project. GetDocFilePath, IsDocSaved and
        /// IsDocUpdated instead let later ones overwrite the result, so Project wins there.
        /// </summary>
        private static Microsoft.Office.Interop.Excel._Application _excelApp;
        private static Microsoft.Office.Interop.PowerPoint._Application _ppApp;
        private static Microsoft.Office.Interop.Word._Application _wordApp;
        private static Microsoft.Office.Interop.Visio.IVApplication _visioApp;
        private static Microsoft.Office.Interop.MSProject._MSProject _projectApp;
        /// <summary>
        /// Lower-case application name written by the setters and matched by
        /// isStrictlyValidExtension. It is null until a setter has run.
        /// </summary>
        private static String formType;

        // property to control blocking the next possibility to save the document
        public static Boolean IgnoreSave { get; set; }
        /// <summary>
        /// Raised only for the duration of the Close calls in WorkbookHandler.Dispose and
        /// ConvertDocument, and lowered in a finally block so a throwing Close cannot leave it
        /// raised.
        /// </summary>
        public static Boolean IgnoreClose { get; set; }
        /// <summary>
        /// Set to true just before each open call in OpenDocument and OpenExcelWb; no method in
        /// this class sets it back to false.
        /// </summary>
        public static Boolean IgnoreOpen { get; set; }

        /// <summary>
        /// Read-only view of formType: one of "excel", "powerpoint", "word", "visio" or
        /// "msproject", or null before any setter.
        /// </summary>
        public static String FormType
        {
            get { return formType; }
        }


        // Get Default File Type based on current open application
        public static OfficeFileType GetDefaultFileType()
        {
            // The first registered application among Word, Excel and PowerPoint decides the
            // result. For these three, version "11.0" selects the older binary type and any other
            // version selects the X type.
            if (_wordApp != null)
            {
                if (_currentVersion == "11.0")
                {
                    return OfficeFileType.WordDocument;
                }
                return OfficeFileType.WordDocumentX;

            }

            if (_excelApp != null)
            {
                if (_currentVersion == "11.0")
                {
                    return OfficeFileType.ExcelSpreadsheet;
                }
                return OfficeFileType.ExcelSpreadsheetX;
            }

            if (_ppApp != null)
            {
                if (_currentVersion == "11.0")
                {
                    return OfficeFileType.PowerPointPresentation;
                }
                return OfficeFileType.PowerPointPresentationX;
            }

            // Visio and Project ignore the version. Visio always maps to VisioDrawingX, so
            // VisioDrawing is never returned by this method.
            if ( _visioApp != null)
            {
                return OfficeFileType.VisioDrawingX;
            }

            if (_projectApp != null)
            {
                return OfficeFileType.MSProject;
            }

            // Unknown is returned when no application is registered. Type2Extension has no entry
            // for it, so passing it to BuildDocName throws KeyNotFoundException.
            return OfficeFileType.Unknown;
        }


        /// <summary>
        /// Opens fileName in the first registered application and returns whatever that
        /// application's open call returns. It returns null when no application is registered or
        /// when the call throws; the exception is logged and not rethrown, so callers must check
        /// for null.
        /// </summary>
        public static Object OpenDocument(string fileName, bool visible)
        {
            log.Debug("OpenDocument called: {0}", fileName);
            try
            {
                // Missing.Value fills the optional COM parameters left at their defaults. The
                // other values are boxed into objects because Word's Open takes every argument by
                // ref.
                Object oMissing = System.Reflection.Missing.Value;
                Object visibleObj = visible;
                Object readOnlyObj = false;
                Object wordFileName = fileName;

                if (_wordApp != null)
                {
                    IgnoreOpen = true;
                    // Positional ref arguments: the file name is first, read-only (false) is
                    // third, and visibility is twelfth.
                    return _wordApp.Documents.Open(ref wordFileName, ref oMissing, ref readOnlyObj, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref visibleObj, ref oMissing, ref oMissing, ref oMissing, ref oMissing);
                }
                else if (_excelApp != null)
                {
                    IgnoreOpen = true;
                    Workbook wb = _excelApp.Workbooks.Open(fileName, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing);
                    // Excel's Open has no visibility argument. Marking the workbook as an add-in
                    // when visible is false keeps it out of the visible workbook windows.
                    wb.IsAddin = !visible;
                    return wb;
                }
                else if (_ppApp != null)
                {
                    // PowerPoint takes MsoTriState rather than bool. The last Open argument
                    // decides whether a window is created, and the two msoFalse values open the
                    // file writable and not as untitled.
                    MsoTriState visibleState = MsoTriState.msoCTrue;
                    if (!visible)
                    {
                        visibleState = MsoTriState.msoFalse;
                    }
                    IgnoreOpen = true;
                    return _ppApp.Presentations.Open(fileName, MsoTriState.msoFalse, MsoTriState.msoFalse, visibleState);
                }
                else if (_visioApp != null)
                {
                    IgnoreOpen = true;
                    return _visioApp.Documents.Open(fileName);
                }
                else if (_projectApp != null)
                {
                    IgnoreOpen = true;
                    // The second argument false opens the project read-write, and the resource
                    // pool is also opened read-write; the rest stay at their defaults.
                    return _projectApp.FileOpenEx(fileName, false, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, PjPoolOpen.pjPoolReadWrite, Type.Missing,
                        Type.Missing,Type.Missing, Type.Missing, Type.Missing);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex, "OpenDocument failed! Error: ");
            }
            return null;
        }

        // Get Default File Type based on current open application and unsupported file types
        public static OfficeFileType GetDefaultFileType(OfficeFileType[] unsupportedTypes)
        {
            // Starts from the application's default type and only looks for a fallback when that
            // type is listed as unsupported.
            OfficeFileType result = GetDefaultFileType();

            // A null list, or a default type that is not in the list, is returned unchanged.
            if (unsupportedTypes == null || !unsupportedTypes.Contains(result))
                return result;

            // Only the three X types have a fallback, to their older binary type. Example: Word
            // with a version other than "11.0" gives WordDocumentX. With unsupportedTypes
            // {WordDocumentX} the result is WordDocument; with {WordDocumentX, WordDocument} the
            // switch breaks and the method throws.
            switch (result)
            {
                case OfficeFileType.WordDocumentX:
                    if (!unsupportedTypes.Contains(OfficeFileType.WordDocument))
                        return OfficeFileType.WordDocument;
                    break;
                case OfficeFileType.ExcelSpreadsheetX:
                    if (!unsupportedTypes.Contains(OfficeFileType.ExcelSpreadsheet))
                        return OfficeFileType.ExcelSpreadsheet;
                    break;
                case OfficeFileType.PowerPointPresentationX:
                    if (!unsupportedTypes.Contains(OfficeFileType.PowerPointPresentation))
                        return OfficeFileType.PowerPointPresentation;
                    break;
            }

            // Reached for Visio, Project, Unknown and the older binary types whenever they are
            // listed as unsupported, since none of them has a fallback.
            throw new InvalidOperationException(String.Format("The service doesn't support uploading files in the given '{0}' type.", result));
        }


        //Get type of the current document open (for example word)
        public static Object GetCurrentDoc()
        {
            // Returns the active document object of the first registered application, or null when
            // none is registered. The caller must cast it to the matching interop type.
            if (_wordApp != null)
            {
                return _wordApp.ActiveDocument;
            }

            if (_excelApp != null)
            {
                return _excelApp.ActiveWorkbook;
            }

            if (_ppApp != null)
            {
                return _ppApp.ActivePresentation;
            }

            if (_visioApp != null)
            {
                return _visioApp.ActiveDocument;
            }

            if (_projectApp != null)
            {
                return _projectApp.ActiveProject;
            }

            return null;
        }

        //set for Excel application
        public static void SetExcelApp(Microsoft.Office.Interop.Excel._Application app)
        {
            // Also hands the application to ExcelDocumentHandler.VisibleApp. Like the other
            // setters, it overwrites the shared version and form type without clearing the other
            // application fields.
            log.Debug("Setting Excel app");
            _excelApp = app;
            ExcelDocumentHandler.VisibleApp = app;
            _currentVersion = app.Version;
            formType = "excel";
        }

        // set for PowerPoint application
        public static void SetPpApp(Microsoft.Office.Interop.PowerPoint._Application app)
        {
            log.Debug("Setting PP app");
            _ppApp = app;
            _currentVersion = app.Version;
            formType = "powerpoint";
        }

        // set for Word application
        public static void SetWordApp(Microsoft.Office.Interop.Word._Application app)
        {
            log.Debug("Setting Word app");
            _wordApp = app;
            _currentVersion = app.Version;
            formType = "word"; 
        }

        /// <summary>
        /// Replaces everything after the last dot with fileType's extension, or appends the
        /// extension when there is no dot. Example: "report.v2.docx" with WordDocument gives
        /// "report.v2.doc", and "notes" with ExcelSpreadsheetX gives "notes.xlsx". A null or empty
        /// name yields just the extension, such as ".doc".
        /// </summary>
        public static String BuildDocName(String userDocName, OfficeFileType fileType)
        {
            if (!String.IsNullOrEmpty(userDocName) && userDocName.Contains("."))
            {
                userDocName = userDocName.Substring(0, userDocName.LastIndexOf("."));
            }
            return userDocName + Type2Extension[fileType];

        }

        /// <summary>
        /// Builds a new dictionary on every access, so a caller may change the returned instance
        /// without affecting others. The ten listed types map to lower-case extensions that include
        /// the leading dot; any other value, such as Unknown, throws KeyNotFoundException when used
        /// as an index.
        /// </summary>
        public static Dictionary<OfficeFileType, String> Type2Extension
        {
            get
            {
                Dictionary<OfficeFileType, String> result = new Dictionary<OfficeFileType, String>();

                result.Add(OfficeFileType.WordDocument, ".doc");
                result.Add(OfficeFileType.WordDocumentX, ".docx");
                result.Add(OfficeFileType.ExcelSpreadsheet, ".xls");
                result.Add(OfficeFileType.ExcelSpreadsheetX, ".xlsx");
                result.Add(OfficeFileType.ExcelSpreadsheetMacro, ".xlsm");
                result.Add(OfficeFileType.PowerPointPresentation, ".ppt");
                result.Add(OfficeFileType.PowerPointPresentationX, ".pptx");
                result.Add(OfficeFileType.VisioDrawing, ".vsd");
                result.Add(OfficeFileType.VisioDrawingX, ".vsdx");
                result.Add(OfficeFileType.MSProject, ".mpp");

                return result;
            }
        }

        /// <summary>
        /// Opens the workbook in the Excel instance passed in, which need not be the registered
        /// one. The WorkbookHandler constructor checks beforehand that the file exists.
        /// </summary>
        private static Workbook OpenExcelWb(string fileName,
            Microsoft.Office.Interop.Excel._Application excelApplication)
        {
            // We assume here for performance reasons that the fileName exists at this time
            log.Info("[OfficeDocumentHelper] Opens workbook in path: '" + fileName);

            Object oMissing = System.Reflection.Missing.Value;

            // Raised just before the open call, the same way OpenDocument does it.
            IgnoreOpen = true;
            // Open the workbook.
            return excelApplication.Workbooks.Open(fileName, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, Type.Missing, Type.Missing);
        }

        /// <summary>
        /// Owns one opened workbook for a using block. Construction opens it, Dispose closes it at
        /// most once, and the Workbook property throws ObjectDisposedException afterwards.
        /// </summary>
        public class WorkbookHandler : IDisposable
        {
            private readonly bool _saveChangesOnClose;
            private Microsoft.Office.Interop.Excel.Workbook _workbook;

            /// <summary>
            /// Passes the static registered Excel application, which stays null until SetExcelApp
            /// has run, on to the argument check in the main constructor.
            /// </summary>
            public WorkbookHandler(string filePath) : this(OfficeDocumentHelper._excelApp, filePath)
            {

            }
            /// <summary>
            /// Closes without saving changes unless the three-argument constructor says otherwise.
            /// </summary>
            public WorkbookHandler(Microsoft.Office.Interop.Excel._Application excelApplication, string filePath)
                : this(excelApplication, filePath, false)
            {
            }

            /// <summary>
            /// The argument and file checks run before OpenExcelWb, so Excel is only asked to open
            /// a path that has been checked.
            /// </summary>
            public WorkbookHandler(Microsoft.Office.Interop.Excel._Application excelApplication, string filePath, bool saveChangesOnClose)
            {
                ArgChecker.AssertArgNotNull(excelApplication, "excelApplication");
                ArgChecker.AssertFileExist(filePath, "workbook-filePath");
                log.Info("calling OpenExcelWb...");
                _workbook = OpenExcelWb(filePath, excelApplication);
                _saveChangesOnClose = saveChangesOnClose;
            }

            /// <summary>
            /// Closes the workbook once and leaves later calls as no-ops.
            /// </summary>
            public void Dispose()
            {

                if (_workbook != null)
                {
                    IgnoreClose = true;
                    try
                    {
                        log.Info("[WorkbookHandler] calling workbook.Close()");
                        // Close takes save-changes, no file name and no routing. IgnoreClose is
                        // raised only for this call and lowered in finally even when Close throws.
                        _workbook.Close(_saveChangesOnClose, null, false);
                    } finally
                    {
                        IgnoreClose = false;
                    }
                    // Cleared only after a successful close. If Close throws, the handle stays in
                    // place and a later Dispose tries again.
                    _workbook = null;
                }
            }

            public Microsoft.Office.Interop.Excel.Workbook Workbook
            {
                get
                {
                    // Any access after Dispose fails here instead of handing out a closed COM
                    // workbook.
                    if (_workbook == null)
                        throw new ObjectDisposedException(GetType().ToString());
                    return _workbook;
                }
            }
        }

        // If user saves file on his local computer (not using plugin), we should add extension to the file if he didn't add it
        // type is needed since when using save as xlsx in excel, there is no difference between cancel in the dialog to regular save and we
        // can't find the extension in that case
        public static String SaveDocument(OfficeFileType fileType, Boolean localOnly, String docName, out Boolean cancelled)
        {
            // Returns the path of a temp copy prepared for upload, or an empty string when
            // localOnly is set. For each family, the document is first saved in place when
            // localOnly is set or when it already has a writable local path. Otherwise, for
            // uploads, it is saved into the temp folder under docName with fileType's extension.
            // cancelled is set to false and never changed, and IgnoreSave stays true for the whole
            // save.
            log.Debug("SaveDocument was called");
            // The all mighty arguments
            Object oMissing = System.Reflection.Missing.Value;
            // Raised before any save call and reset in the finally block below, even if a save
            // throws.
            IgnoreSave = true;
            cancelled = false;

            // Retrieve the current open document
            Object currentDocument = GetCurrentDoc();
            try
            {
              
                switch (fileType)
                {
                    case OfficeFileType.WordDocument: // Word document
                    case OfficeFileType.WordDocumentX: // Word document X
                        // IsDocSaved is called again below instead of reusing this answer, so the
                        // second branch sees the state after the in-place save. With localOnly
                        // set, the document is saved in place even when it has no real path.
                        if (localOnly || IsDocSaved())
                        {
                            // just save it
                            log.Debug("wordApp.ActiveDocument.Save called");
                            _wordApp.ActiveDocument.Save();

                        }

                        // if document not saved locally, save it in the temp folder
                        if (!localOnly && !IsDocSaved())
                        {
                            // Object file name and format
                            
                            if (docName.EndsWith(Type2Extension[OfficeFileType.WordDocument], StringComparison.OrdinalIgnoreCase)
                                || docName.EndsWith(Type2Extension[OfficeFileType.WordDocumentX], StringComparison.OrdinalIgnoreCase))
                            {
                                // Only .doc and .docx are stripped, case-insensitively. With
                                // WordDocumentX, "Plan.DOC" becomes "Plan.docx" but "Plan.final"
                                // becomes "Plan.final.docx".
                                docName = docName.Substring(0, docName.LastIndexOf("."));
                            }
                            // Directory.CreateDirectory on the next line does nothing when the
                            // temp folder already exists.
                            Object filePath = TempFileHandler.GetTempFilePathWithFileName(docName + Type2Extension[fileType]);
                            // create directory if not exist
                            Directory.CreateDirectory(Path.GetDirectoryName(filePath.ToString()));
                            
                            // word 2003
                            Object file_format = WdSaveFormat.wdFormatDocument;
                            // WordDocument keeps wdFormatDocument. For WordDocumentX, version
                            // "12.0" uses wdFormatXMLDocument and every other version uses
                            // wdFormatDocumentDefault.
                            if (fileType == OfficeFileType.WordDocumentX)
                            {
                                // word 2007
                                switch (_wordApp.Version)
                                {
                                    case "12.0":
                                        file_format = WdSaveFormat.wdFormatXMLDocument;
                                        break;
                                    case "14.0":
                                        file_format = WdSaveFormat.wdFormatDocumentDefault;
                                        break;
                                    default:
                                        file_format = WdSaveFormat.wdFormatDocumentDefault;
                                        break;
                                }
                            }

                            log.Debug("wordApp.ActiveDocument.SaveAs called to '" + filePath);
                            // Word's SaveAs retargets the open document, so GetDocFilePath
                            // afterwards reports the temp path that is copied for upload.
                            _wordApp.ActiveDocument.SaveAs(
                                ref filePath,
                                ref file_format, ref oMissing, ref oMissing, ref oMissing,
                                ref oMissing, ref oMissing, ref oMissing, ref oMissing,
                                ref oMissing, ref oMissing, ref oMissing, ref oMissing,
                                ref oMissing, ref oMissing, ref oMissing);
                        }
                        break;

                    case OfficeFileType.ExcelSpreadsheet: // Excel 2003
                    case OfficeFileType.ExcelSpreadsheetX: // Excel 2010
                    case OfficeFileType.ExcelSpreadsheetMacro:

                        // Same two-step pattern as Word: save in place when allowed, then move an
                        // unsaved document into the temp folder for uploads.
                        if (localOnly || IsDocSaved())
                        {
                            // just save it
                            log.Debug("excelApp.ActiveWorkbook.Save called");
                            _excelApp.ActiveWorkbook.Save();
                        }

                        // if document not saved locally, save it in the temp folder
                        if (!localOnly && !IsDocSaved())
                        {
                            // Object file name and format
                            if (docName.EndsWith(Type2Extension[OfficeFileType.ExcelSpreadsheet], StringComparison.OrdinalIgnoreCase)
                                || docName.EndsWith(Type2Extension[OfficeFileType.ExcelSpreadsheetX], StringComparison.OrdinalIgnoreCase)
                                || docName.EndsWith(Type2Extension[OfficeFileType.ExcelSpreadsheetMacro], StringComparison.OrdinalIgnoreCase))
                            {
                                // Only .xls, .xlsx and .xlsm are stripped; other dotted names keep
                                // their suffix before the new extension is added.
                                docName = docName.Substring(0, docName.LastIndexOf("."));
                            }
                            string filePath = TempFileHandler.GetTempFilePathWithFileName(docName + Type2Extension[fileType]);
                            // create directory if not exist
                            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                            
                            // The older workbook format is the default; the Open XML formats are
                            // chosen for ExcelSpreadsheetX and ExcelSpreadsheetMacro.
                            Object file_format = XlFileFormat.xlWorkbookNormal;
                            // The chosen format has to agree with the extension taken from
                            // fileType, or Excel writes content that does not match the file name.
                            if (fileType == OfficeFileType.ExcelSpreadsheetX)
                            {
                                file_format = XlFileFormat.xlOpenXMLWorkbook;
                            }
                            else if (fileType == OfficeFileType.ExcelSpreadsheetMacro)
                            {
                                file_format = XlFileFormat.xlOpenXMLWorkbookMacroEnabled;
                            }
                            log.Debug("excelApp.ActiveWorkbook.SaveAs called with '" + filePath);
                            // After the format come no passwords, not read-only recommended, no
                            // backup, and the access mode left unchanged.
                            _excelApp.ActiveWorkbook.SaveAs(filePath, file_format, Type.Missing, Type.Missing, false,
                                                           false, XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing,
                                                           Type.Missing, Type.Missing, Type.Missing);
                        }
                        break;
                    case OfficeFileType.PowerPointPresentation: // PowerPoint 2003
                    case OfficeFileType.PowerPointPresentationX: // PowerPoint 2010
                        // PowerPoint does not check known extensions: any name containing a dot
                        // loses its last suffix below.
                        if (localOnly || IsDocSaved())
                        {
                            // just save it
                            log.Debug("ppApp.ActivePresentation.Save called, path is: " + _ppApp.ActivePresentation.FullName);
                            _ppApp.ActivePresentation.Save();
                        }

                        // if document not saved locally, save it in the temp folder
                        if (!localOnly && !IsDocSaved())
                        {
                            // Object file name and format
                            if (docName.Contains("."))
                            {
                                docName = docName.Substring(0, docName.LastIndexOf("."));
                            }
                            string filePath = TempFileHandler.GetTempFilePathWithFileName(docName + Type2Extension[fileType]);
                            // create directory if not exist
                            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                            
                            log.Debug("ppApp.ActivePresentation.SaveAs called with '" + filePath);
                            // ppSaveAsDefault is used for both PowerPoint types; only the
                            // extension in the file name differs.
                            _ppApp.ActivePresentation.SaveAs(filePath, PpSaveAsFileType.ppSaveAsDefault, MsoTriState.msoFalse);

                            try
                            {
                                // If the active presentation does not report the new path after
                                // SaveAs, it is saved once more. Any error in that second save is
                                // logged and ignored, so SaveDocument still goes on to the upload
                                // copy.
                                if (GetDocFilePath() != filePath)
                                {
                                    log.Info("[SaveDocument] GetDocFilePath() wasn't updated as expected, Fail-Safe calling ActivePresentation.Save()");
                                    _ppApp.ActivePresentation.Save();
                                }
                            }
                            catch (Exception ex)
                            {
                                log.Error(ex, "[SaveDocument] Error while trying run .Save() after SaveAs() failed. Ignoring. Error: ");
                            }
                        }
                        break;
                    case OfficeFileType.VisioDrawing: // VISIO 2003
                    case OfficeFileType.VisioDrawingX: // VISIO 2010
                        // Visio follows the PowerPoint pattern, including the fail-safe save when
                        // the reported path differs after SaveAs.
                        if (localOnly || IsDocSaved())
                        {
                            // just save it
                            log.Debug("_visioApp.ActiveDocument.Save called");
                            _visioApp.ActiveDocument.Save();

                        }

                        // if document not saved locally, save it in the temp folder
                        if (!localOnly && !IsDocSaved())
                        {
                            // Object file name and format
                                                        
                            if (docName.Contains("."))
                            {
                                docName = docName.Substring(0, docName.LastIndexOf("."));
                            }
                            var filePath = TempFileHandler.GetTempFilePathWithFileName(docName + Type2Extension[fileType]);
                            // create directory if not exist
                            Directory.CreateDirectory(Path.GetDirectoryName(filePath));

                            log.Debug("_visioApp.ActiveDocument.SaveAs called with '" + filePath);
                            // Visio's SaveAs takes only the path, so the written format follows
                            // from the extension chosen from fileType.
                            _visioApp.ActiveDocument.SaveAs(filePath);

                            try
                            {
                                if (GetDocFilePath() != filePath)
                                {
                                    log.Info("[SaveDocument] GetDocFilePath() wasn't updated as expected, Fail-Safe calling ActiveDocument.Save()");
                                    _visioApp.ActiveDocument.Save();
                                }
                            }
                            catch (Exception ex)
                            {
                                log.Error(ex, "[SaveDocument] Error while trying run .Save() after SaveAs() failed. Ignoring. Error: ");
                            }
                            
                        }
                        break;
                    // Project uses FileSave on the application, which acts on its active project.
                    case OfficeFileType.MSProject: // Microsoft Project
                        if (localOnly || IsDocSaved())
                        {
                            // just save it
                            log.Debug("_projectApp.ActiveProject.FileSave called");
                            _projectApp.FileSave();
                        }

                        // if document not saved locally, save it in the temp folder
                        if (!localOnly && !IsDocSaved())
                        {
                            // Object file name and format

                            if (docName.Contains("."))
                            {
                                docName = docName.Substring(0, docName.LastIndexOf("."));
                            }
                            var filePath = TempFileHandler.GetTempFilePathWithFileName(docName + Type2Extension[fileType]);
                            // create directory if not exist
                            Directory.CreateDirectory(Path.GetDirectoryName(filePath));

                            log.Debug("_projectApp.ActiveProject.SaveAs called with '" + filePath);
                            // Saved as pjMPP, matching the .mpp extension from Type2Extension.
                            _projectApp.ActiveProject.SaveAs(filePath, PjFileFormat.pjMPP, Type.Missing, Type.Missing, Type.Missing, Type.Missing
                                                            ,Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, 
                                                            Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                            try
                            {
                                // Same fail-safe as PowerPoint and Visio: a reported path that
                                // differs from filePath triggers one more FileSave, and its errors
                                // are only logged.
                                if (GetDocFilePath() != filePath)
                                {
                                    log.Info("[SaveDocument] GetDocFilePath() wasn't updated as expected, Fail-Safe calling _projectApp.FileSave()");
                                    _projectApp.FileSave();
                                }
                            }
                            catch (Exception ex)
                            {
                                log.Error(ex, "[SaveDocument] Error while trying run .Save() after SaveAs() failed. Ignoring. Error: ");
                            }

                        }
                        break;
                    // Other types, including Unknown, save nothing here but still reach the upload
                    // copy below.
                    default:

                        break;
                }
            }
            finally
            {
                // Lowered before the upload copy is made, so copying and converting run with saves
                // no longer ignored.
                IgnoreSave = false;
            }


            // when uploading, save a copy in the temp folder
            if (!localOnly)
            {
                // The copy starts from the document's current path, which after the temp-folder
                // SaveAs is that temp file.
                return CreateCopyForUpload(GetDocFilePath(), fileType);
            }

            return string.Empty;
        }

        /// <summary>
        /// Copies the document file to a temp path built from docFileName. If the document's
        /// extension differs from wantedFileType's, it tries ConvertDocument on the copy; a
        /// conversion failure is logged and the unconverted copy is returned. Example: a .docx
        /// document with WordDocument wanted is copied, then converted, and the .doc path is
        /// returned.
        /// </summary>
        private static String CreateCopyForUpload(String docFileName, OfficeFileType wantedFileType)
        {
            log.Debug("CreateCopyForUpload called");

            var tempFile = TempFileHandler.GetTempFilePathWithFileName(docFileName);
            log.Debug("tempFileToSaveRemotely = " + tempFile);
            // The source is read again through GetDocFilePath rather than the argument. File.Copy
            // without an overwrite flag throws IOException when the target exists, and that
            // exception is not caught in this method.
            System.IO.File.Copy(GetDocFilePath(), tempFile);
            log.Debug("file copied");

            // The comparison ignores case, so ".DOCX" counts as matching WordDocumentX and no
            // conversion runs.
            if (!Path.GetExtension(docFileName).Equals(Type2Extension[wantedFileType], StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    log.Info("Wanted extension is different from document's extension. trying to convert to wanted.");
                    return ConvertDocument(tempFile, wantedFileType);
                }
                catch (Exception ex)
                {
                    log.Warn(ex, "Failed to convert document for upload. Returns without conversion. Error: ");
                    return tempFile;
                }
            }

            log.Debug("returning: " + tempFile);
            return tempFile;
        }

        /// <summary>
        /// Downgrades a file by opening it hidden, saving a sibling file with wantedFileType's
        /// extension, and closing the opened file without saving it; returns the new path. Only
        /// docx to doc, xlsx to xls, pptx to ppt and vsdx to vsd are handled. Every other pair
        /// throws InvalidOperationException, which CreateCopyForUpload turns into returning the
        /// unconverted file.
        /// </summary>
        private static string ConvertDocument(string docFileName, OfficeFileType wantedFileType)
        {
            // Both extensions are lower-cased so the pair checks below ignore case.
            string currentExt = Path.GetExtension(docFileName).ToLower();
            string wantedExt = Type2Extension[wantedFileType].ToLower();

            /* The important part here is that the wanted extension could be remained unchanged!
             * For example Excel 2010 uses XLMS extension for Excel 2007 documents, therefore this method let the 
             * document remain unchanged */

            if (wantedExt == ".doc" && currentExt == ".docx")
            {
                log.Info("Converting document from 'docx' to 'doc'.");

                object oMissing = System.Reflection.Missing.Value;
                log.Debug("Opening document.");
                // OpenDocument opens the file hidden in the first registered application, in its
                // Word-first order, and the result is cast to a Word document.
                var doc = (Microsoft.Office.Interop.Word._Document)OpenDocument(docFileName, false);
                try
                {
                    object format = WdSaveFormat.wdFormatDocument;
                    // Path.ChangeExtension keeps folder and base name: "...\report.docx" becomes
                    // "...\report.doc" beside the source.
                    object newDocFileName = Path.ChangeExtension(docFileName, wantedExt);
                    log.Debug("Saving document as 'doc'.");                   
                    doc.SaveAs(ref newDocFileName, ref format, ref oMissing, ref oMissing, ref oMissing, ref oMissing,
                               ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing,
                               ref oMissing, ref oMissing, ref oMissing, ref oMissing);
                    return newDocFileName.ToString();
                }
                finally
                {
                    // The close runs in finally with changes discarded, whether SaveAs succeeded
                    // or threw. IgnoreClose is raised only around the close.
                    IgnoreClose = true;
                    try
                    {
                        log.Debug("Closing document.");
                        object doNotSaveOption = WdSaveOptions.wdDoNotSaveChanges;
                        doc.Close(ref doNotSaveOption, ref oMissing, ref oMissing);
                    } finally
                    {
                        IgnoreClose = false;
                    }
                }
            }

            if (wantedExt == ".xls" && currentExt == ".xlsx")
            {
                log.Info("Converting workbook from 'xlsx' to 'xls'.");

                // WorkbookHandler opens the copy in the registered Excel application. Its Dispose
                // closes it without saving after the new path has been returned from inside the
                // using block.
                using (var wbHandler = new WorkbookHandler(docFileName))
                {
                    object format = XlFileFormat.xlWorkbookNormal;
                    var newFileName = Path.ChangeExtension(docFileName, wantedExt);
                    log.Debug("Saving workbook as 'xls'.");
                    // Saved in the older workbook format with exclusive access mode, not read-only
                    // recommended and without backup.
                    wbHandler.Workbook.SaveAs(newFileName, format, Type.Missing, Type.Missing, false,
                                              false, XlSaveAsAccessMode.xlExclusive, Type.Missing, Type.Missing, Type.Missing,
                                              Type.Missing, Type.Missing);

                    return newFileName;
                }
            }

            if (wantedExt == ".ppt" && currentExt == ".pptx")
            {
                log.Info("Converting workbook from 'pptx' to 'ppt'.");

                log.Debug("Opening presentation.");
                // Opened hidden and cast to a PowerPoint Presentation, so the first registered
                // application must be PowerPoint for the cast to hold.
                var pres = (Microsoft.Office.Interop.PowerPoint.Presentation)OpenDocument(docFileName, false);
                try
                {
                    var newPresName = Path.ChangeExtension(docFileName, wantedExt);
                    log.Debug("Saving presentation as 'ppt'.");
                    // ppSaveAsPresentation writes the older binary presentation format that
                    // matches the .ppt extension.
                    pres.SaveAs(newPresName, PpSaveAsFileType.ppSaveAsPresentation, MsoTriState.msoFalse);

                    return newPresName;
                }
                finally
                {
                    // Closed in finally whether or not SaveAs succeeded, with IgnoreClose raised
                    // only for the close.
                    IgnoreClose = true;
                    try
                    {
                        log.Debug("Closing presentation.");
                        pres.Close();
                    } finally
                    {
                        IgnoreClose = false;
                    }
                }
            }

            if (wantedExt == ".vsd" && currentExt == ".vsdx")
            {
                log.Info("Converting drawing from 'vsdx' to 'vsd'.");

                // Opened hidden through OpenDocument and cast to a Visio document; the saved
                // format follows the .vsd extension.
                var doc = (Microsoft.Office.Interop.Visio.Document)OpenDocument(docFileName, false);
                try
                {
                    var newDocName = Path.ChangeExtension(docFileName, wantedExt);
                    log.Debug("Saving drawing as 'vsd'.");
                    doc.SaveAs(newDocName);

                    return newDocName;
                }
                finally
                {
                    // Same close pattern as the other branches, so the converted source is never
                    // left open.
                    IgnoreClose = true;
                    try
                    {
                        log.Debug("Closing document.");
                        doc.Close();
                    } finally
                    {
                        IgnoreClose = false;
                    }
                }
            }

            // Reached for every unhandled extension pair, for example .xlsm to .xlsx or any pair
            // that already matches.
            throw new InvalidOperationException(String.Format("Failed to convert document for upload. Wanted extension: '{0}'. Document extension '{1}'. Returns without conversion", wantedExt, currentExt));
        }

        // return current document file path
        public static String GetDocFilePath()
        {
            // Returns an empty string when no application is registered or when the specific COM
            // error below is raised. Each later registered application overwrites the earlier
            // result.
            var result = string.Empty;
            try
            {
            
                if (_wordApp != null)
                {
                    result = _wordApp.ActiveDocument.FullName;
                }
                if (_excelApp != null)
                {
                    result = _excelApp.ActiveWorkbook.FullName;
                }
                if (_ppApp != null)
                {
                    result = _ppApp.ActivePresentation.FullName;
                }
                if (_visioApp != null)
                {
                    result = _visioApp.ActiveDocument.FullName;
                }
                if (_projectApp != null)
                {
                    result = _projectApp.ActiveProject.FullName;
                }
                log.Debug("GetDocFilePath=" + result);
            }
            catch (COMException ex)
            {
                // Only this error code is swallowed, leaving result empty. Any other COMException
                // is rethrown, and non-COM exceptions are not caught here.
                if (ex.ErrorCode == unchecked((int)0x800A1098)) // No document is open.
                {
                    // Should not occur since we call this method when we know the document is still open.
                    // Still possible since different threads may run in parallel.. 
                    // returning empty string
                }
                else
                {
                    throw;
                }
            }
            return result;

        }

        // check if doc name exists (i.e. doc was locally saved)
        public static Boolean IsDocSaved()
        {
            // A document counts as saved only when it is writable, its folder passes
            // CommonUtilities.IsPathSaveable, and the derived directory is neither inside the temp
            // files directory nor starts with http or ftp. Any COMException yields false.
            var result = string.Empty;
            bool isSaved = true;

            try
            {
                // A read-only document returns false at once, before later applications are
                // checked.
                if (_wordApp != null)
                {
                    result = _wordApp.ActiveDocument.Path;
                    // if read only mode document cannot be "saved"
                    if (_wordApp.ActiveDocument.ReadOnly)
                    {
                        return false;
                    }
                }
                if (_excelApp != null)
                {
                    // For Excel, read-only workbooks, and under version "11.0" those listed in
                    // ExcelDocumentHandler.ReadOnlyWorkbooks, also return false.
                    result = _excelApp.ActiveWorkbook.Path;

                    // if read only mode document cannot be "saved"
                    if (_excelApp.ActiveWorkbook.ReadOnly)
                    {
                        return false;
                    }
                   // if there is no active doc, but the workbook is in the collection of open read-only documents, then don't save it
                   if (_excelApp.Version == "11.0" && ExcelDocumentHandler.ReadOnlyWorkbooks != null && ExcelDocumentHandler.ReadOnlyWorkbooks.Contains(_excelApp.ActiveWorkbook))
                        return false;
                }
                if (_ppApp != null)
                {
                    result = _ppApp.ActivePresentation.Path;

                    // if read only mode document cannot be "saved"
                    if (_ppApp.ActivePresentation.ReadOnly != MsoTriState.msoFalse)
                    {
                        return false;
                    }
                }
                if (_visioApp != null)
                {
                    result = _visioApp.ActiveDocument.Path;

                    // if read only mode document cannot be "saved"
                    if (_visioApp.ActiveDocument.ReadOnly == 1)
                    {
                        return false;
                    }
                }
                if (_projectApp != null)
                {
                    result = _projectApp.ActiveProject.Path;

                    // if read only mode document cannot be "saved"
                    if (_projectApp.ActiveProject.ReadOnly)
                    {
                        return false;
                    }
                }
                // result holds the Path of the last registered application checked above, or stays
                // empty when none is registered.
                if (!CommonUtilities.IsPathSaveable(result))
                {
                    isSaved = false;
                }
                else
                {
                    // Here we simply check if we have an actual local path
                    var dir = Path.GetDirectoryName(result) + "\\";
                    // dir is the parent of the document's folder plus a backslash. The http and
                    // ftp prefixes are compared in lower case, so upper-case schemes also count as
                    // not saved.
                    if (dir.Contains(TempFileHandler.TempFilesDirectory) || dir.ToLower().StartsWith("http") ||
                        dir.ToLower().StartsWith("ftp"))
                    {
                        isSaved = false;
                    }
                }
            }
            catch (COMException)
            {
                // Any COM failure while reading paths or flags is reported as not saved, which
                // sends SaveDocument down the temp-folder branch.
                isSaved = false;
            }
            log.Debug("IsDocSaved= {0}", isSaved);

            // return IsDocSaved ASAP
            return isSaved;
        }

        /// <summary>
        /// Delegates to the Util check for the form type recorded by the last setter. When no
        /// setter has run, or the extension fails that check, the result is false.
        /// </summary>
        internal static Boolean isStrictlyValidExtension(String fileExt)
        {
            if ("word".Equals(formType))
            {
                if (Util.isStrictlyValidMSWordExtension(fileExt))
                    return true;
            }

            if ("excel".Equals(formType))
            {
                if (Util.isStrictlyValidMSExcelExtension(fileExt))
                    return true;
            }

            if ("powerpoint".Equals(formType))
            {
                if (Util.isStrictlyValidMSPowerPointExtension(fileExt))
                    return true;
            }

            if ("visio".Equals(formType))
            {
                if (Util.isStrictlyValidMSVisioExtension(fileExt))
                    return true;
            }

            if ("msproject".Equals(formType))
            {
                if (Util.isStrictlyValidMSProjectExtension(fileExt))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True only when the document cache singleton already holds an entry for the document's
        /// ID.
        /// </summary>
        internal static Boolean isFileAlreadyOpened(LDDocument ldDocument)
        {
            IDocumentCache cache = DocumentMemCache.GetInstance();
            if (cache.Contains(ldDocument.ID))
            {
                return true;
            }
            else
                return false;
        }

        // Checks if the current document is dirty (i.e. open document was changed without saving)
        public static Boolean IsDocUpdated()
        {
            // True when the active document has unsaved changes. Each later registered application
            // overwrites the earlier answer, and any exception, COM or otherwise, yields false.
            log.Debug("IsDocUpdated entered");
            bool isUpdated = false;

            try
            {
                if (_wordApp != null && _wordApp.ActiveDocument != null)
                {
                    isUpdated = !_wordApp.ActiveDocument.Saved;
                }

                if (_excelApp != null && _excelApp.ActiveWorkbook != null)
                {
                    isUpdated = !_excelApp.ActiveWorkbook.Saved;
                }
                if (_ppApp != null && _ppApp.ActivePresentation != null)
                {
                    // In PowerPoint case, a new document has "Saved" value TRUE, instead we need to check properly.
                    if (String.IsNullOrEmpty(_ppApp.ActivePresentation.Path))
                    {
                        // A presentation with no path has never been saved, so it counts as
                        // updated whatever its Saved flag says.
                        isUpdated = true;
                    }
                    else
                    {
                        // Only msoFalse means unsaved changes; any other state is treated as
                        // saved.
                        isUpdated = _ppApp.ActivePresentation.Saved == MsoTriState.msoFalse;
                    }
                }
                if (_visioApp != null && _visioApp.ActiveDocument != null)
                {
                    isUpdated = !_visioApp.ActiveDocument.Saved;
                }
                if (_projectApp != null && _projectApp.ActiveProject != null)
                {
                    isUpdated = !_projectApp.ActiveProject.Saved;
                }
            }
            catch (Exception)
            {
                log.Debug("IsDocUpdated problem, returning false");
                return false;
            }

            log.Debug("IsDocUpdated= {0}", isUpdated);
            return isUpdated;
        }

        /// <summary>
        /// Registers Visio the same way as the other setters, overwriting the shared version and
        /// the form type "visio".
        /// </summary>
        public static void setVisioApp(Microsoft.Office.Interop.Visio.IVApplication visioApp)
        {
            log.Debug("Setting Visio app");
            _visioApp = visioApp;
            _currentVersion = visioApp.Version;
            formType = "visio";
        }

        /// <summary>
        /// Registers Project the same way, setting the form type "msproject" that
        /// isStrictlyValidExtension matches.
        /// </summary>
        public static void setProjectApp(Microsoft.Office.Interop.MSProject._MSProject mSProjectApp)
        {
            log.Debug("Setting MSProject app");
            _projectApp = mSProjectApp;
            _currentVersion = mSProjectApp.Version;
            formType = "msproject";
        }
    }
}
