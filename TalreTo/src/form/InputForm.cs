/*
 * Builds a small fixed-size modal prompt entirely in code: a label, one text box and OK and Cancel
 * buttons. The buttons carry their own DialogResult values, so a click closes the form.
 * ShowDialog(out) returns the typed text only when OK was chosen.
 */
using System;
using System.Windows.Forms;
using TalreTo.resources;

namespace TalreTo.form
{
    /// <summary>A dialog that asks for one line of text, such as a folder name or a comment.</summary>
    public class InputForm : Form
    {
        private Label label;
        private TextBox textBox;
        private Button okButton;
        private Button cancelButton;

        public InputForm(string title, string labelText, string initialText = null)
        {
            label = new Label { Text = labelText, AutoSize = true, Location = new System.Drawing.Point(12, 12) };
            textBox = new TextBox { Name = "textBox", Text = initialText ?? "", Location = new System.Drawing.Point(12, 36), Width = 360 };
            // Because DialogResult is set on the button, a click closes the modal form with OK
            // without needing a Click handler.
            okButton = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(216, 70) };
            cancelButton = new Button { Name = "cancelButton", Text = CoreStrings.cancel, DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(297, 70) };
            Text = title;
            ClientSize = new System.Drawing.Size(384, 105);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // Enter acts as OK and Escape acts as Cancel.
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Controls.AddRange(new Control[] { label, textBox, okButton, cancelButton });
        }

        /// <summary>Shows the dialog; on OK the text typed is handed back.</summary>
        public DialogResult ShowDialog(out string text)
        {
            DialogResult result = ShowDialog();
            // Cancel or closing the window gives null, while an empty OK entry gives an empty
            // string, so callers can tell the two apart.
            text = result == DialogResult.OK ? textBox.Text : null;
            return result;
        }
    }
}
