using System;

namespace TalreTo.config
{
    using TalreTo.bean;

    /// <summary> defines minimal read/acces interface on cached LDDocuments
    /// </summary>
    public interface IDocumentCache
    {

        /// <summary>adds the specified <code>ldDocument </code> to
        /// the cache</summary>
        /// <param name="ldDocument">the cached LDDocument</param>
        void Add(LDDocument ldDocument);

        /// <summary>access to the count of the cached LDDocuments</summary>
        /// <value>the number of chached LDDocumnets</value>
        int Count { get; }

        /// <summary>gets the cached <code>LDDocument </code> by the
        /// given <code>localFilename </code></summary>
        /// <param name="localFilename">the local filename of the cached LDDocument</param>
        /// <returns>the <code>LDDocument </code> instance</returns>
        /// <exception cref="Exception"> LDDocument with <code>localFilename</code> is not present in cache</exception>
        LDDocument GetByLocalFilename(string localFilename);

        /// <summary>calls <code>Contains </code> using the full name
        /// of the given <code>LDDocument </code></summary>
        /// <param name="localFilename"></param>
        /// <returns>if the LDDocument is cached <code>true </code> else <code>false</code></returns>
        /// @see #contains
        bool ContainsLocalFilename(string localFilename);

        /// <summary>remove the cached LDDocument associated with the given full filename</summary>
        /// <param name="documentFullName">LDDocument's full filename</param>
        void RemoveByLocalFilename(string documentFullName);

        /// <summary>checks wether or not the <code>LDDocument </code> referenced by
        /// document ID is present in the cache</summary>
        /// <param name="documentID">LD document ID</param>
        /// <returns> if the document is cached <code>true </code> else <code>false</code></returns>
        bool Contains(long documentID);

        /// <summary>updates the cache entry belonging to the given <code>documentID </code> with 
        /// the given <code>LDDocument </code> </summary>
        /// <param name="documentID">LDDocument's ID</param>
        /// <param name="ldDocument">associated LDDocument</param>
        void Update(long documentID, LDDocument ldDocument);
    }
}
