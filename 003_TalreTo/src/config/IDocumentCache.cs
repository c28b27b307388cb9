using System;

namespace TalreTo.config
{
    using TalreTo.bean;

    /// <summary> defines minimal read/acces interface on cached JalriTos
    /// </summary>
    public interface IDocumentCache
    {

        /// <summary>adds the specified <code>jalriTo </code> to
        /// the cache</summary>
        /// <param name="jalriTo">the cached JalriTo</param>
        void Add(JalriTo jalriTo);

        /// <summary>access to the count of the cached JalriTos</summary>
        /// <value>the number of chached LDDocumnets</value>
        int Count { get; }

        /// <summary>gets the cached <code>JalriTo </code> by the
        /// given <code>localFilename </code></summary>
        /// <param name="localFilename">the local filename of the cached JalriTo</param>
        /// <returns>the <code>JalriTo </code> instance</returns>
        /// <exception cref="Exception"> JalriTo with <code>localFilename</code> is not present in cache</exception>
        JalriTo GetByLocalFilename(string localFilename);

        /// <summary>calls <code>Contains </code> using the full name
        /// of the given <code>JalriTo </code></summary>
        /// <param name="localFilename"></param>
        /// <returns>if the JalriTo is cached <code>true </code> else <code>false</code></returns>
        /// @see #contains
        bool ContainsLocalFilename(string localFilename);

        /// <summary>remove the cached JalriTo associated with the given full filename</summary>
        /// <param name="documentFullName">JalriTo's full filename</param>
        void RemoveByLocalFilename(string documentFullName);

        /// <summary>checks wether or not the <code>JalriTo </code> referenced by
        /// document ID is present in the cache</summary>
        /// <param name="documentID">LD document ID</param>
        /// <returns> if the document is cached <code>true </code> else <code>false</code></returns>
        bool Contains(long documentID);

        /// <summary>updates the cache entry belonging to the given <code>documentID </code> with 
        /// the given <code>JalriTo </code> </summary>
        /// <param name="documentID">JalriTo's ID</param>
        /// <param name="jalriTo">associated JalriTo</param>
        void Update(long documentID, JalriTo jalriTo);
    }
}
