// Stand-in for Microsoft Excel's interop types: only the members the project calls.
using System.Collections;
using System.Linq;
using Microsoft.Office.Core;
using OfficeStub;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAsAccessMode { xlNoChange = 1, xlShared = 2, xlExclusive = 3 }
    public enum XlFileFormat { xlWorkbookNormal = -4143, xlOpenXMLWorkbook = 51, xlOpenXMLWorkbookMacroEnabled = 52 }
    public enum XlFixedFormatType { xlTypePDF = 0, xlTypeXPS = 1 }

    public interface _Application
    {
        string Version { get; }
        Workbooks Workbooks { get; }
        Workbook ActiveWorkbook { get; }
    }

    public interface _Workbook
    {
        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }

    public class Application : HostApplication, _Application
    {
        public Application()
        {
            Workbooks = new Workbooks(this);
            ActiveCell = new Range { Left = 48.0, Top = 15.0 };
        }

        public MsoAutomationSecurity AutomationSecurity { get; set; }
        public bool Visible { get; set; }
        public int Build { get; set; } = 9000;
        public Workbooks Workbooks { get; private set; }
        public Range ActiveCell { get; private set; }

        public Workbook ActiveWorkbook { get { return (Workbook)ActiveFile; } }
    }

    public class Workbooks : IEnumerable
    {
        private readonly Application app;

        internal Workbooks(Application app)
        {
            this.app = app;
        }

        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            // Only Filename and ReadOnly are used. Every other argument is ignored, and the
            // workbook always opens visible.
            return app.Load(new Workbook(app), Filename, HostApplication.IsTrue(ReadOnly), true);
        }

        public Workbook Add(object Template)
        {
            return app.Load(new Workbook(app), null, false, true);
        }

        public IEnumerator GetEnumerator()
        {
            return app.Open.ToList().GetEnumerator();
        }
    }

    public class Workbook : FileDocument, _Workbook
    {
        private readonly Worksheet sheet;

        internal Workbook(Application app)
        {
            Application = app;
            sheet = new Worksheet(this);
        }

        public Application Application { get; private set; }
        public bool IsAddin { get; set; }
        public object ActiveSheet { get { return sheet; } }

        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            // The bytes are written unchanged, whatever FileFormat and AccessMode ask for.
            SaveTo(Filename);
        }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            // When SaveChanges is omitted or is not a bool, the workbook closes without the save
            // prompt Excel shows for a changed workbook, and the changes are dropped.
            if (HostApplication.IsTrue(SaveChanges)) Save();
            if (SaveChanges is bool && !(bool)SaveChanges) Saved = true;
            CloseDocument();
        }

        public void ExportAsFixedFormat(XlFixedFormatType Type, object Filename, object Quality, object IncludeDocProperties, object IgnorePrintAreas, object From, object To, object OpenAfterPublish, object FixedFormatExtClassPtr)
        {
            ExportPdf((string)Filename);
        }
    }

    public class Worksheet
    {
        internal Worksheet(Workbook workbook)
        {
            Workbook = workbook;
            Shapes = new Shapes(workbook);
        }

        internal Workbook Workbook { get; private set; }
        public Application Application { get { return Workbook.Application; } }
        public Shapes Shapes { get; private set; }

        public object Pictures(object Index)
        {
            return new Pictures(Workbook);
        }
    }

    public class Range
    {
        public object Left { get; set; }
        public object Top { get; set; }
    }

    public class Pictures
    {
        private readonly Workbook workbook;

        internal Pictures(Workbook workbook)
        {
            this.workbook = workbook;
        }

        public Picture Insert(string Filename, object Converter)
        {
            // The picture is placed at 0,0 at the image's own size and ignores ActiveCell, where
            // Excel inserts it at the active cell.
            return new Picture(new PictureShape(workbook, Filename, 0, 0, -1, -1));
        }
    }

    public class Picture
    {
        private readonly PictureShape shape;

        internal Picture(PictureShape shape)
        {
            this.shape = shape;
        }

        public double Width { get { return shape.Width; } }
        public double Height { get { return shape.Height; } }

        public object Delete()
        {
            shape.Delete();
            return true;
        }
    }

    public class Shape : PictureShape
    {
        internal Shape(FileDocument owner, string fileName, float left, float top, float width, float height)
            : base(owner, fileName, left, top, width, height) { }
    }

    public class Shapes
    {
        private readonly Workbook workbook;

        internal Shapes(Workbook workbook)
        {
            this.workbook = workbook;
        }

        public Shape AddPicture(string Filename, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height)
        {
            return new Shape(workbook, Filename, Left, Top, Width, Height);
        }
    }
}
