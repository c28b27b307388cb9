/*
 * Drives the SolviVoFileBrowser control against a seeded server, the way a user meets it. Each
 * test shows the control in a real window and works its tree, search boxes, buttons and menus. It
 * then checks both what the grid and tree display and what the server's Store now holds. Show,
 * Names, Node and Menu are the shared ways of reaching controls and items by name.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TalreTo.form.Controls;
using Xunit;

namespace Tests
{
    public class BrowserTests
    {
        /// <summary>The browser as a user sees it: on a shown window, loaded from the server.</summary>
        private static SolviVoFileBrowser Show(SolviVoServer.Server server, out Form window)
        {
            // Showing the window before Init gives the control a handle and a real layout, which
            // the node-bounds check depends on. DoEvents then drains the messages the load left
            // pending.
            window = new Form { ClientSize = new System.Drawing.Size(700, 400) };
            SolviVoFileBrowser browser = new SolviVoFileBrowser { Dock = DockStyle.Fill };
            window.Controls.Add(browser);
            window.Show();
            browser.Init(Env.Account(server), false);
            Application.DoEvents();
            return browser;
        }

        private static string[] Names(SolviVoFileBrowser browser)
        {
            // Column 1 holds the file name; names come back in grid row order.
            return Dialogs.Find<DataGridView>(browser, "filesListView").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).ToArray();
        }

        private static TreeNode Node(SolviVoFileBrowser browser, string name)
        {
            // TreeNodeCollection.Find matches the node's Name key, not its Text, at every level.
            // First throws when a folder has no node, so a missing folder fails here.
            return Dialogs.Find<TreeView>(browser, "navigationTreeView").Nodes.Find(name, true).First();
        }

        private static void Menu(SolviVoFileBrowser browser, string item)
        {
            Dialogs.Field<ToolStripMenuItem>(browser, item).PerformClick();
        }

        [Fact]
        public void BrowsesAWorkspaceItsFoldersAndRefreshes()
        {
            // Sub/b.xlsx puts b.xlsx in a folder Sub under the workspace, which the Store names
            // Default.
            using (var server = Env.StartServer("a.docx", "a", "Sub/b.xlsx", "b"))
            {
                Form window;
                SolviVoFileBrowser browser = Show(server, out window);
                using (window)
                {
                    TreeView tree = Dialogs.Find<TreeView>(browser, "navigationTreeView");
                    Assert.Equal("Default", tree.Nodes[0].Text);
                    Assert.Equal("Sub", tree.Nodes[0].Nodes[0].Text);
                    Assert.Equal(new[] { "a.docx" }, Names(browser));
                    TalreTo.bean.LDFolder selected = null;
                    browser.OnNodeSelected += folder => selected = folder;
                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    Assert.Equal(new[] { "b.xlsx" }, Names(browser));
                    Assert.Equal("Sub", selected.Name);

                    // A folder added straight into the Store appears only after Refresh, making
                    // two children under Default.
                    server.Store.AddFolder("Later", server.Store.DefaultWorkspace, 0);
                    Dialogs.Find<Button>(browser, "refreshBtn").PerformClick();
                    Assert.Equal(2, tree.Nodes[0].Nodes.Count);

                    // After a failed reload the tree lays out its nodes again.
                    var workspace = server.Store.Folders[server.Store.DefaultWorkspace];
                    // Without the workspace, Store.GetFolder throws its unknown-folder fault, so
                    // this refresh fails with the repository message. The folder is restored and
                    // refreshed, and the child node must then lie below its parent, with a greater
                    // Top.
                    server.Store.Folders.Remove(workspace.Id);
                    Dialogs d = Dialogs.Run(() => Dialogs.Find<Button>(browser, "refreshBtn").PerformClick());
                    server.Store.Folders[workspace.Id] = workspace;
                    Dialogs.Find<Button>(browser, "refreshBtn").PerformClick();
                    tree.Nodes[0].Expand();
                    Assert.StartsWith("Unable to access the repository", d.Messages.Single());
                    Assert.True(tree.Nodes[0].Nodes[0].Bounds.Top > tree.Nodes[0].Bounds.Top);
                }
            }
        }

        [Fact]
        public void SearchesByFileNameAndFullTextAndAppliesTheExtensionFilter()
        {
            using (var server = Env.StartServer("report.docx", "sales figures", "photo.png", "x", "notes.txt", "figures of sales"))
            {
                Form window;
                SolviVoFileBrowser browser = Show(server, out window);
                using (window)
                {
                    // Store.FindByFilename treats only '%' as a wildcard, escapes the rest and
                    // matches the whole name, ignoring case.
                    Dialogs.Find<TextBox>(browser, "searchTextBox").Text = "*rep*";
                    Dialogs.Find<Button>(browser, "fileSearchBtn").PerformClick();
                    Assert.Equal(new[] { "report.docx" }, Names(browser));

                    Dialogs.Find<TextBox>(browser, "searchTextBox").Text = "figures";
                    Dialogs.Find<Button>(browser, "fulltextSearchBtn").PerformClick();
                    // Sorted because the order of full-text hits is not fixed here; photo.png,
                    // containing "x", must not match.
                    Assert.Equal(new[] { "notes.txt", "report.docx" }, Names(browser).OrderBy(n => n));
                    DataGridView grid = Dialogs.Find<DataGridView>(browser, "filesListView");
                    Assert.True(grid.Columns["ColumnScore"].Visible);
                    Assert.Equal(0.6, (double)grid.Rows[0].Cells["ColumnScore"].Value);

                    // The filter takes effect on the next listing: reselecting Default shows only
                    // photo.png and hides the score column.
                    browser.FilterExtensions = ".png,.jpg";
                    browser.NodeSelected(Node(browser, "Default"));
                    Assert.Equal(new[] { "photo.png" }, Names(browser));
                    Assert.False(grid.Columns["ColumnScore"].Visible);
                }
            }
        }

        [Fact]
        public void FolderMenuActionsReachTheServer()
        {
            using (var server = Env.StartServer("Sub/a.docx", "a"))
            {
                Form window;
                SolviVoFileBrowser browser = Show(server, out window);
                using (window)
                {
                    var store = server.Store;
                    // With no folder chosen, rename acts on the workspace and is refused. New
                    // folder then creates Created directly under it.
                    Dialogs d = Dialogs.Run(() => Menu(browser, "menuFolderRename"));
                    Assert.Equal("A workspace cannot be renamed.", d.Messages.Single());

                    Dialogs.Run(() => Menu(browser, "menuFolderNew"), Dialogs.Input("Created"));
                    Assert.Contains(store.Folders.Values, f => f.Name == "Created" && f.ParentId == store.DefaultWorkspace);

                    browser.NodeSelected(Node(browser, "Sub"));
                    Dialogs.Run(() => Menu(browser, "menuFolderRename"), Dialogs.Input("Renamed"));
                    Assert.Contains(store.Folders.Values, f => f.Name == "Renamed");

                    // Cut remembers Renamed while another node is selected, and Paste moves it
                    // under that node.
                    Menu(browser, "menuFolderCut");
                    browser.NodeSelected(Node(browser, "Created"));
                    Menu(browser, "menuFolderPaste");
                    long created = store.Folders.Values.Single(f => f.Name == "Created").Id;
                    Assert.Equal(created, store.Folders.Values.Single(f => f.Name == "Renamed").ParentId);

                    browser.NodeSelected(Node(browser, "Created"));
                    // Store.DeleteFolder removes child folders and each folder's documents, so
                    // Renamed and a.docx go with Created.
                    d = Dialogs.Run(() => Menu(browser, "menuFolderDelete"), DialogResult.Yes);
                    Assert.Contains("Created", d.Messages.Single());
                    Assert.DoesNotContain(store.Folders.Values, f => f.Name == "Created" || f.Name == "Renamed");
                    Assert.Empty(Dialogs.Find<TreeView>(browser, "navigationTreeView").Nodes.Find("Created", true));
                    Assert.Empty(store.Documents);

                    // An expanded folder is the one acted on, in the tree as on the server.
                    browser.NodeSelected(Node(browser, "Default"));
                    Dialogs.Run(() => Menu(browser, "menuFolderNew"), Dialogs.Input("P"));
                    Dialogs.Run(() => Menu(browser, "menuFolderNew"), Dialogs.Input("Q"));
                    browser.NodeSelected(Node(browser, "P"));
                    Dialogs.Run(() => Menu(browser, "menuFolderNew"), Dialogs.Input("Child"));
                    // After Q is selected, collapsing and expanding P must make P the folder that
                    // New folder and Delete act on.
                    browser.NodeSelected(Node(browser, "Q"));
                    Node(browser, "P").Collapse();
                    Node(browser, "P").Expand();
                    Dialogs.Run(() => Menu(browser, "menuFolderNew"), Dialogs.Input("Fresh"));
                    Assert.Equal("P", Node(browser, "Fresh").Parent.Text);
                    // Deleting P takes Child and Fresh with it, leaving only Q under the
                    // workspace, in the Store and in the tree.
                    Dialogs.Run(() => Menu(browser, "menuFolderDelete"), DialogResult.Yes);
                    Assert.Equal(new[] { "Q" }, store.Folders.Values.Where(f => f.ParentId == store.DefaultWorkspace).Select(f => f.Name));
                    Assert.Empty(Dialogs.Find<TreeView>(browser, "navigationTreeView").Nodes.Find("P", true));
                    Assert.Single(Dialogs.Find<TreeView>(browser, "navigationTreeView").Nodes.Find("Q", true));
                }
            }
        }

        [Fact]
        public void FileMenuActionsReachTheServer()
        {
            using (var server = Env.StartServer("a.docx", "a", "b.docx", "b", "Sub/keep.txt", "k"))
            {
                Form window;
                SolviVoFileBrowser browser = Show(server, out window);
                using (window)
                {
                    DataGridView grid = Dialogs.Find<DataGridView>(browser, "filesListView");
                    // Row 0 is expected to be a.docx. A right click must open the file menu, whose
                    // Rename turns a.docx into c.docx.
                    Dialogs.ClickRow(grid, 0, button: MouseButtons.Right);
                    ContextMenuStrip menu = Dialogs.Field<ContextMenuStrip>(browser, "contextMenuStripFile");
                    Assert.True(menu.Visible);
                    Dialogs.Run(() => menu.Items["menuFileRename"].PerformClick(), Dialogs.Input("c.docx"));
                    Assert.Equal("c.docx", Env.Doc(server, "c.docx").FileName);
                    Assert.Contains("c.docx", Names(browser));

                    Dialogs.ClickRow(grid, 0);
                    // Major version is Store.Checkin's release step, 1.0 to 2.0, and the grid's
                    // version column must follow.
                    Menu(browser, "menuFileMajorVersion");
                    Assert.Equal("2.0", Env.Doc(server, "c.docx").Current.Number);
                    Assert.Equal("2.0", grid.Rows[0].Cells["ColumnVersion"].Value);

                    Dialogs.ClickRow(grid, 1);
                    // The folder menu's Paste also places cut files, moving b.docx into Sub.
                    Menu(browser, "menuFileCut");
                    browser.NodeSelected(Node(browser, "Sub"));
                    Menu(browser, "menuFolderPaste");
                    Assert.Equal(server.Store.Folders.Values.Single(f => f.Name == "Sub").Id, Env.Doc(server, "b.docx").FolderId);

                    browser.NodeSelected(Node(browser, "Default"));
                    Dialogs.ClickRow(grid, 0);
                    // c.docx is now the only file in Default. Delete asks once and, on Yes,
                    // removes it from the Store and empties the grid.
                    Dialogs d = Dialogs.Run(() => Menu(browser, "menuFileDelete"), DialogResult.Yes);
                    Assert.Equal("Delete the selected documents?", d.Messages.Single());
                    Assert.DoesNotContain(server.Store.Documents.Values, x => x.FileName == "c.docx");
                    Assert.Empty(Names(browser));
                }
            }
        }
    }
}
