/*
 * Looks up the cached document by the open file's path, asks documentLogic for its versions and
 * lists them. Compare is enabled only while an item is selected. Clicking it stores that item in
 * selectedVersion and closes with OK. Callers read selectedVersion after ShowDialog returns OK; if
 * the user cancels, it stays null.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DorneVo.Resources;
using TalreTo.bean;
using TalreTo.config;
using TalreTo.logic;

namespace DorneVo
{
    /// <summary>
    /// Lists the versions of the server document open in the host; Compare hands back the one
    /// chosen as selectedVersion.
    /// </summary>
    public class VersionSelect : Form
    {
        public LDVersion selectedVersion;

        private readonly ListBox versionList;

        public VersionSelect(DocumentLogic documentLogic, OfficeDocument document)
        {
            LDDocument cached = DocumentMemCache.GetInstance().GetByLocalFilename(document.GetPath());
            List<LDVersion> versions = documentLogic.GetVersions(cached);

            versionList = new ListBox { Name = "versionList", Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(360, 160), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, FormattingEnabled = true };
            // Each row reads as the version and the file name separated by three spaces, for
            // example "1.2   report.docx", instead of the item's ToString.
            versionList.Format += (sender, e) =>
            {
                LDVersion version = (LDVersion)e.ListItem;
                e.Value = version.Version + "   " + version.FileName;
            };
            versionList.Items.AddRange(versions.ToArray());
            // Starts disabled because nothing is selected yet.
            Button compareButton = new Button { Name = "compareButton", Text = Messages.compare.Replace("&", ""), Location = new System.Drawing.Point(216, 180), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Enabled = false };
            Button cancelButton = new Button { Name = "cancelButton", Text = Messages.cancel, DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(297, 180), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            // Disables Compare whenever the selection is cleared, so the click handler never
            // receives a null item.
            versionList.SelectedIndexChanged += (sender, e) => compareButton.Enabled = versionList.SelectedItem != null;
            compareButton.Click += (sender, e) =>
            {
                selectedVersion = (LDVersion)versionList.SelectedItem;
                DialogResult = DialogResult.OK;
                Close();
            };
            Text = Messages.compare_version;
            ClientSize = new System.Drawing.Size(384, 215);
            // The border stays sizable and maximizing is allowed; the anchors let the list grow
            // and keep both buttons at the bottom right when the form is resized.
            MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            CancelButton = cancelButton;
            Controls.AddRange(new Control[] { versionList, compareButton, cancelButton });
        }
    }
}
