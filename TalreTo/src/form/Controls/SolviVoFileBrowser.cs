/*
 * Provides a WinForms control for browsing a remote document repository through three SOAP
 * services: a tree of workspaces and folders on the left and a grid of the selected folder's
 * documents or search hits on the right. Init must run first, because it sets the account, session
 * manager, service URLs and token that every later call needs. _selectedNode is the shared state
 * that loading, folder menu actions and paste all act on, and LockNavigation freezes it while the
 * tree is rebuilt. Grid rows carry a document object in their Tag, which click handlers, menus and
 * keyboard handling cast back and pass to the host through events.
 */
using System;
using System.Resources;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TalreTo.bean;
using TalreTo.form;
using TalreTo.resources;
using TalreTo.Folder;
using TalreTo.logic;
using TalreTo.util;
using TalreTo.Document;
using TalreTo.Search;
using NLog;
using WSDocument = TalreTo.Document.WSDocument;
using WSFolder = TalreTo.Folder.WSFolder;

namespace TalreTo.form.Controls {
	/// <summary>
	/// Cell writes by index (0 type, 1 name, 2 date, 3 version, 4 size) depend on the column order
	/// added in InitializeComponent, so reordering columns there changes what each index points to.
	/// </summary>
	public class SolviVoFileBrowser : UserControl {
		private static Logger log = LogManager.GetCurrentClassLogger();

		public delegate void FileSelected(LDDocument file);
		/// <summary>
		/// Carries a copy of the clicked row's document; rows whose summary is "document from
		/// search" are copied with the "EditNowDocument" argument instead.
		/// </summary>
		public event FileSelected OnFileSelected;
		public delegate void FileDoubleClick(LDDocument file);
		/// <summary>
		/// Raised on a row double click, and also by ProcessCmdKey when Enter is pressed in the
		/// grid or tree while rows are selected.
		/// </summary>
		public event FileDoubleClick OnFileDoubleClick;

		public delegate void EnableSaveBox();
		/// <summary>
		/// Raised at the end of every AfterSelect, whether or not navigation is locked.
		/// </summary>
		public event EnableSaveBox OnEnableSaveBox;
		public delegate void FolderSelected(LDFolder folder);
        /// <summary>
        /// Receives a folder copy whose Path is the tree node's FullPath, only after its subfolders
        /// and documents loaded without error.
        /// </summary>
        public event FolderSelected OnNodeSelected; 

		public delegate void SetSaveControlStates(bool enable);
		/// <summary>
		/// Only ever raised with true, after a folder's contents have loaded in NodeSelected.
		/// </summary>
		public event SetSaveControlStates SetContainerControlsEnableState;

		private TalreTo.util.ImageUtil imageUtil;
		/// <summary>
		/// The folder node that loading, the folder context menu and paste act on; set by
		/// NodeSelected, by the first workspace in loadWorkspaces and by BeforeExpand.
		/// </summary>
		private TreeNode _selectedNode;
		public TalreTo.bean.LDAccount Account { get; set; }
		TalreTo.logic.SessionManager sm;
		/// <summary>
		/// Session id passed to every SOAP call; stays empty until LoadTreeNavigator runs and is
		/// re-read from the session manager before each load or search.
		/// </summary>
		private string token = "";
		/// <summary>
		/// Folders with this type cannot be renamed or deleted through the folder menu.
		/// </summary>
		private const int FOLDER_TYPE_WORKSPACE = 1;

		// Data grid view modes
		private const int VIEWMODE_FULLTEXT = 1;
		private const int VIEWMODE_BROWSE = 0;
		/// <summary>
		/// Starts in browse mode, which matches the score column being hidden in the constructor,
		/// so the first SwitchDataGrid(VIEWMODE_BROWSE) does nothing.
		/// </summary>
		private int dataGridViewMode = VIEWMODE_BROWSE;

		// ClipBoard
		private int clipboardContent = 0; // 1 File, 2 Folder 
		/// <summary>
		/// clipboardContent holds 0 while nothing is cut, otherwise one of these values;
		/// menuFolderPaste_Click sets it back to 0 after every paste, so each cut serves one paste.
		/// </summary>
		private const int CLIPBOARD_FILES = 1;
		private const int CLIPBOARD_FOLDER = 2;
		/// <summary>
		/// Documents cut from the grid; moved and re-added as rows on paste, then cleared whether
		/// or not the move succeeded.
		/// </summary>
		private List<WSDocument> documentClip = new List<WSDocument>();
		/// <summary>
		/// The tree node of a cut folder; removed from the tree after a successful move.
		/// </summary>
		private TreeNode folderClip = null; // One folder only

		private TalreTo.Folder.SoapFolderServiceService folderService;
        private TalreTo.Document.SoapDocumentServiceService documentService;
        private TalreTo.Search.SoapSearchServiceService searchService;

		// Resource manager
		private System.Resources.ResourceManager resources = null;
		
		/// <summary>
		/// Replaces the designer's fixed menu, button and header texts with localized strings; the
		/// image list must be attached before any node is created with an image index.
		/// </summary>
		public SolviVoFileBrowser() {
			InitializeComponent();

			imageUtil = new TalreTo.util.ImageUtil();
			navigationTreeView.ImageList = imageUtil.get();

			this.resources = new ResourceManager(typeof(TalreTo.resources.CoreStrings));
			menuFolderNew.Text = resources.GetString("newfolder");
			menuFolderRename.Text = resources.GetString("renamefolder");
			menuFolderDelete.Text = resources.GetString("deletefolder");
			menuFolderCut.Text = resources.GetString("cut");
			menuFolderPaste.Text = resources.GetString("paste");
			menuFileCut.Text = resources.GetString("cut");
			menuFileDelete.Text = resources.GetString("deletefile");
			menuFileRename.Text = resources.GetString("renamefile");
			fileSearchBtn.Text = resources.GetString("fileSearch");
			fulltextSearchBtn.Text = resources.GetString("fulltextSearch");

			ColumnFileName.HeaderText = resources.GetString("filename");
			ColumnDateModified.HeaderText = resources.GetString("datemodified");
			ColumnSize.HeaderText = resources.GetString("size");
			ColumnScore.HeaderText = resources.GetString("score");
			ColumnVersion.HeaderText = resources.GetString("version");

			// The score column only means something for full-text hits and is shown again by
			// SwitchDataGrid(VIEWMODE_FULLTEXT).
			ColumnScore.Visible = false;
		}

		/// <summary>
		/// Resets the view for reuse: clears search text and grid, collapses the tree, and reloads
		/// from the server only when the tree holds exactly one top-level node.
		/// </summary>
		public void LoadBrowser() {
			searchTextBox.Text = string.Empty;
			navigationTreeView.CollapseAll();
			ClearFilesList();
			if (navigationTreeView.Nodes.Count == 1) {
				RefreshAll();
			}
		}

		/// <summary>
		/// Must be called before any other member that talks to the server; with folderOnly true
		/// the file side is hidden and its panel collapsed so the tree fills the control.
		/// </summary>
		public void Init(TalreTo.bean.LDAccount account, bool folderOnly) {
			FoldersOnly = folderOnly;
			if (FoldersOnly) {
				fileSearchBtn.Visible = searchTextBox.Visible = filesListView.Visible = false;
				splitCon.Panel2.Visible = false;
				splitCon.Panel2Collapsed = true;
				splitCon.SplitterWidth = 1;
				splitCon.IsSplitterFixed = true;
				splitCon.Dock = DockStyle.Fill;
			}

			// Account has to be set before InitServices, which builds the service URLs from
			// Account.Uri.
			Account = account;
			// get a new instance of sessionmanager that hold token and sid 
			sm = TalreTo.logic.SessionManager.GetInstance(account);

			// inizializzazione dei servizi soap
			InitServices();
			// carichiamo l'albero di navigazione
			LoadTreeNavigator();
		}

