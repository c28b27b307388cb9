/*
 * Drives the add-in's Windows Forms dialogs (OpenForm, SaveForm and ConfigurationForm) against an
 * in-process server, with a Word application object handed to OfficeDocumentHelper. Dialogs.Run
 * shows a form and plays a script against it. Each Action<Form> acts on the open form, and each
 * DialogResult answers the next message box, whose text is collected in Messages in the order
 * shown. The tests then check the form's result properties and the server's store. A change to a
 * control name, a message text or the order of prompts therefore breaks these tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using TalreTo;
using TalreTo.bean;
using TalreTo.config;
using TalreTo.form;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace Tests
{
    public class FormTests
    {
        /// <summary>
        /// Every form test calls this first, because the forms reach Word only through
        /// OfficeDocumentHelper. Office.ResetHelper runs before the new application is set, so each
        /// test gets its own Word object.
        /// </summary>
        private static Word.Application WordHost()
        {
            Office.ResetHelper();
            var word = new Word.Application();
            OfficeDocumentHelper.SetWordApp(word);
            return word;
        }

        /// <summary>
        /// Returns a script step that double-clicks the given row of the form's filesListView grid,
        /// which picks a document. Row 0 is the first row listed.
        /// </summary>
        private static Action<Form> DoubleClickRow(int row)
        {
            return form => Dialogs.ClickRow(Dialogs.Find<DataGridView>(form, "filesListView"), row, true);
        }

        [Fact]
        public void OpenFormChecksOutThePickedDocument()
        {
            using (var server = Env.StartServer("a.docx", "text of a"))
            {
                WordHost();
                var form = new OpenForm(Env.Account(server), null);
                Dialogs.Run(() => form.ShowDialog(), DoubleClickRow(0));
                Assert.Equal(DialogResult.OK, form.DialogResult);
                // After an OK result, OpenedSolviVoFile points at the local copy of the picked
                // document, and the server shows it checked out.
                Assert.Equal("text of a", File.ReadAllText(form.OpenedSolviVoFile.LocalFilename));
                Assert.Equal(SolviVoServer.Store.StatusCheckedOut, Env.Doc(server, "a.docx").Status);
            }
        }

        [Fact]
        public void OpenFormRefusesAnOpenedDocumentAndAsksForAWrongExtension()
        {
            using (var server = Env.StartServer("a.docx", "a", "b.txt", "b"))
            {
                WordHost();
                long opened = Env.Doc(server, "a.docx").Id;
                // Adding the document to the shared cache makes OpenForm treat it as already open.
                // The finally block removes the entry, because the cache is a singleton that
                // outlives this test.
                DocumentMemCache.GetInstance().Add(new LDDocument { ID = opened, LocalFilename = "/nowhere/a.docx" });
                try
                {
                    var form = new OpenForm(Env.Account(server), null);
                    // The script double-clicks row 0 and answers OK to the refusal, then
                    // double-clicks row 1 and answers Cancel to the extension prompt, then clicks
                    // the cancel button. The last assertion shows nothing was checked out along
                    // the way.
                    Dialogs d = Dialogs.Run(() => form.ShowDialog(), DoubleClickRow(0), DialogResult.OK, DoubleClickRow(1), DialogResult.Cancel,
                        (Action<Form>)(f => Dialogs.Find<Button>(f, "cancelButton").PerformClick()));
                    Assert.Equal("File selected is already opened.", d.Messages[0]);
                    Assert.Equal("b.txt is not a Word document. Open it anyway?", d.Messages[1]);
                    Assert.Equal(DialogResult.Cancel, form.DialogResult);
                    Assert.Null(form.OpenedSolviVoFile);
                    Assert.All(server.Store.Documents.Values, x => Assert.Equal(SolviVoServer.Store.StatusFree, x.Status));
                }
                finally
                {
                    DocumentMemCache.GetInstance().RemoveByLocalFilename("/nowhere/a.docx");
                }
            }
        }

        /// <summary>
        /// Selects the first tree node whose Name equals folder anywhere in navigationTreeView,
        /// types name and clicks save. First throws when no node has that name.
        /// </summary>
        private static Action<Form> Save(string folder, string name)
        {
            return form =>
            {
                TreeView tree = Dialogs.Find<TreeView>(form, "navigationTreeView");
                tree.SelectedNode = tree.Nodes.Find(folder, true).First();
                Dialogs.Find<TextBox>(form, "nameTextBox").Text = name;
                Dialogs.Find<Button>(form, "saveButton").PerformClick();
            };
        }

        [Fact]
        public void SaveFormUploadsTheActiveDocumentIntoTheChosenFolder()
        {
            using (var server = Env.StartServer("Projects/old.docx", "old"))
            {
                Word.Application word = WordHost();
                object missing = Missing.Value;
                // The new Word document becomes the active document that SaveForm uploads. The
                // form adds .docx to the typed name memo, as the lookup of memo.docx shows.
                word.Documents.Add(ref missing, ref missing, ref missing, ref missing).AppendText("new memo");
                var form = new SaveForm(Env.Account(server), "Document1", null);
                Dialogs.Run(() => form.ShowDialog(), Save("Projects", "memo"));
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("Projects", form.SelectedFolder.Name);
                var memo = Env.Doc(server, "memo.docx");
                Assert.Equal(form.FileMetaData.ID, memo.Id);
                Assert.Equal(form.SelectedFolder.ID, memo.FolderId);
                Assert.Equal("new memo", Encoding.UTF8.GetString(memo.Current.Content));
                // The uploaded document stays checked out to this user, and OverwriteOpenedFile
                // stays false.
                Assert.Equal(SolviVoServer.Store.StatusCheckedOut, memo.Status);
                Assert.False(form.OverwriteOpenedFile);
            }
        }

        [Fact]
        public void SaveFormAsksBeforeReplacingAndChecksTheName()
        {
            using (var server = Env.StartServer("Projects/memo.docx", "old"))
            {
                Word.Application word = WordHost();
                object missing = Missing.Value;
                word.Documents.Add(ref missing, ref missing, ref missing, ref missing).AppendText("replacement");
                var form = new SaveForm(Env.Account(server), "", null);
                // bad/name holds a slash, so the form rejects it before any upload. The second
                // attempt answers No to the replace prompt and the form stays open. The third
                // attempt answers Yes.
                Dialogs d = Dialogs.Run(() => form.ShowDialog(),
                    Save("Projects", "bad/name"), DialogResult.OK,
                    Save("Projects", "memo"), DialogResult.No,
                    Save("Projects", "memo"), DialogResult.Yes);
                Assert.Equal("The document name is empty or holds characters a file name may not hold.", d.Messages[0]);
                Assert.Equal("A document named memo.docx is already in this folder. Replace it?", d.Messages[1]);
                var memo = Env.Doc(server, "memo.docx");
                // Replacing adds version 1.1 to the existing document instead of creating another
                // one, so the form's FileMetaData carries the old id.
                Assert.Equal(new[] { "1.0", "1.1" }, memo.Versions.Select(v => v.Number));
                Assert.Equal("replacement", Encoding.UTF8.GetString(memo.Current.Content));
                Assert.Equal(memo.Id, form.FileMetaData.ID);
            }
        }

        [Fact]
        public void SaveFormNeedsAFolder()
        {
            // The server is disposed before the form opens, so the account points at a closed
            // address. The form reports the repository as unreachable, and no folder can be
            // chosen.
            var server = Env.StartServer();
            var account = Env.Account(server);
            server.Dispose();
            WordHost();
            SaveForm form = null;
            // The first answer comes before any step acts on the form, so the repository error
            // appears while the form is built or shown. That is why the form is constructed inside
            // Run.
            Dialogs d = Dialogs.Run(() =>
            {
                form = new SaveForm(account, "memo", null);
                form.ShowDialog();
            }, DialogResult.OK, (Action<Form>)(f => Dialogs.Find<Button>(f, "saveButton").PerformClick()), DialogResult.OK,
               (Action<Form>)(f => Dialogs.Find<Button>(f, "cancelButton").PerformClick()));
            Assert.StartsWith("Unable to access the repository", d.Messages[0]);
            Assert.Equal("Choose a folder first.", d.Messages[1]);
            Assert.Equal(DialogResult.Cancel, form.DialogResult);
        }

        /// <summary>
        /// Fills the host and API key boxes of the configuration form, then clicks the named
        /// button.
        /// </summary>
        private static Action<Form> Settings(string url, string apiKey, string button)
        {
            return form =>
            {
                Dialogs.Field<TextBox>(form, "textBoxHost").Text = url;
                Dialogs.Field<TextBox>(form, "textBoxApiKey").Text = apiKey;
                Dialogs.Field<Button>(form, button).PerformClick();
            };
        }

        [Fact]
        public void ConfigurationFormValidatesTestsAndIsRefusedByTheLicenceCheck()
        {
            using (var server = Env.StartServer())
            {
                Env.Init();
                // Deleting any saved configuration first makes the last assertion meaningful: the
                // form must not have written a file.
                if (File.Exists(ConfigXML.ConfigFilePath)) File.Delete(ConfigXML.ConfigFilePath);
                var form = new ConfigurationForm();
                // Each step is followed by one OK answer. The empty URL, the malformed URL and the
                // empty key fail local checks. The wrong key fails the connection test. The right
                // key passes that test but the licence check refuses it, and OK with valid
                // settings meets the same refusal. Cancel then closes the form.
                Dialogs d = Dialogs.Run(() => form.ShowDialog(),
                    Settings("", "k", "buttonOK"), DialogResult.OK,
                    Settings("not a url", "k", "buttonOK"), DialogResult.OK,
                    Settings(server.BaseUrl, "", "buttonTest"), DialogResult.OK,
                    Settings(server.BaseUrl, "wrong", "buttonTest"), DialogResult.OK,
                    Settings(server.BaseUrl, Env.ApiKey, "buttonTest"), DialogResult.OK,
                    Settings(server.BaseUrl, Env.ApiKey, "buttonOK"), DialogResult.OK,
                    (Action<Form>)(f => Dialogs.Field<Button>(f, "buttonCancel").PerformClick()));
                Assert.Equal(new[] {
                    "Enter the server URL.", "The server URL is not a valid URL.", "Enter the API key.",
                    "Unable to connect to the server. Check the server URL and the API key.",
                    "The server's licence does not enable the Office add-in.",
                    "The server's licence does not enable the Office add-in." }, d.Messages);
                Assert.Equal(DialogResult.Cancel, form.DialogResult);
                Assert.False(File.Exists(ConfigXML.ConfigFilePath));
            }
        }
    }
}
