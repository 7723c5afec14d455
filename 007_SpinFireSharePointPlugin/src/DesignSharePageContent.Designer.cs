namespace SpinFireSharePointPlugin {
    using SF_MDoc;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Configuration.Install;
    using Pellenix.SpinFirePro;
    using System.Drawing;
    using Extensibility;
    using System.Security.Cryptography;
    using System.Windows.Forms;

    public partial class DesignSharePageContent : Form, ILogsEvents {
        public const string uploadDescr = "Please select source folder for upload it content to SharePoint server";
        public const string downloadDescr = "Please select destination folder for download folders/files from SharePoint server";
        private IContainer components;
        private TreeView m_InvisibleTree;
        private ImageList m_TreeImageList;
        private SplitContainer splitContainer2;
        public TreeView m_splitTree;
        private ListView m_splitList;
        private TreeView m_tempTree;
        private ColumnHeader columnName;
        private ColumnHeader columnType;
        private ColumnHeader columnSize;
        private ColumnHeader columnModifyTime;

        /// <summary>
        /// The components container owns the tree image list, so disposing it releases the images
        /// along with the form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            // A closed panel takes no more log events.
            if (disposing) {
                Communicate.Unadvise(this);
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DesignSharePageContent));
            this.m_InvisibleTree = new TreeView();
            this.m_TreeImageList = new ImageList(this.components);
            this.splitContainer2 = new SplitContainer();
            this.m_splitTree = new TreeView();
            this.m_splitList = new ListView();
            this.columnName = new ColumnHeader();
            this.columnType = new ColumnHeader();
            this.columnSize = new ColumnHeader();
            this.columnModifyTime = new ColumnHeader();
            this.m_tempTree = new TreeView();
            this.folderBrowserDlg = new FolderBrowserDialog();
            this.openFileDlg = new OpenFileDialog();
            this.saveFileDlg = new SaveFileDialog();
            this.searchTextBody = new TextBox();
            this.logsListView = new ListView();
            this.splitContainer1 = new SplitContainer();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            this.m_InvisibleTree.ImageIndex = 0;
            this.m_InvisibleTree.ImageList = this.m_TreeImageList;
            this.m_InvisibleTree.Location = new Point(501, 20);
            this.m_InvisibleTree.Name = "m_InvisibleTree";
            this.m_InvisibleTree.SelectedImageIndex = 0;
            this.m_InvisibleTree.ShowNodeToolTips = true;
            this.m_InvisibleTree.Size = new Size(102, 47);
            this.m_InvisibleTree.TabIndex = 0;
            this.m_InvisibleTree.AfterCollapse += new TreeViewEventHandler(this.InvisibleTree_AfterCollapse);
            this.m_InvisibleTree.BeforeExpand += new TreeViewCancelEventHandler(this.InvisibleTree_BeforeExpand);
            // No ImageListStreamer of the 11 images can be made under Mono: the images come from the
            // embedded icons, in the order of the key names below.
            this.AddTreeImages(this.m_TreeImageList);
            this.m_TreeImageList.TransparentColor = Color.Transparent;
            this.m_TreeImageList.Images.SetKeyName(0, "server_online.ico");
            this.m_TreeImageList.Images.SetKeyName(1, "server_offline.ico");
            this.m_TreeImageList.Images.SetKeyName(2, "site.ico");
            this.m_TreeImageList.Images.SetKeyName(3, "repository_close.ico");
            this.m_TreeImageList.Images.SetKeyName(4, "repository_open.ico");
            this.m_TreeImageList.Images.SetKeyName(5, "folder_closed.ico");
            this.m_TreeImageList.Images.SetKeyName(6, "folder_opened.ico");
            this.m_TreeImageList.Images.SetKeyName(7, "file.ico");
            this.m_TreeImageList.Images.SetKeyName(8, "file_checked.ico");
            this.m_TreeImageList.Images.SetKeyName(9, "file_locked.ico");
            this.m_TreeImageList.Images.SetKeyName(10, "parent_directory.ico");
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.m_splitTree);
            this.splitContainer2.Panel2.Controls.Add(this.m_splitList);
            this.splitContainer2.Size = new Size(482, 364);
            this.splitContainer2.SplitterDistance = 147;
            this.splitContainer2.TabIndex = 11;
            this.m_splitTree.Dock = DockStyle.Fill;
            this.m_splitTree.FullRowSelect = true;
            this.m_splitTree.HideSelection = false;
            this.m_splitTree.LabelEdit = true;
            this.m_splitTree.Location = new Point(0, 0);
            this.m_splitTree.Name = "m_splitTree";
            this.m_splitTree.Size = new Size(147, 364);
            this.m_splitTree.Sorted = true;
            this.m_splitTree.TabIndex = 0;
            this.m_splitTree.AfterCollapse += new TreeViewEventHandler(this.splitTree_AfterCollapse);
            this.m_splitTree.AfterLabelEdit += new NodeLabelEditEventHandler(this.splitTree_AfterLabelEdit);
            this.m_splitTree.BeforeExpand += new TreeViewCancelEventHandler(this.splitTree_BeforeExpand);
            this.m_splitTree.AfterSelect += new TreeViewEventHandler(this.splitTree_AfterSelect);
            this.m_splitTree.KeyPress += new KeyPressEventHandler(this.splitTree_KeyPressed);
            this.m_splitTree.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.splitTree_NodeMouseClick);
            this.m_splitTree.BeforeLabelEdit += new NodeLabelEditEventHandler(this.splitTree_BeforeLabelEdit);
            this.m_splitList.Columns.AddRange(new ColumnHeader[] { this.columnName, this.columnType, this.columnSize, this.columnModifyTime });
            this.m_splitList.Dock = DockStyle.Fill;
            this.m_splitList.FullRowSelect = true;
            this.m_splitList.GridLines = true;
            this.m_splitList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.m_splitList.HideSelection = false;
            this.m_splitList.LabelEdit = true;
            this.m_splitList.Location = new Point(0, 0);
            this.m_splitList.Name = "m_splitList";
            this.m_splitList.ShowGroups = false;
            this.m_splitList.ShowItemToolTips = true;
            this.m_splitList.Size = new Size(331, 364);
            this.m_splitList.TabIndex = 0;
            this.m_splitList.UseCompatibleStateImageBehavior = false;
            this.m_splitList.View = View.Details;
            this.m_splitList.AfterLabelEdit += new LabelEditEventHandler(this.splitList_AfterLabelEdit);
            this.m_splitList.DoubleClick += new EventHandler(this.m_splitList_DoubleClick);
            this.m_splitList.MouseDown += new MouseEventHandler(this.OnEventListView_MouseDown);
            this.m_splitList.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.m_splitListSelChange);
            this.m_splitList.KeyPress += new KeyPressEventHandler(this.listView_KeyPressed);
            this.m_splitList.BeforeLabelEdit += new LabelEditEventHandler(this.splitList_BeforeLabelEdit);
            this.columnName.Text = "Name";
            this.columnName.Width = 260;
            this.columnType.Text = "Type";
            this.columnType.Width = 100;
            this.columnSize.Text = "Size";
            this.columnSize.TextAlign = HorizontalAlignment.Right;
            this.columnSize.Width = 100;
            this.columnModifyTime.Text = "Modify";
            this.columnModifyTime.TextAlign = HorizontalAlignment.Right;
            this.columnModifyTime.Width = 120;
            this.m_tempTree.ImageIndex = 0;
            this.m_tempTree.ImageList = this.m_TreeImageList;
            this.m_tempTree.Location = new Point(501, 73);
            this.m_tempTree.Name = "m_tempTree";
            this.m_tempTree.SelectedImageIndex = 0;
            this.m_tempTree.ShowNodeToolTips = true;
            this.m_tempTree.Size = new Size(102, 50);
            this.m_tempTree.TabIndex = 13;
            this.m_tempTree.BeforeExpand += new TreeViewCancelEventHandler(this.tempTree_BeforeExpand);
            this.folderBrowserDlg.Description = "operation description";
            this.openFileDlg.Multiselect = true;
            this.openFileDlg.RestoreDirectory = true;
            this.openFileDlg.ShowReadOnly = true;
            this.openFileDlg.SupportMultiDottedExtensions = true;
            this.saveFileDlg.RestoreDirectory = true;
            this.saveFileDlg.SupportMultiDottedExtensions = true;
            this.searchTextBody.Location = new Point(224, 20);
            this.searchTextBody.Name = "searchTextBody";
            this.searchTextBody.Size = new Size(266, 20);
            this.searchTextBody.TabIndex = 17;
            this.searchTextBody.TextChanged += new EventHandler(this.searchTextBody_TextChanged);
            this.searchTextBody.Leave += new EventHandler(this.searchTextBody_Leave);
            this.searchTextBody.KeyPress += new KeyPressEventHandler(this.searchTextBody_KeyPressed);
            this.logsListView.AutoArrange = false;
            this.logsListView.Dock = DockStyle.Fill;
            this.logsListView.FullRowSelect = true;
            this.logsListView.GridLines = true;
            this.logsListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.logsListView.Location = new Point(0, 0);
            this.logsListView.MultiSelect = false;
            this.logsListView.Name = "logsListView";
            this.logsListView.ShowGroups = false;
            this.logsListView.ShowItemToolTips = true;
            this.logsListView.Size = new Size(482, 25);
            this.logsListView.TabIndex = 18;
            this.logsListView.UseCompatibleStateImageBehavior = false;
            this.logsListView.View = View.Details;
            this.splitContainer1.Location = new Point(13, 46);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.logsListView);
            this.splitContainer1.Size = new Size(482, 393);
            this.splitContainer1.SplitterDistance = 364;
            this.splitContainer1.TabIndex = 295;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0xdb, 0xdb, 0xe7);
            this.ClientSize = new Size(601, 413);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.searchTextBody);
            this.Controls.Add(this.m_tempTree);
            this.Controls.Add(this.m_InvisibleTree);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "DesignSharePageContent";
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
        /// <summary>
        /// The spinfire application is stored before anything else runs. InitializeComponent must
        /// run before any member that touches the controls it creates.
        /// </summary>
        public DesignSharePageContent(Pellenix.SpinFirePro.Application spinfireApplication) {
            this.spinfireProApp = spinfireApplication;
            this.InitializeComponent();
            this.isFileModified = false;
            this.openWorkspace = null;
            this.SharePoint_CreateAppToolBarAndMenuItems();
            // The split tree and list get a separate image list here. Only the two helper trees
            // keep m_TreeImageList from InitializeComponent.
            ImageList splitListAndTreeImageList = this.CreateSplitListAndTreeImageList();
            this.m_splitTree.ImageList = splitListAndTreeImageList;
            this.m_splitList.LargeImageList = splitListAndTreeImageList;
            this.m_splitList.SmallImageList = splitListAndTreeImageList;
            // The lists are allocated first, so LoadProfile receives non-null lists by ref.
            this.m_arrServerSettings = new ArrayList();
            this.m_arrFilterSettings = new ArrayList();
            this.m_arrExcludeList = new ArrayList();
            SettingsProfileProcessor.LoadProfile(ref this.m_arrServerSettings, ref this.m_arrFilterSettings, ref this.m_arrExcludeList);
            this.CreateToolbarComponent();
            this.EventsSign();
            // The two helper trees are sized to zero. They stay in the form's controls but take no
            // screen space.
            this.m_InvisibleTree.SetBounds(0, 0, 0, 0);
            this.m_tempTree.SetBounds(0, 0, 0, 0);
            this.m_InvisibleTree.Sort();
            this.m_splitTree.Sort();
            this.m_tempTree.Sort();
            // Sorting of list items is delegated to ListViewItemComparer rather than the default
            // text order.
            this.m_splitList.ListViewItemSorter = new ListViewItemComparer();
            this.myRenameTimer = new Timer();
            this.myRenameTimer.Tick += new EventHandler(this.RenameTimerEventProcessor);
            this.myRefreshTimer = new Timer();
            this.myRefreshTimer.Tick += new EventHandler(this.RefreshTimerEventProcessor);
            this.iCursorDeepCount = 0L;
            // Expand processing starts enabled, so the first BeforeExpand events are handled
            // normally.
            this.bEnableExpandProcessing = true;
            this.SignToAppEvents();
            ImageList list = this.CreateLogImageList();
            this.logsListView.SmallImageList = list;
            this.logsListView.LargeImageList = list;
            this.CreateLogHeaders();
        }
        
        public void CalibrateSplitter() {
            this.splitContainer2.SplitterDistance = 220;
            // The lower pane gets the client height minus 33 and 90. For example, a height
            // of 600 puts the splitter at 477.
            this.splitContainer1.SplitterDistance = (this.ClientRectangle.Height - 33) - 90;
            this.ResizeCtrls();
            // Column 4 is "Extended Info" from CreateLogHeaders. The count check avoids an
            // out-of-range index if the headers are not there yet.
            if (this.logsListView.Columns.Count > 4) {
                this.logsListView.AutoResizeColumn(4, ColumnHeaderAutoResizeStyle.HeaderSize);
            }
        }
        
        protected void CreateLogHeaders() {
            this.logsListView.Columns.Insert(0, "", 24, HorizontalAlignment.Center);
            this.logsListView.Columns.Insert(1, "Event Time", 140, HorizontalAlignment.Left);
            this.logsListView.Columns.Insert(2, "Event Body", 130, HorizontalAlignment.Left);
            this.logsListView.Columns.Insert(3, "Event URL", 220, HorizontalAlignment.Left);
            this.logsListView.Columns.Insert(4, "Extended Info", 400, HorizontalAlignment.Left);
        }
        
        /// <summary>
        /// The add order fixes the image indexes: fail is 0 and success is 1.
        /// NextEventLogProcessing relies on these two indexes.
        /// </summary>
        protected ImageList CreateLogImageList() {
            ImageList list = new ImageList();
            list.ColorDepth = ColorDepth.Depth32Bit;
            list.Images.Add(new Icon(this.GetType(), "resource.event_log.fail.ico"));
            list.Images.Add(new Icon(this.GetType(), "resource.event_log.success.ico"));
            return list;
        }
        
        /// <summary>
        /// Control.Invoke runs the processing on the thread that owns the form and blocks the
        /// caller until it finishes. Events reported from worker threads therefore touch the list
        /// view only on the UI thread.
        /// </summary>
        public void NextEventLog(communicateEventType eventType, DateTime eventTime, string eventBody, string eventURL, string extInfo) {
            this.Invoke(new EngineLogEventHandler(this.NextEventLogProcessing), new object[] { eventType, eventTime, eventBody, eventURL, extInfo });

        }

        /// <summary>
        /// Newest event goes in at index 0. Image index 0 is the fail icon and 1 the success icon,
        /// matching the order in CreateLogImageList.
        /// </summary>
        private void NextEventLogProcessing(communicateEventType eventType, DateTime eventTime, string eventBody, string eventURL, string extInfo) {
            this.logsListView.Items.Insert(0, "", (eventType == communicateEventType.error) ? 0 : 1);
            this.logsListView.Items[0].SubItems.Add(eventTime.ToString());
            this.logsListView.Items[0].SubItems.Add(eventBody);
            this.logsListView.Items[0].SubItems.Add(eventURL);
            this.logsListView.Items[0].SubItems.Add(extInfo);
            // Caps the log at 1024 rows. Each call inserts exactly one row, so dropping
            // the single oldest row keeps the count at no more than 1024.
            if (this.logsListView.Items.Count > 1024) {
                this.logsListView.Items.RemoveAt(this.logsListView.Items.Count - 1);
            }
            // A failure replaces any current selection with the new top row, so the error is
            // highlighted and focused without the user scrolling to it.
            if (eventType == communicateEventType.error) {
                this.logsListView.SelectedItems.Clear();
                this.logsListView.Items[0].Selected = true;
                this.logsListView.FocusedItem = this.logsListView.Items[0];
            }
        }

        private void SharePoint_UpdateAppToolBarAndMenuItems() {
            int errorCode;
            if (this.openWorkspace != null) {
                // Only the first entry of openWorkspace is used for all server calls. Status
                // strings are compared exactly and case-sensitively.
                string checkOutStatus = Communicate.PellenixFile_GetCheckOutStatus(this.openWorkspace[0].relativePathWithoutRepository, this.openWorkspace[0].accessSettings, out errorCode);
                // "Error" hides the whole command set, the same as having no open document.
                if (checkOutStatus == "Error") {
                    this.toolbarSharepointBtn.Visible = false;
                    this.toolbarSharepointBtnCheckout.Visible = false;
                    this.toolbarSharepointBtnCheckin.Visible = false;
                    this.toolbarSharepointBtnUndoCheckout.Visible = false;
                    this.toolbarSharepointBtnStoreDocument.Visible = false;
                    this.toolbarSharepointBtnProperties.Visible = false;
                    this.menuSharepointItem.Visible = false;
                    this.menuSharepointItemCheckout.Visible = false;
                    this.menuSharepointItemCheckin.Visible = false;
                    this.menuSharepointItemUndoCheckout.Visible = false;
                    this.menuSharepointItemStoreDocument.Visible = false;
                    this.menuSharepointItemProperties.Visible = false;
                } else if (checkOutStatus == "None") {
                    this.toolbarSharepointBtn.Visible = true;
                    this.toolbarSharepointBtnCheckout.Visible = true;
                    this.toolbarSharepointBtnCheckin.Visible = false;
                    this.toolbarSharepointBtnUndoCheckout.Visible = false;
                    this.toolbarSharepointBtnStoreDocument.Visible = true;
                    this.toolbarSharepointBtnProperties.Visible = true;
                    this.menuSharepointItem.Visible = true;
                    this.menuSharepointItemCheckout.Visible = true;
                    this.menuSharepointItemCheckin.Visible = false;
                    this.menuSharepointItemUndoCheckout.Visible = false;
                    this.menuSharepointItemStoreDocument.Visible = true;
                    this.menuSharepointItemProperties.Visible = true;
                } else if (checkOutStatus == "CurrentUser") {
                    this.toolbarSharepointBtn.Visible = true;
                    this.toolbarSharepointBtnCheckout.Visible = false;
                    this.toolbarSharepointBtnCheckin.Visible = true;
                    this.toolbarSharepointBtnUndoCheckout.Visible = true;
                    this.toolbarSharepointBtnStoreDocument.Visible = true;
                    this.toolbarSharepointBtnProperties.Visible = true;
                    this.menuSharepointItem.Visible = true;
                    this.menuSharepointItemCheckout.Visible = false;
                    this.menuSharepointItemCheckin.Visible = true;
                    this.menuSharepointItemUndoCheckout.Visible = true;
                    this.menuSharepointItemStoreDocument.Visible = true;
                    this.menuSharepointItemProperties.Visible = true;
                } else {
                    this.toolbarSharepointBtn.Visible = true;
                    this.toolbarSharepointBtnCheckout.Visible = false;
                    this.toolbarSharepointBtnCheckin.Visible = false;
                    this.toolbarSharepointBtnUndoCheckout.Visible = false;
                    this.toolbarSharepointBtnStoreDocument.Visible = false;
                    this.toolbarSharepointBtnProperties.Visible = true;
                    this.menuSharepointItem.Visible = true;
                    this.menuSharepointItemCheckout.Visible = false;
                    this.menuSharepointItemCheckin.Visible = false;
                    this.menuSharepointItemUndoCheckout.Visible = false;
                    this.menuSharepointItemStoreDocument.Visible = false;
                    this.menuSharepointItemProperties.Visible = true;
                }
            } else {
                this.toolbarSharepointBtn.Visible = false;
                this.toolbarSharepointBtnCheckout.Visible = false;
                this.toolbarSharepointBtnCheckin.Visible = false;
                this.toolbarSharepointBtnUndoCheckout.Visible = false;
                this.toolbarSharepointBtnStoreDocument.Visible = false;
                this.toolbarSharepointBtnProperties.Visible = false;
                this.menuSharepointItem.Visible = false;
                this.menuSharepointItemCheckout.Visible = false;
                this.menuSharepointItemCheckin.Visible = false;
                this.menuSharepointItemUndoCheckout.Visible = false;
                this.menuSharepointItemStoreDocument.Visible = false;
                this.menuSharepointItemProperties.Visible = false;
            }
        }

        /// <summary>
        /// A toolbar button and its matching menu item share one handler. An id that matches
        /// neither is ignored.
        /// </summary>
        private void SFPro_CommandBarExecute(int id) {
            if ((this.toolbarSharepointBtnCheckout.ID == id) || (this.menuSharepointItemCheckout.ID == id)) {
                this.CheckOutSharepointFiles();
            } else if ((this.toolbarSharepointBtnCheckin.ID == id) || (this.menuSharepointItemCheckin.ID == id)) {
                this.CheckInSharepointFiles();
            } else if ((this.toolbarSharepointBtnUndoCheckout.ID == id) || (this.menuSharepointItemUndoCheckout.ID == id)) {
                this.UndoCheckOutSharepointFiles();
            } else if ((this.toolbarSharepointBtnStoreDocument.ID == id) || (this.menuSharepointItemStoreDocument.ID == id)) {
                this.StoreBackSharepointFiles();
            } else if ((this.toolbarSharepointBtnProperties.ID == id) || (this.menuSharepointItemProperties.ID == id)) {
                this.PropertiesSharepointFiles();
            } 
        }

        private void CheckOutSharepointFiles() {
            if (this.openWorkspace != null) {
                this.MakeWaitCursor();
                int errorCode;
                Communicate.PellenixFile_CheckOut(this.openWorkspace[0].relativePathWithoutRepository, this.openWorkspace[0].accessSettings, out errorCode);
                // Requires a selected node in m_splitTree whose Tag holds a TreeNode. Otherwise
                // the cast or the member access throws before the cursor is restored.
                this.RefreshVisibleNode_InvisibleNodeParam((TreeNode) this.m_splitTree.SelectedNode.Tag);
                this.RestoreDefaultCursor();
            }
        }

        private void CheckInSharepointFiles() {
            if (this.openWorkspace != null) {
                // Pending changes are written first: a save when the viewer reports changes,
                // otherwise a store back when isFileModified is set. This happens before the
                // comment dialog, so cancelling it still leaves the saved content in place.
                if (((ISFMDocComponent) this.spinfireProApp.Components.get_item(eCmpType.SFREADER_MODEL)).GetHasChanged()) {
                    this.spinfireProApp.Workspace.Save(eSaveFlag.eModelOnly);
                } else if (this.isFileModified) {
                    this.StoreBackSharepointFiles();
                }
                CheckinCommentDialog dialog = new CheckinCommentDialog();
                dialog.PrepareForShow("CheckIn Comment", "Input Your Comments Here", false);
                DialogResult result = dialog.ShowDialog(this);
                // Only Cancel aborts the check-in. Any other dialog result sends the comment,
                // which may be empty.
                if (result != DialogResult.Cancel) {
                    string commentTextBody = dialog.CommentTextBody;
                    this.MakeWaitCursor();
                    int errorCode;
                    Communicate.PellenixFile_CheckIn(this.openWorkspace[0].relativePathWithoutRepository, commentTextBody, this.openWorkspace[0].accessSettings, out errorCode);
                    this.RefreshVisibleNode_InvisibleNodeParam((TreeNode) this.m_splitTree.SelectedNode.Tag);
                    this.RestoreDefaultCursor();
                }
            }
        }

        private void UndoCheckOutSharepointFiles() {
            if (this.openWorkspace != null) {
                this.MakeWaitCursor();
                int errorCode;
                // Undo check-out addresses the document by sourceURL, unlike check-out and
                // check-in, which use relativePathWithoutRepository.
                Communicate.SPUndoCheckOut(this.openWorkspace[0].sourceURL, this.openWorkspace[0].accessSettings, out errorCode);
                this.RefreshVisibleNode_InvisibleNodeParam((TreeNode) this.m_splitTree.SelectedNode.Tag);
                this.RestoreDefaultCursor();
            }
        }

        private bool isFileModified;
        private DownloadStruct[] openWorkspace;
        private FolderBrowserDialog folderBrowserDlg;
        private OpenFileDialog openFileDlg;
        private SaveFileDialog saveFileDlg;
        private TreeNode m_lastInvTreeNodeClicked;
        private Timer myRefreshTimer;
        private Timer myRenameTimer;
        private TextBox searchTextBody;
        public ListView logsListView;
        private SplitContainer splitContainer1;
        private SFCommandBarPopup toolbarSharepointBtn;
        private SFCommandBarButton toolbarSharepointBtnCheckout;
        private SFCommandBarButton toolbarSharepointBtnCheckin;
        private SFCommandBarButton toolbarSharepointBtnUndoCheckout;
        private SFCommandBarButton toolbarSharepointBtnStoreDocument;
        private SFCommandBarButton toolbarSharepointBtnProperties;
        private SFCommandBarPopup menuSharepointItem;
        private SFCommandBarButton menuSharepointItemCheckout;
        private SFCommandBarButton menuSharepointItemCheckin;
        private SFCommandBarButton menuSharepointItemUndoCheckout;
        private SFCommandBarButton menuSharepointItemStoreDocument;
        private SFCommandBarButton menuSharepointItemProperties;
        private ArrayList m_arrServerSettings;
        private ArrayList m_arrFilterSettings;
        private ArrayList m_arrExcludeList;
        private long iCursorDeepCount;
        private bool bEnableExpandProcessing;
        private Pellenix.SpinFirePro.Application spinfireProApp;
        private ToolBar contextToolbar;
        private int manageLastAction;
        private int organizeLastAction;
        private int helpLastAction;
        private ContextMenu manageContextMenu;
        private ToolBarButton btnFilter;
        private bool isSearchMode;
    }
}
