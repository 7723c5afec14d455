using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Pellenix.SF.Utils.Extensions;
using AboutDlg = Pellenix.SpinFire.BillOfMaterial.AboutDlg;

namespace SpinFireSharePointPlugin
{
    public partial class DesignSharePageContent : Form, ILogsEvents
    {
        #region Manage

        /// <summary>
        /// The server list works on the panel's own lists and stores the profile on Close; the
        /// tree is built again when a server was added, edited, removed or (un)ticked.
        /// </summary>
        private void ToolBarMenu_Manage_ManageConnections(object sender, EventArgs e)
        {
            manageLastAction = (int)ToolBarMenuOperationID.ManageManageConnectionId;
            UpdateButton(ToolBarButtonId.ManageId, "Manage SharePoint connections", ToolBarImageId.ManageConnectionImageId, true);

            ServerSettingsListDialog serverListDlg = new ServerSettingsListDialog();
            serverListDlg.SetProfile(ref m_arrServerSettings, ref m_arrFilterSettings, ref m_arrExcludeList);
            serverListDlg.ShowDialog(this);
            if (serverListDlg.isChanged)
            {
                GeneralRefreshTree();
            }
        }

        /// <summary>
        /// The dialog stores each removal at once; the tree is built again when something was
        /// removed, so that the items come back.
        /// </summary>
        private void ToolBarMenu_Manage_ManageExcludeList(object sender, EventArgs e)
        {
            manageLastAction = (int)ToolBarMenuOperationID.ManageManageExcludeListId;
            UpdateButton(ToolBarButtonId.ManageId, "Manage Exclude list", ToolBarImageId.ManageExcludeListImageId, true);

            ExcludeListDlg excludeListDlg = new ExcludeListDlg();
            excludeListDlg.SetProfile(ref m_arrServerSettings, ref m_arrFilterSettings, ref m_arrExcludeList);
            excludeListDlg.ShowDialog(this);
            if (excludeListDlg.isChanged)
            {
                GeneralRefreshTree();
            }
        }

        /// <summary>
        /// The Manage menu's items after the first two follow the tree selection each time it
        /// opens: exclude the selected server, site, library or folder, and clean the list.
        /// </summary>
        private void ManageContextMenu_Popup(object sender, EventArgs e)
        {
            while (manageContextMenu.MenuItems.Count > 2)
            {
                manageContextMenu.MenuItems.RemoveAt(2);
            }
            manageContextMenu.MenuItems.Add("-");

            TreeNode selectedNode = m_splitTree.SelectedNode;
            if (selectedNode != null)
            {
                TreeItemId itemId = ((CommonDefine.InvisibleTreeItemDataStruct)((TreeNode)selectedNode.Tag).Tag).itemDataID;
                manageContextMenu.MenuItems.Add(new IconMenuItem(GetExcludeText(itemId),
                                                                 new Icon(this.GetType(), "resource.toolbar." + excludeIconNames[(int)itemId - 1] + ".ico"),
                                                                 new System.EventHandler(this.ToolBarMenu_Manage_Exclude)));
            }

            MenuItem MenuItem_Manage_CleanExcludeList = new IconMenuItem("Clean Exclude list",
                                                                         new Icon(this.GetType(), "resource.toolbar.clean.ico"),
                                                                         new System.EventHandler(this.ToolBarMenu_Manage_CleanExcludeList));
            MenuItem_Manage_CleanExcludeList.Enabled = m_arrExcludeList.Count > 0;
            manageContextMenu.MenuItems.Add(MenuItem_Manage_CleanExcludeList);
        }

        // Exclude icons by TreeItemId, server first (ToolBarImageId.ExcludeServerImageId on).
        private static readonly string[] excludeIconNames = { "exclude_connection", "exclude_site", "exclude_library", "exclude_folder" };

        private static string GetExcludeText(TreeItemId itemId)
        {
            switch (itemId)
            {
                case TreeItemId.ServerId: return "Exclude Server";
                case TreeItemId.SiteId: return "Exclude Site";
                case TreeItemId.RepositoryId: return "Exclude Library";
                default: return "Exclude Folder";
            }
        }

        /// <summary>
        /// Puts the tree's selected item on the exclude list (stored at once). A server leaves when
        /// the tree is built again; anything else when its parent, now selected, is loaded again.
        /// </summary>
        private void ToolBarMenu_Manage_Exclude(object sender, EventArgs e)
        {
            TreeNode selectedNode = m_splitTree.SelectedNode;
            if (selectedNode == null)
            {
                return;
            }
            CommonDefine.InvisibleTreeItemDataStruct itemData = (CommonDefine.InvisibleTreeItemDataStruct)((TreeNode)selectedNode.Tag).Tag;

            manageLastAction = (int)ToolBarMenuOperationID.ManageExcludeId;
            UpdateButton(ToolBarButtonId.ManageId, GetExcludeText(itemData.itemDataID),
                         ToolBarImageId.ExcludeServerImageId + ((int)itemData.itemDataID - 1), true);

            addUrlToExcludeList((int)itemData.itemDataID, itemData.elementData.fullURL);
            if (selectedNode.Parent == null)
            {
                GeneralRefreshTree();
            }
            else
            {
                m_splitTree.SelectedNode = selectedNode.Parent;
            }
        }

