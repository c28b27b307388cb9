using System;
using System.IO;
using System.Text.RegularExpressions;
using TalreTo.Document;

namespace TalreTo.util
{
    /// <summary>
    /// The local folder where downloaded server documents are cached, and the file names used in it.
    /// </summary>
    public class FileUtil
    {
        public string getDocumentCacheFolderPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SolviVo", "DocumentCache");
        }

        /// <summary>
        /// The cache path for the document's file name. When a file of that name is already
        /// there, a counter is added before the extension: "report (1).docx", "report (2).docx".
        /// </summary>
        public string getDocumentFilenameWithoutCollision(WSDocument doc)
        {
            string folder = getDocumentCacheFolderPath();
            string fileName = StripIllegalChars(doc.fileName ?? doc.id.ToString());
            string candidate = Path.Combine(folder, fileName);
            string name = Path.GetFileNameWithoutExtension(fileName);
            string extension = Path.GetExtension(fileName);
            for (int i = 1; File.Exists(candidate); i++)
            {
                candidate = Path.Combine(folder, name + " (" + i + ")" + extension);
            }
            return candidate;
        }

        /// <summary>The extension without its dot, "" when there is none.</summary>
        public static string getFileNameExtension(string fileName)
        {
            return Path.GetExtension(fileName ?? "").TrimStart('.');
        }

        /// <summary>Replaces each character not allowed in a file name or path with "_".</summary>
        public static string StripIllegalChars(string fName)
        {
            string invalid = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars()) + "\\/:*?\"<>|";
            Regex r = new Regex(string.Format("[{0}]", Regex.Escape(invalid)));
            return r.Replace(fName, "_");
        }
    }

    /// <summary>
    /// Temporary copies made for uploads and exports. Each file gets a folder of its own below
    /// TempFilesDirectory, so a copy never overwrites the file it is made from.
    /// </summary>
    public static class TempFileHandler
    {
        public static string TempFilesDirectory
        {
            get { return Path.Combine(Path.GetTempPath(), "SolviVo", "temp"); }
        }

        public static string GetTempFilePathWithFileName(string fileName)
        {
            string folder = Path.Combine(TempFilesDirectory, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, Path.GetFileName(fileName));
        }

        public static void DeleteTempFiles()
        {
            if (Directory.Exists(TempFilesDirectory))
                Directory.Delete(TempFilesDirectory, true);
        }
    }

    public static class CommonUtilities
    {
        /// <summary>True for an absolute local path whose folder exists.</summary>
        public static bool IsPathSaveable(string path)
        {
            if (string.IsNullOrEmpty(path) || !Path.IsPathRooted(path))
                return false;
            return Directory.Exists(path) || Directory.Exists(Path.GetDirectoryName(path));
        }
    }

    public static class ArgChecker
    {
        public static void AssertArgNotNull(object arg, string name)
        {
            if (arg == null)
                throw new ArgumentNullException(name);
        }

        public static void AssertArgNotNullOrEmpty(string arg, string name)
        {
            if (string.IsNullOrEmpty(arg))
                throw new ArgumentException("The argument must not be null or empty.", name);
        }

        public static void AssertFileExist(string path, string name)
        {
            AssertArgNotNullOrEmpty(path, name);
            if (!File.Exists(path))
                throw new FileNotFoundException("The file given as " + name + " does not exist.", path);
        }
    }

    /// <summary>Removes HTML tags from search summaries.</summary>
    public static class HtmlRemoval
    {
        public static string StripTagsCharArray(string source)
        {
            if (source == null)
                return null;
            char[] array = new char[source.Length];
            int arrayIndex = 0;
            bool inside = false;
            foreach (char let in source)
            {
                if (let == '<')
                {
                    inside = true;
                    continue;
                }
                if (let == '>')
                {
                    inside = false;
                    continue;
                }
                if (!inside)
                    array[arrayIndex++] = let;
            }
            return new string(array, 0, arrayIndex);
        }
    }
}
