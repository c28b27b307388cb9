/*
 * Exercises DocumentLogic and the SOAP search service against an in-process SolviVoServer that
 * each test starts and disposes. Each test checks both what the client returns and the state of
 * the server's store afterwards. Every test seeds the server with file names and contents, then
 * builds a DocumentLogic from an account for that server. ServerDocument fetches a server document
 * by id and converts it with Util.copy, so calls that take an LDDocument get one built the way the
 * client builds it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.Services.Protocols;
using TalreTo.bean;
using TalreTo.Document;
using TalreTo.logic;
using TalreTo.util;
using Xunit;

namespace Tests
{
    public class DocumentLogicTests
    {
        /// <summary>
        /// Looks the document up by name in the store only to get its id, then fetches it again
        /// over the service, so the LDDocument comes from the same response the client code would
        /// see.
        /// </summary>
        private static LDDocument ServerDocument(SolviVoServer.Server server, DocumentLogic logic, string name)
        {
            return Util.copy(logic.GetWSDocument(Env.Doc(server, name).Id));
        }

        [Fact]
        public void CheckoutThenMinorAndMajorVersionsStoreTheirContent()
        {
            using (var server = Env.StartServer("report.docx", "first"))
            {
                var logic = new DocumentLogic(Env.Account(server));
                // forceCheckoutDocument returns a new LDDocument whose LocalFilename holds the
                // downloaded content, and the server now marks the document checked out.
                LDDocument doc = logic.forceCheckoutDocument(ServerDocument(server, logic, "report.docx"));
                Assert.Equal("first", File.ReadAllText(doc.LocalFilename));
                Assert.Equal(SolviVoServer.Store.StatusCheckedOut, Env.Doc(server, "report.docx").Status);

                File.WriteAllText(doc.LocalFilename, "second");
                // Committing with false raises the minor number, 1.0 to 1.1; the next call with
                // true raises the major number and resets the minor, 1.1 to 2.0. Both commits
                // reuse doc, whose local file is rewritten just before each call.
                LDDocument minor = logic.commitNewVersion(doc, false);
                Assert.Equal("1.1", minor.Version);
                File.WriteAllText(doc.LocalFilename, "third");
                LDDocument major = logic.commitNewVersion(doc, true);
                Assert.Equal("2.0", major.Version);
                Assert.Equal("third", Encoding.UTF8.GetString(Env.Doc(server, "report.docx").Current.Content));

                // The version list holds every commit in order, including the initial 1.0.
                // GetVersionContent downloads 1.1 to a separate file, so the working copy at
                // doc.LocalFilename keeps the latest text.
                List<LDVersion> versions = logic.GetVersions(doc);
                Assert.Equal(new[] { "1.0", "1.1", "2.0" }, versions.Select(v => v.Version));
                LDDocument old = logic.GetVersionContent(doc, doc.ID, "1.1", "report.docx");
                Assert.Equal("second", File.ReadAllText(old.LocalFilename));
                Assert.NotEqual(doc.LocalFilename, old.LocalFilename);

                // Unlocking the checked-out document returns it to the free status.
                logic.unlock(doc);
                Assert.Equal(SolviVoServer.Store.StatusFree, Env.Doc(server, "report.docx").Status);
            }
        }

        [Fact]
        public void ADocumentHeldByAnotherUserCannotBeCheckedOutOrUnlocked()
        {
            using (var server = Env.StartServer("report.docx", "first"))
            {
                var mine = new DocumentLogic(Env.Account(server));
                LDDocument doc = ServerDocument(server, mine, "report.docx");
                // A second client logs in with the other API key and takes the lock through the
                // raw SOAP service, so the server sees a user other than the one behind mine.
                TalreTo.Document.SoapDocumentServiceService other = new TalreTo.Document.SoapDocumentServiceService { Url = server.BaseUrl + "services/Document" };
                other.@lock(new SessionManagerHelper(Env.Account(server, Env.OtherApiKey)).login(), doc.ID);

                // The server refuses both calls as SoapExceptions, and the lock stays with the
                // other user.
                Assert.Throws<SoapException>(() => mine.forceCheckoutDocument(doc));
                Assert.Throws<SoapException>(() => mine.unlock(doc));
                Assert.Equal(SolviVoServer.Store.StatusLocked, Env.Doc(server, "report.docx").Status);
            }
        }

        [Fact]
        public void FoldersAreCreatedRenamedMovedAndDeletedButNotWorkspaces()
        {
            using (var server = Env.StartServer())
            {
                var logic = new DocumentLogic(Env.Account(server));
                // The default workspace is addressed by a folder id, and createFolder puts a and b
                // directly under it.
                long workspace = server.Store.DefaultWorkspace;
                var a = logic.createFolder("a", workspace);
                var b = logic.createFolder("b", workspace);
                logic.renameFolder("renamed", a.id);
                logic.moveFolder(a.id, b.id);
                Assert.Equal("renamed", server.Store.Folders[a.id].Name);
                Assert.Equal(b.id, server.Store.Folders[a.id].ParentId);
                // a now sits inside b, so moving b into a would form a cycle, and the server
                // refuses it.
                Assert.Throws<SoapException>(() => logic.moveFolder(b.id, a.id));
                // Deleting b also removes its subfolder a. Deleting the workspace itself is
                // refused.
                logic.deleteFolder(b.id);
                Assert.False(server.Store.Folders.ContainsKey(a.id));
                Assert.Throws<SoapException>(() => logic.deleteFolder(workspace));
            }
        }

        [Fact]
        public void DocumentsAreRenamedMovedAndDeleted()
        {
            using (var server = Env.StartServer("a.docx", "a", "b.docx", "b"))
            {
                var logic = new DocumentLogic(Env.Account(server));
                var folder = logic.createFolder("target", server.Store.DefaultWorkspace);
                WSDocument a = logic.GetWSDocument(Env.Doc(server, "a.docx").Id);
                // rename takes the WSDocument by ref, so the caller's variable carries the new
                // fileName after the call.
                logic.rename(ref a, "c.docx");
                Assert.Equal("c.docx", a.fileName);
                // move takes a list of document ids and a target folder id. delete, below, takes
                // LDDocuments instead.
                logic.move(new List<long> { a.id }, folder.id);
                Assert.Equal(folder.id, Env.Doc(server, "c.docx").FolderId);
                logic.delete(new List<LDDocument> { ServerDocument(server, logic, "b.docx") });
                Assert.DoesNotContain(server.Store.Documents.Values, d => d.FileName == "b.docx");
            }
        }

        [Fact]
        public void TheServerLicenceDoesNotEnableTheOfficeAddin()
        {
            using (var server = Env.StartServer())
            {
                var logic = new DocumentLogic(Env.Account(server));
                // The connection test succeeds while the licence check fails, so a reachable
                // server can still refuse the add-in.
                Assert.True(logic.testConnection());
                Assert.False(logic.isOfficeAddinFeatureEnabled());
                Assert.Equal("1.0", logic.GetSystemInfo().release);
            }
        }

        [Fact]
        public void SearchesByFileNameWithWildcardsAndByText()
        {
            using (var server = Env.StartServer("Quarterly Report.docx", "numbers", "notes.txt", "the quarterly numbers"))
            {
                var search = new TalreTo.Search.SoapSearchServiceService { Url = server.BaseUrl + "services/Search" };
                // The search service takes the session id directly; here it comes from the shared
                // SessionManager for this account.
                string sid = SessionManager.GetInstance(Env.Account(server)).GetSID();
                // In findByFilename, % matches any run of characters, so %quart%rep% matches
                // Quarterly Report.docx despite the capital letters, but not notes.txt.
                Assert.Equal(new[] { "Quarterly Report.docx" }, search.findByFilename(sid, "%quart%rep%").Select(d => d.fileName));
                // totalHits counts both files, even though only notes.txt holds the word in its
                // content. The summary of that hit wraps the matched word in b tags.
                var result = search.find(sid, new TalreTo.Search.WSSearchOptions { expression = "quarterly", maxHits = 40 });
                Assert.Equal(2, result.totalHits);
                Assert.Contains(result.hits, h => h.fileName == "notes.txt" && h.summary.Contains("<b>quarterly</b>"));
            }
        }
    }
}
