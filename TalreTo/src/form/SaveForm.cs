/*
 * Save runs its steps in a fixed order: folder chosen, name checked, write permission asked, name
 * clash resolved, and only then the local write and the upload. Every failed step shows a message
 * and returns with the dialog still open, so the user can correct the input and try again.
 * DialogResult becomes OK only after an upload succeeds, or when the name belongs to the document
 * already open.
 */
using System;
using System.Windows.Forms;
using TalreTo.bean;
using TalreTo.config;
using TalreTo.Document;
using TalreTo.form.Controls;
using TalreTo.logic;
using TalreTo.resources;
using TalreTo.util;
using WSFolder = TalreTo.Folder.WSFolder;

namespace TalreTo.form
{
    /// <summary>
    /// Save As dialog: a folder from the browser and a document name. On Save the active document
    /// is saved through OfficeDocumentHelper and uploaded; FileMetaData is then the server document.
    /// Choosing the name of the server document already open only sets OverwriteOpenedFile, so the
    /// caller commits a new version instead.
    /// </summary>
    public class SaveForm : Form
    {
        private static NLog.Logger log = NLog.LogManager.GetCurrentClassLogger();

        private readonly LDAccount account;
        private Label nameLabel;
        private TextBox nameTextBox;
        private CheckBox exportPdfCheckBox;
        private Button saveButton;
        private Button cancelButton;

        public SaveForm(LDAccount account, string documentName, SolviVoFileBrowser fileBrowser)
        {
            this.account = account;
            InitializeComponent();
            nameTextBox.Text = documentName;

            // A browser passed in by the caller is reused and only refreshed; a new one must first
            // be initialised with the account.
            bool needsInit = fileBrowser == null;
            FileBrowser = fileBrowser ?? new SolviVoFileBrowser();
            // InitializeComponent must already have run, because the browser's height comes from
            // nameLabel.Top: 394 - 10 = 384 high and 677 - 10 = 667 wide.
            FileBrowser.Size = new System.Drawing.Size(ClientSize.Width - 10, nameLabel.Top - 10);
            FileBrowser.Location = new System.Drawing.Point(5, 5);
            FileBrowser.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            FileBrowser.FilterExtensions = null;
            FileBrowser.OnNodeSelected += FileBrowser_OnNodeSelected;
            FileBrowser.OnFileSelected += FileBrowser_OnFileSelected;
            Controls.Add(FileBrowser);
            if (needsInit)
                FileBrowser.Init(account, false);
            else
                FileBrowser.RefreshAll();
            // A reused browser outlives this form, so its handlers are removed on close; otherwise
            // its events would keep reaching a closed dialog.
            FormClosed += (sender, e) =>
            {
                FileBrowser.OnNodeSelected -= FileBrowser_OnNodeSelected;
                FileBrowser.OnFileSelected -= FileBrowser_OnFileSelected;
            };
        }

        public SolviVoFileBrowser FileBrowser { get; private set; }
        public LDFolder SelectedFolder { get; private set; }
        public LDDocument FileMetaData { get; private set; }
        public bool OverwriteOpenedFile { get; private set; }
        public bool SaveExportPDF { get; private set; }

        private void FileBrowser_OnNodeSelected(LDFolder folder)
        {
            SelectedFolder = folder;
        }

        private void FileBrowser_OnFileSelected(LDDocument file)
        {
            if (file != null)
                nameTextBox.Text = System.IO.Path.GetFileNameWithoutExtension(file.FileName);
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            string name = nameTextBox.Text.Trim();
            if (SelectedFolder == null)
            {
                MessageBoxHandler.ShowWarn(CoreStrings.warn_nofolderselected);
                return;
            }
            // Refuses any name that FileUtil.StripIllegalChars would change, rather than saving
            // under an altered name.
            if (string.IsNullOrEmpty(name) || name != FileUtil.StripIllegalChars(name))
            {
                MessageBoxHandler.ShowWarn(CoreStrings.illegalFilenameTooltip);
                return;
            }
            // A WSFolder built from just the selected ID and name is enough for the permission
            // check.
            if (!Util.hasWritePermission(new WSFolder { id = SelectedFolder.ID, name = SelectedFolder.Name }))
            {
                MessageBoxHandler.ShowWarn(CoreStrings.warn_nowritepermission);
                return;
            }

            OfficeFileType fileType = OfficeDocumentHelper.GetDefaultFileType();
            // The built name, carrying the default file type, is also the name looked up in the
            // selected folder.
            string fileName = OfficeDocumentHelper.BuildDocName(name, fileType);
            DocumentLogic documentLogic = new DocumentLogic(account);
            WSDocument existing = documentLogic.FindDocument(SelectedFolder.ID, fileName);
            if (existing != null)
            {
                // This path returns before any local write or upload, so FileMetaData stays null
                // here.
                if (DocumentMemCache.GetInstance().Contains(existing.id))
                {
                    OverwriteOpenedFile = true;
                    SaveExportPDF = exportPdfCheckBox.Checked;
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }
                // Any other document with that name needs the user's confirmation; No returns and
                // keeps the dialog open.
                if (MessageBoxHandler.ShowQuestion(CoreStrings.question_documentoverwrite, fileName) != DialogResult.Yes)
                    return;
            }

            string localPath;
            try
            {
                bool cancelled;
                localPath = OfficeDocumentHelper.SaveDocument(fileType, false, fileName, out cancelled);
            }
            catch (Exception ex)
            {
                log.Error(ex, "Local save failed");
                MessageBoxHandler.ShowError(CoreStrings.error_localsavefailed, ex.Message);
                return;
            }

            try
            {
                // An existing document goes through replaceDocument and a new one through
                // createDocument in the selected folder; either result becomes FileMetaData.
                FileMetaData = existing == null
                    ? documentLogic.createDocument(SelectedFolder.ID, fileName, localPath)
                    : documentLogic.replaceDocument(existing, localPath);
            }
            catch (Exception ex)
            {
                log.Error(ex, "Upload failed");
                MessageBoxHandler.ShowError(CoreStrings.error_uploadfailed, ex.Message);
                return;
            }
            // The PDF choice is only recorded here; this form exports nothing.
            SaveExportPDF = exportPdfCheckBox.Checked;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The bottom controls are anchored to the bottom edge, so they keep their place when the
        /// form is resized, while the browser fills the area above.
        /// </summary>
        private void InitializeComponent()
        {
            nameLabel = new Label { Name = "nameLabel", Text = CoreStrings.documentname, AutoSize = true, Location = new System.Drawing.Point(8, 394) };
            nameTextBox = new TextBox { Name = "nameTextBox", Location = new System.Drawing.Point(120, 390), Width = 300, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            exportPdfCheckBox = new CheckBox { Name = "exportPdfCheckBox", Text = "PDF", AutoSize = true, Location = new System.Drawing.Point(430, 392), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            saveButton = new Button { Name = "saveButton", Text = CoreStrings.save, Location = new System.Drawing.Point(518, 420), Size = new System.Drawing.Size(73, 24), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            cancelButton = new Button { Name = "cancelButton", Text = CoreStrings.cancel, DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(597, 420), Size = new System.Drawing.Size(73, 24), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            saveButton.Click += saveButton_Click;
            ClientSize = new System.Drawing.Size(677, 452);
            Controls.AddRange(new Control[] { nameLabel, nameTextBox, exportPdfCheckBox, saveButton, cancelButton });
            AcceptButton = saveButton;
            CancelButton = cancelButton;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = CoreStrings.savedocument;
        }
    }
}
