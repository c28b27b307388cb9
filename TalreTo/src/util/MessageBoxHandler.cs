/*
 * Sends every message box of the client through one private Show method, which fills in the
 * arguments and chooses the owner overload. The public overloads differ only in the icon and the
 * default buttons, for example YesNo for questions. ImageUtil provides the tree images for the
 * repository browser, choosing a workspace or folder image by folder type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalreTo.Folder;

namespace TalreTo.util
{
    /// <summary>
    /// The message boxes of the client. Arguments fill the text's {0}, {1} placeholders; a text
    /// without placeholders gets them on lines of their own.
    /// </summary>
    public static class MessageBoxHandler
    {
        private const string Caption = "SolviVo";

        public static DialogResult ShowError(string text, params object[] args)
        {
            return Show(null, MessageBoxButtons.OK, MessageBoxIcon.Error, text, args);
        }

        public static DialogResult ShowError(MessageBoxButtons buttons, string text, params object[] args)
        {
            return Show(null, buttons, MessageBoxIcon.Error, text, args);
        }

        public static DialogResult ShowInfo(string text, params object[] args)
        {
            return Show(null, MessageBoxButtons.OK, MessageBoxIcon.Information, text, args);
        }

        public static DialogResult ShowInfo(MessageBoxButtons buttons, string text, params object[] args)
        {
            return Show(null, buttons, MessageBoxIcon.Information, text, args);
        }

        public static DialogResult ShowWarn(string text, params object[] args)
        {
            return Show(null, MessageBoxButtons.OK, MessageBoxIcon.Warning, text, args);
        }

        public static DialogResult ShowWarn(MessageBoxButtons buttons, string text, params object[] args)
        {
            return Show(null, buttons, MessageBoxIcon.Warning, text, args);
        }

        public static DialogResult ShowWarn(IWin32Window owner, MessageBoxButtons buttons, string text, params object[] args)
        {
            return Show(owner, buttons, MessageBoxIcon.Warning, text, args);
        }

        public static DialogResult ShowQuestion(string text, params object[] args)
        {
            return Show(null, MessageBoxButtons.YesNo, MessageBoxIcon.Question, text, args);
        }

        public static DialogResult ShowQuestion(MessageBoxButtons buttons, string text, params object[] args)
        {
            return Show(null, buttons, MessageBoxIcon.Question, text, args);
        }

        private static DialogResult Show(IWin32Window owner, MessageBoxButtons buttons, MessageBoxIcon icon, string text, object[] args)
        {
            // Without arguments the text is shown unchanged, so literal braces in it cause no
            // format error.
            if (args != null && args.Length > 0)
            {
                // Example: "Save of {0} failed" with "a.docx" gives "Save of a.docx failed", while
                // "Upload failed" with "timeout" shows "timeout" on a second line. Only "{0}" is
                // tested for, so a text holding just "{1}" is treated as having no placeholders.
                text = text.Contains("{0}") ? string.Format(text, args) : text + Environment.NewLine + string.Join(Environment.NewLine, args);
            }
            // With an owner the box is modal to that window; without one the plain overload is
            // used.
            return owner == null ? MessageBox.Show(text, Caption, buttons, icon) : MessageBox.Show(owner, text, Caption, buttons, icon);
        }
    }

    /// <summary>The icons of the repository browser: blank placeholder images.</summary>
    public class ImageUtil
    {
        /// <summary>
        /// These indexes must follow the order in which the constructor adds images: 0 is workspace
        /// and 1 is folder.
        /// </summary>
        private const int WorkspaceImage = 0;
        private const int FolderImage = 1;
        /// <summary>
        /// One shared bitmap serves every document type.
        /// </summary>
        private static readonly Bitmap documentIcon = new Bitmap(16, 16);
        private readonly ImageList imageList;

        public ImageUtil()
        {
            imageList = new ImageList();
            imageList.Images.Add("workspace", new Bitmap(16, 16));
            imageList.Images.Add("folder", new Bitmap(16, 16));
        }

        public ImageList get()
        {
            return imageList;
        }

        public int selectImageIndex(WSFolder folder)
        {
            // Type 1 gets the workspace image and every other type gets the folder image.
            return folder.type == 1 ? WorkspaceImage : FolderImage;
        }

        public Image GetDocumentTypeIcon(string type)
        {
            // The type argument does not affect the result.
            return documentIcon;
        }
    }
}
