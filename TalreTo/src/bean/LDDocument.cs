using TalreTo.Document;

namespace TalreTo.bean
{
    /// <summary>
    /// A server document as the client keeps it: its server fields, the local file it was
    /// downloaded to, and the WSDocument it came from.
    /// </summary>
    public class LDDocument
    {
        public long ID { get; set; }
        public string FileName { get; set; }
        public string Extension { get; set; }
        public string LocalFilename { get; set; }
        public long FolderID { get; set; }
        public string Type { get; set; }
        public string CustomID { get; set; }
        public string Language { get; set; }
        /// <summary>For an alias, the ID of the document it points to; otherwise 0.</summary>
        public long DocRef { get; set; }
        public string Revision { get; set; }
        public long TemplateID { get; set; }
        public string[] Tags { get; set; }
        public string Version { get; set; }
        public WSDocument WSDocument { get; set; }
        public WSAttribute[] ExtendedAttributes { get; set; }
        public string Path { get; set; }

        public bool IsAlias()
        {
            return DocRef > 0;
        }

        /// <summary>
        /// A copy that stands for the referenced document: its ID is the alias's DocRef.
        /// </summary>
        public LDDocument ConvertToRealDocument()
        {
            LDDocument real = (LDDocument)MemberwiseClone();
            real.ID = DocRef;
            real.DocRef = 0;
            return real;
        }
    }
}
