/*
 * Runs the edit-now launcher end to end and checks exit codes, message boxes, downloaded files and
 * lock state on an in-process server. Links and bootstrap files go through alrifen.Program.Main,
 * EditNowCommand.ProcessCommand and LDProxy. Main is called by reflection inside a new application
 * domain on each run, and only a serializable Result crosses back. A link has the form ldedit:,
 * the server URL, the editnow path, docId and an optional sid; without a sid the launcher logs in
 * with the configured account. One test starts the real executable under script so that it has a
 * terminal.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using alrifen;
using LDEditNow.WSClient;
using LDEditNow.WSClient.Contracts;
using TalreTo.config;
using TalreTo.logic;
using Xunit;

namespace Tests
{
    public class LauncherTests
    {
        /// <summary>
        /// Runs the launcher's Main in an application domain of its own, with the launcher's
        /// configuration: under Mono, a SOAP client created earlier in a domain hides the
        /// application settings of that domain.
        /// </summary>
        private static Result Main(string[] args, params DialogResult[] answers)
        {
            // ApplicationBase stays the test directory, so the new domain resolves the same
            // assemblies. ConfigurationFile points at the .config file beside the launcher's
            // assembly.
            AppDomainSetup setup = new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = typeof(EditNowCommand).Assembly.Location + ".config",
            };
            AppDomain domain = AppDomain.CreateDomain("launcher", null, setup);
            try
            {
                // LauncherRun derives from MarshalByRefObject, so this returns a proxy and Start
                // runs inside the new domain.
                LauncherRun run = (LauncherRun)domain.CreateInstanceAndUnwrap(typeof(LauncherRun).Assembly.FullName, typeof(LauncherRun).FullName);
                return run.Start(args, answers);
            }
            finally
            {
                // Unloading in finally discards the domain even when Start throws, so every call
                // starts with fresh launcher statics.
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Marked Serializable so that the result is copied by value back across the domain
        /// boundary when Start returns.
        /// </summary>
        [Serializable]
        public class Result
        {
            public int Exit;
            public string[] Messages;
            public string Error;
        }

        public class LauncherRun : MarshalByRefObject
        {
            public Result Start(string[] args, DialogResult[] answers)
            {
                // Main is private and static in alrifen.Program, so it is looked up by name with
                // NonPublic | Static. Reflection wraps anything Main throws in a
                // TargetInvocationException, and the inner message is kept in Error instead of
                // failing the run.
                MethodInfo main = typeof(EditNowCommand).Assembly.GetType("alrifen.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
                Result result = new Result();
                result.Messages = Dialogs.Run(() =>
                {
                    try { result.Exit = (int)main.Invoke(null, new object[] { args }); }
                    catch (TargetInvocationException e) { result.Error = e.InnerException.Message; }
                }, answers.Cast<object>().ToArray()).Messages.ToArray();
                return result;
            }
        }

        /// <summary>
        /// Logs in through SessionManagerHelper with the given key and returns a new session id.
        /// Env.ApiKey is the default user; Env.OtherApiKey acts as a second user.
        /// </summary>
        private static string Sid(SolviVoServer.Server server, string apiKey = Env.ApiKey)
        {
            return new SessionManagerHelper(Env.Account(server, apiKey)).login();
        }

        private static string Link(SolviVoServer.Server server, string fileName, string sid)
        {
            // With sid null the link carries only docId, so the launcher has to obtain a session
            // itself. For example, docId 3 with sid s gives ldedit:, then BaseUrl, then
            // editnow?docId=3&sid=s.
            return "ldedit:" + server.BaseUrl + "editnow?docId=" + Env.Doc(server, fileName).Id + (sid == null ? "" : "&sid=" + sid);
        }

        /// <summary>The text of the file the launcher last put into a temporary folder of its own since the given time.</summary>
        private static string Downloaded(string prefix, DateTime since)
        {
            // Searches only the temp subfolders created since the given time. SingleOrDefault
            // returns null when no file matches the prefix and throws when more than one does, so
            // a test also fails on a second download.
            return new DirectoryInfo(Path.GetTempPath()).GetDirectories().Where(d => d.CreationTime >= since)
                .SelectMany(d => d.GetFiles(prefix + "*")).Select(f => File.ReadAllText(f.FullName)).SingleOrDefault();
        }

        [Fact]
        public void EditsFromABootstrapFileSavedFromTheServer()
        {
            using (var server = Env.StartServer("welcome.txt", "hello"))
            {
                string bootstrap = Path.Combine(Env.Home, Guid.NewGuid().ToString("N") + ".xml");
                // Fetches the editnow endpoint the way a browser would, with the session in the
                // ldoc-sid cookie. The response is saved as the bootstrap XML file that the
                // launcher takes as its only argument.
                var client = new CookieAwareWebClient { Cookies = new System.Net.CookieContainer() };
                client.Cookies.Add(new Uri(server.BaseUrl), new System.Net.Cookie("ldoc-sid", Sid(server)));
                client.DownloadFile(server.BaseUrl + "editnow?docId=" + Env.Doc(server, "welcome.txt").Id, bootstrap);
                // Starting one second early keeps a temp folder stamped within the same second
                // inside the window.
                DateTime start = DateTime.Now.AddSeconds(-1);

                Result run = Main(new[] { bootstrap });
                Assert.NotNull(run.Error); // Mono cannot start the system's editor
                // Although starting the editor fails, the launcher has already locked and
                // downloaded the document, and it has deleted the bootstrap file it was given.
                Assert.Equal(SolviVoServer.Store.StatusLocked, Env.Doc(server, "welcome.txt").Status);
                Assert.Equal("hello", Downloaded("welcome.txt", start));
                Assert.False(File.Exists(bootstrap));
            }
        }

        [Fact]
        public void CreateNewAndTemplateCreationStopAtTheSystemEditor()
        {
            using (var server = Env.StartServer("new.txt", "n", "form.txt", "template text"))
            {
                DateTime start = DateTime.Now.AddSeconds(-1);
                // createNew stops at a message before anything is downloaded or locked, and the
                // launcher still exits with 0. editForTemplateCreation downloads the template
                // content.
                Result run = Main(new[] { Link(server, "new.txt", Sid(server)) + "&action=createNew" });
                Assert.Equal(0, run.Exit);
                Assert.Equal("This Office version supports editing existing documents only.", run.Messages.Single());
                Assert.Equal(SolviVoServer.Store.StatusFree, Env.Doc(server, "new.txt").Status);
                Assert.Null(Downloaded("new.txt", start));

                run = Main(new[] { Link(server, "form.txt", Sid(server)) + "&action=editForTemplateCreation" });
                Assert.Equal(0, run.Exit);
                Assert.Equal("template text", Downloaded("form.txt", start));
            }
        }

        [Fact]
        public void EditNowCommandFixesTheBaseUrlAndTheSessionInTheSavedBootstrap()
        {
            using (var server = Env.StartServer("notes.odt", "text"))
            {
                string sid = Sid(server);
                // ProcessCommand writes the bootstrap file to result.FilePath. Reading it back
                // shows the base URL and sid taken from the link, and the action defaulting to
                // editExisting.
                CommandProcessResult result = EditNowCommand.ProcessCommand(Link(server, "notes.odt", sid));
                EditNowDocument saved;
                using (FileStream fs = File.OpenRead(result.FilePath))
                    saved = SerializationHelper.Deserialize<EditNowDocument>(fs);
                Assert.Equal(server.BaseUrl, saved.requestInfo.BaseUrl);
                Assert.Equal(sid, saved.requestInfo.Sid);
                Assert.Equal("notes.odt", saved.document.fileName);
                Assert.Equal(EditNowAction.editExisting, saved.actionSelector);

                ConfigXML config = ConfigXML.Instance;
                // With no configured server and no sid in the link, there is nothing to log in
                // with, so the command shows one message and returns null.
                config.Uri = null;
                Dialogs d = Dialogs.Run(() => Assert.Null(EditNowCommand.ProcessCommand(Link(server, "notes.odt", null))));
                Assert.Equal("The document could not be opened.", d.Messages.Single());

                using (var other = Env.StartServer())
                {
                    config.Uri = other.BaseUrl;
                    config.ApiKey = Env.ApiKey;
                    // With the configuration pointing at a different server, the command still
                    // fails, and no session is opened on that other server.
                    d = Dialogs.Run(() => Assert.Null(EditNowCommand.ProcessCommand(Link(server, "notes.odt", null))));
                    Assert.Equal("The document could not be opened.", d.Messages.Single());
                    Assert.Empty(other.Store.Sessions);
                }

                config.Uri = server.BaseUrl;
                config.ApiKey = Env.ApiKey;
                // Once the configured URL matches the link's server, the command logs in itself
                // and stores the new sid in the bootstrap file. The configuration is cleared
                // afterwards because ConfigXML.Instance is shared with later tests.
                result = EditNowCommand.ProcessCommand(Link(server, "notes.odt", null));
                Assert.True(server.Store.Sessions.ContainsKey(result.Document.requestInfo.Sid));
                config.Uri = config.ApiKey = null;
            }
        }

        [Fact]
        public void LDProxyLocksSavesAndUnlocksADownloadedDocument()
        {
            using (var server = Env.StartServer("notes.odt", "text"))
            {
                CommandProcessResult result = EditNowCommand.ProcessCommand(Link(server, "notes.odt", Sid(server)));
                string folder = Path.Combine(Env.Home, Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                string doc = Path.Combine(folder, "notes.odt");
                // LDProxy recognises a document by the .tmp file with the same base name beside
                // it: notes.odt is not recognised before the bootstrap file is moved there, and it
                // is recognised afterwards.
                Assert.False(LDProxy.isSolvivoDocument(doc));
                File.Move(result.FilePath, Path.Combine(folder, "notes.tmp"));
                File.WriteAllText(doc, "edited");
                Assert.True(LDProxy.isSolvivoDocument(doc));
                Assert.Equal("odt", LDProxy.getFileExtention(doc));

                Assert.False(LDProxy.isLocked(doc));
                // The lock is read back through isLocked. save uploads the edited text as version
                // 1.1, and the document is then locked once more and unlocked.
                LDProxy.lockDocument(doc);
                Assert.True(LDProxy.isLocked(doc));
                LDProxy.save(doc);
                Assert.Equal("edited", Encoding.UTF8.GetString(Env.Doc(server, "notes.odt").Current.Content));
                Assert.Equal("1.1", Env.Doc(server, "notes.odt").Current.Number);
                LDProxy.lockDocument(doc);
                LDProxy.unlockDocument(doc);
                Assert.False(LDProxy.isLocked(doc));
            }
        }

        [Fact]
        public void ExitCodesForBadArgumentsDownloadsTemplatesAndLockedDocuments()
        {
            using (var server = Env.StartServer("form.dotx", "t", "notes.odt", "n"))
            {
                // The exit codes checked here are 1 with no arguments, 2 for a document id the
                // server does not know, 3 for a template extension, and 5 when another user holds
                // the lock.
                Assert.Equal(1, Main(new string[0]).Exit);

                Result run = Main(new[] { "ldedit:" + server.BaseUrl + "editnow?docId=999&sid=" + Sid(server) });
                Assert.Equal(2, run.Exit);
                Assert.Equal("The document could not be opened.", run.Messages.Single());

                run = Main(new[] { Link(server, "form.dotx", Sid(server)) });
                Assert.Equal(3, run.Exit);
                // A .dotx template is refused with a message about the authorised extensions.
                Assert.StartsWith("first authorized extension", run.Messages.Single());

                TalreTo.Document.SoapDocumentServiceService other = new TalreTo.Document.SoapDocumentServiceService { Url = server.BaseUrl + "services/Document" };
                // The second API key logs in a second user, whose lock makes the launcher refuse
                // to edit the document.
                other.@lock(Sid(server, Env.OtherApiKey), Env.Doc(server, "notes.odt").Id);
                run = Main(new[] { Link(server, "notes.odt", Sid(server)) });
                Assert.Equal(5, run.Exit);
                Assert.Equal("The document is locked by another user and cannot be edited.", run.Messages.Single());
            }
        }

        [Fact]
        public void WaitsForEscWhenTheAddinIsDisabled()
        {
            using (var server = Env.StartServer("letter.docx", "l"))
            {
                string home = Path.Combine(Env.Home, Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(home);
                string exe = typeof(EditNowCommand).Assembly.Location;
                // script -qec runs the launcher under mono with a terminal, so that its console
                // prompt and key reads work, and discards the typescript to /dev/null. HOME points
                // at a new empty folder for this process only.
                var start = new ProcessStartInfo("script", "-qec \"mono '" + exe + "' '" + Link(server, "letter.docx", Sid(server)) + "'\" /dev/null")
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                };
                start.EnvironmentVariables["HOME"] = home;
                using (Process launcher = Process.Start(start))
                {
                    StringBuilder output = new StringBuilder();
                    // The output callback runs on another thread, so the builder is locked both
                    // here and where the loop reads it.
                    launcher.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                    launcher.BeginOutputReadLine();
                    // Polls up to 300 times at 100 ms each, about 30 seconds, until the ESC prompt
                    // appears in the output.
                    for (int i = 0; i < 300 && !output.ToString().Contains("Press ESC"); i++)
                        System.Threading.Thread.Sleep(100);
                    Assert.Contains("seems to be disabled for Word", output.ToString());
                    // Writes one escape sequence, then a lone ESC every 500 ms for up to 20 rounds
                    // until the process exits. Exit code 4 is what the launcher returns when the
                    // add-in is disabled.
                    launcher.StandardInput.Write("\u001b[1;1R");
                    launcher.StandardInput.Flush();
                    for (int i = 0; i < 20 && !launcher.WaitForExit(500); i++)
                    {
                        launcher.StandardInput.Write("\u001b");
                        launcher.StandardInput.Flush();
                    }
                    Assert.True(launcher.HasExited);
                    Assert.Equal(4, launcher.ExitCode);
                }
            }
        }
    }
}
