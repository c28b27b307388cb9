/*
 * In-memory registries for the whole process, exposed through IDocumentCache and IFolderCache. One
 * tracks server documents opened locally and finds them by local file name or server ID; the other
 * remembers folders by ID. Each instance is created on the first GetInstance call, and nothing is
 * written to disk.
 */
using System;
using System.Collections.Generic;
using TalreTo.bean;

namespace TalreTo.config
{
    /// <summary>The server documents open in this process, kept in memory.</summary>
    public class DocumentMemCache : IDocumentCache
    {
        private static DocumentMemCache instance;
        /// <summary>
        /// Add never checks for an existing ID or local name, so duplicates can appear, and a
        /// lookup by name returns the first match.
        /// </summary>
        private readonly List<LDDocument> documents = new List<LDDocument>();

        private DocumentMemCache() { }

        public static IDocumentCache GetInstance()
        {
            if (instance == null)
                instance = new DocumentMemCache();
            return instance;
        }

        public int Count
        {
            get { return documents.Count; }
        }

        public void Add(LDDocument ldDocument)
        {
            documents.Add(ldDocument);
        }

        public LDDocument GetByLocalFilename(string localFilename)
        {
            LDDocument found = documents.Find(d => d.LocalFilename == localFilename);
            // Throws instead of returning null, so callers that may not have the file tracked
            // should ask ContainsLocalFilename first.
            if (found == null)
                throw new Exception("No cached document for " + localFilename);
            return found;
        }

        public bool ContainsLocalFilename(string localFilename)
        {
            // A null name counts as absent rather than matching entries whose LocalFilename is
            // null.
            return localFilename != null && documents.Exists(d => d.LocalFilename == localFilename);
        }

        public void RemoveByLocalFilename(string documentFullName)
        {
            // Removes every entry with that local name and does nothing when none matches.
            documents.RemoveAll(d => d.LocalFilename == documentFullName);
        }

        public bool Contains(long documentID)
        {
            return documents.Exists(d => d.ID == documentID);
        }

        public void Update(long documentID, LDDocument ldDocument)
        {
            // Replaces the first entry with that ID, or appends when there is none, so Update also
            // works as an insert.
            int index = documents.FindIndex(d => d.ID == documentID);
            if (index < 0)
                documents.Add(ldDocument);
            else
                documents[index] = ldDocument;
        }
    }

    /// <summary>The folders documents were saved to, by folder ID.</summary>
    public class FolderCache : IFolderCache
    {
        private static FolderCache instance;
        private readonly Dictionary<long, LDFolder> folders = new Dictionary<long, LDFolder>();

        private FolderCache() { }

        public static IFolderCache GetInstance()
        {
            if (instance == null)
                instance = new FolderCache();
            return instance;
        }

        public int Count
        {
            get { return folders.Count; }
        }

        public void Add(LDFolder folder)
        {
            // Assigning through the indexer overwrites an earlier folder with the same ID, where
            // Dictionary.Add would throw.
            folders[folder.ID] = folder;
        }

        public void Clear()
        {
            folders.Clear();
        }

        public List<LDFolder> GetItems()
        {
            // Returns a copy, so callers can change the list without touching the cache; the order
            // follows dictionary enumeration.
            return new List<LDFolder>(folders.Values);
        }

        public LDFolder Get(long folderID)
        {
            LDFolder folder;
            // Returns null for an unknown ID.
            return folders.TryGetValue(folderID, out folder) ? folder : null;
        }
    }
}
