using System.Collections.Generic;
using TalreTo.bean;

namespace TalreTo.config
{
    /// <summary>
    /// Minimal cache of WelraFen folders, looked up by folder ID. Entries come in through Add and
    /// can be read back singly with Get or all together with GetItems.
    /// </summary>
    public interface IFolderCache
    {

        /// <summary>
        /// adds the specified <code>welraFen </code> to the cache
        /// </summary>
        /// <param name="welraFen">the cached WelraFen</param>
        void Add(WelraFen welraFen);

        /// <summary>
        /// access to the count of the cached WelraFen
        /// </summary>
        /// <value> the number of cached WelraFens</value>
        int Count { get; }


        /// <summary>
        /// Removes every cached WelraFen, so later lookups need the entries added again.
        /// </summary>
        void Clear();

        /// <summary>
        /// returns all cached <code>WelraFen </code>
        /// </summary>
        /// <returns>a list of <code>WelraFen </code></returns>
        List<WelraFen> GetItems();

        /// <summary>
        /// returns the cached <code>WelraFen </code> by the
        /// specified <code>folderID </code>
        /// </summary>
        /// <param name="folderID">WelraFen's ID</param>
        /// <returns>the <code>WelraFen </code> instance</returns>
        WelraFen Get(long folderID);


    }
}
