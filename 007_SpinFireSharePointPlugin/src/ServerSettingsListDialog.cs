/*
 * Lists the configured SharePoint servers in a checked list box, shows the selected server's
 * details read-only, and lets the user add, edit or remove servers. SetProfile must be called
 * first, because it keeps references to the three shared lists and fills the box. The box's item
 * indices must stay equal to the m_arrServerSettings indices, since every handler looks up
 * settings by list box index. Add and Edit go through ProcessSettings, which edits a copy in
 * ServerSettingsDialog and checks the URL and the server connection before changing the list. The
 * lists are passed to SettingsProfileProcessor.StoreProfile when Close is clicked, and isChanged
 * tells the owner that the server set changed.
 */
namespace SpinFireSharePointPlugin {
    #region Using directives

    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;

    #endregion

    public class ServerSettingsListDialog : System.Windows.Forms.Form {
        #region Constructor, Destructor

        public ServerSettingsListDialog() {
            InitializeComponent();

            isChanged = false;
            // disable controls
            SetBtmStateDisable(true);
            // Escape runs the Close button's click, so the lists reach StoreProfile on that path
            // too.
            this.CancelButton = m_btnClose;
        }

        #endregion Constructor, Destructor

        #region Public methods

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
        /// Rebuilds the box when needClear is true and selects iSelIndexIfExist if it is in range.
        /// It then copies the selected server into the read-only fields, or clears them and
        /// disables the selection-dependent buttons. isInInitProcess stays raised for the whole run
        /// because SetItemChecked raises ItemCheck, and those calls must not count as user changes.
        /// </summary>
        private void UpdateDialogControls(bool needClear, int iSelIndexIfExist) {
            isInInitProcess = true;

            if (needClear == true) {
                m_chkListBox.Items.Clear();

                for (int i = 0; i < m_arrServerSettings.Count; ++i) {
                    SharePointServerSettings item = (SharePointServerSettings) m_arrServerSettings[i];
                    int newIndex = m_chkListBox.Items.Add(item.serverURL);
                    m_chkListBox.SetItemChecked(newIndex, item.isChecked);
                }
            }

            // Negative or out-of-range indices are ignored. For example, after the last server is
            // removed, 0 is not less than a Count of 0, so nothing is selected and the buttons
            // stay disabled.
            if (iSelIndexIfExist > -1 && m_chkListBox.Items.Count > iSelIndexIfExist) {
                m_chkListBox.SelectedIndex = iSelIndexIfExist;
            }

            if (m_chkListBox.SelectedIndex != -1) {
                SetBtmStateDisable(false);
                SharePointServerSettings selectedSettings =
                                                (SharePointServerSettings) m_arrServerSettings[m_chkListBox.SelectedIndex];
                FromStructToCtrl(selectedSettings);
            } else {
                SetBtmStateDisable(true);
                FromStructToCtrl(null);
            }

            isInInitProcess = false;
        }

        private void chkListBox_SelectedIndexChanged(object sender, System.EventArgs e) {
            UpdateDialogControls(false, -1);
        }

        /// <summary>
        /// The parameter is inverted, so true disables Edit, Remove and Hide. Add is not affected.
        /// </summary>
        private void SetBtmStateDisable(bool isDisable) {
            m_btnEditServerSettings.Enabled    = !isDisable;
            m_btnRemoveServerSettings.Enabled  = !isDisable;
            m_chkHidePassw.Enabled             = !isDisable;
        }

        /// <summary>
        /// ItemCheck fires before the box applies the new state, so e.NewValue rather than the
        /// current check is written to the server entry. The entry is updated even during a
        /// rebuild, where it simply receives the value it already holds.
        /// </summary>
        private void chkListBox_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e) {
            SharePointServerSettings item = (SharePointServerSettings) m_arrServerSettings[e.Index];

            if (e.NewValue == CheckState.Unchecked) {
                item.isChecked = false;
            } else {
                item.isChecked = true;
            }

            if (!isInInitProcess) {
                isChanged = true;
            }
        }