        private void ToolBarMenu_Manage_CleanExcludeList(object sender, EventArgs e)
        {
            clearExcludeList();
            GeneralRefreshTree();
        }

        #endregion

        #region View filter

        /// <summary>
        /// The view filter: a drop-down of one checkable item per filter entry, in the order of
        /// m_arrFilterSettings (GetFilterSettings reads them by index).
        /// </summary>
        private ToolBarButton CreateFilterButton()
        {
            ContextMenu filterContextMenu = new ContextMenu();
            foreach (SharePointFileFilterSettings filterSettings in m_arrFilterSettings)
            {
                MenuItem MenuItem_Filter = new MenuItem(filterSettings.originalFilter, new System.EventHandler(this.ToolBarMenu_Filter_Click));
                MenuItem_Filter.Checked = filterSettings.isChecked;
                filterContextMenu.MenuItems.Add(MenuItem_Filter);
            }
            btnFilter = new ToolBarButton();
            btnFilter.Text = " ";
            btnFilter.Style = ToolBarButtonStyle.DropDownButton;
            btnFilter.ToolTipText = "View Filter";
            btnFilter.ImageIndex = (int)ToolBarImageId.FilterImageId;
            btnFilter.DropDownMenu = filterContextMenu;
            return btnFilter;
        }

        private void ToolBarMenu_Filter_Click(object sender, EventArgs e)
        {
            MenuItem MenuItem_Filter = (MenuItem)sender;
            MenuItem_Filter.Checked = !MenuItem_Filter.Checked;
            GetFilterSettings();
        }

        #endregion

        #region Organize

        /// <summary>
        /// Selects every row of the list but "..", which stands for the parent.
        /// </summary>
        private void ToolBarMenu_Organize_SelectAll(object sender, EventArgs e)
        {
            organizeLastAction = (int)ToolBarMenuOperationID.OrganizeSelectAllId;
            UpdateButton(ToolBarButtonId.OrganizeId, "Select all", ToolBarImageId.OrganizeImageId, true);

            foreach (ListViewItem item in m_splitList.Items)
            {
                item.Selected = (item.Text != "..");
            }
            m_splitList.Focus();
        }

        /// <summary>
        /// Shows the empty search box; typing selects the rows whose names hold the text.
        /// </summary>
        private void ToolBarMenu_Organize_Search(object sender, EventArgs e)
        {
            organizeLastAction = (int)ToolBarMenuOperationID.OrganizeSearchId;
            UpdateButton(ToolBarButtonId.OrganizeId, "Search", ToolBarImageId.SearchImageId, true);

            searchTextBody.Text = "";
            ShowSearchCtrls(true);
            searchTextBody.Focus();
        }

        private void ToolBarMenu_Organize_ShowHideLogs(object sender, EventArgs e)
        {
            organizeLastAction = (int)ToolBarMenuOperationID.OrganizeShowHideLogId;
            UpdateButton(ToolBarButtonId.OrganizeId, "Communicate Logs", ToolBarImageId.ShowHideLogsId, true);

            splitContainer1.Panel2Collapsed = !splitContainer1.Panel2Collapsed;
        }

        #endregion

        #region Help

        private void ToolBarMenu_Help_Help(object sender, EventArgs e)
        {
            helpLastAction = (int)ToolBarMenuOperationID.HelpHelpId;
            UpdateButton(ToolBarButtonId.HelpId, "Help", ToolBarImageId.HelpImageId, true);

            string helpPath = StartupPath.CombineWithModulePath("DesignShare.chm");
            if (File.Exists(helpPath))
            {
                Help.ShowHelp(this, helpPath);
            }
            else
            {
                MessageBox.Show(this, "Unable to retrieve help file\r\n\r\n" + helpPath, "Error opening Help file",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ToolBarMenu_Help_About(object sender, EventArgs e)
        {
            helpLastAction = (int)ToolBarMenuOperationID.HelpAboutId;
            UpdateButton(ToolBarButtonId.HelpId, "About", ToolBarImageId.AboutImageId, true);

            AboutDlg aboutdlg = new AboutDlg();
            aboutdlg.ShowDialog();
        }

        #endregion

        #region Search box

        /// <summary>
        /// While searching, the list rows whose names hold the text (any case) are selected, and
        /// the first comes into view.
        /// </summary>
        private void searchTextBody_TextChanged(object sender, EventArgs e)
        {
            if (!isSearchMode)
            {
                return;
            }
            m_splitList.SelectedItems.Clear();
            if (searchTextBody.Text.Length == 0)
            {
                return;
            }
            foreach (ListViewItem item in m_splitList.Items)
            {
                if (item.Text != ".." && item.Text.IndexOf(searchTextBody.Text, StringComparison.CurrentCultureIgnoreCase) >= 0)
                {
                    if (m_splitList.SelectedItems.Count == 0)
                    {
                        item.EnsureVisible();
                    }
                    item.Selected = true;
                }
            }
        }

        private void searchTextBody_Leave(object sender, EventArgs e)
        {
            ShowSearchCtrls(false);
        }

        /// <summary>
        /// Enter ends the search on the found rows, Escape ends it too.
        /// </summary>
        private void searchTextBody_KeyPressed(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' || e.KeyChar == (char)Keys.Escape)
            {
                e.Handled = true;
                m_splitList.Focus();
                ShowSearchCtrls(false);
            }
        }

        #endregion
    }
}
