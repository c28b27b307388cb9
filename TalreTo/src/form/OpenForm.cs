/*
 * Shows a modal dialog that hosts a SolviVoFileBrowser above Open and Cancel buttons, and turns
 * the user's pick into an opened repository document. The browser raises OnFileSelected and
 * OnFileDoubleClick. Both handlers resolve aliases through GetRealDocument and store the result in
 * SelectedFile, and a double click goes straight on to openButton_Click. That click turns away
 * files that are already opened and asks for confirmation when the extension doesn't strictly fit.
 * It then checks the file out, or only downloads it when IsAddingPicture is set, stores the result
 * in OpenedSolviVoFile and closes with DialogResult OK.
 */
using System;
using System.Windows.Forms;
using TalreTo.logic;
using TalreTo.util;
using TalreTo.bean;
using TalreTo.form.Controls;
using System.Resources;
using TalreTo.resources;
using TalreTo.Document;

namespace TalreTo.form
{
    /// <summary>
    /// Modal picker for a repository document. On a confirmed pick it sets OpenedSolviVoFile to
    /// the checked-out copy, or to a downloaded copy when inserting a picture, and sets
    /// DialogResult to OK.
    /// </summary>
    public class OpenForm : Form
    {
        /// <summary>
        /// One logger is shared by every instance of the form.
        /// </summary>
        private static NLog.Logger log = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Created in the constructor before any use; it supplies the localized captions and every
        /// message text from CoreStrings.
        /// </summary>
        private System.Resources.ResourceManager resources = null;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button cancelButton;
        public System.Windows.Forms.Button openButton;