        /// <summary>
        /// The Hide choice is stored per server, so FromStructToCtrl restores it the next time that
        /// server is selected.
        /// </summary>
        private void chkHidePassw_CheckedChanged(object sender, System.EventArgs e) {
            m_edPassword.UseSystemPasswordChar = m_chkHidePassw.Checked;
            if (m_chkListBox.SelectedIndex != -1) {
                ((SharePointServerSettings) m_arrServerSettings[m_chkListBox.SelectedIndex]).isHidePassword =
                                                                                                            m_chkHidePassw.Checked;
            }
        }

        /// <summary>
        /// null clears every field and re-checks Hide. Otherwise each field is written only when it
        /// differs. Setting m_chkHidePassw.Checked raises chkHidePassw_CheckedChanged, which writes
        /// the same value back to the selected server.
        /// </summary>
        private void FromStructToCtrl(SharePointServerSettings selectedSettings) {
            if (selectedSettings == null) {
                m_edURL.Text           = "";
                m_edDomain.Text        = "";
                m_edUserName.Text      = "";
                m_edPassword.Text      = "";
                m_chkHidePassw.Checked = true;
                return;
            }

            if (m_edURL.Text != selectedSettings.serverURL) {
                m_edURL.Text = selectedSettings.serverURL;
            }

            if (m_edDomain.Text != selectedSettings.domain) {
                m_edDomain.Text = selectedSettings.domain;
            }

            if (m_edUserName.Text != selectedSettings.userName) {
                m_edUserName.Text = selectedSettings.userName;
            }

            if (m_edPassword.Text != selectedSettings.password) {
                m_edPassword.Text = selectedSettings.password;
            }

            if (m_chkHidePassw.Checked != selectedSettings.isHidePassword) {
                m_chkHidePassw.Checked = selectedSettings.isHidePassword;
            }
        }

        private void btnAddServer_Click(object sender, System.EventArgs e) {
            ProcessSettings(null, "Add Server Settings", OperationCode.NewSettings);
        }

        /// <summary>
        /// Chooses whether ProcessSettings appends the dialog result as a new server or copies it
        /// into the server being edited.
        /// </summary>
        private enum OperationCode {
            NewSettings, EditSettings
        };

        /// <summary>
        /// Edit is enabled only while an item is selected, which keeps SelectedIndex valid for this
        /// lookup.
        /// </summary>
        private void btnEditServer_Click(object sender, System.EventArgs e) {
            SharePointServerSettings selectedSettings =
                                            (SharePointServerSettings) m_arrServerSettings[m_chkListBox.SelectedIndex];
            ProcessSettings(selectedSettings, "Edit Server Settings", OperationCode.EditSettings);
        }

