/*
 * Plain data holders that other code fills and passes on: ConfigXML.getAccount copies its settings
 * into an LDAccount, SaveForm records the chosen LDFolder, and LDField puts an LDUser into its
 * Users list. None of them hold logic or check their values.
 */
namespace TalreTo.bean
{
    /// <summary>The connection to one server: its address, the user's API key and language.</summary>
    public class LDAccount
    {
        public string Uri { get; set; }
        public string ApiKey { get; set; }
        public string Language { get; set; }
    }

    public class LDFolder
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }
    }

    public class LDUser
    {
        public long Id { get; set; }
        public string FullName { get; set; }
    }

    public class LDVersion
    {
        public long DocumentID { get; set; }
        public string Version { get; set; }
        public string FileName { get; set; }
    }
}
