using System.Collections.Generic;
using TalreTo.bean;

namespace TalreTo.config
{
    /// <summary>
    /// Minimal cache of LDFolder folders, looked up by folder ID. Entries come in through Add and
    /// can be read back singly with Get or all together with GetItems.
    /// </summary>
    public interface IFolderCache
    {

        /// <summary>
        /// adds the specified <code>ldFolder </code> to the cache
        /// </summary>
        /// <param name="ldFolder">the cached LDFolder</param>
        void Add(LDFolder ldFolder);

        /// <summary>
        /// access to the count of the cached LDFolder
        /// </summary>
        /// <value> the number of cached LDFolders</value>
        int Count { get; }


        /// <summary>
        /// Removes every cached LDFolder, so later lookups need the entries added again.
        /// </summary>
        void Clear();

        /// <summary>
        /// returns all cached <code>LDFolder </code>
        /// </summary>
        /// <returns>a list of <code>LDFolder </code></returns>
        List<LDFolder> GetItems();

        /// <summary>
        /// returns the cached <code>LDFolder </code> by the
        /// specified <code>folderID </code>
        /// </summary>
        /// <param name="folderID">LDFolder's ID</param>
        /// <returns>the <code>LDFolder </code> instance</returns>
        LDFolder Get(long folderID);


    }
}
