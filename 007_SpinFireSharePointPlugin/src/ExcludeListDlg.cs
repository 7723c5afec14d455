/*
 * Shows the exclude list in a details list view and lets the user remove the selected entries or
 * all of them. SetProfile must be called before the dialog is shown, because it stores the three
 * shared lists and fills the view. The form keeps references to those lists, so a removal changes
 * the caller's exclude list directly. Each removal is confirmed by the user. The view is then
 * rebuilt from the list, all three lists are passed to SettingsProfileProcessor.StoreProfile, and
 * isChanged is set.
 */
namespace SpinFireSharePointPlugin {
    #region Using directives

    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    #endregion

    public class ExcludeListDlg : System.Windows.Forms.Form {
        #region Наследованные методы

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Кодированный дизайнер Windows Form

        private void InitializeComponent() {
            this.btnClose = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listView = new System.Windows.Forms.ListView();
            this.columnURL = new System.Windows.Forms.ColumnHeader();
            this.columnExcludeTime = new System.Windows.Forms.ColumnHeader();
            this.btnExcludeRemove = new System.Windows.Forms.Button();
            this.btnExcludeRemoveAll = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(651, 262);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 26);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.listView);
            this.groupBox1.Location = new System.Drawing.Point(6, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(639, 287);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // listView
            // 
            this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] 
            {
                this.columnURL,
                this.columnExcludeTime
            });
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView.HideSelection = false;
            this.listView.Location = new System.Drawing.Point(6, 11);
            this.listView.Name = "listView";
            this.listView.ShowGroups = false;
            this.listView.ShowItemToolTips = true;
            this.listView.Size = new System.Drawing.Size(627, 269);
            this.listView.TabIndex = 1;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView_ItemSelectionChanged);
            // 
            // columnURL
            // 
            this.columnURL.Text = "Exclude URL";
            this.columnURL.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnURL.Width = 500;
            // 
            // columnExcludeTime
            // 
            this.columnExcludeTime.Text = "Exclude Date";
            this.columnExcludeTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnExcludeTime.Width = 120;
            // 
            // btnExcludeRemove
            // 
            this.btnExcludeRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExcludeRemove.Location = new System.Drawing.Point(651, 12);
            this.btnExcludeRemove.Name = "btnExcludeRemove";
            this.btnExcludeRemove.Size = new System.Drawing.Size(75, 30);
            this.btnExcludeRemove.TabIndex = 5;
            this.btnExcludeRemove.Text = "Remove";
            this.btnExcludeRemove.UseVisualStyleBackColor = true;
            this.btnExcludeRemove.Click += new System.EventHandler(this.btnExcludeRemove_Click);
            // 
            // btnExcludeRemoveAll
            // 
            this.btnExcludeRemoveAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExcludeRemoveAll.Location = new System.Drawing.Point(651, 48);
            this.btnExcludeRemoveAll.Name = "btnExcludeRemoveAll";
            this.btnExcludeRemoveAll.Size = new System.Drawing.Size(75, 30);
            this.btnExcludeRemoveAll.TabIndex = 6;
            this.btnExcludeRemoveAll.Text = "Remove All";
            this.btnExcludeRemoveAll.UseVisualStyleBackColor = true;
            this.btnExcludeRemoveAll.Click += new System.EventHandler(this.btnExcludeClearAll_Click);
            // 
            // ExcludeListDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 294);
            this.Controls.Add(this.btnExcludeRemoveAll);
            this.Controls.Add(this.btnExcludeRemove);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnClose);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(750, 230);
            this.Name = "ExcludeListDlg";
            this.Text = "Manage Exclude List";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Кодированный дизайнер Windows Form

        #region Constructor, Destructor

        public ExcludeListDlg() {
            InitializeComponent();

            // Both remove buttons start disabled, and UpdateDialogControls enables them once the
            // list has rows or a selection.
            isChanged = false;
            // prepare image list for list view
            ImageList imgList = CreateListViewImageList();
            listView.LargeImageList = imgList;
            listView.SmallImageList = imgList;

            // prepare sorting
            listView.ListViewItemSorter = new ExcludeListViewItemComparer();

            // disable unnecessary controls
            btnExcludeRemove.Enabled = false;
            btnExcludeRemoveAll.Enabled = false;

            // Escape triggers Close, whose DialogResult is OK, so cancelling ends the dialog the
            // same way as closing it.
            CancelButton = btnClose;
        }

        #endregion Constructor, Destructor

        #region Public methods

        /// <summary>
        /// All three lists are kept even though only the exclude list is shown, because
        /// StoreProfile is always given the full set. Passing 0 selects the first row when the list
        /// is not empty.
        /// </summary>
        public void SetProfile(ref ArrayList serverSettingsList,
                               ref ArrayList fileFilterList,
                               ref ArrayList excludeLinkList) {
            m_arrServerSettings = serverSettingsList;
            m_arrFileFilter     = fileFilterList;
            m_arrExcludeList    = excludeLinkList;

            UpdateDialogControls(true, 0);
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// needClear rebuilds every row from m_arrExcludeList. A selectedIndex of -1 leaves the
        /// current selection alone, so listView_ItemSelectionChanged can call this just to refresh
        /// the button states.
        /// </summary>
        private void UpdateDialogControls(bool needClear, int selectedIndex) {
            if (needClear == true) {
                listView.Items.Clear();
                for (int i = 0; i < m_arrExcludeList.Count; ++i) {
                    ExcludeListSettings cur = (ExcludeListSettings) m_arrExcludeList[i];

                    ListViewItem item = new ListViewItem();
                    item.Text = cur.excludeURL;
                    // excludeType is used directly as an index into the image list from
                    // CreateListViewImageList, so the values 0 to 5 pick one of its six icons.
                    item.ImageIndex = cur.excludeType;
                    // The settings object is kept in Tag so removal can find it by reference, even
                    // when the sorter shows rows in a different order than the list holds them.
                    item.Tag = cur;
                    item.SubItems.Add(cur.excludeDate);

                    listView.Items.Add(item);
                }
            }

            if (selectedIndex != -1 && listView.Items.Count > 0) {
                listView.SelectedItems.Clear();
                // MultiSelect is off only while one row is selected in code and is then turned
                // back on, so the user can still pick several rows for Remove. Selecting here
                // raises ItemSelectionChanged, which re-enters this method with -1 and only
                // refreshes the buttons.
                listView.MultiSelect = false;
                listView.Items[selectedIndex].Selected = true;
                listView.FocusedItem = listView.Items[selectedIndex];
                listView.MultiSelect = true;
            }

            btnExcludeRemove.Enabled = listView.SelectedItems.Count > 0 ? true : false;
            btnExcludeRemoveAll.Enabled = listView.Items.Count > 0 ? true : false;
        }

        /// <summary>
        /// The order of the icons gives each excludeType value its image: 0 is parent_directory and
        /// 5 is file.
        /// </summary>
        protected ImageList CreateListViewImageList() {
            ImageList imgList = new ImageList();
            imgList.ColorDepth = ColorDepth.Depth32Bit;

            imgList.Images.Add(new Icon(this.GetType(), "resource.views.parent_directory.ico"));
            imgList.Images.Add(new Icon(this.GetType(), "resource.views.server_online.ico"));
            imgList.Images.Add(new Icon(this.GetType(), "resource.views.site.ico"));
            imgList.Images.Add(new Icon(this.GetType(), "resource.views.repository_close.ico"));
            imgList.Images.Add(new Icon(this.GetType(), "resource.views.folder_closed.ico"));
            imgList.Images.Add(new Icon(this.GetType(), "resource.views.file.ico"));

            return imgList;
        }

        private void btnExcludeRemove_Click(object sender, System.EventArgs e) {
            if (listView.SelectedItems.Count == 0) {
                return;
            }

            string strTitle = "Are you sure?";
            string strText = "Remove Selected URL from Exclude List";
            MessageBoxButtons btn = MessageBoxButtons.YesNo;
            MessageBoxIcon icon = MessageBoxIcon.Question;
            DialogResult danswer = MessageBox.Show(this, strText, strTitle, btn, icon);
            if (danswer == DialogResult.No) { // no button pressed
                return;
            }

            // Delete item in list box
            foreach (ListViewItem item in listView.SelectedItems) {
                // Every selected row is removed from the shared list, not just the focused one.
                ExcludeListSettings curExclListElem = (ExcludeListSettings) item.Tag;
                m_arrExcludeList.Remove(curExclListElem);
            }

            // вызвать обновление диалога
            UpdateDialogControls(true, -1);
            // теперь сразу сохраняем данные
            SettingsProfileProcessor.StoreProfile(m_arrServerSettings, m_arrFileFilter, m_arrExcludeList);
            isChanged = true;
        }

        private void btnExcludeClearAll_Click(object sender, System.EventArgs e) {
            string strTitle = "Are you sure?";
            string strText = "Remove All URL from Exclude List";
            MessageBoxButtons btn = MessageBoxButtons.YesNo;
            MessageBoxIcon icon = MessageBoxIcon.Question;
            DialogResult danswer = MessageBox.Show(this, strText, strTitle, btn, icon);
            if (danswer == DialogResult.No) { // no button pressed
                return;
            }

            // очистить всю базу
            m_arrExcludeList.Clear();
            // вызвать обновление диалога
            UpdateDialogControls(true, -1);
            // теперь сразу сохраняем данные
            SettingsProfileProcessor.StoreProfile(m_arrServerSettings, m_arrFileFilter, m_arrExcludeList);
            isChanged = true;
        }

        #endregion

        #region Private data

        private IContainer components;
        private Button btnClose;
        private GroupBox groupBox1;
        private Button btnExcludeRemove;
        private Button btnExcludeRemoveAll;
        private ListView listView;
        private ColumnHeader columnURL;
        private ColumnHeader columnExcludeTime;

        private ArrayList m_arrServerSettings;
        private ArrayList m_arrFileFilter;
        private ArrayList m_arrExcludeList;

        /// <summary>
        /// Public so the owner can tell, after the dialog closes, that entries were removed and
        /// stored.
        /// </summary>
        public bool isChanged;

        #endregion

        private void listView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e) {
            // update buttons state
            UpdateDialogControls(false, -1);
        }
    }
}
