/*
 * Shows an about dialog. The product name and description come from the executing assembly's
 * attributes and the version from its name. A single OK button closes it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace DorneVo
{
    /// <summary>The add-in's name, description and version.</summary>
    public class LDAboutBox : Form
    {
        public LDAboutBox()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The assembly must carry both AssemblyProduct and AssemblyDescription, because
            // GetCustomAttribute returns null for a missing one and the property access then
            // throws.
            string product = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute))).Product;
            string description = ((AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyDescriptionAttribute))).Description;
            Label productLabel = new Label { Name = "productLabel", Text = product, AutoSize = true, Location = new System.Drawing.Point(12, 12), Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold) };
            Label versionLabel = new Label { Name = "versionLabel", Text = Resources.Messages.version + " " + assembly.GetName().Version, AutoSize = true, Location = new System.Drawing.Point(12, 36) };
            // A fixed size without AutoSize makes a long description wrap inside a 360 by 60 pixel
            // area.
            Label descriptionLabel = new Label { Name = "descriptionLabel", Text = description, Location = new System.Drawing.Point(12, 60), Size = new System.Drawing.Size(360, 60) };
            Button okButton = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(297, 128) };
            okButton.Click += (sender, e) => Close();
            Text = Resources.Messages.about.Replace("&", "");
            ClientSize = new System.Drawing.Size(384, 163);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            // One button serves as both accept and cancel, so Enter and Escape both close the
            // dialog with OK.
            AcceptButton = CancelButton = okButton;
            Controls.AddRange(new Control[] { productLabel, versionLabel, descriptionLabel, okButton });
        }
    }
}
