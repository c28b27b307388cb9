/*
 * Wraps Excel workbooks behind IDocumentHandler and keeps a static registry that maps each open
 * document object to one DocumentState. DocumentHandlerCommon builds a handler only for Workbook
 * objects and compares documents first by reference, then by full path. ExcelDocumentHandler reads
 * and writes custom string properties. It saves in place when the path is saveable and writable,
 * and otherwise writes a copy to a temp path through SaveAs. It raises the OfficeDocumentHelper
 * ignore flags around its own Save and Close calls. GetOpened returns null until the static
 * VisibleApp is set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using TalreTo.util;
using Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;
using Microsoft.Office.Core;
using NLog;
using System.Windows.Forms;
using System.IO;

namespace TalreTo.bean {
    public static class DocumentHandlerCommon {
        /// <summary>
        /// Two nulls or the same reference match at once; two different non-Workbook objects never
        /// match, because neither gets a handler.
        /// </summary>
        public static bool AreSameDocuments(object document1, object document2) {
            if (document1 == document2)
                return true;

            if (document1 != null && document2 != null) {
                IDocumentHandler handler1 = GetDocumentHandler(document1);
                IDocumentHandler handler2 = GetDocumentHandler(document2);

                if (handler1 != null && handler2 != null) {
                    // Plain string equality, so it is ordinal and case-sensitive; two distinct
                    // workbook objects with the same FullName count as the same document.
                    return handler1.DocumentPath == handler2.DocumentPath;
                }
            }

            return false;
        }

        /// <summary>
        /// Any object that is not an Excel Workbook yields null, and each call wraps the workbook
        /// in a new handler instance.
        /// </summary>
        public static IDocumentHandler GetDocumentHandler(object documentObj) {
            Workbook workbook = documentObj as Workbook;
            return workbook == null ? null : new ExcelDocumentHandler(workbook);
        }

        /// <summary>
        /// Returns null both for a null argument and for any non-Workbook object.
        /// </summary>
        public static string GetDocumentPath(object documentObj) {
            if (documentObj != null) {
                IDocumentHandler handler = GetDocumentHandler(documentObj);

                if (handler != null) {
                    return handler.DocumentPath;
                }
            }

            return null;
        }
    }

    public class DocumentState {
        /// <summary>
        /// Keyed by the handler's DocumentObj, so handlers that wrap the same workbook share one
        /// state entry.
        /// </summary>
        private static readonly Dictionary<object, DocumentState> _documentStates = new Dictionary<object, DocumentState>();
        
        public static DocumentState GetByMetadata(LDDocument metadata) {
            ArgChecker.AssertArgNotNull(metadata, "metadata");

            // A linear scan that returns the first state whose metadata ID matches; states without
            // metadata are skipped.
            return _documentStates.Values.FirstOrDefault(state => state.FileMetadata != null && state.FileMetadata.ID == metadata.ID);
        }

        public IDocumentHandler DocumentHandler { get; private set; }
        public LDDocument FileMetadata { get; private set; }

        private DocumentState(IDocumentHandler documentHandler) {
            ArgChecker.AssertArgNotNull(documentHandler, "documentHandler");

            DocumentHandler = documentHandler;
        }

        /// <summary>
        /// Idempotent: a later Add for the same document object returns the existing state and
        /// keeps the handler it was first created with.
        /// </summary>
        public static DocumentState Add(IDocumentHandler documentHandler) {
            ArgChecker.AssertArgNotNull(documentHandler, "documentHandler");

            DocumentState state = Get(documentHandler);

            if (state == null) {
                state = new DocumentState(documentHandler);

                // Dictionary.Add throws ArgumentNullException if DocumentObj is null, because a
                // null key is rejected before the duplicate check.
                _documentStates.Add(documentHandler.DocumentObj, state);
            }

            return state;
        }

        public static DocumentState Get(IDocumentHandler documentHandler) {
            // Returns null for a null handler, a null DocumentObj or a document that was never
            // added, instead of throwing as the indexer would.
            if (documentHandler != null && documentHandler.DocumentObj != null && _documentStates.ContainsKey(documentHandler.DocumentObj)) {
                return _documentStates[documentHandler.DocumentObj];
            }

            return null;
        }
    }
    
    public class ExcelDocumentHandler : IDocumentHandler {
        /// <summary>
        /// Static, so the Office 2003 update prompt in DocumentPath appears at most once per
        /// process.
        /// </summary>
        private static bool _updateExcelShown = false;

        private readonly Workbook _workbookObj;
        private static NLog.Logger log = null;

        static ExcelDocumentHandler() {
            log = NLog.LogManager.GetCurrentClassLogger();
        }

        public ExcelDocumentHandler(Workbook workbook) {
            ArgChecker.AssertArgNotNull(workbook, "workbook");

            _workbookObj = workbook;
        }

        #region Private Methods

        private void AddDocumentProperty(string propertyName, string propertyValue) {
            ArgChecker.AssertArgNotNullOrEmpty(propertyName, "propertyName");
            ArgChecker.AssertArgNotNull(propertyValue, "propertyValue");

            // This is a hard cast, unlike the soft cast in GetDocumentProperties. Name matching is
            // case-sensitive, and a new entry is added as an unlinked string property.
            DocumentProperties properties = (DocumentProperties)_workbookObj.CustomDocumentProperties;
            DocumentProperty property = properties.Cast<DocumentProperty>().FirstOrDefault(p => p.Name == propertyName);

            if (property == null) {
                properties.Add(propertyName, false, MsoDocProperties.msoPropertyTypeString, propertyValue);
            } else {
                property.Value = propertyValue;
            }
        }

        /// <summary>
        /// Outside version 11.0, a saveable path and a writable workbook are enough. On 11.0 the
        /// workbook must also be missing from ReadOnlyWorkbooks, and a null set counts as missing.
        /// </summary>
        private bool CanBeSaved() {
            if (CommonUtilities.IsPathSaveable(DocumentPath) && !IsReadOnly) {
                if (_workbookObj.Application.Version != "11.0")
                    return true;

                if (ReadOnlyWorkbooks == null || !ReadOnlyWorkbooks.Contains(_workbookObj))
                    return true;
            }

            return false;
        }

        #endregion Private Methods

        #region Public Methods

        public void Close(bool saveOnOnChange) {
            if (_workbookObj != null) {
                // Reset in finally so that a throwing Close cannot leave IgnoreClose set. The
                // Close arguments pass the save choice, no new file name and no routing.
                OfficeDocumentHelper.IgnoreClose = true;
                try {
                    ((_Workbook)_workbookObj).Close(saveOnOnChange, null, false);
                } finally {
                    OfficeDocumentHelper.IgnoreClose = false;
                }
            }
        }

        public void Dispose() {
            
        }

        /// <summary>
        /// Each value becomes its ToString form, so a numeric property comes back as text. The
        /// dictionary is empty when the workbook exposes no property collection.
        /// </summary>
        public Dictionary<string, string> GetDocumentProperties() {
            DocumentProperties properties = _workbookObj.CustomDocumentProperties as DocumentProperties;

            if (properties == null)
                return new Dictionary<string, string>();

            return properties.Cast<DocumentProperty>().ToDictionary<DocumentProperty, string, string>(property => property.Name, property => property.Value.ToString());
        }

        /// <summary>
        /// Matches FullName exactly and case-sensitively, and returns a fresh handler or null.
        /// </summary>
        public static ExcelDocumentHandler GetOpened(string filePath) {
            if (VisibleApp != null) {
                Workbook wb = VisibleApp.Workbooks.Cast<Workbook>().FirstOrDefault(wb1 => wb1.FullName == filePath);

                if (wb != null) {
                    return new ExcelDocumentHandler(wb);
                }
            }

            return null;
        }

        /// <summary>
        /// Returns false without touching the workbook when CanBeSaved fails. IgnoreSave is raised
        /// only around the actual save.
        /// </summary>
        public bool Save() {
            if (!CanBeSaved())
                return false;

            OfficeDocumentHelper.IgnoreSave = true;
            try 
            {
                log.Info("Calling save when workbook path is: '{0}'", _workbookObj.Path);
                _workbookObj.Save();
                return true;
            } 
            finally 
            {
                OfficeDocumentHelper.IgnoreSave = false;
            }
        }

        /// <summary>
        /// The saveable branch ignores fileType and docName and does not raise IgnoreSave. The
        /// other branch writes a copy under a temp path.
        /// </summary>
        public string Save(OfficeFileType fileType, string docName) {
            if (CanBeSaved()) {
                log.Info("Workbook.Save() is called.");
                _workbookObj.Save();
            } else {
                // Per evitare di avere rari casi che prenden filename tipo filename.doc.doc
                if (docName.EndsWith(OfficeDocumentHelper.Type2Extension[OfficeFileType.ExcelSpreadsheet], StringComparison.OrdinalIgnoreCase)
                    || docName.EndsWith(OfficeDocumentHelper.Type2Extension[OfficeFileType.ExcelSpreadsheetX], StringComparison.OrdinalIgnoreCase)) 
                {
                	// Cuts at the last dot. For example, "budget.xls" becomes "budget", which
                	// keeps the extension for fileType from being appended a second time.
                	docName = docName.Substring(0, docName.LastIndexOf("."));
                }
		        string fileName = TempFileHandler.GetTempFilePathWithFileName(docName + OfficeDocumentHelper.Type2Extension[fileType]);
    			// SaveAs needs the target folder to exist; CreateDirectory does nothing when it
    			// already does.
    			Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                // Only ExcelSpreadsheetX gets the Open XML format; every other fileType falls back
                // to xlWorkbookNormal.
                object format = XlFileFormat.xlWorkbookNormal;
                if (fileType == OfficeFileType.ExcelSpreadsheetX) {
                    // Every other file type is saved in the legacy workbook format.
                    format = XlFileFormat.xlOpenXMLWorkbook;
                }

                log.Debug("excelApp.ActiveWorkbook.SaveAs called with '{0}'", fileName);
                // The arguments are file name, format, no passwords, no read-only recommendation,
                // no backup and an unchanged access mode.
                _workbookObj.SaveAs(
                    fileName, format, 
                    Type.Missing, Type.Missing, false, false,
                    XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
	        // After SaveAs the workbook's FullName points at the temp copy, so callers receive the
	        // new path.
	        return DocumentPath;
            
        }

        public void SetDocumentProperties(Dictionary<string, string> properties) {
            ArgChecker.AssertArgNotNull(properties, "properties");

            foreach (string propertyName in properties.Keys) {
                AddDocumentProperty(propertyName, properties[propertyName]);
            }
        }

        /// <summary>
        /// Rejects an empty value, whereas SetDocumentProperties lets empty strings through because
        /// AddDocumentProperty checks only for null.
        /// </summary>
        public void SetDocumentProperty(string propertyName, string propertyValue) {
            ArgChecker.AssertArgNotNullOrEmpty(propertyName, "propertyName");
            ArgChecker.AssertArgNotNullOrEmpty(propertyValue, "propertyValue");

            AddDocumentProperty(propertyName, propertyValue);
        }

        #endregion Public Methods

        #region Public Properties

        public OfficeApplicationType ApplicationType {
            get { return OfficeApplicationType.Excel; }
        }

        public string DocumentName {
            get { return _workbookObj.Name; }
        }

        public object DocumentObj {
            get { return _workbookObj; }
        }
        
        /// <summary>
        /// Always returns FullName unchanged. The .tmp test only decides whether the one-time
        /// update prompt may show, on Excel 11.0 builds below 8320.
        /// </summary>
        public string DocumentPath {
            get {
                string path = _workbookObj.FullName;

                if (Path.GetExtension(path).Equals(".tmp", StringComparison.OrdinalIgnoreCase)) {
                    Microsoft.Office.Interop.Excel.Application tmpApp = _workbookObj.Application;

                    if (!_updateExcelShown && tmpApp.Version == "11.0" && tmpApp.Build < 8320) {
                        // Set before the dialog, so answering No still suppresses later prompts.
                        _updateExcelShown = true;
                        if (DialogResult.Yes == MessageBoxHandler.ShowError(
                            MessageBoxButtons.YesNo,
                            "You currently don't have the latest updates of Office 2003 on your machine. This may result in unstable behavior of SolviVo Office Add-in." + Environment.NewLine + "Would you like to visit Microsoft.com site and download the latest update?")) {
                            Process.Start("http://www.microsoft.com/downloads/details.aspx?displaylang=en&FamilyID=7e42793e-747b-48da-968a-1ec29ea37151");
                        }
                    }
                }

                return path;
            }
        }

        public bool IsReadOnly {
            get { return _workbookObj.ReadOnly; }
        }

        public bool IsSaved {
            get { return _workbookObj.Saved; }
        }

        /// <summary>
        /// Add-in workbooks are reported as not visible.
        /// </summary>
        public bool IsVisible {
            get { return !_workbookObj.IsAddin; }
        }

        public static Microsoft.Office.Interop.Excel._Application VisibleApp { get; set; }

        /// <summary>
        /// Consulted only by CanBeSaved on Excel 11.0.
        /// </summary>
        public static HashSet<object> ReadOnlyWorkbooks { get; set; }

        #endregion Public Properties

    }

    /// <summary>
    /// Lowercase type tags, one per supported Office application.
    /// </summary>
    public class LDDocumentType {
        public const string TYPE_WORD = "word";
        public const string TYPE_EXCEL = "excel";
        public const string TYPE_POWER_POINT = "powerpoint";
        public const string TYPE_VISIO = "visio";
        public const string TYPE_MSPROJECT = "msproject";
    }

    /// <summary>
    /// Pairs a display name with a language code. ToString yields the code, which is null after the
    /// parameterless constructor.
    /// </summary>
    public class Locale {
        public Locale() {}
        public Locale(string nameLanguage, string codeLanguage) {
            this.Display = nameLanguage;
            this.Value = codeLanguage;
        }

        private string name;

        private string code;

        public string Display {
       		
       		get { return name; }
			set { name = value; }

        }

        public string Value {
            
	        get { return code; }
			set { code = value; }

        }

        public override string ToString() {
            return code;
        }
    }
}