		/// <summary>
		/// Rebuilds the whole tree: workspaces first, then the children and documents of the first
		/// workspace, which loadWorkspaces made the selected node. Errors are logged and shown in a
		/// message box rather than thrown.
		/// </summary>
		private void LoadTreeNavigator() {
			StartWaitAnimation();
			try {
				//
				// We need to call the sessionmanager 
				//    some operation is needed
				//   on session token when there is
				//   a sessione's id timeout
				//
				token = sm.GetSID();
				// BeginUpdate suspends repainting while nodes are added; EndUpdate sits in finally
				// so the tree repaints even when a call fails.
				navigationTreeView.BeginUpdate();
				navigationTreeView.Nodes.Clear();
				// This order matters: loadChildFolders and loadChildDocuments read _selectedNode,
				// which loadWorkspaces sets to the first workspace.
				loadWorkspaces();
				loadChildFolders();
				loadChildDocuments();
				navigationTreeView.ExpandAll();
				searchTextBox.Enabled = true;
			} catch (Exception e) {
				log.Error(e, "[LoadTreeNavigator] Exception");
				MessageBoxHandler.ShowError(CoreStrings.error_accessingrepository, e.Message);
			} finally {
				navigationTreeView.EndUpdate();
				StopWaitAnimation();
			}
		}

		/// <summary>
		/// Adds one root node per workspace, sorted by position and then by name, and makes the
		/// first of them the selected node.
		/// </summary>
		private void loadWorkspaces() {
			try {
				WSFolder[] foldersWS = folderService.listWorkspaces(token);
				if (foldersWS != null) {
					// Sorts only when there are two or more entries; ties on position fall back to
					// name, e.g. positions 2, 1, 1 named B, C, A end up as A, C, B.
					if (foldersWS.Length > 1) {
						Array.Sort<WSFolder>(foldersWS, (WSFolder folder1, WSFolder folder2) => {
							int cmp = folder1.position.CompareTo(folder2.position);
							if (cmp != 0) return cmp;
							return folder1.name.CompareTo(folder2.name);
						});
					}

					int cworkspace = 0;
					// loop on found folders
					foreach (WSFolder folder in foldersWS) {
						int imageIndex = imageUtil.selectImageIndex(folder);
						TreeNode mnode = new TreeNode(folder.name, imageIndex, imageIndex);
						mnode.Tag = folder;
						// Using the text as the node key lets nodes be looked up by folder name
						// through the Nodes collection.
						mnode.Name = mnode.Text;
						navigationTreeView.Nodes.Add(mnode);
						// The first iter iclude also select
						if (cworkspace == 0) {
							// Only the first workspace after sorting becomes _selectedNode; an
							// empty or null list leaves _selectedNode unchanged.
							_selectedNode = mnode;
							navigationTreeView.SelectedNode = _selectedNode;
						}
						cworkspace++;
					}
				}
			} catch (Exception e) {
				throw e;
			}
		}

		/// <summary>
		/// Creates fresh proxies on each call; folder, document and search calls all go to paths
		/// under the same account base URI.
		/// </summary>
		private void InitServices() {
			try {
				folderService = new TalreTo.Folder.SoapFolderServiceService();
			    documentService = new TalreTo.Document.SoapDocumentServiceService();
			    searchService = new TalreTo.Search.SoapSearchServiceService();

				// Util.UrlCombine joins the account URI with each fixed service path.
				folderService.Url = Util.UrlCombine(Account.Uri, "/services/Folder");
				documentService.Url = Util.UrlCombine(Account.Uri, "/services/Document");
				searchService.Url = Util.UrlCombine(Account.Uri, "/services/Search");
			} catch (Exception e) {
				throw e;
			}
		}

		/// <summary>
		/// Reloads the tree and clears the grid under LockNavigation, so selection changes raised
		/// while nodes are rebuilt do not trigger NodeSelected. The search box is disabled first
		/// and is re-enabled by LoadTreeNavigator only if loading succeeds.
		/// </summary>
		public void RefreshAll() {
			LockNavigation = true;
			SearchEnabled = false;
			navigationTreeView.Nodes.Clear();
			ClearFilesList();
			LoadTreeNavigator();
			LockNavigation = false;
		}

		/// <summary>
		/// Expanding a node also makes it the target of folder menu actions, even if the node is
		/// not selected.
		/// </summary>
		private void navigationTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e) {
			if (LockNavigation) {
				e.Cancel = true;
			} else {
				// Without this, a New/Rename/Delete issued right after expanding would act on the
				// previously selected folder.
				_selectedNode = e.Node;
			}
		}

		#region "public members"
		/// <summary>
		/// While navigation is locked, any new selection is undone by reselecting _selectedNode;
		/// otherwise the chosen folder's contents are loaded.
		/// </summary>
		private void navigationTreeView_AfterSelect(object sender, TreeViewEventArgs e) {
			if (LockNavigation) {
				if (_selectedNode != null) {
					navigationTreeView.SelectedNode = _selectedNode;
				}
			} else { 
				NodeSelected(e.Node);
			}


			// Raised after both branches so the host can update its save controls on every
			// selection change.
			if (OnEnableSaveBox != null) {
				OnEnableSaveBox();
			}
		}


		public void ClearFilesList() {
			filesListView.Rows.Clear();
		}

		public void Close() {
		}

		/// <summary>
		/// Reads and writes the search box's Enabled state directly.
		/// </summary>
		public bool SearchEnabled {
			get { return searchTextBox.Enabled; }
			set { searchTextBox.Enabled = value; }
		}
		#endregion

		/// <summary>
		/// Replaces the children of _selectedNode with one level of subfolders from the server,
		/// sorted like workspaces; any deeper nodes already loaded under those children are
		/// discarded.
		/// </summary>
		private void loadChildFolders() {
			try {
				_selectedNode.Nodes.Clear();

				// The node's Tag must be a WSFolder; root and child nodes built in this class all
				// carry one.
				long id = ((WSFolder)_selectedNode.Tag).id;
				WSFolder[] folders = folderService.listChildren(token, id);
				if (folders != null) {
					if (folders.Length > 1) {
						Array.Sort<WSFolder>(folders, (WSFolder folder1, WSFolder folder2) => {
							int cmp = folder1.position.CompareTo(folder2.position);
							if (cmp != 0) return cmp;
							return folder1.name.CompareTo(folder2.name);
						});
					}

					// loop on found folders
					foreach (WSFolder folder in folders) {
						int imageIndex = imageUtil.selectImageIndex(folder);
						TreeNode mnode = new TreeNode(folder.name, imageIndex, imageIndex);
						mnode.Tag = folder;
						mnode.Name = mnode.Text;
						_selectedNode.Nodes.Add(mnode);
					}
				}
			} catch (Exception e) {
				throw e;
			}
		}

		/// <summary>
		/// Fills the grid with the documents of _selectedNode's folder and returns it to browse
		/// mode first, so the score column and row headers from a previous full-text search are
		/// hidden.
		/// </summary>
		private void loadChildDocuments() {
			try {
				filesListView.Rows.Clear();
				SwitchDataGrid(VIEWMODE_BROWSE);
				long id = ((WSFolder)_selectedNode.Tag).id;
				WSDocument[] documents = documentService.listDocuments(token, id, null);
				if (documents != null) {
					foreach (WSDocument document in documents) {
						AddDocumentToDGV(filesListView, document);
					}
				}
			} catch (Exception e) {
				// Logs here and rethrows so NodeSelected or LoadTreeNavigator can report the
				// failure to the user.
				log.Error(e, "[loadChildDocuments] Unexpected Exception");
				throw e;
			}
		}

