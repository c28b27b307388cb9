/*
 * Builds a fixed-size dialog for the server document open in the host. It finds the cached
 * LDDocument by the local file path, fetches its WSDocument through documentLogic, shows read-only
 * general information and fills the language, tags, template and attribute controls from it. The
 * fields array and the grid rows are filled in the same order, so OK can copy grid row i back into
 * fields[i]. OK then sends language, tags, template id and fields through updateDocument, and only
 * on success copies language and tags onto the cached document and closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DorneVo.Resources;
using TalreTo.bean;
using TalreTo.config;
using TalreTo.Document;
using TalreTo.logic;
using TalreTo.Metadata;
using TalreTo.util;

namespace DorneVo
{
    /// <summary>
    /// The properties of the server document open in the host: its general information, and its
    /// language, tags, document type and extended attributes, which OK saves to the server.
    /// </summary>
    public class EditProps : Form
    {
        private readonly DocumentLogic documentLogic;
        private readonly LDDocument document;
        /// <summary>
        /// Extended attributes parsed from the server attributes; index i matches grid row i, which
        /// okButton_Click relies on when reading values back.
        /// </summary>
        private readonly LDField[] fields;
        private readonly ComboBox languageBox;
        private readonly TextBox tagsBox;
        private readonly ComboBox templateBox;
        private readonly DataGridView attributesGrid;

        public EditProps(DocumentLogic documentLogic, OfficeDocument officeDocument, List<Locale> locales)
        {
            this.documentLogic = documentLogic;
            document = DocumentMemCache.GetInstance().GetByLocalFilename(officeDocument.GetPath());
            WSDocument ws = documentLogic.GetWSDocument(document.ID);
            fields = Util.GetDocumentFields(ws.attributes);

            GroupBox general = new GroupBox { Text = Messages.generalInformation, Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(460, 120) };
            // Size is rounded up to whole kilobytes: 1500 bytes gives 1500/1024 ≈ 1.46, shown as 2
            // KB, and 0 bytes shows 0 KB.
            string[,] info = {
                { Messages.fileName, ws.fileName }, { Messages.version, ws.version }, { Messages.fileVersion, ws.fileVersion },
                { Messages.date, ws.date }, { Messages.size, Math.Ceiling(ws.fileSize / 1024d) + " KB" } };
            // Each row puts its caption at x=10 and its value at x=130, 19 pixels below the
            // previous row, so the five rows run from y=20 to y=96.
            for (int i = 0; i < info.GetLength(0); i++)
            {
                general.Controls.Add(new Label { Text = info[i, 0], AutoSize = true, Location = new System.Drawing.Point(10, 20 + i * 19) });
                general.Controls.Add(new Label { Name = "info" + i, Text = info[i, 1], AutoSize = true, Location = new System.Drawing.Point(130, 20 + i * 19) });
            }

            languageBox = new ComboBox { Name = "languageBox", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Display", Location = new System.Drawing.Point(142, 142), Width = 200 };
            languageBox.Items.AddRange(locales.ToArray());
            // FirstOrDefault yields null when no locale's Value equals the document language, so
            // nothing is selected and OK then keeps the cached language.
            languageBox.SelectedItem = locales.FirstOrDefault(l => l.Value == ws.language);
            // A null tag array shows as an empty box; tags are joined with ", " so that the comma
            // split in OK reads them back unchanged.
            tagsBox = new TextBox { Name = "tagsBox", Text = string.Join(", ", ws.tags ?? new string[0]), Location = new System.Drawing.Point(142, 170), Width = 330 };
            new ToolTip().SetToolTip(tagsBox, Messages.tags_stip);
            templateBox = new ComboBox { Name = "templateBox", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "name", Location = new System.Drawing.Point(142, 198), Width = 200 };
            // A blank entry with id 0 goes first so that a document without a template, or with
            // templateIdSpecified false, selects it; OK then sends id 0.
            templateBox.Items.Add(new WSTemplate { id = 0, name = "" });
            templateBox.Items.AddRange(documentLogic.listTemplates());
            templateBox.SelectedItem = templateBox.Items.Cast<WSTemplate>().FirstOrDefault(t => t.id == (ws.templateIdSpecified ? ws.templateId : 0));

            attributesGrid = new DataGridView { Name = "attributesGrid", Location = new System.Drawing.Point(12, 250), Size = new System.Drawing.Size(460, 130), AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            attributesGrid.Columns.Add("name", Messages.name);
            attributesGrid.Columns.Add("value", Messages.value);
            // Only the value column is editable, so the names and row order stay in step with
            // fields.
            attributesGrid.Columns[0].ReadOnly = true;
            foreach (LDField field in fields)
                attributesGrid.Rows.Add(field.Name, field.Value);

            Button okButton = new Button { Name = "okButton", Text = "OK", Location = new System.Drawing.Point(316, 392) };
            Button cancelButton = new Button { Name = "cancelButton", Text = Messages.cancel, DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(397, 392) };
            okButton.Click += okButton_Click;

            Text = Messages.editProperties.Replace("&", "");
            ClientSize = new System.Drawing.Size(484, 427);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            // Enter runs the OK handler and saves; Escape goes to cancelButton, whose DialogResult
            // closes the form without saving.
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Controls.AddRange(new Control[] {
                general,
                new Label { Text = "Language", AutoSize = true, Location = new System.Drawing.Point(12, 145) }, languageBox,
                new Label { Text = Messages.tags, AutoSize = true, Location = new System.Drawing.Point(12, 173) }, tagsBox,
                new Label { Text = Messages.documentType, AutoSize = true, Location = new System.Drawing.Point(12, 201) }, templateBox,
                new Label { Text = Messages.extended, AutoSize = true, Location = new System.Drawing.Point(12, 230) }, attributesGrid,
                okButton, cancelButton });
        }

        /// <summary>
        /// Collects the edits, saves them through documentLogic and closes only if that call does
        /// not throw.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < fields.Length; i++)
            {
                object value = attributesGrid.Rows[i].Cells[1].Value;
                // A cell cleared to an empty string is stored as null; every other value,
                // including null from a cell never filled, passes through unchanged.
                fields[i].Value = value is string && ((string)value).Length == 0 ? null : value;
            }
            Locale language = (Locale)languageBox.SelectedItem;
            WSTemplate template = (WSTemplate)templateBox.SelectedItem;
            // Splits on commas, trims and drops empties: " a, ,b ," becomes ["a","b"].
            string[] tags = tagsBox.Text.Split(',').Select(t => t.Trim()).Where(t => t.Length > 0).ToArray();
            try
            {
                // A null language is sent as null and a null template as id 0.
                documentLogic.updateDocument(document, language == null ? null : language.Value, tags, template == null ? 0 : template.id, fields);
                // The cache changes only after the server call returns, so a failed save leaves it
                // as it was; a null language selection keeps the previous value.
                document.Language = language == null ? document.Language : language.Value;
                document.Tags = tags;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // The dialog stays open, so the user can retry or cancel.
                MessageBoxHandler.ShowError(Messages.error_duringsave01, ex.Message);
            }
        }
    }
}
