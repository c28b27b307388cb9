// Stand-in for Microsoft Word's interop types: only the members the project calls.
using System.Collections;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;
using OfficeStub;

namespace Microsoft.Office.Interop.Word
{
    public enum WdSaveOptions { wdDoNotSaveChanges = 0, wdPromptToSaveChanges = -2, wdSaveChanges = -1 }
    public enum WdOriginalFormat { wdWordDocument = 0, wdOriginalDocumentFormat = 1, wdPromptUser = 2 }
    public enum WdSaveFormat { wdFormatDocument = 0, wdFormatXMLDocument = 12, wdFormatDocumentDefault = 16 }
    public enum WdCompareDestination { wdCompareDestinationOriginal = 0, wdCompareDestinationRevised = 1, wdCompareDestinationNew = 2 }
    public enum WdGranularity { wdGranularityCharLevel = 0, wdGranularityWordLevel = 1 }
    public enum WdExportFormat { wdExportFormatPDF = 17, wdExportFormatXPS = 18 }
    public enum WdExportOptimizeFor { wdExportOptimizeForPrint = 0, wdExportOptimizeForOnScreen = 1 }
    public enum WdExportRange { wdExportAllDocument = 0, wdExportSelection = 1, wdExportCurrentPage = 2, wdExportFromTo = 3 }
    public enum WdExportItem { wdExportDocumentContent = 0, wdExportDocumentWithMarkup = 7 }
    public enum WdExportCreateBookmarks { wdExportCreateNoBookmarks = 0, wdExportCreateHeadingBookmarks = 1, wdExportCreateWordBookmarks = 2 }

    public interface _Application
    {
        string Version { get; }
        Documents Documents { get; }
        Document ActiveDocument { get; }
    }

    public interface _Document
    {
        void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password, ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts, ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding, ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks);
        void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
    }

    public class Application : HostApplication, _Application
    {
        public Application()
        {
            Documents = new Documents(this);
        }

        public MsoAutomationSecurity AutomationSecurity { get; set; }
        public bool Visible { get; set; }
        public Documents Documents { get; private set; }
        public Template NormalTemplate { get; } = new Template();

        /// <summary>
        /// Does nothing in this stub, whereas Word's Activate brings its application window to the
        /// front.
        /// </summary>
        public void Activate() { }

        /// <summary>Throws as Word does when no document is open.</summary>
        public Document ActiveDocument
        {
            get
            {
                if (ActiveFile == null)
                    throw new COMException("This command is not available because no document is open.", unchecked((int)0x800A1098));
                return (Document)ActiveFile;
            }
        }

        /// <summary>The comparison is a new document holding both texts.</summary>
        public Document CompareDocuments(Document OriginalDocument, Document RevisedDocument, WdCompareDestination Destination, WdGranularity Granularity, bool CompareFormatting, bool CompareCaseChanges, bool CompareWhitespace, bool CompareTables, bool CompareHeaders, bool CompareFootnotes, bool CompareTextboxes, bool CompareFields, bool CompareComments, bool CompareMoves, string RevisedAuthor, bool IgnoreAllComparisonWarnings)
        {
            // Destination, Granularity, RevisedAuthor and every Compare flag are ignored, and the
            // result is only the two names and texts joined under ---/+++ headers, whereas Word
            // marks the differences as tracked revisions.
            Document result = Load(new Document(), null, false, true);
            result.AppendText("--- " + OriginalDocument.Name + "\n" + OriginalDocument.Text + "\n+++ " + RevisedDocument.Name + "\n" + RevisedDocument.Text);
            return result;
        }
    }

    public class Template
    {
        public bool Saved { get; set; }
    }

    public class Documents : IEnumerable
    {
        private readonly Application app;

        internal Documents(Application app)
        {
            this.app = app;
        }

        public int Count { get { return app.Open.Count; } }

        /// <summary>
        /// Only FileName, ReadOnly and Visible are read, and a Visible that is not a bool counts as
        /// visible; Word also applies the passwords, Format, Encoding, Revert and
        /// ConfirmConversions.
        /// </summary>
        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            return app.Load(new Document(), (string)FileName, HostApplication.IsTrue(ReadOnly), !(Visible is bool) || (bool)Visible);
        }

        /// <summary>
        /// Template, NewTemplate, DocumentType and Visible are ignored, so the new document is
        /// always blank and visible, whereas Word bases it on the given template.
        /// </summary>
        public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible)
        {
            return app.Load(new Document(), null, false, true);
        }

        public IEnumerator GetEnumerator()
        {
            return app.Open.ToList().GetEnumerator();
        }
    }

    public class Document : FileDocument, _Document
    {
        public Document()
        {
            Shapes = new Shapes(this);
        }

        public Shapes Shapes { get; private set; }

        public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password, ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts, ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding, ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks)
        {
            SaveTo(FileName);
        }

        /// <summary>wdDoNotSaveChanges drops the changes before the close is announced.</summary>
        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            // A missing value or wdPromptToSaveChanges closes here without saving and without
            // asking, whereas Word asks about unsaved changes; OriginalFormat and RouteDocument
            // are ignored.
            if (SaveChanges is WdSaveOptions && (WdSaveOptions)SaveChanges == WdSaveOptions.wdSaveChanges) Save();
            if (SaveChanges is WdSaveOptions && (WdSaveOptions)SaveChanges == WdSaveOptions.wdDoNotSaveChanges) Saved = true;
            CloseDocument();
        }

        /// <summary>
        /// Always calls ExportPdf, whatever ExportFormat, Range, From, To or Item says, whereas
        /// Word writes XPS for wdExportFormatXPS and exports only the requested range.
        /// </summary>
        public void ExportAsFixedFormat(string OutputFileName, WdExportFormat ExportFormat, bool OpenAfterExport, WdExportOptimizeFor OptimizeFor, WdExportRange Range, int From, int To, WdExportItem Item, bool IncludeDocProps, bool KeepIRM, WdExportCreateBookmarks CreateBookmarks, bool DocStructureTags, bool BitmapMissingFonts, bool UseISO19005_1, object FixedFormatExtClassPtr)
        {
            ExportPdf(OutputFileName);
        }
    }

    public class Shapes
    {
        private readonly Document document;

        internal Shapes(Document document)
        {
            this.document = document;
        }

        public PictureShape AddPicture(string FileName)
        {
            return new PictureShape(document, FileName, 0, 0, -1, -1);
        }
    }
}
