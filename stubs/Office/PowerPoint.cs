// Stand-in for Microsoft PowerPoint's interop types: only the members the project calls.
using System.Collections.Generic;
using Microsoft.Office.Core;
using OfficeStub;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpSaveAsFileType { ppSaveAsPresentation = 1, ppSaveAsDefault = 11 }
    public enum PpFixedFormatType { ppFixedFormatTypeXPS = 1, ppFixedFormatTypePDF = 2 }
    public enum PpFixedFormatIntent { ppFixedFormatIntentScreen = 1, ppFixedFormatIntentPrint = 2 }
    public enum PpPrintHandoutOrder { ppPrintHandoutVerticalFirst = 1, ppPrintHandoutHorizontalFirst = 2 }
    public enum PpPrintOutputType { ppPrintOutputSlides = 1 }
    public enum PpPrintRangeType { ppPrintAll = 1 }
    public enum PpSlideLayout { ppLayoutTitle = 1, ppLayoutText = 2 }

    public interface _Application
    {
        string Version { get; }
        Presentations Presentations { get; }
        Presentation ActivePresentation { get; }
    }

    public class Application : HostApplication, _Application
    {
        public Application()
        {
            Presentations = new Presentations(this);
        }

        public MsoAutomationSecurity AutomationSecurity { get; set; }
        public MsoTriState Visible { get; set; }
        public Presentations Presentations { get; private set; }
        public Presentation ActivePresentation { get { return (Presentation)ActiveFile; } }
        public DocumentWindow ActiveWindow { get { return new DocumentWindow(ActivePresentation); } }
    }

    public class Presentations
    {
        private readonly Application app;

        internal Presentations(Application app)
        {
            this.app = app;
        }

        public Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow)
        {
            // Untitled is ignored. Any value but msoFalse counts as true for ReadOnly and
            // WithWindow, so msoCTrue or msoTriStateMixed also opens the presentation read-only or
            // with a window.
            return app.Load(new Presentation(app), FileName, ReadOnly != MsoTriState.msoFalse, WithWindow != MsoTriState.msoFalse);
        }

        public Presentation Add(MsoTriState WithWindow)
        {
            return app.Load(new Presentation(app), null, false, WithWindow != MsoTriState.msoFalse);
        }
    }

    public class Presentation : FileDocument
    {
        internal Presentation(Application app)
        {
            Application = app;
            Slides = new Slides(this);
        }

        public Application Application { get; private set; }
        public Slides Slides { get; private set; }

        public new MsoTriState ReadOnly
        {
            get { return base.ReadOnly ? MsoTriState.msoTrue : MsoTriState.msoFalse; }
        }

        public new MsoTriState Saved
        {
            get { return base.Saved ? MsoTriState.msoTrue : MsoTriState.msoFalse; }
            set { base.Saved = value != MsoTriState.msoFalse; }
        }

        public void SaveAs(string FileName, PpSaveAsFileType FileFormat, MsoTriState EmbedTrueTypeFonts)
        {
            SaveTo(FileName);
        }

        public void Close()
        {
            CloseDocument();
        }

        public void ExportAsFixedFormat(string Path, PpFixedFormatType FixedFormatType, PpFixedFormatIntent Intent, MsoTriState FrameSlides, PpPrintHandoutOrder HandoutOrder, PpPrintOutputType OutputType, MsoTriState PrintHiddenSlides, PrintRange PrintRange, PpPrintRangeType RangeType, string SlideShowName, bool IncludeDocProperties, bool KeepIRMSettings, bool DocStructureTags, bool BitmapMissingFonts, bool UseISO19005_1, object ExternalExporter)
        {
            // Every option is ignored; only the path is used.
            ExportPdf(Path);
        }
    }

    public class PrintRange { }

    public class Slides
    {
        private readonly Presentation presentation;
        internal readonly List<Slide> Items = new List<Slide>();

        internal Slides(Presentation presentation)
        {
            this.presentation = presentation;
        }

        public int Count { get { return Items.Count; } }

        public Slide Add(int Index, PpSlideLayout Layout)
        {
            // The layout is ignored, so a new slide starts with no placeholder shapes.
            Slide slide = new Slide(presentation);
            Items.Insert(Index - 1, slide);
            return slide;
        }
    }

    public class Slide
    {
        internal Slide(Presentation presentation)
        {
            Shapes = new Shapes(presentation);
        }

        public Shapes Shapes { get; private set; }
    }

    public class Shapes
    {
        private readonly Presentation presentation;

        internal Shapes(Presentation presentation)
        {
            this.presentation = presentation;
        }

        public PictureShape AddPicture(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height)
        {
            return new PictureShape(presentation, FileName, Left, Top, Width, Height);
        }
    }

    /// <summary>The window of a presentation; its view shows the first slide.</summary>
    public class DocumentWindow
    {
        internal DocumentWindow(Presentation presentation)
        {
            // The view always shows the first slide, not the one last added or selected, and a new
            // window object is made on each ActiveWindow read.
            View = new View { Slide = presentation == null || presentation.Slides.Count == 0 ? null : presentation.Slides.Items[0] };
        }

        public View View { get; private set; }
    }

    public class View
    {
        public object Slide { get; set; }
    }
}