		/// <summary>
		/// Adds one row for a document unless the extension filter rejects it; used both for folder
		/// listings and for documents pasted into the current folder.
		/// </summary>
		private void AddDocumentToDGV(DataGridView dgv, WSDocument rowDocument) {
			try {
				// FilterExtensions is a single string and Contains is a substring test on it, e.g.
				// with ".docx;.xlsx" a file "Report.DOCX" gives ".docx" and passes; a file without
				// extension is skipped.
				if (FilterExtensions != null) {
					string extension = GetExtensionSafe(rowDocument.fileName);
					if (string.IsNullOrEmpty(extension)) return;
					if (!FilterExtensions.Contains(extension.ToLowerInvariant())) return;
				}
			} catch (Exception e) {
				// If applying the filter throws, the error is logged and the row is still added.
				log.Error(e, "Exception trying to apply extension filter");
			}
			int idx = dgv.Rows.Add();
			dgv.Rows[idx].Cells[0].Value = imageUtil.GetDocumentTypeIcon(rowDocument.type);
			dgv.Rows[idx].Cells[1].Value = rowDocument.fileName;
			// The length of the date field chooses how lastModified is parsed: under 23 characters
			// it is read as a plain 19-character timestamp, otherwise its first 23 characters are
			// read with a trailing " +hh" style offset.
			if (rowDocument.date.Length < 23) {
				DateTime tempDate = DateTime.ParseExact(rowDocument.lastModified, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
				dgv.Rows[idx].Cells[2].Value = tempDate;
			} else {
				DateTime tempDate = DateTime.ParseExact(rowDocument.lastModified.Substring(0, 23), "yyyy-MM-dd HH:mm:ss zz", CultureInfo.InvariantCulture);
				dgv.Rows[idx].Cells[2].Value = tempDate;
			}
			dgv.Rows[idx].Cells[3].Value = rowDocument.fileVersion;
			// Bytes are converted to whole kilobytes rounded up, e.g. 1500 bytes gives 1.46 and is
			// shown as 2 KB.
			double size = rowDocument.fileSize / 1024d;
			dgv.Rows[idx].Cells[4].Value = Math.Ceiling(size);
			// The row keeps the document itself; the menu, click and key handlers read it back
			// from Tag.
			dgv.Rows[idx].Tag = rowDocument;
		}

		/// <summary>
		/// A right click shows the folder context menu; while locked, the click only restores the
		/// current selection.
		/// </summary>
		private void navigationTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e) {
			if (LockNavigation) {
				if (_selectedNode != null) {
					navigationTreeView.SelectedNode = _selectedNode;
				}
			} else if (e.Button == MouseButtons.Right) {
				navigationTreeView.ContextMenuStrip.Show();
            }
		}

		public void NodeSelected(TreeNode node) {
			// Setting the selection happens even while locked; AfterSelect then moves it back to
			// _selectedNode.
			navigationTreeView.SelectedNode = node;
			StartWaitAnimation();
			try {
				if (!LockNavigation && node != null) {
					// Skipped entirely while locked or for a null node; the wait animation still
					// starts and stops.
					_selectedNode = node;
					// azzeriamo la lista dei files
					ClearFilesList();
					//
					// We need to call the sessionmanager 
					//    some operation is needed
					//   on session token when there is
					//   a sessione's id timeout
					//
					token = sm.GetSID();
					//
					WSFolder folder = (WSFolder)node.Tag;
					// Refreshes the node's children from the server each time the node is
					// selected, then expands them.
					loadChildFolders(); // genaratore dei child folders su node ...
					_selectedNode.ExpandAll();
					loadChildDocuments(); // serch for documents by FolderId ...
					if (SetContainerControlsEnableState != null) {
						SetContainerControlsEnableState(true);
					}
					if (OnNodeSelected != null) {
						// The path sent to the host is built from the tree node texts, joined by
						// the TreeView path separator.
						LDFolder ldfolder = Util.copyFolder(folder);
						ldfolder.Path = navigationTreeView.SelectedNode.FullPath;
						OnNodeSelected(ldfolder);
					}
					searchTextBox.Enabled = true;
				}
			} catch (Exception e) {
				log.Error(e, "[NodeSelected] Exception");
				MessageBoxHandler.ShowError(CoreStrings.error_accessingrepository, e.Message);
			} finally {
				StopWaitAnimation();
			}
		}

		/// <summary>
		/// Set by Init; true hides the search controls and the document grid.
		/// </summary>
		public bool FoldersOnly { get; set; }

		/// <summary>
		/// Null means no filtering; otherwise compared against lowercased extensions including the
		/// dot, as returned by Path.GetExtension.
		/// </summary>
		public string FilterExtensions { get; set; }

		// --------------------------------
		// FILES Management events
		//

	    public bool LockNavigation { get; set; }

