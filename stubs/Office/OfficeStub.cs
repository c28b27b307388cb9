// Stand-in for the Office host programs (Word, Excel, PowerPoint, Visio, Project), which these
// machines lack: the shared part of every stand-in application and document. A document is a
// file on disk and its bytes; the application raises the open, before-save and before-close
// events that the Add-in Express stand-in listens to.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Office.Core;

namespace OfficeStub
{
    public delegate void DocumentEventHandler(object document);
    public delegate void CancelDocumentEventHandler(object document, ref bool cancel);

    public abstract class HostApplication
    {
        private int untitled;
        internal readonly List<FileDocument> Open = new List<FileDocument>();

        public string Version { get; set; } = "16.0";

        public event DocumentEventHandler DocumentOpened;
        public event CancelDocumentEventHandler BeforeSave;
        public event CancelDocumentEventHandler BeforeClose;
        public event DocumentEventHandler AfterClose;

        /// <summary>The last document opened with a window: one opened invisibly never becomes active.</summary>
        internal FileDocument ActiveFile
        {
            // Focus changes are not modelled: closing the last document makes the previous visible
            // one active, and nothing else changes which document is active.
            get { return Open.LastOrDefault(d => d.Visible); }
        }

        internal static bool IsTrue(object value)
        {
            return value is bool && (bool)value;
        }

        internal T Load<T>(T document, string path, bool readOnly, bool visible) where T : FileDocument
        {
            document.Host = this;
            if (path == null)
            {
                document.FullName = "Document" + (++untitled);
            }
            else
            {
                document.FullName = System.IO.Path.GetFullPath(path);
                document.Content = File.ReadAllBytes(document.FullName);
            }
            document.ReadOnly = readOnly;
            document.Visible = visible;
            Open.Add(document);
            if (path != null && DocumentOpened != null) DocumentOpened(document);
            return document;
        }

        internal bool RaiseBeforeSave(FileDocument document)
        {
            bool cancel = false;
            if (BeforeSave != null) BeforeSave(document, ref cancel);
            return cancel;
        }

        internal bool RaiseBeforeClose(FileDocument document)
        {
            bool cancel = false;
            if (BeforeClose != null) BeforeClose(document, ref cancel);
            return cancel;
        }

        internal void Closed(FileDocument document)
        {
            if (!Open.Remove(document)) return;
            if (AfterClose != null) AfterClose(document);
        }
    }

    public abstract class FileDocument
    {
        internal HostApplication Host;
        internal byte[] Content = new byte[0];
        internal bool Visible;
        private readonly DocumentPropertyCollection builtIn = new DocumentPropertyCollection("Title", "Subject", "Author", "Comments", "Keywords");
        private readonly DocumentPropertyCollection custom = new DocumentPropertyCollection();

        public string FullName { get; internal set; }
        public string Name { get { return System.IO.Path.GetFileName(FullName); } }
        public string Path { get { return IsOnDisk ? System.IO.Path.GetDirectoryName(FullName) : ""; } }
        public bool ReadOnly { get; set; }
        public bool Saved { get; set; } = true;
        public object BuiltInDocumentProperties { get { return builtIn; } }
        public object BuiltinDocumentProperties { get { return builtIn; } }
        public object CustomDocumentProperties { get { return custom; } }
        public List<string> PlacedPictures { get; } = new List<string>();

        private bool IsOnDisk { get { return System.IO.Path.IsPathRooted(FullName); } }

        public string Text { get { return Encoding.UTF8.GetString(Content); } }

        /// <summary>What the user types: the text is added and the document becomes unsaved.</summary>
        public void AppendText(string text)
        {
            Content = Content.Concat(Encoding.UTF8.GetBytes(text));
            Saved = false;
        }

        public void Save()
        {
            if (Host.RaiseBeforeSave(this)) return;
            // Excel and Word do not throw when asked to save a document that has never been saved;
            // this stub throws a COMException instead.
            if (!IsOnDisk) throw new System.Runtime.InteropServices.COMException("The document has no file name yet.");
            WriteTo(FullName);
        }

        internal void SaveTo(object fileName)
        {
            if (Host.RaiseBeforeSave(this)) return;
            WriteTo(System.IO.Path.GetFullPath((string)fileName));
        }

        private void WriteTo(string path)
        {
            if (ReadOnly && path == FullName) throw new System.Runtime.InteropServices.COMException("The document is read-only.");
            File.WriteAllBytes(path, Content);
            FullName = path;
            Saved = true;
        }

        internal void ExportPdf(string path)
        {
            // The output is the PDF header line, the document name and its raw bytes, not a
            // rendered PDF.
            File.WriteAllBytes(path, Encoding.ASCII.GetBytes("%PDF-1.4\n% " + Name + "\n").Concat(Content));
        }

        /// <summary>Closes unless a before-close handler cancels; unsaved changes are dropped.</summary>
        public bool CloseDocument()
        {
            if (Host.RaiseBeforeClose(this)) return false;
            Host.Closed(this);
            return true;
        }
    }

    internal static class Bytes
    {
        public static byte[] Concat(this byte[] a, byte[] b)
        {
            byte[] all = new byte[a.Length + b.Length];
            a.CopyTo(all, 0);
            b.CopyTo(all, a.Length);
            return all;
        }
    }

    public class DocumentPropertyCollection : DocumentProperties
    {
        private readonly List<DocumentProperty> items = new List<DocumentProperty>();

        public DocumentPropertyCollection(params string[] names)
        {
            foreach (string name in names) items.Add(new DocumentProperty { Name = name });
        }

        public DocumentProperty this[object Index]
        {
            get { return items.Find(p => p.Name == (string)Index); }
        }

        public DocumentProperty Add(string Name, bool LinkToContent, object Type, object Value, object LinkSource)
        {
            DocumentProperty property = new DocumentProperty { Name = Name, Value = Value };
            items.Add(property);
            return property;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    /// <summary>A picture placed in a document, sized from the image file.</summary>
    public class PictureShape
    {
        public PictureShape(FileDocument owner, string fileName, float left, float top, float width, float height)
        {
            // A negative width or height is replaced by the image's size in pixels, not converted
            // to points, and the file must load as an image.
            if (width < 0 || height < 0)
            {
                using (var image = System.Drawing.Image.FromFile(fileName))
                {
                    if (width < 0) width = image.Width;
                    if (height < 0) height = image.Height;
                }
            }
            Owner = owner;
            FileName = fileName;
            Left = left; Top = top; Width = width; Height = height;
            owner.PlacedPictures.Add(fileName);
        }

        internal FileDocument Owner;
        public string FileName { get; private set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }

        public void Delete()
        {
            Owner.PlacedPictures.Remove(FileName);
        }
    }
}