        /// <summary>
        /// A null fileBrowser makes the form build and initialize its own browser. A null filter
        /// clears the browser's extension filter. isAddingPicture switches confirmation from
        /// checkout to plain download.
        /// </summary>
        public OpenForm(LDAccount account, SolviVoFileBrowser fileBrowser, string filter = null, bool isAddingPicture=false)
        {
            log.Debug("OpenForm CTOR called");
            resources = new ResourceManager(typeof(CoreStrings));
            Account = account;
            // InitializeComponent creates the buttons, so the localized texts below and the
            // browser layout in SetFileBrowserControl, which reads openButton.Top, must come after
            // it.
            InitializeComponent();
            Text = resources.GetString("opendocument");
            openButton.Text = resources.GetString("open");
            cancelButton.Text = resources.GetString("cancel");
            log.Debug("InitializeComponent completed");
            // Only a browser created by SetFileBrowserControl gets Init with the account; a
            // browser passed in is used without Init.
            if (SetFileBrowserControl(fileBrowser))
            {
                //We have to create the whole browse box
                FileBrowser.Init(account, false);
            }
            IsAddingPicture = isAddingPicture;
            //Setup extension filter
            if (filter != null)
            {
                log.Debug("OpenForm filter != null");
                FileBrowser.FilterExtensions = filter;

            }
            else
            {
                
                // Setting null explicitly also clears any filter that a passed-in browser still
                // holds.
                FileBrowser.FilterExtensions = null;
            }
            

        }

        
        /// <summary>
        /// Lays out the browser and wires its events, creating and loading a new one when none is
        /// given; returns true only in that case, so the caller knows Init is still needed.
        /// </summary>
        private bool SetFileBrowserControl(SolviVoFileBrowser fileBrowser) 
        {
            log.Debug("SetFileBrowserControl");
            var needsInit = false;

            if (fileBrowser == null) 
            {
                fileBrowser = new SolviVoFileBrowser();
                needsInit = true; 
            }

            
            FileBrowser = fileBrowser;
            // At design size the client area is 677x417 and Open's top is 385, so the browser
            // becomes 667x375. Placed at (5,5), it ends 5 pixels above the buttons.
            FileBrowser.Size = new System.Drawing.Size(this.ClientSize.Width - 10, this.openButton.Top - 10);
            FileBrowser.Location = new System.Drawing.Point(5, 5);
            FileBrowser.SearchEnabled = fileBrowser.SearchEnabled;
            FileBrowser.LockNavigation = false;
            FileBrowser.Name = "osFileBrowser";
            FileBrowser.TabIndex = 1;
            // Both subscriptions are removed again in OpenForm_FormClosed, so a browser that is
            // reused elsewhere stops calling back into this closed form.
            FileBrowser.OnFileDoubleClick += FileBrowser_OnFileDoubleClick;
            FileBrowser.OnFileSelected += FileBrowser_OnFileSelected; 
            FileBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                            | System.Windows.Forms.AnchorStyles.Left) 
                            | System.Windows.Forms.AnchorStyles.Right)));
            
            this.Controls.Add(FileBrowser);
            // Only the browser created here is loaded; a passed-in one keeps its current contents.
            if (needsInit)
                FileBrowser.LoadBrowser();
            return needsInit;

        }

        public SolviVoFileBrowser FileBrowser { get; set; }

        public LDAccount Account { get; set; }

        /// <summary>
        /// Holds the selected SolviVo file, this is the file that the user selects
        /// in the browser.
        /// </summary>
        public LDDocument SelectedFile { get; private set; }

        /// <summary>
        /// Holds the document that was downloaded or checked out when the user confirmed the selection.
        /// </summary>
        public LDDocument OpenedSolviVoFile { get; set; }

        //When a file has been selected
        public void FileBrowser_OnFileSelected(LDDocument file)
        {
            // A null pick only disables Open.
            if (file == null)
            {
                openButton.Enabled = false;
            }
            else
            {
                // Aliases are replaced by their real document, so the later checkout or download
                // works on the target and not on the alias entry.
                if (file.IsAlias())
                {
                    SelectedFile = GetRealDocument(file);
                }
                else
                {
                    SelectedFile = file;
                }
                openButton.Enabled = true;
            }
        }

        /// <summary>
        /// Starts from ConvertToRealDocument as a fallback, then asks DocumentLogic for the
        /// web-service document by DocRef. If the lookup throws or returns null, the converted
        /// document is returned unchanged.
        /// </summary>
        private LDDocument GetRealDocument(LDDocument docSource)
        {
            //Convert the alias document to the real document
            
            LDDocument createdFile = docSource.ConvertToRealDocument();
            try
            {
                DocumentLogic documentLogic = new DocumentLogic(Account);
                WSDocument aliasDoc = documentLogic.GetWSDocument(docSource.DocRef);
                // The copy made from the service document replaces the fallback only when the
                // lookup found something.
                if(aliasDoc!=null)
                    createdFile = Util.copy(aliasDoc, null);

            }
            catch (Exception exc)
            {
                //Probably the document is not really an alias or you do not have permissions to read it.
                log.Warn(exc, "Error in the recovery of the real document");
                
            }

            return createdFile;
        }



        /// <summary>
        /// Resolves the file like FileBrowser_OnFileSelected, then confirms at once. A null file
        /// does nothing.
        /// </summary>
        public void FileBrowser_OnFileDoubleClick(LDDocument file)
        {
            if (file != null)
            {
                if (file.IsAlias())
                {
                    this.SelectedFile = GetRealDocument(file);
                }
                else
                {
                    this.SelectedFile = file;
                }

                openButton.Enabled = true;
                // The handler ignores sender and arguments, so nulls are enough here.
                openButton_Click(null, null);
            }


        }

        //Click on Accept button
        private void openButton_Click(object sender, EventArgs e)
        {
            log.Debug("openButton_Click called");
            // Disabled while working. On the already-opened warning, a cancelled extension warning
            // or an error it stays off until the browser reports another selection.
            openButton.Enabled = false;
            // Remains true unless the user cancels the extension warning.
            bool editFile = true;
                        
            if (SelectedFile != null)
            {
                // A document that is already open is not opened a second time; only a warning is
                // shown.
                if (OfficeDocumentHelper.isFileAlreadyOpened(SelectedFile)) 
                {
                    MessageBoxHandler.ShowWarn(this, MessageBoxButtons.OK, "File selected is already opened.");
                } 
                else
                {
                    //1.- Check the file extension, get strictly that kind of documents...
                    LDDocument file = SelectedFile;

                    // Valid extension
                    if (!IsAddingPicture)
                    {
                        // Picture inserts skip this check, since any file type may be inserted.
                        if (!OfficeDocumentHelper.isStrictlyValidExtension(file.Extension))
                        {
                            String warnMessage = getExtensionWarningMessage(OfficeDocumentHelper.FormType, file.FileName);

                            // OK continues with the unusual extension; Cancel abandons the open.
                            editFile = (MessageBox.Show(warnMessage, "SolviVo for Office", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK);



                        }
                    }
                    log.Debug("openButton_Click() editFile: " + editFile);
                    if (editFile)
                    {
                        log.Debug("editFile is true");
                        try
                        {

                            DocumentLogic documentLogic = new DocumentLogic(Account);
                            LDDocument lds = null;
                            // Pictures are only downloaded, so the repository document stays
                            // available to others; every other open forces a checkout.
                            if (IsAddingPicture)
                            {
                                //Do not checkout
                                lds = documentLogic.downloadDocument(file);
                            }
                            else
                            {
                                //Trying to checkout
                                lds=documentLogic.forceCheckoutDocument(file);
                                
                            }

                            // The form hides before the result is recorded, and OpenedSolviVoFile
                            // and DialogResult are set before Close so the caller reads them after
                            // ShowDialog returns.
                            this.Hide();

                            log.Debug("OpenedSolviVoFile set to: " + lds.FileName);
                            OpenedSolviVoFile = lds;
                            DialogResult = DialogResult.OK;
                            // The browser is closed before the form itself.
                            this.FileBrowser.Close();
                            this.Close();

                        }
                        catch (Exception exc)
                        {
                            // General error
                            log.Debug("error occurred during file retrieval "+ exc);
                            // The form stays open after a failure, showing the localized download
                            // error with the exception message appended.
                            MessageBoxHandler.ShowError(string.Format(this.resources.GetString("error_downloading"), "SolviVo") + Environment.NewLine + "ERROR: " + exc.Message);
                        }
                    }

                }

            }

        }
        /// <summary>
        /// Picks the warning text by FormType. For example, "excel" with "data.csv" uses
        /// excel_document_extension_warning with the file name. Any other type uses
        /// notmsofficedocument with just the extension.
        /// </summary>
        private String getExtensionWarningMessage(String formType, String fileName)
        {
           
            if ("word".Equals(formType))
            {
                return string.Format(this.resources.GetString("word_document_extension_warning"), fileName);

            }
            else if ("excel".Equals(formType))
            {
                return string.Format(this.resources.GetString("excel_document_extension_warning"), fileName);

            }
            else if ("powerpoint".Equals(formType))
            {
                return string.Format(this.resources.GetString("powerpoint_document_extension_warning"), fileName);

            }
            else if ("visio".Equals(formType))
            {
                return string.Format(this.resources.GetString("visio_document_extension_warning"), fileName);

            }
            else if ("msproject".Equals(formType))
            {
                return string.Format(this.resources.GetString("msproject_document_extension_warning"), fileName);

            }
            else
            {
                // The extension is taken from the file name.
                String ext = FileUtil.getFileNameExtension(fileName);
              
                return string.Format(this.resources.GetString("notmsofficedocument"), ext);

            }
        }

        /// <summary>
        /// Any navigation lock on the browser is lifted before it is closed, then the dialog closes
        /// with Cancel.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            log.Debug("cancelButton_Click called");
            DialogResult = DialogResult.Cancel;
            if (FileBrowser.LockNavigation)
            {
                FileBrowser.LockNavigation = false;
            }

            this.FileBrowser.Close();
            log.Debug("closing dialog");
            this.Close();
        }

        /// <summary>
        /// Detaches the handlers attached in SetFileBrowserControl, whichever button or close
        /// action ended the dialog.
        /// </summary>
        private void OpenForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            FileBrowser.OnFileDoubleClick -= FileBrowser_OnFileDoubleClick;
            FileBrowser.OnFileSelected -= FileBrowser_OnFileSelected;
        }

        /// <summary>
        /// Set by the constructor. When true, confirming downloads without checkout and skips the
        /// extension check.
        /// </summary>
        public bool IsAddingPicture { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Open starts disabled until the browser reports a selection, and Enter
        /// and Escape map to Open and Cancel through AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.cancelButton = new System.Windows.Forms.Button();
            this.openButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(597, 385);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(73, 24);
            this.cancelButton.TabIndex = 12;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // openButton
            // 
            this.openButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.openButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.openButton.Enabled = false;
            this.openButton.Location = new System.Drawing.Point(518, 385);
            this.openButton.Name = "openButton";
            this.openButton.Size = new System.Drawing.Size(73, 24);
            this.openButton.TabIndex = 11;
            this.openButton.Text = "Open";
            this.openButton.UseVisualStyleBackColor = true;
            this.openButton.Click += new System.EventHandler(this.openButton_Click);
            // 
            // OpenForm
            // 
            this.AcceptButton = this.openButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(677, 417);
            this.Controls.Add(this.openButton);
            this.Controls.Add(this.cancelButton);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(693, 388);
            this.Name = "OpenForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Open Document";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OpenForm_FormClosed);
            this.ResumeLayout(false);

        }
        
    }
}