	    //
		// OnFileSelected
		//
		private void filesListView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
			try {
				// Row index -1 is the column header row, so header clicks do nothing.
				if (e.RowIndex != -1) {
					if (e.Button == MouseButtons.Right) {
						// Right-click shows the file context menu.
						filesListView.RowTemplate.ContextMenuStrip.Show(Cursor.Position);
					}
					if (OnFileSelected != null) {
						int rowIndex = e.RowIndex;
						var document = (WSDocument)filesListView.Rows[rowIndex].Tag;
						LDDocument ldDocument = Util.copy(document);
						// Search results are marked by this exact summary text and are handed on
						// with the "EditNowDocument" copy instead of the plain one.
						if (string.Equals(document.summary, "document from search")) {
							ldDocument = Util.copy(document, "EditNowDocument");
						}
						OnFileSelected(ldDocument);
					}
				}
			} catch (Exception eerr) {
				log.Error(eerr, "Eccezione [filesListView_CellMouseClick]:");
				throw eerr;
			}
		}

		// OnFileDoubleClick
		//
		private void filesListView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
			try {
				if (e.RowIndex != -1) {
					if (OnFileDoubleClick != null) {
						int rowIndex = e.RowIndex;
						var document = (WSDocument)filesListView.Rows[rowIndex].Tag;
						LDDocument ldDocument = Util.copy(document);
						if (string.Equals(document.summary, "document from search")) {
							ldDocument = Util.copy(document, "EditNowDocument");
						}
						OnFileDoubleClick(ldDocument);
					}
				}
			} catch (Exception eerr) {
				log.Error(eerr, "Eccezione [filesListView_CellMouseDoubleClick]:");
				// Logged and rethrown, so a failure here reaches the WinForms event loop.
				throw eerr;
			}
		}

		// Search box index changed
		//
		private void searchTextBox_TextChanged(object sender, EventArgs e) {
			// Both search buttons are usable only while the box has text.
			fileSearchBtn.Enabled = !string.IsNullOrEmpty(searchTextBox.Text);
			fulltextSearchBtn.Enabled = !string.IsNullOrEmpty(searchTextBox.Text);
		}

		/// <summary>
		/// Filename search: the query has its wildcards adapted and is wrapped as %query% before
		/// findByFilename is called. Rows are filled the same way AddDocumentToDGV does, but from
		/// the search service's own document type.
		/// </summary>
		private void fileSearchBtn_Click(object sender, EventArgs e) {
			StartWaitAnimation();
			try {
				filesListView.Rows.Clear();
				SwitchDataGrid(VIEWMODE_BROWSE);
				//
				// We need to call the sessionmanager 
				//    some operation is needed
				//   on session token when there is
				//   a sessione's id timeout
				//
				token = sm.GetSID();
				//
                log.Debug("Query specified by the user: " + searchTextBox.Text);
                string searchQuery = searchTextBox.Text;
                // E.g. "*report*" becomes "report" and is sent as "%report%"; "a*b" becomes "a%b"
                // and is sent as "%a%b%".
                StripUnwantedCharactersFromFilenameQuery(ref searchQuery);
                log.Info("Start searching for: " + searchQuery);
				TalreTo.Search.WSDocument[] documents = searchService.findByFilename(token, "%" + searchQuery + "%");
				if (documents != null) {
					foreach (TalreTo.Search.WSDocument document in documents) {
						try {
							if (FilterExtensions != null) {
								string extension = GetExtensionSafe(document.fileName);
								if (string.IsNullOrEmpty(extension)) {
									continue;
								}
								if (!FilterExtensions.Contains(extension.ToLowerInvariant())) {
									continue;
								}
							}
						} catch (Exception ex) {
							log.Error(ex, "Exception trying to apply extension filter");
						}
						int idx = filesListView.Rows.Add();
						filesListView.Rows[idx].Cells[0].Value = imageUtil.GetDocumentTypeIcon(document.type);
						filesListView.Rows[idx].Cells[1].Value = document.fileName;
						// Same date selection as AddDocumentToDGV: the length of date decides
						// which lastModified format is parsed.
						if (document.date.Length < 23) {
							DateTime tempDate = DateTime.ParseExact(document.lastModified, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
							filesListView.Rows[idx].Cells[2].Value = tempDate;
						} else {
							DateTime tempDate = DateTime.ParseExact(document.lastModified.Substring(0, 23), "yyyy-MM-dd HH:mm:ss zz", CultureInfo.InvariantCulture);
							filesListView.Rows[idx].Cells[2].Value = tempDate;
						}
						filesListView.Rows[idx].Cells[3].Value = document.fileVersion;
						double size = document.fileSize / 1024d;
						filesListView.Rows[idx].Cells[4].Value = Math.Ceiling(size);
						// Row tags are cast to TalreTo.Document.WSDocument elsewhere, so search
						// hits are stored through Util.copy rather than as the Search type.
						filesListView.Rows[idx].Tag = Util.copy(document);
					}
				}
			} catch (Exception eerr) {
                log.Error(eerr, "[fileSearchBtn_Click] Error while performing search.");
				MessageBoxHandler.ShowError(CoreStrings.error_performingsearch, Environment.NewLine, eerr.Message);
			}
			finally {
				StopWaitAnimation();
			}
		}

		/// <summary>
		/// Full-text search: switches the grid to full-text mode, sends the expression in the
		/// account's language with at most 40 hits, and fills columns by name rather than index.
		/// </summary>
		private void fulltextSearchBtn_Click(object sender, EventArgs e) {
			StartWaitAnimation();
            try {
                filesListView.Rows.Clear();
                SwitchDataGrid(VIEWMODE_FULLTEXT);
                //
                // We need to call the sessionmanager 
                //    some operation is needed
                //   on session token when there is
                //   a sessione's id timeout
                //
                token = sm.GetSID();
                //
                log.Debug("Query specified by the user: " + searchTextBox.Text);
                string searchQuery = searchTextBox.Text;
                WSSearchOptions so = new WSSearchOptions();
                so.language = null;
                so.expression = searchQuery;
                so.expressionLanguage = Account.Language;
                // The server returns no more than this many hits; totalHits in the result is only
                // logged.
                so.maxHits = 40;
                WSSearchResult result = searchService.find(token, so);
                log.Debug("HITS: " + result.totalHits);
                log.Debug("search completed in ms: " + result.time);
                TalreTo.Search.WSDocument[] documents = result.hits;
                if (documents != null) {
                    foreach (TalreTo.Search.WSDocument document in documents) {
                        try {
                            if (FilterExtensions != null) {
                                string extension = GetExtensionSafe(document.fileName);
                                if (string.IsNullOrEmpty(extension)) {
                                    continue;
                                }
                                if (!FilterExtensions.Contains(extension.ToLowerInvariant())) {
                                    continue;
                                }
                            }
                        } catch (Exception ex) {
                            log.Error(ex, "Exception trying to apply extension filter");
                        }
                        int idx = filesListView.Rows.Add();
                        filesListView.Rows[idx].Cells["ColumnType"].Value = imageUtil.GetDocumentTypeIcon(document.type);
                        filesListView.Rows[idx].Cells["ColumnFileName"].Value = document.fileName;
                        double size = document.fileSize / 1024d;
                        filesListView.Rows[idx].Cells["ColumnSize"].Value = Math.Ceiling(size);
                        // Unlike the browse path, the modification date is stored as the raw
                        // string, so the column's "g" date format does not apply to it.
                        filesListView.Rows[idx].Cells["ColumnDateModified"].Value = document.lastModified;
                        filesListView.Rows[idx].Cells["ColumnVersion"].Value = document.version;
                        // Score is divided by 100 so the column's "0%" format shows it as a
                        // percentage, e.g. a score of 85 becomes 0.85 and displays as 85%.
                        filesListView.Rows[idx].Cells["ColumnScore"].Value = (double)(document.score / 100d);
                        string tmp = TalreTo.util.HtmlRemoval.StripTagsCharArray(document.summary);
                        // The hit summary, with tags removed and HTML entities decoded, goes into
                        // ErrorText, which the grid shows as an icon with a tooltip in the row
                        // header; that is why full-text mode makes row headers visible.
                        filesListView.Rows[idx].ErrorText = System.Web.HttpUtility.HtmlDecode(tmp);
                        filesListView.Rows[idx].Tag = Util.copy(document);
                    }
                }
            } catch (Exception eerr) {
                log.Error(eerr, "[fulltextSearchBtn_Click] Error while performing search.");
				MessageBoxHandler.ShowError(CoreStrings.error_performingsearch, Environment.NewLine, eerr.Message);
			}
            finally {
                StopWaitAnimation();
            }
        }

		/// <summary>
		/// Returns the extension with its dot, an empty string when there is none, or null when
		/// even the cleaned name cannot be parsed.
		/// </summary>
		private static string GetExtensionSafe(string fileName) {
			string result = null;
			try {
				result = System.IO.Path.GetExtension(fileName);
			} catch (Exception) {
				try {
					// Strips every invalid file name and path character from the name and retries,
					// since Path.GetExtension can throw on such characters.
					string invalid = new string(System.IO.Path.GetInvalidFileNameChars()) + new string(System.IO.Path.GetInvalidPathChars());
					var r = new Regex(string.Format("[{0}]", Regex.Escape(invalid)));
					fileName = r.Replace(fileName, "");
					result = System.IO.Path.GetExtension(fileName);
				} catch (Exception e2) {
					log.Error(e2, "Exception GetExtensionSafe 02");
				}
			}
			return result;
		}

		/// <summary>
		/// Toggles the score column and row headers between the two grid layouts; does nothing when
		/// the mode is already active.
		/// </summary>
		private void SwitchDataGrid(int viewMode) {
			if (dataGridViewMode == viewMode) {
				return; // nothing to do ...
			}

			// Check the requested view mode,
			if (viewMode == VIEWMODE_FULLTEXT) {
				// 1- set full-text view mode
				filesListView.Columns["ColumnScore"].Visible = true;
				// Row headers are needed to show the summary icon stored in each hit row's
				// ErrorText.
				filesListView.RowHeadersVisible = true;
			} else {
				// 2- set browse view mode
				filesListView.Columns["ColumnScore"].Visible = false;
				filesListView.RowHeadersVisible = false;
			}
			dataGridViewMode = viewMode;
		}

		/// <summary>
		/// Adapts user wildcards for the filename search: removes one leading and one trailing "*"
		/// and turns the rest into "%".
		/// </summary>
		private void StripUnwantedCharactersFromFilenameQuery(ref string searchQuery) {
            if (!string.IsNullOrEmpty(searchQuery)) {
			    // A lone "*" is not stripped here but by the trailing check, leaving an empty
			    // query that is sent as "%%".
			    if (searchQuery.StartsWith("*") && searchQuery.Length > 1)
				    searchQuery = searchQuery.Substring(1);
			
			    if (searchQuery.EndsWith("*"))
				    searchQuery = searchQuery.Substring(0, searchQuery.Length - 1);
			    
			    if (searchQuery.Contains("*"))
				    searchQuery = searchQuery.Replace('*', '%');
		    }
		}

		#region DataGrid-"context menu" helper
		//
		// Context menu controller
		// 

		public List<LDDocument> GetFiles() {
			// Covers every grid row, not only the selected ones, and copies just the id and file
			// name of each document.
			List<LDDocument> result = new List<LDDocument>();
			int count = filesListView.RowCount;
			for (int i = 0; i < filesListView.RowCount; i++) {
				WSDocument doc = (WSDocument)filesListView.Rows[i].Tag;
				LDDocument di = new LDDocument();
				di.ID = doc.id;
				di.FileName = doc.fileName;
				result.Add(di);
			}
			return result;
		}

		private void menuFolderNew_Click(object sender, EventArgs e) {
			string newFolderName = null;
			InputForm newFolderManagerDialog = new TalreTo.form.InputForm(CoreStrings.addfolder, CoreStrings.foldername);
			// The name is cleaned of illegal characters before the folder is created under
			// _selectedNode.
			if (newFolderManagerDialog.ShowDialog(out newFolderName) == DialogResult.OK) {
				WSFolder selectedFolder = (WSFolder)_selectedNode.Tag;
				newFolderName = FileUtil.StripIllegalChars(newFolderName);
				log.Debug("User confirmed Sub-Folder creation on folderID: {0}; name: {1}", selectedFolder.id, selectedFolder.name);
				CreateSubFolder(newFolderName);
			}
		}
		private void menuFolderRename_Click(object sender, EventArgs e) {
			WSFolder selectedFolder = (WSFolder)_selectedNode.Tag;
			// Workspaces are refused here and in menuFolderDelete_Click.
			if (selectedFolder.type == FOLDER_TYPE_WORKSPACE) {
				MessageBoxHandler.ShowInfo(CoreStrings.info_cantrenameworkspace);
				return;
			}
			string renameFolderName = null;
			InputForm renameFolderManagerDialog = new TalreTo.form.InputForm(CoreStrings.renamefolder, CoreStrings.foldername, selectedFolder.name);
			if (renameFolderManagerDialog.ShowDialog(out renameFolderName) == DialogResult.OK) {
				renameFolderName = FileUtil.StripIllegalChars(renameFolderName);
				log.Debug("User confirmed Folder rename on folderID: {0}; name: {1}", selectedFolder.id, selectedFolder.name);
				RenameFolder(renameFolderName);
			}
		}

		/// <summary>
		/// Renames on the server first; the node's Tag and text are updated only after that call
		/// succeeds, and failures show a warning instead of throwing.
		/// </summary>
		private void RenameFolder(string newFolderName) {
			TreeNode currentNode = navigationTreeView.SelectedNode;
			WSFolder selectedFolder = (WSFolder)_selectedNode.Tag;
			try {
				DocumentLogic documentLogic = new DocumentLogic(Account);
				documentLogic.renameFolder(newFolderName, selectedFolder.id);

				log.Debug("Folder {0}, {1} renamed succesfully into {2}", selectedFolder.id, selectedFolder.name, newFolderName);
				selectedFolder.name = newFolderName;
				_selectedNode.Tag = selectedFolder;
				_selectedNode.Text = newFolderName;

				navigationTreeView.SelectedNode = _selectedNode;
			} catch (Exception err) {
				log.Warn(err, "[RenameFolder] Exception");
				MessageBoxHandler.ShowWarn(CoreStrings.warn_forlderrename);
			}
		}

		/// <summary>
		/// Creates the folder on the server and appends its node under _selectedNode without
		/// reloading, so the new node goes at the end rather than in position order.
		/// </summary>
		private void CreateSubFolder(string newFolderName) {
			TreeNode currentNode = navigationTreeView.SelectedNode;
			WSFolder selectedFolder = (WSFolder)_selectedNode.Tag;
			try {
				DocumentLogic documentLogic = new DocumentLogic(Account);
				WSFolder newfolder = documentLogic.createFolder(newFolderName, selectedFolder.id);

				log.Debug("Sub-Folder {0}, {1} created succesfully", newfolder.id, newfolder.name);

				int imageIndex = imageUtil.selectImageIndex(newfolder);
				TreeNode mnode = new TreeNode(newfolder.name, imageIndex, imageIndex);
				mnode.Tag = newfolder;
				mnode.Name = mnode.Text;
				_selectedNode.Nodes.Add(mnode);
			} catch (Exception err) {
				log.Warn(err, "[CreateSubFolder] Exception");
				MessageBoxHandler.ShowWarn(CoreStrings.warn_forldercreation);
			}
		}

		private void menuFolderDelete_Click(object sender, EventArgs e) {
			WSFolder selectedFolder = (WSFolder)_selectedNode.Tag;
			if (selectedFolder.type == FOLDER_TYPE_WORKSPACE) {
				MessageBoxHandler.ShowInfo(CoreStrings.info_cantdeleteworkspace);
				return;
			}
			DialogResult result = MessageBoxHandler.ShowQuestion(CoreStrings.quest_surefolderdelete, selectedFolder.name);
			if (result == DialogResult.Yes) {
				log.Info("User confirmed Delete of folderID: {0}; name: {1}", selectedFolder.id, selectedFolder.name);
				// Deletes whatever _selectedNode refers to at this point.
				DeleteSelectedFolder();
			}
		}

		private void menuFileRename_Click(object sender, EventArgs e) {
			if (filesListView.SelectedRows.Count > 0) {
				// The row index comes from the current row, while RenameSelectedFile later reads
				// the first selected row.
				int rowIndex = filesListView.CurrentRow.Index;
				var document = (WSDocument)filesListView.Rows[rowIndex].Tag;
				LDDocument ldDocument = Util.copy(document);
				RenameSelectedFile(ldDocument);
			}
		}

		private void RenameSelectedFile(LDDocument ldoc) {
			// Documents open locally cannot be renamed.
			if (OfficeDocumentHelper.isFileAlreadyOpened(ldoc)) {
				MessageBoxHandler.ShowError(CoreStrings.error_documentcantrename);
				return;
			}
			string renameFileName = null;
			InputForm fileRenameDialog = new TalreTo.form.InputForm(CoreStrings.renamefile, CoreStrings.filename, ldoc.FileName);
			if (fileRenameDialog.ShowDialog(out renameFileName) == DialogResult.OK) {
				renameFileName = FileUtil.StripIllegalChars(renameFileName);
				log.Debug("User confirmed Rename on documentID: {0}; new FileName: {1}", ldoc.ID, renameFileName);
				try {
					DataGridViewRow currentRow = filesListView.SelectedRows[0];
					WSDocument document = (WSDocument)currentRow.Tag;

					DocumentLogic documentLogic = new DocumentLogic(Account);
					// The document is passed by ref, so the renamed object returned by
					// DocumentLogic is what gets stored back into the row.
					documentLogic.rename(ref document, renameFileName);

					// The icon is recomputed because the new name may give the document a
					// different type.
					currentRow.Cells[0].Value = imageUtil.GetDocumentTypeIcon(document.type);
					currentRow.Cells["ColumnFileName"].Value = renameFileName;
					currentRow.Tag = document;
				} catch (Exception err) {
					log.Warn(err, "[RenameSelectedFile] Exception during file rename");
					MessageBoxHandler.ShowError(CoreStrings.error_filerename, err.Message);
				}
			}
		}

		private void menuFileDelete_Click(object sender, EventArgs e) {
			if (filesListView.SelectedRows.Count > 0) {
				DeleteSelectedFiles();
			}
		}

		/// <summary>
		/// Collects all selected documents, refuses the whole deletion if any of them is open
		/// locally, then asks for confirmation.
		/// </summary>
		private void DeleteSelectedFiles() {
			// Fill delete list ...
			List<LDDocument> deleteList = new List<LDDocument>();
			foreach (DataGridViewRow currentRow in filesListView.SelectedRows) {
				WSDocument document = (WSDocument)currentRow.Tag;
				LDDocument ldoc = Util.copy(document);
				deleteList.Add(ldoc);
			}

			// if some file are opened => notify user
			bool isFileOpened = false;
			foreach (LDDocument ldoc in deleteList) {
				if (OfficeDocumentHelper.isFileAlreadyOpened(ldoc)) {
					isFileOpened = true;
					break;
				}
			}

			if (isFileOpened) {
				MessageBoxHandler.ShowError(CoreStrings.error_documentscantdelete);
				return;
			}

			// message Box
			if (DialogResult.No == MessageBoxHandler.ShowQuestion(CoreStrings.quest_confirmfilesdelete)) {
				return;
			}

			log.Info("User confirmed Deletion of {0} documents", deleteList.Count);
			try {
				DocumentLogic documentLogic = new DocumentLogic(Account);
				documentLogic.delete(deleteList);

				// Rows are removed from the grid only after the server deletion succeeded.
				foreach (DataGridViewRow currentRow in filesListView.SelectedRows) {
					filesListView.Rows.Remove(currentRow);
				}
			} catch (Exception err) {
				log.Warn(err, "[DeleteSelectedFile] Exception during file deletion");
				MessageBoxHandler.ShowError(CoreStrings.error_filedeletion, err.Message);
			}
		}

		/// <summary>
		/// Removes the node from the tree only after the server deletion succeeded; a failure shows
		/// a warning.
		/// </summary>
		public void DeleteSelectedFolder() {
			WSFolder selectedFolder = (WSFolder)_selectedNode.Tag;
			try {
				DocumentLogic documentLogic = new DocumentLogic(Account);
				documentLogic.deleteFolder(selectedFolder.id);

				_selectedNode.Remove();
			} catch (Exception err) {
				log.Warn(err, "[DeleteSelectedFolder] Exception");
				MessageBoxHandler.ShowWarn(CoreStrings.warn_folderdeleting);
			}
		}

		private void menuFileCut_Click(object sender, EventArgs e) {
			// Switches the clipboard to files and clears earlier cut files even when no row is
			// selected; paste is enabled only when something was cut.
			clipboardContent = CLIPBOARD_FILES;
			documentClip.Clear();
			if (filesListView.SelectedRows.Count > 0) {
				foreach (DataGridViewRow currentRow in filesListView.SelectedRows) {
					WSDocument document = (WSDocument)currentRow.Tag;
					documentClip.Add(document);
				}
				menuFolderPaste.Enabled = true;
			}
		}

		private void menuFolderPaste_Click(object sender, EventArgs e) {
			// The paste target is _selectedNode, so the cut files or folder move into the folder
			// selected or last expanded.
			WSFolder targetFolder = (WSFolder)_selectedNode.Tag;
			if (clipboardContent == CLIPBOARD_FILES) {
				List<long> docIds = new List<long>();
				foreach (WSDocument doc in documentClip) {
					docIds.Add(doc.id);
				}

				//
				// Move the selected docs into the target folder.
				//
				try {
					DocumentLogic documentLogic = new DocumentLogic(Account);
					documentLogic.move(docIds, targetFolder.id);
					//
					// Adding needed docs by clipboard's list content ...
					//
					foreach (WSDocument document in documentClip) {
						AddDocumentToDGV(filesListView, document);
					}
					//
				} catch (Exception e2) {
					log.Debug(e2, "[menuFolderPaste_Click] Error while trying to move files");
					MessageBoxHandler.ShowError(CoreStrings.error_movefiles, Environment.NewLine, e2.Message);
				}
				//
				// Clean clipboard content.
				//
				documentClip.Clear();
			}

			// Moves the cut folder node's folder; folderClip must be non-null here, which
			// menuFolderCut_Click guarantees when it sets this content type.
			if (clipboardContent == CLIPBOARD_FOLDER) {
				TreeNode currentFolderNode = folderClip;
				WSFolder workingFolder = (WSFolder)folderClip.Tag;

				try {
					DocumentLogic documentLogic = new DocumentLogic(Account);
					documentLogic.moveFolder(workingFolder.id, targetFolder.id);

					// The old node is removed, then the target is reselected so its children
					// reload from the server and show the moved folder.
					currentFolderNode.Remove();
					//
					// Refresh the node forced by selected ...
					//
					NodeSelected(_selectedNode);
				} catch (Exception e3) {
					log.Debug(e3, "[menuFolderPaste_Click] Error while trying to move folder");
					MessageBoxHandler.ShowError(CoreStrings.error_movefolder, Environment.NewLine, e3.Message);
				}
				folderClip = null;
			}

			//
			menuFolderPaste.Enabled = false;
			// Any paste, successful or not, disables Paste and empties the clipboard state.
			clipboardContent = 0;
		}

		private void menuFolderCut_Click(object sender, EventArgs e) {
			// Level 0 nodes are workspaces, which cannot be cut.
			if (_selectedNode.Level == 0) {
				MessageBoxHandler.ShowInfo(CoreStrings.info_cantmoveworkspace);
				return;
			}
			clipboardContent = CLIPBOARD_FOLDER;
			folderClip = _selectedNode;
			menuFolderPaste.Enabled = true;
		}

		#endregion DataGrid ContextMenu section

		private void ShowWaitCircle(bool show) {
			if (show) {
				this.Cursor = Cursors.WaitCursor;
			} else {
				this.Cursor = Cursors.Default;
			}
		}

		/*
         * 28-06-2015 aggiunta gestione animazione di attesa
         */
		public void StartWaitAnimation() {
			// The tree is disabled during remote calls so no other folder can be selected until
			// StopWaitAnimation re-enables it.
			navigationTreeView.Enabled = false;
			ShowWaitCircle(true);
		}

		public void StopWaitAnimation() {
			ShowWaitCircle(false);
			navigationTreeView.Enabled = true;
		}
		/*
		 * 28-06-2015 fine 'aggiunta gestione animazione di attesa'
		 */

		private void refreshBtn_Click(object sender, EventArgs e) {
			RefreshAll();
		}

		#region "Keyboard shortcuts implementation"
        /// <summary>
        /// Enter in a non-empty search box runs the full-text search, not the filename search;
        /// Enter in the grid or tree with selected rows opens the first selected document through
        /// OnFileDoubleClick. Other keys go to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			if (keyData == Keys.Return) {
				// Enter key is down
				if (!string.IsNullOrEmpty(searchTextBox.Text) && searchTextBox.Focused) {
					fulltextSearchBtn.PerformClick();
					return true;
				}

				if (
				    (filesListView.Focused || navigationTreeView.Focused)
				    && filesListView.Rows.Count > 0 && filesListView.SelectedRows.Count > 0) {
					if (OnFileDoubleClick != null) {
						LDDocument document = GetFirstSelectedDocument();
						OnFileDoubleClick(document);
						return true;
					}
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Returns null when the first selected row carries no document.
		/// </summary>
		private LDDocument GetFirstSelectedDocument() {
			log.Debug("GetFirstSelectedDocument");

			LDDocument result = null;
			DataGridViewRow currentRow = filesListView.SelectedRows[0];
			WSDocument document = (WSDocument)currentRow.Tag;
			if (document == null) return null;
			if (string.Equals(document.summary, "document from search")) {
				result = Util.copy(document, "EditNowDocument");
			} else {
				result = Util.copy(document);
			}
			return result;
		}
        #endregion

        #region [Window Service - Copy to Major Version - Context Menus]

        /// <summary>
        /// Replaces the row's date, version and Tag with the document returned by
        /// CopyToMajorVersion; the row stays unchanged when it returns null.
        /// </summary>
        private void menuFileMajorVersion_Click(object sender, EventArgs e) {
            if (filesListView.SelectedRows.Count > 0) {
				int rowIndex = filesListView.CurrentRow.Index;
				var document = (WSDocument)filesListView.Rows[rowIndex].Tag;
				LDDocument ldDocument = Util.copy(document);
				WSDocument outDocument = CopyToMajorVersion(ldDocument);
                if (outDocument != null) {
                    DataGridViewRow currentRow = filesListView.Rows[rowIndex];
                    // Same date format selection as AddDocumentToDGV.
                    if (outDocument.date.Length < 23) {
                        DateTime tempDate = DateTime.ParseExact(outDocument.lastModified, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                        currentRow.Cells["ColumnDateModified"].Value = tempDate;
                    } else {
                        DateTime tempDate = DateTime.ParseExact(outDocument.lastModified.Substring(0, 23), "yyyy-MM-dd HH:mm:ss zz", CultureInfo.InvariantCulture);
                        currentRow.Cells["ColumnDateModified"].Value = tempDate;
                    }
					currentRow.Cells["ColumnVersion"].Value = outDocument.fileVersion;
					currentRow.Tag = outDocument;
				}
			}
        }

		/// <summary>
		/// The loop runs once and uses break as an early exit; null comes back when the document is
		/// open locally or when checkout or copy fails.
		/// </summary>
		private WSDocument CopyToMajorVersion(LDDocument lddoc) {
            while (true) {
                if (OfficeDocumentHelper.isFileAlreadyOpened(lddoc)) {
                    MessageBoxHandler.ShowError("Operation is not allowed because the document is currently open");
                    break;
                }
                try {
                    DocumentLogic documentLogic = new DocumentLogic(Account);
                    // The document is checked out before the major-version copy is made from it.
                    LDDocument forceCheckedOutDoc = documentLogic.forceCheckoutDocument(lddoc);
                    WSDocument doc = documentLogic.copyToMajorVersion(forceCheckedOutDoc);
                    return doc;
                } catch (Exception err) {
                    log.Warn(err, "[menuFileMajorVersion_Click] Exception during file deletion");
                    MessageBoxHandler.ShowError("Unable to complete the requested operation", err.Message);
                }
                break;
            }
			return null;
		}

		#endregion

		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.SplitContainer splitCon;
		private System.Windows.Forms.TreeView navigationTreeView;
		private System.Windows.Forms.TextBox searchTextBox;
		private System.Windows.Forms.Button fileSearchBtn;
		private System.Windows.Forms.DataGridView filesListView;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripFolder;
		private System.Windows.Forms.ToolStripMenuItem menuFolderNew;
		private System.Windows.Forms.ToolStripMenuItem menuFolderRename;
		private System.Windows.Forms.ToolStripMenuItem menuFolderDelete;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripFile;
		private System.Windows.Forms.ToolStripMenuItem menuFileRename;
		private System.Windows.Forms.ToolStripMenuItem menuFileDelete;
		private System.Windows.Forms.ToolStripMenuItem menuFolderCut;
		private System.Windows.Forms.ToolStripMenuItem menuFolderPaste;
		private System.Windows.Forms.ToolStripMenuItem menuFileCut;
		private System.Windows.Forms.Button fulltextSearchBtn;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		private DataGridViewPercentageColumn dataGridViewPercentageColumn1;
		private System.Windows.Forms.Button refreshBtn;
		private System.Windows.Forms.DataGridViewImageColumn ColumnType;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFileName;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDateModified;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnVersion;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSize;
		/// <summary>
		/// Shows cell values through the "0%" format set in InitializeComponent, so stored scores
		/// are fractions of 1.
		/// </summary>
		private DataGridViewPercentageColumn ColumnScore;
		private System.Windows.Forms.ToolStripMenuItem menuFileMajorVersion;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: tree and refresh button in the left panel, search box, two search
		/// buttons and document grid in the right one. The grid columns are added in the order the
		/// index-based cell writes expect, and each grid row gets the file context menu through
		/// RowTemplate.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dateModifiedCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle sizeCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle scoreCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle textBoxColumn2CellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle textBoxColumn3CellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle percentageColumn1CellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			this.splitCon = new System.Windows.Forms.SplitContainer();
			this.refreshBtn = new System.Windows.Forms.Button();
			this.navigationTreeView = new System.Windows.Forms.TreeView();
			this.contextMenuStripFolder = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuFolderNew = new System.Windows.Forms.ToolStripMenuItem();
			this.menuFolderRename = new System.Windows.Forms.ToolStripMenuItem();
			this.menuFolderDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.menuFolderCut = new System.Windows.Forms.ToolStripMenuItem();
			this.menuFolderPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.fulltextSearchBtn = new System.Windows.Forms.Button();
			this.fileSearchBtn = new System.Windows.Forms.Button();
			this.filesListView = new System.Windows.Forms.DataGridView();
			this.ColumnType = new System.Windows.Forms.DataGridViewImageColumn();
			this.ColumnFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnDateModified = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnScore = new DataGridViewPercentageColumn();
			this.contextMenuStripFile = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuFileRename = new System.Windows.Forms.ToolStripMenuItem();
			this.menuFileDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.menuFileCut = new System.Windows.Forms.ToolStripMenuItem();
			this.searchTextBox = new System.Windows.Forms.TextBox();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewPercentageColumn1 = new DataGridViewPercentageColumn();
			this.menuFileMajorVersion = new System.Windows.Forms.ToolStripMenuItem();
			this.splitCon.Panel1.SuspendLayout();
			this.splitCon.Panel2.SuspendLayout();
			this.splitCon.SuspendLayout();
			this.contextMenuStripFolder.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.filesListView)).BeginInit();
			this.contextMenuStripFile.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitCon
			// 
			this.splitCon.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitCon.Location = new System.Drawing.Point(0, 0);
			this.splitCon.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.splitCon.MinimumSize = new System.Drawing.Size(665, 369);
			this.splitCon.Name = "splitCon";
			// 
			// splitCon.Panel1
			// 
			this.splitCon.Panel1.Controls.Add(this.refreshBtn);
			this.splitCon.Panel1.Controls.Add(this.navigationTreeView);
			// 
			// splitCon.Panel2
			// 
			this.splitCon.Panel2.Controls.Add(this.fulltextSearchBtn);
			this.splitCon.Panel2.Controls.Add(this.fileSearchBtn);
			this.splitCon.Panel2.Controls.Add(this.filesListView);
			this.splitCon.Panel2.Controls.Add(this.searchTextBox);
			this.splitCon.Size = new System.Drawing.Size(750, 375);
			this.splitCon.SplitterDistance = 245;
			this.splitCon.SplitterWidth = 5;
			this.splitCon.TabIndex = 5;
			// 
			// refreshBtn
			// 
			this.refreshBtn.Location = new System.Drawing.Point(4, 2);
			this.refreshBtn.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.refreshBtn.Name = "refreshBtn";
			this.refreshBtn.Size = new System.Drawing.Size(94, 29);
			this.refreshBtn.TabIndex = 99;
			this.refreshBtn.TabStop = false;
			this.refreshBtn.Text = "Refresh";
			this.refreshBtn.Click += new System.EventHandler(this.refreshBtn_Click);
			// 
			// navigationTreeView
			// 
			this.navigationTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.navigationTreeView.ContextMenuStrip = this.contextMenuStripFolder;
			this.navigationTreeView.Location = new System.Drawing.Point(0, 32);
			this.navigationTreeView.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.navigationTreeView.Name = "navigationTreeView";
			this.navigationTreeView.Size = new System.Drawing.Size(244, 332);
			this.navigationTreeView.TabIndex = 0;
			this.navigationTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.navigationTreeView_BeforeExpand);
			this.navigationTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.navigationTreeView_NodeMouseClick);
			this.navigationTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.navigationTreeView_AfterSelect);
			// 
			// contextMenuStripFolder
			// 
			this.contextMenuStripFolder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuFolderNew,
			this.menuFolderRename,
			this.menuFolderDelete,
			this.menuFolderCut,
			this.menuFolderPaste});
			this.contextMenuStripFolder.Name = "contextMenuStripFolder";
			this.contextMenuStripFolder.Size = new System.Drawing.Size(179, 124);
			// 
			// menuFolderNew
			// 
			this.menuFolderNew.Name = "menuFolderNew";
			this.menuFolderNew.Size = new System.Drawing.Size(178, 24);
			this.menuFolderNew.Text = "New Folder...";
			this.menuFolderNew.Click += new System.EventHandler(this.menuFolderNew_Click);
			// 
			// menuFolderRename
			// 
			this.menuFolderRename.Name = "menuFolderRename";
			this.menuFolderRename.Size = new System.Drawing.Size(178, 24);
			this.menuFolderRename.Text = "Rename Folder";
			this.menuFolderRename.Click += new System.EventHandler(this.menuFolderRename_Click);
			// 
			// menuFolderDelete
			// 
			this.menuFolderDelete.Name = "menuFolderDelete";
			this.menuFolderDelete.Size = new System.Drawing.Size(178, 24);
			this.menuFolderDelete.Text = "Delete Folder";
			this.menuFolderDelete.Click += new System.EventHandler(this.menuFolderDelete_Click);
			// 
			// menuFolderCut
			// 
			this.menuFolderCut.Name = "menuFolderCut";
			this.menuFolderCut.Size = new System.Drawing.Size(178, 24);
			this.menuFolderCut.Text = "Cut";
			this.menuFolderCut.Click += new System.EventHandler(this.menuFolderCut_Click);
			// 
			// menuFolderPaste
			// 
			this.menuFolderPaste.Enabled = false;
			this.menuFolderPaste.Name = "menuFolderPaste";
			this.menuFolderPaste.Size = new System.Drawing.Size(178, 24);
			this.menuFolderPaste.Text = "Paste";
			this.menuFolderPaste.Click += new System.EventHandler(this.menuFolderPaste_Click);
			// 
			// fulltextSearchBtn
			// 
			this.fulltextSearchBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.fulltextSearchBtn.Enabled = false;
			this.fulltextSearchBtn.Location = new System.Drawing.Point(366, 2);
			this.fulltextSearchBtn.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.fulltextSearchBtn.Name = "fulltextSearchBtn";
			this.fulltextSearchBtn.Size = new System.Drawing.Size(130, 29);
			this.fulltextSearchBtn.TabIndex = 4;
			this.fulltextSearchBtn.Text = "Full-text search";
			this.fulltextSearchBtn.UseVisualStyleBackColor = true;
			this.fulltextSearchBtn.Click += new System.EventHandler(this.fulltextSearchBtn_Click);
			// 
			// fileSearchBtn
			// 
			this.fileSearchBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.fileSearchBtn.Enabled = false;
			this.fileSearchBtn.Location = new System.Drawing.Point(268, 2);
			this.fileSearchBtn.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.fileSearchBtn.Name = "fileSearchBtn";
			this.fileSearchBtn.Size = new System.Drawing.Size(94, 29);
			this.fileSearchBtn.TabIndex = 3;
			this.fileSearchBtn.Text = "File search";
			this.fileSearchBtn.Click += new System.EventHandler(this.fileSearchBtn_Click);
			// 
			// filesListView
			// 
			this.filesListView.AllowUserToAddRows = false;
			this.filesListView.AllowUserToDeleteRows = false;
			this.filesListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.filesListView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.filesListView.BackgroundColor = System.Drawing.SystemColors.Window;
			this.filesListView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.filesListView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.filesListView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.ColumnType,
			this.ColumnFileName,
			this.ColumnDateModified,
			this.ColumnVersion,
			this.ColumnSize,
			this.ColumnScore});
			this.filesListView.Location = new System.Drawing.Point(0, 32);
			this.filesListView.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.filesListView.Name = "filesListView";
			this.filesListView.RowHeadersVisible = false;
			this.filesListView.RowTemplate.ContextMenuStrip = this.contextMenuStripFile;
			this.filesListView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.filesListView.Size = new System.Drawing.Size(496, 332);
			this.filesListView.TabIndex = 1;
			this.filesListView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.filesListView_CellMouseClick);
			this.filesListView.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.filesListView_CellMouseDoubleClick);
			// 
			// ColumnType
			// 
			this.ColumnType.FillWeight = 6.3F;
			this.ColumnType.HeaderText = "Type";
			this.ColumnType.MinimumWidth = 27;
			this.ColumnType.Name = "ColumnType";
			this.ColumnType.ReadOnly = true;
			// 
			// ColumnFileName
			// 
			this.ColumnFileName.HeaderText = "File Name";
			this.ColumnFileName.MinimumWidth = 100;
			this.ColumnFileName.Name = "ColumnFileName";
			this.ColumnFileName.ReadOnly = true;
			// 
			// ColumnDateModified
			// 
			dateModifiedCellStyle.Format = "g";
			dateModifiedCellStyle.NullValue = null;
			this.ColumnDateModified.DefaultCellStyle = dateModifiedCellStyle;
			this.ColumnDateModified.FillWeight = 26.6F;
			this.ColumnDateModified.HeaderText = "Date Modified";
			this.ColumnDateModified.MinimumWidth = 100;
			this.ColumnDateModified.Name = "ColumnDateModified";
			this.ColumnDateModified.ReadOnly = true;
			// 
			// ColumnVersion
			// 
			this.ColumnVersion.FillWeight = 10F;
			this.ColumnVersion.HeaderText = "Version";
			this.ColumnVersion.MinimumWidth = 30;
			this.ColumnVersion.Name = "ColumnVersion";
			// 
			// ColumnSize
			// 
			sizeCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			sizeCellStyle.Format = "#,### KB";
			sizeCellStyle.NullValue = null;
			this.ColumnSize.DefaultCellStyle = sizeCellStyle;
			this.ColumnSize.FillWeight = 14.71F;
			this.ColumnSize.HeaderText = "Size";
			this.ColumnSize.MinimumWidth = 45;
			this.ColumnSize.Name = "ColumnSize";
			this.ColumnSize.ReadOnly = true;
			// 
			// ColumnScore
			// 
			scoreCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			scoreCellStyle.Format = "0%";
			scoreCellStyle.NullValue = null;
			this.ColumnScore.DefaultCellStyle = scoreCellStyle;
			this.ColumnScore.HeaderText = "Score";
			this.ColumnScore.Name = "ColumnScore";
			this.ColumnScore.ReadOnly = true;
			this.ColumnScore.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// contextMenuStripFile
			// 
			this.contextMenuStripFile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuFileRename,
			this.menuFileDelete,
			this.menuFileCut,
			this.menuFileMajorVersion});
			this.contextMenuStripFile.Name = "contextMenuStripFile";
			this.contextMenuStripFile.Size = new System.Drawing.Size(227, 122);
			// 
			// menuFileRename
			// 
			this.menuFileRename.Name = "menuFileRename";
			this.menuFileRename.Size = new System.Drawing.Size(226, 24);
			this.menuFileRename.Text = "Rename File";
			this.menuFileRename.Click += new System.EventHandler(this.menuFileRename_Click);
			// 
			// menuFileDelete
			// 
			this.menuFileDelete.Name = "menuFileDelete";
			this.menuFileDelete.Size = new System.Drawing.Size(226, 24);
			this.menuFileDelete.Text = "Delete File";
			this.menuFileDelete.Click += new System.EventHandler(this.menuFileDelete_Click);
			// 
			// menuFileCut
			// 
			this.menuFileCut.Name = "menuFileCut";
			this.menuFileCut.Size = new System.Drawing.Size(226, 24);
			this.menuFileCut.Text = "Cut";
			this.menuFileCut.Click += new System.EventHandler(this.menuFileCut_Click);
			// 
			// searchTextBox
			// 
			this.searchTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.searchTextBox.Enabled = false;
			this.searchTextBox.Location = new System.Drawing.Point(0, 4);
			this.searchTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.searchTextBox.Name = "searchTextBox";
			this.searchTextBox.Size = new System.Drawing.Size(259, 22);
			this.searchTextBox.TabIndex = 2;
			this.searchTextBox.TextChanged += new System.EventHandler(this.searchTextBox_TextChanged);
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.FillWeight = 155F;
			this.dataGridViewTextBoxColumn1.HeaderText = "File Name";
			this.dataGridViewTextBoxColumn1.MinimumWidth = 100;
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			this.dataGridViewTextBoxColumn1.Width = 120;
			// 
			// dataGridViewTextBoxColumn2
			// 
			textBoxColumn2CellStyle.Format = "g";
			textBoxColumn2CellStyle.NullValue = null;
			this.dataGridViewTextBoxColumn2.DefaultCellStyle = textBoxColumn2CellStyle;
			this.dataGridViewTextBoxColumn2.HeaderText = "Date Modified";
			this.dataGridViewTextBoxColumn2.MinimumWidth = 100;
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			this.dataGridViewTextBoxColumn2.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn3
			// 
			textBoxColumn3CellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			textBoxColumn3CellStyle.Format = "#,### KB";
			textBoxColumn3CellStyle.NullValue = null;
			this.dataGridViewTextBoxColumn3.DefaultCellStyle = textBoxColumn3CellStyle;
			this.dataGridViewTextBoxColumn3.HeaderText = "Size";
			this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			this.dataGridViewTextBoxColumn3.ReadOnly = true;
			this.dataGridViewTextBoxColumn3.Width = 76;
			// 
			// dataGridViewPercentageColumn1
			// 
			percentageColumn1CellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			percentageColumn1CellStyle.Format = "0%";
			percentageColumn1CellStyle.NullValue = null;
			this.dataGridViewPercentageColumn1.DefaultCellStyle = percentageColumn1CellStyle;
			this.dataGridViewPercentageColumn1.HeaderText = "Score";
			this.dataGridViewPercentageColumn1.Name = "dataGridViewPercentageColumn1";
			this.dataGridViewPercentageColumn1.ReadOnly = true;
			this.dataGridViewPercentageColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.dataGridViewPercentageColumn1.Width = 77;
			// 
			// menuFileMajorVersion
			// 
			this.menuFileMajorVersion.Name = "menuFileMajorVersion";
			this.menuFileMajorVersion.Size = new System.Drawing.Size(226, 24);
			this.menuFileMajorVersion.Text = "Copy to Major Version";
			this.menuFileMajorVersion.Click += new System.EventHandler(this.menuFileMajorVersion_Click);
			// 
			// SolviVoFileBrowser
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoSize = true;
			this.Controls.Add(this.splitCon);
			this.DoubleBuffered = true;
			this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.MinimumSize = new System.Drawing.Size(750, 375);
			this.Name = "SolviVoFileBrowser";
			this.Size = new System.Drawing.Size(750, 375);
			this.splitCon.Panel1.ResumeLayout(false);
			this.splitCon.Panel2.ResumeLayout(false);
			this.splitCon.Panel2.PerformLayout();
			this.splitCon.ResumeLayout(false);
			this.contextMenuStripFolder.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.filesListView)).EndInit();
			this.contextMenuStripFile.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