        /// <summary>
        /// Works on tmpSettingsObj, a separate object, so cancelling the dialog or failing a check
        /// leaves originalSettings and the list untouched.
        /// </summary>
        private void ProcessSettings(SharePointServerSettings originalSettings,
                                     string strCaption,
                                     OperationCode operCode) {
            // prepare local structure for dialog
            SharePointServerSettings tmpSettingsObj = new SharePointServerSettings();
            if (originalSettings == null) {
                tmpSettingsObj.Clear();
            } else {
                tmpSettingsObj.Set(originalSettings);
            }

            // display dialog
            ServerSettingsDialog dlg = new ServerSettingsDialog();
            dlg.SetSettings(tmpSettingsObj);
            dlg.Text = strCaption;

            DialogResult result = dlg.ShowDialog(this);

            // check dialog result
            if (result == DialogResult.OK) {
                dlg.GetSettings(tmpSettingsObj);

                // check  server url
                string strTitle, strText;
                MessageBoxButtons btn;
                MessageBoxIcon icon;
                if (Uri.IsWellFormedUriString(tmpSettingsObj.serverURL, UriKind.Absolute) == false) {
                    strTitle = "Fail add Server Settings";
                    if (String.IsNullOrEmpty(tmpSettingsObj.serverURL)) {
                        strText = "Server URL is empty";
                    } else {
                        strText = String.Format("Server URL is invalid\r\n\r\n{0}", tmpSettingsObj.serverURL);
                    }
                    btn   = MessageBoxButtons.OK;
                    icon  = MessageBoxIcon.Error;

                    MessageBox.Show(this, strText, strTitle, btn, icon);

                    return;
                }

                // check connection with server
                // if is check error then dialog was shown
                CheckServerDlg chkServDlg = new CheckServerDlg();
                chkServDlg.PrepareForCheckServer(tmpSettingsObj);
                chkServDlg.ShowDialog();
                // check. is error
                if (chkServDlg.ChkServIsFail == true) {
                    return;
                }

                // check if any server with the same URL already exist
                bool isSimilarExist = false;
                for (int i = 0; i < m_arrServerSettings.Count; ++i) {
                    SharePointServerSettings item = (SharePointServerSettings) m_arrServerSettings[i];
                    if (String.Equals(item.serverURL, tmpSettingsObj.serverURL, StringComparison.CurrentCultureIgnoreCase) ==
                        true) {
                        isSimilarExist = true;
                        break;
                    }
                }

                // operation depend on operationCode
                if (operCode == OperationCode.NewSettings) {
                    // Duplicates are rejected only when adding. The edit branch does not use
                    // isSimilarExist, since an unchanged URL would match the entry being edited.
                    if (isSimilarExist == false) {
                        // ArrayList.Add returns the new index, which is also the new row's index
                        // after the rebuild, so the added server ends up selected.
                        int iNewIndex = m_arrServerSettings.Add(tmpSettingsObj);
                        UpdateDialogControls(true, iNewIndex);
                    } else {
                        string buf = String.Format("Server URL already exist in list\r\n\r\n{0}", tmpSettingsObj.serverURL);
                        MessageBox.Show(this, buf, "Fail add Server Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                } else if (operCode == OperationCode.EditSettings) {
                    // always store new settings
                    originalSettings.Set(tmpSettingsObj);

                    // save original selected item
                    int iSelIndex = m_chkListBox.SelectedIndex;
                    // The edited entry keeps its position, so reselecting iSelIndex shows it again
                    // after the rebuild.
                    UpdateDialogControls(true, iSelIndex);
                }
                // Reached only after a successful add or edit, because every early return above
                // leaves isChanged as it was.
                isChanged = true;
            }
        }

        private void btnRemoveServer_Click(object sender, System.EventArgs e) {
            int iSelIndex = m_chkListBox.SelectedIndex;
            // No confirmation is asked, and Remove is enabled only while an item is selected.
            SharePointServerSettings removedSettings = (SharePointServerSettings) m_arrServerSettings[iSelIndex];

            if (removedSettings.isChecked == true) {
                isChanged = true;
            }

            m_arrServerSettings.RemoveAt(iSelIndex);
            // Selection moves to the previous row: removing index 2 selects 1, and removing index
            // 0 selects the row that moved up into 0. An emptied list selects nothing.
            UpdateDialogControls(true, iSelIndex > 0 ? iSelIndex - 1 : 0);
        }

        private void m_btnClose_Click(object sender, System.EventArgs e) {
            // Adds, edits, removals and check changes are not passed to StoreProfile anywhere else
            // in this dialog.
            SettingsProfileProcessor.StoreProfile(m_arrServerSettings, m_arrFileFilter, m_arrExcludeList);
        }

        #endregion

        #region Private data

        private ArrayList m_arrFileFilter;
        private ArrayList m_arrServerSettings;
        private ArrayList m_arrExcludeList;

        /// <summary>
        /// Public so the owner can see, after closing, that a server was added, edited or removed,
        /// or had its check state changed.
        /// </summary>
        public bool isChanged;
        /// <summary>
        /// True only while UpdateDialogControls runs, so chkListBox_ItemCheck can tell checks made
        /// in code from user clicks.
        /// </summary>
        private bool isInInitProcess;

        #endregion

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

        #region Metod

        /// <summary>
        /// ComponentResourceManager is used here only to load the form icon.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ServerSettingsListDialog));
            this.m_chkListBox = new System.Windows.Forms.CheckedListBox();
            this.m_btnAddServerSettings = new System.Windows.Forms.Button();
            this.m_btnRemoveServerSettings = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_edDomain = new System.Windows.Forms.TextBox();
            this.m_edURL = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.m_chkHidePassw = new System.Windows.Forms.CheckBox();
            this.m_edUserName = new System.Windows.Forms.TextBox();
            this.m_edPassword = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.m_btnClose = new System.Windows.Forms.Button();
            this.m_btnEditServerSettings = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_chkListBox
            // 
            this.m_chkListBox.ColumnWidth = 100;
            this.m_chkListBox.Location = new System.Drawing.Point(8, 18);
            this.m_chkListBox.Name = "m_chkListBox";
            this.m_chkListBox.Size = new System.Drawing.Size(452, 139);
            this.m_chkListBox.TabIndex = 1;
            this.m_chkListBox.ThreeDCheckBoxes = true;
            this.m_chkListBox.SelectedIndexChanged += new System.EventHandler(this.chkListBox_SelectedIndexChanged);
            this.m_chkListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkListBox_ItemCheck);
            // 
            // m_btnAddServerSettings
            // 
            this.m_btnAddServerSettings.Location = new System.Drawing.Point(408, 184);
            this.m_btnAddServerSettings.Name = "m_btnAddServerSettings";
            this.m_btnAddServerSettings.Size = new System.Drawing.Size(75, 26);
            this.m_btnAddServerSettings.TabIndex = 12;
            this.m_btnAddServerSettings.Text = "Add";
            this.m_btnAddServerSettings.UseVisualStyleBackColor = true;
            this.m_btnAddServerSettings.Click += new System.EventHandler(this.btnAddServer_Click);
            // 
            // m_btnRemoveServerSettings
            // 
            this.m_btnRemoveServerSettings.Location = new System.Drawing.Point(408, 236);
            this.m_btnRemoveServerSettings.Name = "m_btnRemoveServerSettings";
            this.m_btnRemoveServerSettings.Size = new System.Drawing.Size(75, 26);
            this.m_btnRemoveServerSettings.TabIndex = 14;
            this.m_btnRemoveServerSettings.Text = "Remove";
            this.m_btnRemoveServerSettings.UseVisualStyleBackColor = true;
            this.m_btnRemoveServerSettings.Click += new System.EventHandler(this.btnRemoveServer_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.m_edDomain);
            this.groupBox1.Controls.Add(this.m_edURL);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.m_chkHidePassw);
            this.groupBox1.Controls.Add(this.m_edUserName);
            this.groupBox1.Controls.Add(this.m_edPassword);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(12, 178);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(388, 139);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "SharePoint Server Preferences";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "URL";
            // 
            // m_edDomain
            // 
            this.m_edDomain.Location = new System.Drawing.Point(76, 53);
            this.m_edDomain.Name = "m_edDomain";
            this.m_edDomain.ReadOnly = true;
            this.m_edDomain.Size = new System.Drawing.Size(296, 20);
            this.m_edDomain.TabIndex = 6;
            // 
            // m_edURL
            // 
            this.m_edURL.Location = new System.Drawing.Point(46, 21);
            this.m_edURL.Name = "m_edURL";
            this.m_edURL.ReadOnly = true;
            this.m_edURL.Size = new System.Drawing.Size(326, 20);
            this.m_edURL.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Domain";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 82);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "User Name";
            // 
            // m_chkHidePassw
            // 
            this.m_chkHidePassw.AutoSize = true;
            this.m_chkHidePassw.Checked = true;
            this.m_chkHidePassw.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkHidePassw.Location = new System.Drawing.Point(324, 107);
            this.m_chkHidePassw.Name = "m_chkHidePassw";
            this.m_chkHidePassw.Size = new System.Drawing.Size(48, 17);
            this.m_chkHidePassw.TabIndex = 11;
            this.m_chkHidePassw.Text = "Hide";
            this.m_chkHidePassw.UseVisualStyleBackColor = true;
            this.m_chkHidePassw.CheckedChanged += new System.EventHandler(this.chkHidePassw_CheckedChanged);
            // 
            // m_edUserName
            // 
            this.m_edUserName.Location = new System.Drawing.Point(76, 79);
            this.m_edUserName.Name = "m_edUserName";
            this.m_edUserName.ReadOnly = true;
            this.m_edUserName.Size = new System.Drawing.Size(296, 20);
            this.m_edUserName.TabIndex = 8;
            // 
            // m_edPassword
            // 
            this.m_edPassword.Location = new System.Drawing.Point(76, 105);
            this.m_edPassword.Name = "m_edPassword";
            this.m_edPassword.ReadOnly = true;
            this.m_edPassword.Size = new System.Drawing.Size(236, 20);
            this.m_edPassword.TabIndex = 10;
            this.m_edPassword.UseSystemPasswordChar = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 108);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Password";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.m_chkListBox);
            this.groupBox2.Location = new System.Drawing.Point(12, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(468, 164);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "SharePoint Servers List";
            // 
            // m_btnClose
            // 
            this.m_btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnClose.Location = new System.Drawing.Point(408, 292);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(75, 26);
            this.m_btnClose.TabIndex = 15;
            this.m_btnClose.Text = "Close";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Click += new System.EventHandler(this.m_btnClose_Click);
            // 
            // m_btnEditServerSettings
            // 
            this.m_btnEditServerSettings.Location = new System.Drawing.Point(408, 210);
            this.m_btnEditServerSettings.Name = "m_btnEditServerSettings";
            this.m_btnEditServerSettings.Size = new System.Drawing.Size(75, 26);
            this.m_btnEditServerSettings.TabIndex = 13;
            this.m_btnEditServerSettings.Text = "Edit";
            this.m_btnEditServerSettings.UseVisualStyleBackColor = true;
            this.m_btnEditServerSettings.Click += new System.EventHandler(this.btnEditServer_Click);
            // 
            // ServerSettingsListDialog
            // 
            this.AcceptButton = this.m_btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_btnClose;
            this.ClientSize = new System.Drawing.Size(495, 330);
            this.Controls.Add(this.m_btnEditServerSettings);
            this.Controls.Add(this.m_btnClose);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.m_btnRemoveServerSettings);
            this.Controls.Add(this.m_btnAddServerSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ServerSettingsListDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SharePoint Servers Settings";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Metod

        private System.ComponentModel.IContainer   components;
        private System.Windows.Forms.CheckedListBox m_chkListBox;
        private System.Windows.Forms.Button         m_btnAddServerSettings;
        private System.Windows.Forms.Button         m_btnRemoveServerSettings;
        private System.Windows.Forms.GroupBox       groupBox1;
        private System.Windows.Forms.Label          label1;
        private System.Windows.Forms.TextBox        m_edDomain;
        private System.Windows.Forms.TextBox        m_edURL;
        private System.Windows.Forms.Label          label4;
        private System.Windows.Forms.Label          label2;
        private System.Windows.Forms.TextBox        m_edUserName;
        private System.Windows.Forms.TextBox        m_edPassword;
        private System.Windows.Forms.Label          label3;
        private System.Windows.Forms.GroupBox       groupBox2;
        private System.Windows.Forms.CheckBox       m_chkHidePassw;
        private System.Windows.Forms.Button         m_btnClose;
        private System.Windows.Forms.Button         m_btnEditServerSettings;
    }
}
