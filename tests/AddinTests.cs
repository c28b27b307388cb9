/*
 * Runs the add-in end to end against a SolviVo server started for each test and seeded with named
 * documents. Each test connects an AddinModule to a Word or PowerPoint application object and acts
 * through ribbon buttons, host saves and closes. It then reads the server's Store directly to
 * check versions, content, reservation status, sessions and properties. Connect, FromLauncher and
 * Click form the shared path: configure ConfigXML, open a document as the launcher leaves it,
 * press a button by caption. Actions that raise message boxes or forms run inside Dialogs.Run, and
 * the tests read back its Messages.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using AddinExpress.MSO;
using DorneVo;
using LDEditNow.WSClient;
using Microsoft.Win32;
using OfficeStub;
using TalreTo;
using TalreTo.config;
using TalreTo.util;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Word = Microsoft.Office.Interop.Word;

namespace Tests
{
    public class AddinTests
    {
        /// <summary>
        /// ConfigXML.Instance is one object shared by every test, so each connection sets the
        /// address and key again and turns AddCommentBeforeSave off. A test that turns it on for
        /// one save turns it off again before the next one.
        /// </summary>
        private static AddinModule Connect(SolviVoServer.Server server, HostApplication app, string hostName)
        {
            Office.ResetHelper();
            ConfigXML config = ConfigXML.Instance;
            config.Uri = server.BaseUrl;
            config.ApiKey = Env.ApiKey;
            config.AddCommentBeforeSave = false;
            AddinModule module = new AddinModule();
            module.ConnectToHost(app, hostName);
            return module;
        }

        private static void Click(AddinModule module, string caption, ADXRibbons ribbon = ADXRibbons.msrWordDocument)
        {
            // Captions may carry '&' before an access key, so it is stripped before comparing.
            // First throws when no button on that ribbon has the caption, which fails the test
            // instead of skipping the click.
            module.RibbonButtons(ribbon).First(b => b.Caption.Replace("&", "") == caption).Click();
        }

        /// <summary>What the launcher leaves for the host: the document beside its bootstrap, locked.</summary>
        private static string FromLauncher(SolviVoServer.Server server, string fileName)
        {
            // The ldedit: command carries the server URL, the document id and a fresh session id.
            // If letter.docx is the first document the Store adds, its id is 101, because the
            // workspace folder took 100 when the Store was built.
            string sid = new TalreTo.logic.SessionManagerHelper(Env.Account(server)).login();
            var result = alrifen.EditNowCommand.ProcessCommand("ldedit:" + server.BaseUrl + "editnow?docId=" + Env.Doc(server, fileName).Id + "&sid=" + sid);
            // A new folder per call, named by the Guid as 32 hex digits without hyphens, keeps
            // documents from different tests off the same path.
            string folder = Path.Combine(Env.Home, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, fileName);
            // The launcher's file is moved aside under the same name with .tmp (letter.docx gives
            // letter.tmp). The document itself is then written from the server's current version,
            // so the host opens exactly what the Store holds.
            File.Move(result.FilePath, Path.ChangeExtension(path, ".tmp"));
            File.WriteAllBytes(path, Env.Doc(server, fileName).Current.Content);
            LDProxy.lockDocument(path);
            return path;
        }

        private static Word.Document OpenWord(Word.Application word, string path)
        {
            // The interop Open takes sixteen arguments by reference; Missing.Value leaves every
            // one but the file name at its default.
            object file = path, missing = Missing.Value;
            return word.Documents.Open(ref file, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
        }

        private static string Content(SolviVoServer.Server server, string fileName)
        {
            return Encoding.UTF8.GetString(Env.Doc(server, fileName).Current.Content);
        }

        [Fact]
        public void StartupHandsOverTheHostAndShutdownClearsCachesAndSession()
        {
            using (var server = Env.StartServer())
            {
                var word = new Word.Application();
                AddinModule module = Connect(server, word, "Microsoft Word");
                Assert.Equal(TalreTo.bean.OfficeFileType.WordDocumentX, OfficeDocumentHelper.GetDefaultFileType());
                // A leftover cached file, a temp copy and a live session from GetSID are what
                // disconnecting must clean up. The NotEmpty check proves a session exists, so the
                // later Empty check means something.
                string cached = Path.Combine(new FileUtil().getDocumentCacheFolderPath(), "left.docx");
                Directory.CreateDirectory(Path.GetDirectoryName(cached));
                File.WriteAllText(cached, "");
                File.WriteAllText(TempFileHandler.GetTempFilePathWithFileName("copy.docx"), "");
                TalreTo.logic.SessionManager.GetInstance(ConfigXML.Instance.getAccount()).GetSID();
                Assert.NotEmpty(server.Store.Sessions);

                module.DisconnectFromHost();
                // The whole temp-files directory must be gone, not just its files, and the Store
                // must hold no session.
                Assert.False(File.Exists(cached));
                Assert.False(Directory.Exists(TempFileHandler.TempFilesDirectory));
                Assert.Empty(server.Store.Sessions);
            }
        }

        [Fact]
        public void SaveAndSaveMajorVersionCommitALauncherDocument()
        {
            using (var server = Env.StartServer("letter.docx", "dear"))
            {
                var word = new Word.Application();
                AddinModule module = Connect(server, word, "Microsoft Word");
                Word.Document doc = OpenWord(word, FromLauncher(server, "letter.docx"));
                Assert.True(DocumentMemCache.GetInstance().ContainsLocalFilename(doc.FullName));

                doc.AppendText(" reader");
                // With AddCommentBeforeSave on, Save asks for a comment. Dialogs.Input supplies
                // "greeting", and Store.Checkin keeps it as the new version's comment.
                ConfigXML.Instance.AddCommentBeforeSave = true;
                Dialogs.Run(() => Click(module, "Save"), Dialogs.Input("greeting"));
                // 1.1 is Store.Checkin's minor step with release false: major 1 stays and minor 0
                // becomes 1.
                Assert.Equal("1.1", Env.Doc(server, "letter.docx").Current.Number);
                Assert.Equal("greeting", Env.Doc(server, "letter.docx").Current.Comment);
                Assert.Equal("dear reader", Content(server, "letter.docx"));

                ConfigXML.Instance.AddCommentBeforeSave = false;
                doc.AppendText("!");
                // Save Major Version is the release step: Checkin gives major + 1 with minor 0, so
                // 1.1 becomes 2.0, not 1.2.
                Click(module, "Save Major Version");
                Assert.Equal("2.0", Env.Doc(server, "letter.docx").Current.Number);
                Assert.Equal("dear reader!", Content(server, "letter.docx"));
                module.DisconnectFromHost();
            }
        }

        [Fact]
        public void SavingWithThePdfChoiceUploadsTheExportAsAResource()
        {
            using (var server = Env.StartServer("letter.docx", "dear"))
            {
                var word = new Word.Application();
                // The module is connected and at once disconnected, so this save runs through a
                // SolviVoAddIn built by hand. Its cache is given the document's id, name and local
                // path directly.
                Connect(server, word, "Microsoft Word").DisconnectFromHost();
                string path = FromLauncher(server, "letter.docx");
                Word.Document doc = OpenWord(word, path);
                doc.AppendText(" reader");
                SolviVoAddIn addin = new SolviVoAddIn();
                addin.AddDocToCache(new TalreTo.bean.LDDocument { ID = Env.Doc(server, "letter.docx").Id, FileName = "letter.docx", LocalFilename = path });
                // The third argument is the PDF choice. Besides checking in 1.1, the save must
                // store the export under "1.1/conversion.pdf", prefixed by the new version number.
                addin.SaveInLD(word, doc, true);
                Assert.Equal("1.1", Env.Doc(server, "letter.docx").Current.Number);
                byte[] pdf = Env.Doc(server, "letter.docx").Resources["1.1/conversion.pdf"];
                // PDF files begin with the ASCII bytes %PDF, so this rules out a plain copy of the
                // document text.
                Assert.StartsWith("%PDF", Encoding.ASCII.GetString(pdf));
                addin.UnlockAndRemove(path);
            }
        }

        [Fact]
        public void SaveAsOpenAndAddPictureStopAtTheLicenceCheck()
        {
            using (var server = Env.StartServer())
            {
                var word = new Word.Application();
                AddinModule module = Connect(server, word, "Microsoft Word");
                // The file comes from Office.TempFile, not from the server. So Save, Open... and
                // Add picture must each stop with the same message.
                OpenWord(word, Office.TempFile("local.docx", "mine"));
                Dialogs d = Dialogs.Run(() =>
                {
                    Click(module, "Save");
                    Click(module, "Open...");
                    Click(module, "Add picture");
                });
                // One message per button and an empty Store show that nothing reached the server.
                Assert.Equal(3, d.Messages.Count);
                Assert.All(d.Messages, m => Assert.Equal("The document is readonly or not from SolviVo", m));
                Assert.Empty(server.Store.Documents);
                module.DisconnectFromHost();
            }
        }

        [Fact]
        public void TheHostsOwnSaveUploadsAServerDocument()
        {
            using (var server = Env.StartServer("memo.docx", "one"))
            {
                var word = new Word.Application();
                AddinModule module = Connect(server, word, "Microsoft Word");
                Word.Document doc = OpenWord(word, FromLauncher(server, "memo.docx"));
                doc.AppendText(" two");
                // Word's own Save, not a ribbon button, must check the document in as 1.1 with the
                // appended text and leave it marked as saved.
                doc.Save();
                Assert.Equal("1.1", Env.Doc(server, "memo.docx").Current.Number);
                Assert.Equal("one two", Content(server, "memo.docx"));
                Assert.True(doc.Saved);
                module.DisconnectFromHost();
            }
        }

        [Fact]
        public void CloseAsksToSaveAndUnlocksUnlessCancelled()
        {
            using (var server = Env.StartServer("yes.docx", "y", "no.docx", "n", "cancel.docx", "c"))
            {
                var word = new Word.Application();
                AddinModule module = Connect(server, word, "Microsoft Word");
                foreach (string name in new[] { "yes.docx", "no.docx", "cancel.docx" })
                {
                    Word.Document doc = OpenWord(word, FromLauncher(server, name));
                    doc.AppendText(" changed");
                    bool closed = false;
                    // Each document gets one answer to the save prompt. CloseDocument reports
                    // whether the document really closed, which must be false only for Cancel.
                    DialogResult answer = name == "yes.docx" ? DialogResult.Yes : name == "no.docx" ? DialogResult.No : DialogResult.Cancel;
                    Dialogs d = Dialogs.Run(() => closed = doc.CloseDocument(), answer);
                    Assert.StartsWith("Save changes before closing ?", d.Messages.First());
                    Assert.Equal(answer != DialogResult.Cancel, closed);
                }
                // Yes uploaded and No did not, and both freed the reservation. Cancel left
                // cancel.docx open and still StatusLocked, so one document remains in Word.
                Assert.Equal("y changed", Content(server, "yes.docx"));
                Assert.Equal("n", Content(server, "no.docx"));
                Assert.Equal(SolviVoServer.Store.StatusFree, Env.Doc(server, "yes.docx").Status);
                Assert.Equal(SolviVoServer.Store.StatusFree, Env.Doc(server, "no.docx").Status);
                Assert.Equal(SolviVoServer.Store.StatusLocked, Env.Doc(server, "cancel.docx").Status);
                Assert.Equal(1, word.Documents.Count);

                // A failed upload keeps the document open.
                Word.Document failed = OpenWord(word, FromLauncher(server, "no.docx"));
                failed.AppendText(" again");
                // Freeing the record behind the add-in makes Store.Checkin refuse the upload,
                // since it needs the caller's checkout or lock. Its fault text must reach the
                // user, and the document must stay open beside cancel.docx.
                Env.Doc(server, "no.docx").Status = SolviVoServer.Store.StatusFree;
                bool closedAfterFailure = true;
                Dialogs f = Dialogs.Run(() => closedAfterFailure = failed.CloseDocument(), DialogResult.Yes);
                Assert.False(closedAfterFailure);
                Assert.Contains(f.Messages, m => m.Contains("must be checked out or locked"));
                Assert.Equal(2, word.Documents.Count);
                module.DisconnectFromHost();
            }
        }

        [Fact]
        public void PowerPointSavesOnceItsOwnSaveIsDone()
        {
            using (var server = Env.StartServer("deck.pptx", "slides"))
            {
                var ppt = new PowerPoint.Application();
                AddinModule module = Connect(server, ppt, "Microsoft PowerPoint");
                PowerPoint.Presentation deck = ppt.Presentations.Open(FromLauncher(server, "deck.pptx"), Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue);
                deck.AppendText(" more");
                deck.Save();
                Assert.Equal("1.0", Env.Doc(server, "deck.pptx").Current.Number);
                // PowerPoint's upload does not happen inside Save: the server still shows 1.0
                // right after it. This loop polls up to 20 times 50 ms, about a second, pumping
                // messages with DoEvents so the deferred upload can run, and stops once the
                // version moves.
                for (int i = 0; i < 20 && Env.Doc(server, "deck.pptx").Current.Number == "1.0"; i++)
                {
                    System.Threading.Thread.Sleep(50);
                    Application.DoEvents();
                }
                Assert.Equal("1.1", Env.Doc(server, "deck.pptx").Current.Number);
                Assert.Equal("slides more", Content(server, "deck.pptx"));

                // Two saves in a row: each timer uploads once and stops.
                deck.Save();
                deck.Save();
                // A fixed 1.5 second wait lets any extra upload show. Two saves from 1.1 must give
                // exactly 1.3, one minor step each.
                for (int i = 0; i < 30; i++)
                {
                    System.Threading.Thread.Sleep(50);
                    Application.DoEvents();
                }
                Assert.Equal("1.3", Env.Doc(server, "deck.pptx").Current.Number);

                // Closing without saving writes nothing and unlocks.
                deck.AppendText(" lost");
                // Answering No must leave both the local file and the server at "slides more",
                // free the reservation and leave no active presentation.
                Dialogs.Run(() => deck.CloseDocument(), DialogResult.No);
                Assert.Equal("slides more", File.ReadAllText(deck.FullName));
                Assert.Equal("slides more", Content(server, "deck.pptx"));
                Assert.Equal(SolviVoServer.Store.StatusFree, Env.Doc(server, "deck.pptx").Status);
                Assert.Null(ppt.ActivePresentation);
                module.DisconnectFromHost();
            }
        }

        [Fact]
        public void EditPropertiesSavesLanguageTagsTypeAndAttributes()
        {
            using (var server = Env.StartServer("letter.docx", "dear"))
            {
                Env.Doc(server, "letter.docx").Attributes.Add(new System.Xml.Linq.XElement("attributes", new System.Xml.Linq.XElement("name", "client"), new System.Xml.Linq.XElement("type", 0), new System.Xml.Linq.XElement("stringValue", "Acme")));
                var word = new Word.Application();
                AddinModule module = Connect(server, word, "Microsoft Word");
                OpenWord(word, FromLauncher(server, "letter.docx"));
                Dialogs.Run(() => Click(module, "Edit metadata"), (Action<Form>)(form =>
                {
                    ComboBox language = Dialogs.Find<ComboBox>(form, "languageBox");
                    // Sets the form as a user would: language de, tags typed as one
                    // comma-separated string, template contract and the attribute value edited in
                    // the grid, then OK.
                    language.SelectedItem = language.Items.Cast<TalreTo.bean.Locale>().First(l => l.Value == "de");
                    Dialogs.Find<TextBox>(form, "tagsBox").Text = "urgent, legal";
                    ComboBox template = Dialogs.Find<ComboBox>(form, "templateBox");
                    template.SelectedItem = template.Items.Cast<TalreTo.Metadata.WSTemplate>().First(t => t.name == "contract");
                    DataGridView grid = Dialogs.Find<DataGridView>(form, "attributesGrid");
                    Assert.Equal("Acme", grid.Rows[0].Cells[1].Value);
                    grid.Rows[0].Cells[1].Value = "Bcme";
                    Dialogs.Find<Button>(form, "okButton").PerformClick();
                }));
                var letter = Env.Doc(server, "letter.docx");
                Assert.Equal("de", letter.Language);
                // "urgent, legal" must arrive split at the comma and trimmed. The template id is 2
                // because the Store constructor creates default as 1 and contract as 2.
                Assert.Equal(new[] { "urgent", "legal" }, letter.Tags);
                Assert.Equal(2, letter.TemplateId);
                Assert.Equal("Bcme", (string)letter.Attributes.Single().Element("stringValue"));

                // Once the dialog is closed, the host's own save uploads again.
                Word.Document doc = word.ActiveDocument;
                doc.AppendText(" reader");
                doc.Save();
                Assert.Equal("dear reader", Content(server, "letter.docx"));
                module.DisconnectFromHost();
            }
        }

        [Fact]
        public void CompareVersionsOpensTheComparisonOrSaysWhyNot()
        {
            using (var server = Env.StartServer("letter.docx", "dear"))
            {
                var word = new Word.Application();
                AddinModule module = Connect(server, word, "Microsoft Word");
                // With no document open, and then with a local file, the command must answer with
                // a message instead of showing the version list.
                Dialogs d = Dialogs.Run(() => Click(module, "Compare version"));
                Assert.Equal("Cannot compare document, no document is opened", d.Messages.Single());

                Word.Document local = OpenWord(word, Office.TempFile("local.docx", "x"));
                d = Dialogs.Run(() => Click(module, "Compare version"));
                Assert.Equal("The document is not from SolviVo", d.Messages.Single());
                local.CloseDocument();

                Word.Document doc = OpenWord(word, FromLauncher(server, "letter.docx"));
                doc.AppendText(" reader");
                Click(module, "Save");
                // Builds the version form's handler. It checks that the oldest version, 1.0, is
                // listed first, selects the requested version and presses Compare.
                Action<Form> pick(string version) => form =>
                {
                    ListBox list = Dialogs.Find<ListBox>(form, "versionList");
                    Assert.StartsWith("1.0", list.GetItemText(list.Items[0]));
                    list.SelectedItem = list.Items.Cast<TalreTo.bean.LDVersion>().First(v => v.Version == version);
                    Dialogs.Find<Button>(form, "compareButton").PerformClick();
                };
                // 1.1 is the content just saved, so comparing with it finds nothing and only a
                // message appears.
                d = Dialogs.Run(() => Click(module, "Compare version"), pick("1.1"));
                Assert.Equal("No difference found to compare", d.Messages.Single());

                // Against 1.0, a new Word document holds the diff; "+++ letter.docx" is the
                // unified-diff header for the newer file.
                Dialogs.Run(() => Click(module, "Compare version"), pick("1.0"));
                Word.Document comparison = word.ActiveDocument;
                Assert.Contains("dear reader", comparison.Text);
                Assert.Contains("+++ letter.docx", comparison.Text);
                // Closing the comparison must make the original active again and leave it able to
                // save, here as 1.2.
                comparison.CloseDocument();
                Assert.Same(doc, word.ActiveDocument);
                doc.AppendText("!");
                Click(module, "Save");
                Assert.Equal("dear reader!", Content(server, "letter.docx"));
                module.DisconnectFromHost();
            }
        }

        [Fact]
        public void SettingsAndAboutOpenTheirDialogs()
        {
            using (var server = Env.StartServer())
            {
                var word = new Word.Application();
                AddinModule module = Connect(server, word, "Microsoft Word");
                // Three replies in the order the dialogs appear: press Test in the settings form,
                // confirm the licence message with OK, then press Cancel in the form.
                Dialogs d = Dialogs.Run(() => Click(module, "Settings"),
                    (Action<Form>)(form => Dialogs.Field<Button>(form, "buttonTest").PerformClick()), DialogResult.OK,
                    (Action<Form>)(form => Dialogs.Field<Button>(form, "buttonCancel").PerformClick()));
                Assert.Equal("The server's licence does not enable the Office add-in.", d.Messages.Single());

                // About... opens its box without blocking, so the click returns and the box is
                // found among the open forms and closed by hand.
                Click(module, "About...");
                LDAboutBox about = Application.OpenForms.OfType<LDAboutBox>().Single();
                Assert.Equal("SolviVo Office Add-in", Dialogs.Find<Label>(about, "productLabel").Text);
                about.Close();
                module.DisconnectFromHost();
            }
        }

        [Fact]
        public void RegisterAndUnregisterSetAndClearLoadBehavior()
        {
            // Writes the real HKEY_CURRENT_USER registry of the machine it runs on. Unregistering
            // must remove the whole Excel key, not just LoadBehavior.
            const string key = @"Software\Microsoft\Office\Excel\AddIns\DorneVo.AddinModule";
            AddinModule.AddinRegister(typeof(AddinModule));
            using (RegistryKey excel = Registry.CurrentUser.OpenSubKey(key))
                Assert.Equal(3, (int)excel.GetValue("LoadBehavior"));
            AddinModule.AddinUnregister(typeof(AddinModule));
            Assert.Null(Registry.CurrentUser.OpenSubKey(key));
        }
    }
}
