// Stand-in for Microsoft Visio's and Microsoft Project's interop types: only the members the
// project calls.
using OfficeStub;

namespace Microsoft.Office.Interop.Visio
{
    public interface IVApplication
    {
        string Version { get; }
        Documents Documents { get; }
        Document ActiveDocument { get; }
    }

    public class Application : HostApplication, IVApplication
    {
        public Application()
        {
            Documents = new Documents(this);
        }

        public bool Visible { get; set; }
        public Documents Documents { get; private set; }
        public Document ActiveDocument { get { return (Document)ActiveFile; } }
    }

    public class Documents
    {
        private readonly Application app;

        internal Documents(Application app)
        {
            this.app = app;
        }

        public Document Open(string FileName)
        {
            return app.Load(new Document(), FileName, false, true);
        }
    }

    public class Document : FileDocument
    {
        public new short ReadOnly
        {
            get { return (short)(base.ReadOnly ? 1 : 0); }
        }

        public void SaveAs(string FileName)
        {
            SaveTo(FileName);
        }

        public void Close()
        {
            CloseDocument();
        }
    }
}

namespace Microsoft.Office.Interop.MSProject
{
    public enum PjPoolOpen { pjPromptPool = 0, pjPoolReadOnly = 1, pjPoolReadWrite = 2, pjPoolAndSharers = 3, pjDoNotOpenPool = 4 }
    public enum PjFileFormat { pjMPP = 0 }

    public interface _MSProject
    {
        string Version { get; }
        Project ActiveProject { get; }
        bool FileOpenEx(object Name, object ReadOnly, object Merge, object TaskInformation, object Table, object Sheet, object NoAuto, object UserID, object DatabasePassWord, object FormatID, object Map, PjPoolOpen openPool, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object XMLName, object DoNotLoadFromEnterprise);
        bool FileSave();
    }

    public class Application : HostApplication, _MSProject
    {
        public bool ShowWelcome { get; set; }
        public bool DisplayAlerts { get; set; }
        public bool AskToUpdateLinks { get; set; }
        public bool Visible { get; set; }
        public Project ActiveProject { get { return (Project)ActiveFile; } }

        /// <summary>
        /// Only Name and ReadOnly are read, and true is returned whenever Load returns, whereas
        /// Project applies Merge, openPool and the passwords.
        /// </summary>
        public bool FileOpenEx(object Name, object ReadOnly, object Merge, object TaskInformation, object Table, object Sheet, object NoAuto, object UserID, object DatabasePassWord, object FormatID, object Map, PjPoolOpen openPool, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object XMLName, object DoNotLoadFromEnterprise)
        {
            Load(new Project(), (string)Name, IsTrue(ReadOnly), true);
            return true;
        }

        public bool FileSave()
        {
            ActiveProject.Save();
            return true;
        }
    }

    public class Project : FileDocument
    {
        /// <summary>
        /// Format and all later arguments are ignored, whereas Project saves in the requested
        /// format.
        /// </summary>
        public void SaveAs(string Name, PjFileFormat Format, object Backup, object ReadOnly, object TaskInformation, object Filtered, object Table, object UserID, object DatabasePassWord, object FormatID, object Map, object Password, object WriteResPassword, object ClearBaseline, object ClearActuals)
        {
            SaveTo(Name);
        }
    }
}
