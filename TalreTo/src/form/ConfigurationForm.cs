/*
 * A modal settings dialog that edits the server address, API key, language and two save-time
 * options kept in the shared ConfigXML singleton. The constructor builds the controls, replaces
 * their captions with localized strings, fills the language list and only then loads the saved
 * values, because a saved language can be selected only once the list exists. OK validates the
 * inputs, builds an account from the fields as typed and asks the server whether the add-in
 * feature is enabled; only then does it write and save the settings and hand the account to
 * SessionManager. Test runs the same validation and reports whether the server is reachable, and
 * its release, without saving anything.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NLog;
using TalreTo.bean;
using TalreTo.config;
using TalreTo.logic;
using TalreTo.SystemService;
using System.Resources;

namespace TalreTo.form
{
    public class ConfigurationForm : Form
    {
        private static Logger log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Assigned in the constructor before the form is shown, so every handler can look up
        /// captions and message texts by key; the culture comes from the current UI culture.
        /// </summary>
        private ResourceManager resources = null;

        private Button buttonCancel;

        private Label labelURL;

        private Label labelApiKey;

        private TextBox textBoxApiKey;

        private TextBox textBoxHost;

        private Button buttonOK;

        private Label labelLanguage;

        private CheckBox checkEditProperties;

        private ComboBox comboBoxLanguage;

        private CheckBox checkAddComment;

        private Button buttonTest;

        public bool isGoodConnection = false;

        public ConfigurationForm()
        {
            InitializeComponent();

            // Replaces the designer's fixed English captions with strings from the CoreStrings
            // resources.
            this.resources = new ResourceManager(typeof(TalreTo.resources.CoreStrings));
            Text = resources.GetString("configuration");
            buttonOK.Text = resources.GetString("accept");
            buttonCancel.Text = resources.GetString("cancel");
            labelURL.Text = resources.GetString("URL");
            labelApiKey.Text = resources.GetString("apiKey");
            labelLanguage.Text = resources.GetString("language");
            checkEditProperties.Text = resources.GetString("editPropertiesAfterSaving");
            checkAddComment.Text = resources.GetString("addCommentBeforeSaving");
            buttonTest.Text = resources.GetString("test");

            // Must run before UpdateInterfaceWithSavedSettings, which looks for the saved language
            // among the items added here.
            SetupLanguageSelector();

            UpdateInterfaceWithSavedSettings();
        }

        /// <summary>
        /// Copies stored settings into the controls. If the saved language is empty or has no exact
        /// match on Value, the English default from SetupLanguageSelector stays selected; "pt_BR"
        /// matches only the Brazilian entry, not "pt".
        /// </summary>
        private void UpdateInterfaceWithSavedSettings()
        {
            ConfigXML config = ConfigXML.Instance;
            textBoxHost.Text = config.Uri;
            textBoxApiKey.Text = config.ApiKey;
            checkEditProperties.Checked = config.EditPropertiesAfterSave;
            checkAddComment.Checked = config.AddCommentBeforeSave;

            if (!string.IsNullOrEmpty(config.Language))
            {
                foreach (Locale l in comboBoxLanguage.Items)
                {
                    if (l.Value == config.Language)
                    {
                        comboBoxLanguage.SelectedItem = l;
                        break;
                    }
                }
            }
        }

        #region InitializeComponent

        /// <summary>
        /// Layout and event wiring only. The Cancel button closes the dialog through its own
        /// DialogResult without a handler, while OK has none and relies on buttonAccept_Click
        /// setting the form's DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelURL = new System.Windows.Forms.Label();
            this.labelApiKey = new System.Windows.Forms.Label();

            // labelApiKey
            // 
            this.labelApiKey.AutoSize = true;
            this.labelApiKey.Location = new System.Drawing.Point(12, 22);
            this.labelApiKey.Name = "labelApiKey";
            this.labelApiKey.Size = new System.Drawing.Size(63, 16);
            this.labelApiKey.TabIndex = 15;
            this.labelApiKey.Text = "API Key:";

            this.textBoxHost = new System.Windows.Forms.TextBox();
            this.textBoxApiKey = new System.Windows.Forms.TextBox();
            this.labelLanguage = new System.Windows.Forms.Label();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.checkEditProperties = new System.Windows.Forms.CheckBox();
            this.checkAddComment = new System.Windows.Forms.CheckBox();
            this.buttonTest = new System.Windows.Forms.Button();
            this.SuspendLayout();

            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(89, 212);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonAccept_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(314, 212);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // labelURL
            // 
            this.labelURL.AutoSize = true;
            this.labelURL.Location = new System.Drawing.Point(12, 54);
            this.labelURL.Name = "labelURL";
            this.labelURL.Size = new System.Drawing.Size(81, 16);
            this.labelURL.TabIndex = 2;
            this.labelURL.Text = "Server URL:";
            // 
            // textBoxHost
            // 
            this.textBoxHost.Location = new System.Drawing.Point(116, 50);
            this.textBoxHost.Name = "textBoxHost";
            this.textBoxHost.Size = new System.Drawing.Size(273, 22);
            this.textBoxHost.TabIndex = 6;
            // 
            // textBoxApiKey
            // 
            this.textBoxApiKey.Location = new System.Drawing.Point(116, 18);
            this.textBoxApiKey.Name = "textBoxApiKey";
            this.textBoxApiKey.PasswordChar = '*';
            this.textBoxApiKey.Size = new System.Drawing.Size(273, 22);
            this.textBoxApiKey.TabIndex = 5;
            // 
            // labelLanguage
            // 
            this.labelLanguage.AutoSize = true;
            this.labelLanguage.Location = new System.Drawing.Point(12, 87);
            this.labelLanguage.Name = "labelLanguage";
            this.labelLanguage.Size = new System.Drawing.Size(72, 16);
            this.labelLanguage.TabIndex = 10;
            this.labelLanguage.Text = "Language:";
            //
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.DisplayMember = "Display";
            this.comboBoxLanguage.FormattingEnabled = true;
            this.comboBoxLanguage.Location = new System.Drawing.Point(116, 83);
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.Size = new System.Drawing.Size(121, 24);
            this.comboBoxLanguage.TabIndex = 11;
            this.comboBoxLanguage.ValueMember = "Value";
            // 
            // checkEditProperties
            // 
            this.checkEditProperties.AutoSize = true;
            this.checkEditProperties.Location = new System.Drawing.Point(116, 126);
            this.checkEditProperties.Name = "checkEditProperties";
            this.checkEditProperties.Size = new System.Drawing.Size(189, 20);
            this.checkEditProperties.TabIndex = 12;
            this.checkEditProperties.Text = "Edit properties after saving";
            this.checkEditProperties.UseVisualStyleBackColor = true;
            // 
            // checkAddComment
            // 
            this.checkAddComment.AutoSize = true;
            this.checkAddComment.Location = new System.Drawing.Point(116, 164);
            this.checkAddComment.Name = "checkAddComment";
            this.checkAddComment.Size = new System.Drawing.Size(198, 20);
            this.checkAddComment.TabIndex = 13;
            this.checkAddComment.Text = "Add comment before saving";
            this.checkAddComment.UseVisualStyleBackColor = true;
            // 
            // buttonTest
            // 
            this.buttonTest.Location = new System.Drawing.Point(206, 212);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new System.Drawing.Size(75, 23);
            this.buttonTest.TabIndex = 14;
            this.buttonTest.Text = "Test";
            this.buttonTest.UseVisualStyleBackColor = true;
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // ConfigurationForm
            // 
            this.ClientSize = new System.Drawing.Size(409, 265);
            this.Controls.Add(this.buttonTest);
            this.Controls.Add(this.checkAddComment);
            this.Controls.Add(this.checkEditProperties);
            this.Controls.Add(this.comboBoxLanguage);
            this.Controls.Add(this.labelLanguage);
            this.Controls.Add(this.textBoxHost);
            this.Controls.Add(this.textBoxApiKey);
            this.Controls.Add(this.labelApiKey);
            this.Controls.Add(this.labelURL);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Name = "ConfigurationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Configuration";
            this.TopMost = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Closes the dialog only when the inputs are valid and the server reports the feature as
        /// enabled; settings are saved only on that path.
        /// </summary>
        private void buttonAccept_Click(object sender, EventArgs e)
        {
            if (!validateConnectionSettings())
            {
                // Setting None keeps the modal dialog open so the user can correct the field named
                // in the warning.
                this.DialogResult = DialogResult.None;
            }
            else
            {
                // Built from the unsaved field values, so the server check uses what the user
                // typed rather than the stored configuration.
                LDAccount account = calculateAccount();
                DocumentLogic documentLogic = new DocumentLogic(account);

                if (!CheckFeatureEnabled(documentLogic))
                {
                    this.DialogResult = DialogResult.None;
                }
                else
                {
                    // Save the prefs
                    ConfigXML config = ConfigXML.Instance;
                    config.Uri = textBoxHost.Text;
                    config.ApiKey = textBoxApiKey.Text;
                    Locale l = (Locale)comboBoxLanguage.SelectedItem;
                    config.Language = l.Value;
                    config.EditPropertiesAfterSave = checkEditProperties.Checked;
                    config.AddCommentBeforeSave = checkAddComment.Checked;
                    // Written only after both checks pass, so a rejected configuration never
                    // replaces the stored one.
                    config.Save();
                    // Retry to authenticate with the new settings
                    SessionManager.GetInstance(account);
                    // Assigning a result other than None closes the modal dialog and returns OK to
                    // the caller.
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// Returns false after showing a warning when the server says the feature is off; an
        /// exception during the call is shown as a connection failure and logged at debug level, so
        /// callers see false in both cases.
        /// </summary>
        private bool CheckFeatureEnabled(DocumentLogic dl)
        {
            try
            {
                if (!dl.isOfficeAddinFeatureEnabled())
                {
                    MessageBox.Show(resources.GetString("featureNotEnabled"), resources.GetString("featureNotEnabledTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(resources.GetString("connectionFailed"), resources.GetString("connectionFailedTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                log.Debug(ex, "Exception while checking if the Office Add-In feature is enabled");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Treats a false result and an exception alike, showing the same connection-failed
        /// warning; nothing is logged here.
        /// </summary>
        private bool testConnection()
        {
            try
            {
                LDAccount account = calculateAccount();
                DocumentLogic documentLogic = new DocumentLogic(account);
                if (!documentLogic.testConnection())
                {
                    MessageBox.Show(resources.GetString("connectionFailed"), resources.GetString("connectionFailedTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(resources.GetString("connectionFailed"), resources.GetString("connectionFailedTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks in order URL present, URL parsable, API key present, and stops at the first
        /// failure with one warning. A relative text such as "server/app" makes the Uri constructor
        /// throw and is reported as invalid; whitespace-only text passes the empty check but also
        /// fails parsing.
        /// </summary>
        private bool validateConnectionSettings()
        {
            // Check the user inputs
            if (string.IsNullOrEmpty(textBoxHost.Text))
            {
                MessageBox.Show(resources.GetString("error_missingurl"), resources.GetString("invalidInputTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else
            {
                try
                {
                    Uri uri = new Uri(textBoxHost.Text);                    
                }
                catch (Exception)
                {
                    MessageBox.Show(resources.GetString("error_invalidurl"), resources.GetString("invalidInputTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // A key of only spaces passes this check, since only null or empty is rejected.
                if (string.IsNullOrEmpty(textBoxApiKey.Text))
                {
                    MessageBox.Show(resources.GetString("error_missingapikey"), resources.GetString("invalidInputTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Copies the fields as typed, without trimming; the language is the Value code of the
        /// selected entry, such as "de".
        /// </summary>
        private LDAccount calculateAccount()
        {
            LDAccount account = new LDAccount();

            account.Uri = textBoxHost.Text;
            account.ApiKey = textBoxApiKey.Text;
            Locale l = (Locale)comboBoxLanguage.SelectedItem;
            account.Language = l.Value;

            return account;
        }

        /// <summary>
        /// Sorts entries by display name, so "Arabic" lands at index 0. Index 0 is selected first
        /// as a fallback, then the loop moves the selection to the "en" entry when one is present.
        /// </summary>
        private void SetupLanguageSelector()
        {
            List<Locale> languages = new List<Locale>() {
                new Locale("Arabic", "ar"),
                new Locale("Brazilian", "pt_BR"),
                new Locale("Chinese", "zh"),
                new Locale("Czech", "cs"),
                new Locale("Danish", "da"),
                new Locale("Dutch", "nl"),
                new Locale("English", "en"),
                new Locale("French", "fr"),
                new Locale("German", "de"),
                new Locale("Greek", "el"),
                new Locale("Hebrew", "iw"),
                new Locale("Hungarian", "hu"),
                new Locale("Italian", "it"),
                new Locale("Japanese", "ja"),
                new Locale("Korean", "ko"),
                new Locale("Norwegian", "no"),
                new Locale("Portuguese", "pt"),
                new Locale("Russian", "ru"),
                new Locale("Spanish", "es"),
                new Locale("Swedish", "sv"),
                new Locale("Turkish", "tr"),
            };

            // String.Compare is culture-sensitive here, so the order follows the current culture's
            // rules for the English display names.
            languages.Sort((x, y) => String.Compare(x.Display, y.Display));
            comboBoxLanguage.Items.AddRange(languages.ToArray());
            comboBoxLanguage.SelectedIndex = 0;

            foreach (Locale l in comboBoxLanguage.Items)
            {
                if (l.Value == "en")
                {
                    comboBoxLanguage.SelectedItem = l;
                    break;
                }
            }
        }

        /// <summary>
        /// The finally block restores the normal cursor even when validation fails and the method
        /// returns early.
        /// </summary>
        private void buttonTest_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (!validateConnectionSettings()) return;
                TestConfiguration();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs three server calls in sequence: reachability, feature check, then system info for
        /// the release shown to the user. Any exception along the way is reported as a connection
        /// failure and logged at debug level.
        /// </summary>
        private void TestConfiguration()
        {
            try
            {
                LDAccount account = calculateAccount();
                DocumentLogic documentLogic = new DocumentLogic(account);

                if (documentLogic.testConnection())
                {
                    // Check if the Office Add-In feature is enabled
                    if (!CheckFeatureEnabled(documentLogic)) return;

                    WSSystemInfo systemInfo = documentLogic.GetSystemInfo();
                    // The release text comes from the server's system info and is appended after
                    // two blank lines to the localized success message.
                    string release = "SolviVo " + systemInfo.release;
                    string crlf = Environment.NewLine;
                    MessageBox.Show(resources.GetString("ConnectionEstablished") + crlf + crlf + release);
                }
                else
                {
                    MessageBox.Show(resources.GetString("connectionFailed"), resources.GetString("connectionFailedTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(resources.GetString("connectionFailed"), resources.GetString("connectionFailedTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                log.Debug(ex, "Exception in TestConfiguration");
            }
        }
    }
}
