using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using Pellenix.SF.Utils.Extensions;
using Pellenix.SpinFirePro;

namespace SpinFireSharePointPlugin
{
    public partial class DesignSharePageContent : Form, ILogsEvents
    {
        #region Tree loading

        /// <summary>
        /// Rebuilds both trees from the profile: a node for each ticked server that is not
        /// excluded, each loaded from its server.
        /// </summary>
        public void GeneralRefreshTree()
        {
            m_splitList.Items.Clear();
            m_splitTree.Nodes.Clear();
            // Mono keeps a cleared tree's selected node, which the list would go on showing.
            m_splitTree.SelectedNode = null;
            m_InvisibleTree.Nodes.Clear();
            foreach (SharePointServerSettings serverSettings in m_arrServerSettings)
            {
                if (!serverSettings.isChecked || checkUrlInExcludeList(serverSettings.serverURL))
                {
                    continue;
                }
                SharePointServerSettings settings = new SharePointServerSettings();
                serverSettings.Get(settings);

                TreeNode invisNode = m_InvisibleTree.Nodes.Add(settings.serverURL);
                invisNode.ToolTipText = settings.serverURL;
                invisNode.ImageIndex = (int)TreeImageId.ServerOnlineId;
                invisNode.SelectedImageIndex = (int)TreeImageId.ServerOnlineId;
                invisNode.Tag = new CommonDefine.InvisibleTreeItemDataStruct(settings, TreeItemId.ServerId, null);
                CopyNodeToContainer(null, invisNode);

                RefreshVisibleNode_InvisibleNodeParam(invisNode);
            }
        }

        /// <summary>
        /// Loads the sites of a server into its temp node. A server that fails to answer shows
        /// offline.
        /// </summary>
        private void RefreshServerNode(TreeNode tempNode)
        {
            int errorCode;
            XmlNodeList sites = LoadTempNodeContent(tempNode, out errorCode);
            tempNode.ImageIndex = (int)(errorCode == 1 ? TreeImageId.ServerOfflineId : TreeImageId.ServerOnlineId);
            tempNode.SelectedImageIndex = tempNode.ImageIndex;
            if (sites == null)
            {
                return;
            }
            foreach (XmlNode site in sites)
            {
                SharePointServerSettings settings = CopySettings(tempNode);
                // Everything below a site is addressed as siteURL + relative path, so it ends with '/'.
                settings.siteURL = site.Attributes[CommonDefine.Webs_UrlField].Value.TrimEnd('/') + "/";
                AddTempNode(tempNode, settings, TreeItemId.SiteId, site);
            }
        }

        /// <summary>
        /// Loads the document libraries of a site; other lists hold no folders and files.
        /// </summary>
        private void RefreshSiteNode(TreeNode tempNode)
        {
            int errorCode;
            XmlNodeList lists = LoadTempNodeContent(tempNode, out errorCode);
            if (lists == null)
            {
                return;
            }
            foreach (XmlNode list in lists)
            {
                if (list.Attributes[CommonDefine.SiteData_sList_BaseTypeField].Value != "DocumentLibrary")
                {
                    continue;
                }
                SharePointServerSettings settings = CopySettings(tempNode);
                settings.RepositoryGuid = list.Attributes[CommonDefine.SiteData_sList_InternalNameField].Value;
                settings.RepositoryName = list.Attributes[CommonDefine.SiteData_sList_TitleField].Value;
                AddTempNode(tempNode, settings, TreeItemId.RepositoryId, list);
            }
        }

        private void RefreshRepositNode(TreeNode tempNode)
        {
            RefreshFolderNode(tempNode);
        }

        /// <summary>
        /// Loads the folders and files of a library or a folder (one level).
        /// </summary>
        private void RefreshFolderNode(TreeNode tempNode)
        {
            int errorCode;
            XmlNodeList items = LoadTempNodeContent(tempNode, out errorCode);
            if (items == null)
            {
                return;
            }
            foreach (XmlNode item in items)
            {
                bool isFolder = item.Attributes[CommonDefine.SiteData_sFPUrl_IsFolderField].Value == "True";
                AddTempNode(tempNode, CopySettings(tempNode), isFolder ? TreeItemId.FolderId : TreeItemId.FileId, item);
            }
        }

        /// <summary>
        /// A file has no children: only its check-out state and size are loaded again.
        /// </summary>
        private void RefreshFileNode(TreeNode tempNode)
        {
            CommonDefine.InvisibleTreeItemDataStruct itemData = (CommonDefine.InvisibleTreeItemDataStruct)tempNode.Tag;
            tempNode.ImageIndex = (int)LoadFileState(ref itemData);
            tempNode.SelectedImageIndex = tempNode.ImageIndex;
            tempNode.Tag = itemData;
        }

        /// <summary>
        /// The temp tree mirrors the expanded branches; one more level is loaded below an expanding
        /// node, so that its children show whether they have children of their own.
        /// </summary>
        private void tempTree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            foreach (TreeNode child in e.Node.Nodes)
            {
                if (child.Nodes.Count > 0)
                {
                    continue;
                }
                CommonDefine.InvisibleTreeItemDataStruct childData = (CommonDefine.InvisibleTreeItemDataStruct)child.Tag;
                switch (childData.itemDataID)
                {
                    case TreeItemId.SiteId:
                        RefreshSiteNode(child);
                        break;
                    case TreeItemId.RepositoryId:
                        RefreshRepositNode(child);
                        break;
                    case TreeItemId.FolderId:
                        RefreshFolderNode(child);
                        break;
                }
            }
            CommonDefine.InvisibleTreeItemDataStruct itemData = (CommonDefine.InvisibleTreeItemDataStruct)e.Node.Tag;
            SetExpandImage(e.Node, itemData.itemDataID, true);
        }

        private XmlNodeList LoadTempNodeContent(TreeNode tempNode, out int errorCode)
        {
            CommonDefine.InvisibleTreeItemDataStruct itemData = (CommonDefine.InvisibleTreeItemDataStruct)tempNode.Tag;
            CommonDefine.LoadContentParameters loadParameters = new CommonDefine.LoadContentParameters();
            loadParameters.serverSettings = itemData.itemServerAccessSettings;
            loadParameters.parentWindow = this;
            loadParameters.showExceptionMessage = false;
            // Only folders read it: the folder's path relative to the site.
            loadParameters.additionalParameter = itemData.elementData.relativePath;
            return Communicate.LoadNewItemContent(itemData.itemDataID, out errorCode, loadParameters);
        }

        private static SharePointServerSettings CopySettings(TreeNode tempNode)
        {
            SharePointServerSettings settings = new SharePointServerSettings();
            ((CommonDefine.InvisibleTreeItemDataStruct)tempNode.Tag).itemServerAccessSettings.Get(settings);
            return settings;
        }

        private TreeNode AddTempNode(TreeNode tempParent, SharePointServerSettings settings, TreeItemId itemId, XmlNode xmlNode)
        {
            CommonDefine.InvisibleTreeItemDataStruct itemData = new CommonDefine.InvisibleTreeItemDataStruct(settings, itemId, xmlNode);
            TreeImageId image;
            switch (itemId)
            {
                case TreeItemId.SiteId:
                    image = TreeImageId.SiteId;
                    break;
                case TreeItemId.RepositoryId:
                    image = TreeImageId.RepositoryClosedId;
                    break;
                case TreeItemId.FolderId:
                    image = TreeImageId.FolderClosedId;
                    break;
                default:
                    image = LoadFileState(ref itemData);
                    break;
            }
            TreeNode tempNode = tempParent.Nodes.Add(itemData.elementData.originalName + (itemId == TreeItemId.FileId ? itemData.elementData.originalType : ""));
            tempNode.ToolTipText = itemData.elementData.tooltipBody;
            tempNode.ImageIndex = (int)image;
            tempNode.SelectedImageIndex = (int)image;
            tempNode.Tag = itemData;
            return tempNode;
        }

        /// <summary>
        /// A file's check-out status and size; its image follows the status (checked out by the
        /// current user, by another user, or not at all).
        /// </summary>
        private static TreeImageId LoadFileState(ref CommonDefine.InvisibleTreeItemDataStruct itemData)
        {
            int errorCode;
            itemData.elementData.checkoutStatus = Communicate.PellenixFile_GetCheckOutStatus(
                itemData.elementData.relativePathWithoutRepository, itemData.itemServerAccessSettings, out errorCode);
            using (WebResponse fileInfo = Communicate.GetFileInfoByUrl(new Uri(itemData.elementData.fullURL), itemData.itemServerAccessSettings))
            {
                if (fileInfo != null)
                {
                    itemData.elementData.sizeValue = CommonDefine.ConvertSize(fileInfo.ContentLength);
                }
            }
            switch (itemData.elementData.checkoutStatus)
            {
                case "None":
                case "Error":
                    return TreeImageId.FileId;
                case "CurrentUser":
                    return TreeImageId.FileCheckoutId;
                default:
                    return TreeImageId.FileLockedId;
            }
        }

        /// <summary>
        /// A new node of the invisible tree, copied from the temp tree (its data included).
        /// </summary>
        private TreeNode CopyTempNodeToInvisNode(TreeNode invisParent, TreeNode tempNode)
        {
            TreeNode invisNode = invisParent.Nodes.Add(tempNode.Text);
            invisNode.ToolTipText = tempNode.ToolTipText;
            invisNode.ImageIndex = tempNode.ImageIndex;
            invisNode.SelectedImageIndex = tempNode.SelectedImageIndex;
            invisNode.Tag = tempNode.Tag;
            return invisNode;
        }

        /// <summary>
        /// The visible twin of an invisible node, under the visible parent (at the root when it is
        /// null). The twin's Tag is the invisible node, whose data keep the twin.
        /// </summary>
        private void CopyNodeToContainer(TreeNode visibleParent, TreeNode invisNode)
        {
            TreeNodeCollection container = (visibleParent == null) ? m_splitTree.Nodes : visibleParent.Nodes;
            TreeNode visibleNode = container.Add(invisNode.Text);
            visibleNode.ToolTipText = invisNode.ToolTipText;
            visibleNode.ImageIndex = invisNode.ImageIndex;
            visibleNode.SelectedImageIndex = invisNode.SelectedImageIndex;
            visibleNode.Tag = invisNode;
            CommonDefine.InvisibleTreeItemDataStruct itemData = (CommonDefine.InvisibleTreeItemDataStruct)invisNode.Tag;
            itemData.correspondSplitTreeItem = visibleNode;
            invisNode.Tag = itemData;
        }

        #endregion

        #region Tree and list events

        /// <summary>
        /// Expanding a visible node expands its invisible twin and loads it again (with one more
        /// level below).
        /// </summary>
        private void splitTree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (!bEnableExpandProcessing)
            {
                return;
            }
            TreeNode invisNode = (TreeNode)e.Node.Tag;
            invisNode.Expand();
            RefreshVisibleNode_InvisibleNodeParam(invisNode);
        }

        private void splitTree_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            if (!bEnableExpandProcessing)
            {
                return;
            }
            ((TreeNode)e.Node.Tag).Collapse();
        }

        private void InvisibleTree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            CommonDefine.InvisibleTreeItemDataStruct itemData = (CommonDefine.InvisibleTreeItemDataStruct)e.Node.Tag;
            SetExpandImage(e.Node, itemData.itemDataID, true);
            SetExpandImage(itemData.correspondSplitTreeItem, itemData.itemDataID, true);
        }

        private void InvisibleTree_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            CommonDefine.InvisibleTreeItemDataStruct itemData = (CommonDefine.InvisibleTreeItemDataStruct)e.Node.Tag;
            SetExpandImage(e.Node, itemData.itemDataID, false);
            SetExpandImage(itemData.correspondSplitTreeItem, itemData.itemDataID, false);
        }

        /// <summary>
        /// Libraries and folders show open while expanded.
        /// </summary>
        private static void SetExpandImage(TreeNode node, TreeItemId itemId, bool isOpen)
        {
            if (node == null)
            {
                return;
            }
            if (itemId == TreeItemId.RepositoryId)
            {
                node.ImageIndex = (int)(isOpen ? TreeImageId.RepositoryOpenId : TreeImageId.RepositoryClosedId);
            }
            else if (itemId == TreeItemId.FolderId)
            {
                node.ImageIndex = (int)(isOpen ? TreeImageId.FolderOpenId : TreeImageId.FolderClosedId);
            }
            node.SelectedImageIndex = node.ImageIndex;
        }

        /// <summary>
        /// The selected node is loaded again; the list then shows its children.
        /// </summary>
        private void splitTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            RefreshVisibleNode_InvisibleNodeParam((TreeNode)e.Node.Tag);
        }

        /// <summary>
        /// A click remembers the node for the pop-up menu handlers; a right click shows the menu of
        /// the node's kind.
        /// </summary>
        private void splitTree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            m_lastInvTreeNodeClicked = (TreeNode)e.Node.Tag;
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            CommonDefine.InvisibleTreeItemDataStruct itemData = (CommonDefine.InvisibleTreeItemDataStruct)m_lastInvTreeNodeClicked.Tag;
            ContextMenu popup = new ContextMenu();
            switch (itemData.itemDataID)
            {
                case TreeItemId.ServerId:
                    popup.MenuItems.Add(PopupItem("Refresh", "refresh", this.Tree_ServerPopup_Refresh));
                    popup.MenuItems.Add(PopupItem("Properties", "server_properties", this.Tree_ServerPopup_Properties));
                    break;
                case TreeItemId.SiteId:
                    popup.MenuItems.Add(PopupItem("Refresh", "refresh", this.Tree_SitePopup_Refresh));
                    popup.MenuItems.Add(PopupItem("Properties", "site_properties", this.Tree_SitePopup_Properties));
                    break;
                case TreeItemId.RepositoryId:
                    popup.MenuItems.Add(PopupItem("Refresh", "refresh", this.Tree_RepositPopup_Refresh));
                    popup.MenuItems.Add(PopupItem("Create Folder", "create_folder", this.Tree_RepositPopup_CreateFolder));
                    popup.MenuItems.Add(PopupItem("Upload Files", "upload_files", this.Tree_RepositPopup_UploadFiles));
                    popup.MenuItems.Add(PopupItem("Upload Folder", "upload_folder", this.Tree_RepositPopup_UploadFolders));
                    popup.MenuItems.Add(PopupItem("Properties", "repository_properties", this.Tree_RepositPopup_Properties));
                    break;
                case TreeItemId.FolderId:
                    popup.MenuItems.Add(PopupItem("Create Folder", "create_folder", this.Tree_FolderPopup_CreateFolder));
                    popup.MenuItems.Add(PopupItem("Upload Files", "upload_files", this.Tree_FolderPopup_UploadFiles));
                    popup.MenuItems.Add(PopupItem("Upload Folder", "upload_folder", this.Tree_FolderPopup_UploadFolders));
                    popup.MenuItems.Add(PopupItem("Download Folder", "download_folder", this.Tree_FolderPopup_DownloadFolder));
                    popup.MenuItems.Add(PopupItem("Rename", "rename_folder", this.Tree_FolderPopup_Rename));
                    popup.MenuItems.Add(PopupItem("Delete", "delete_folder", this.Tree_FolderPopup_Delete));
                    popup.MenuItems.Add(PopupItem("Properties", "folder_properties", this.Tree_FolderPopup_Properties));
                    break;
            }
            popup.Show(m_splitTree, e.Location);
        }

        private void splitTree_KeyPressed(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' && m_splitTree.SelectedNode != null)
            {
                m_splitTree.SelectedNode.Toggle();
            }
        }

        /// <summary>
        /// ".." and folders, libraries and sites open in the tree (their node is selected); a file
        /// opens in the viewer.
        /// </summary>
        private void m_splitList_DoubleClick(object sender, EventArgs e)
        {
            if (m_splitList.SelectedItems.Count != 1)
            {
                return;
            }
            CommonDefine.InvisibleTreeItemDataStruct itemData = (CommonDefine.InvisibleTreeItemDataStruct)((TreeNode)m_splitList.SelectedItems[0].Tag).Tag;
            if (itemData.itemDataID == TreeItemId.FileId)
            {
                ListPopup_Open();
            }
            else if (itemData.correspondSplitTreeItem != null)
            {
                m_splitTree.SelectedNode = itemData.correspondSplitTreeItem;
            }
        }

        private void listView_KeyPressed(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                m_splitList_DoubleClick(sender, e);
            }
        }

        private void m_splitListSelChange(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            UpdateToolBarInteractButtonChain();
        }

        /// <summary>
        /// A right click shows the list menu for the selection.
        /// </summary>
        private void OnEventListView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            ListSelection selection = GetListSelection();
            ContextMenu popup = new ContextMenu();
            popup.MenuItems.Add(PopupItem("Refresh", "refresh", this.ListPopup_RefreshEvent));
            if (selection.IsOne && selection.containers == 1)
            {
                popup.MenuItems.Add(PopupItem("Create Folder", "create_folder", this.ListPopup_CreateFolderEvent));
                popup.MenuItems.Add(PopupItem("Upload Files", "upload_files", this.ListPopup_UploadFilesEvent));
                popup.MenuItems.Add(PopupItem("Upload Folder", "upload_folder", this.ListPopup_UploadFolderEvent));
            }
            if (selection.IsOne && selection.files == 1)
            {
                popup.MenuItems.Add(PopupItem("Open", "open_file", this.ListPopup_OpenEvent));
            }
            if (selection.IsOne && selection.folders == 1)
            {
                popup.MenuItems.Add(PopupItem("Download Folder", "download_folder", this.ListPopup_DownloadFolderEvent));
            }
            if (selection.IsOnlyFiles)
            {
                popup.MenuItems.Add(PopupItem("Download Files", "download_files", this.ListPopup_DownloadFilesEvent));
                if (selection.notCheckedOut == selection.files)
                {
                    popup.MenuItems.Add(PopupItem("Check Out", "checkout", this.ListPopup_CheckOutEvent));
                }
                if (selection.checkedOutByMe == selection.files)
                {
                    popup.MenuItems.Add(PopupItem("Check In", "checkin", this.ListPopup_CheckInEvent));
                    popup.MenuItems.Add(PopupItem("Undo Check Out", "undo_checkout", this.ListPopup_UndoCheckOutEvent));
                }
            }
            if (selection.IsOne && selection.files + selection.folders == 1)
            {
                popup.MenuItems.Add(PopupItem("Rename", "rename_file", this.ListPopup_RenameEvent));
            }
            if (selection.IsOnlyFilesAndFolders)
            {
                popup.MenuItems.Add(PopupItem("Delete", "delete_files", this.ListPopup_DeleteEvent));
            }
            if (selection.IsOne)
            {
                switch (selection.firstKind)
                {
                    case TreeItemId.SiteId:
                        popup.MenuItems.Add(PopupItem("Properties", "site_properties", this.ListPopup_SitePropertiesEvent));
                        break;
                    case TreeItemId.RepositoryId:
                        popup.MenuItems.Add(PopupItem("Properties", "repository_properties", this.ListPopup_RepositPropertiesEvent));
                        break;
                    case TreeItemId.FolderId:
                        popup.MenuItems.Add(PopupItem("Properties", "folder_properties", this.ListPopup_FolderPropertiesEvent));
                        break;
                    case TreeItemId.FileId:
                        popup.MenuItems.Add(PopupItem("Properties", "file_properties", this.ListPopup_FilePropertiesEvent));
                        break;
                }
            }
            popup.Show(m_splitList, e.Location);
        }

        private MenuItem PopupItem(string text, string iconName, EventHandler onClick)
        {
            return new IconMenuItem(text, new Icon(this.GetType(), "resource.toolbar." + iconName + ".ico"), onClick);
        }

        /// <summary>
        /// What the list selection holds. The ".." row stands for the parent and counts as none of
        /// the items: nothing but Refresh is offered on it.
        /// </summary>
        private struct ListSelection
        {
            public int count;
            public int files;
            public int folders;
            public int containers;
            public int notCheckedOut;
            public int checkedOutByMe;
            public bool parentRow;
            public TreeItemId firstKind;

            public bool IsOne { get { return count == 1 && !parentRow; } }
            public bool IsOnlyFiles { get { return count > 0 && !parentRow && files == count; } }
            public bool IsOnlyFilesAndFolders { get { return count > 0 && !parentRow && files + folders == count; } }
        }

        private ListSelection GetListSelection()
        {
            ListSelection selection = new ListSelection();
            foreach (ListViewItem item in m_splitList.SelectedItems)
            {
                if (item.Text == "..")
                {
                    selection.parentRow = true;
                    continue;
                }
                CommonDefine.InvisibleTreeItemDataStruct itemData = (CommonDefine.InvisibleTreeItemDataStruct)((TreeNode)item.Tag).Tag;
                if (selection.count++ == 0)
                {
                    selection.firstKind = itemData.itemDataID;
                }
                if (itemData.itemDataID == TreeItemId.FileId)
                {
                    selection.files++;
                    if (itemData.elementData.checkoutStatus == "None")
                    {
                        selection.notCheckedOut++;
                    }
                    else if (itemData.elementData.checkoutStatus == "CurrentUser")
                    {
                        selection.checkedOutByMe++;
                    }
                }
                else if (itemData.itemDataID == TreeItemId.FolderId)
                {
                    selection.folders++;
                    selection.containers++;
                }
                else if (itemData.itemDataID == TreeItemId.RepositoryId)
                {
                    selection.containers++;
                }
            }
            return selection;
        }

        #endregion

        #region Toolbar and layout

        /// <summary>
        /// The toolbar buttons follow the list selection: which actions apply, and their image.
        /// </summary>
        protected void UpdateToolBarInteractButtonChain()
        {
            ListSelection s = GetListSelection();

            ToolBarImageId properties = ToolBarImageId.EmptyImageId;
            switch (s.firstKind)
            {
                case TreeItemId.SiteId: properties = ToolBarImageId.SitePropertiesImageId; break;
                case TreeItemId.RepositoryId: properties = ToolBarImageId.RepositPropertiesImageId; break;
                case TreeItemId.FolderId: properties = ToolBarImageId.FolderPropertiesImageId; break;
                case TreeItemId.FileId: properties = ToolBarImageId.FilePropertiesImageId; break;
            }
            UpdateButton(ToolBarButtonId.PropertiesId, "Properties", s.IsOne ? properties : ToolBarImageId.EmptyImageId, s.IsOne);

            bool toContainer = s.IsOne && s.containers == 1;
            UpdateButton(ToolBarButtonId.CreateId, "Create Folder", ToolBarImageId.CreateImageId, toContainer);
            UpdateButton(ToolBarButtonId.UploadFilesId, "Upload Files", ToolBarImageId.UploadFilesImageId, toContainer);
            UpdateButton(ToolBarButtonId.UploadFolderId, "Upload Folder", ToolBarImageId.UploadFolderImageId, toContainer);

            if (s.IsOne && s.files == 1)
                UpdateButton(ToolBarButtonId.RenameId, "Rename File", ToolBarImageId.RenameFileImageId, true);
            else if (s.IsOne && s.folders == 1)
                UpdateButton(ToolBarButtonId.RenameId, "Rename Folder", ToolBarImageId.RenameFolderImageId, true);
            else
                UpdateButton(ToolBarButtonId.RenameId, "Rename", ToolBarImageId.EmptyImageId, false);

            if (!s.IsOnlyFilesAndFolders)
                UpdateButton(ToolBarButtonId.DeleteId, "Delete", ToolBarImageId.EmptyImageId, false);
            else if (s.folders == 0)
                UpdateButton(ToolBarButtonId.DeleteId, "Delete File(s)", s.files == 1 ? ToolBarImageId.DeleteFileImageId : ToolBarImageId.DeleteFilesImageId, true);
            else
                UpdateButton(ToolBarButtonId.DeleteId, "Delete Folder(s)", s.count == 1 ? ToolBarImageId.DeleteFolderImageId : ToolBarImageId.DeleteFoldersImageId, true);

            if (s.IsOnlyFiles)
                UpdateButton(ToolBarButtonId.DownloadId, "Download File(s)", s.files == 1 ? ToolBarImageId.DownloadFileImageId : ToolBarImageId.DownloadFilesImageId, true);
            else if (s.IsOne && s.folders == 1)
                UpdateButton(ToolBarButtonId.DownloadId, "Download Folder", ToolBarImageId.DownloadFolderImageId, true);
            else
                UpdateButton(ToolBarButtonId.DownloadId, "Download", ToolBarImageId.EmptyImageId, false);

            // The check-out button undoes the check-out when every selected file is the user's.
            if (s.IsOnlyFiles && s.notCheckedOut == s.files)
                UpdateButton(ToolBarButtonId.CheckoutId, "CheckOut", ToolBarImageId.CheckoutImageId, true);
            else if (s.IsOnlyFiles && s.checkedOutByMe == s.files)
                UpdateButton(ToolBarButtonId.CheckoutId, "Undo CheckOut", ToolBarImageId.UndoCheckoutImageId, true);
            else
                UpdateButton(ToolBarButtonId.CheckoutId, "CheckOut", ToolBarImageId.EmptyImageId, false);
            UpdateButton(ToolBarButtonId.CheckinId, "CheckIn", ToolBarImageId.CheckinImageId, s.IsOnlyFiles && s.checkedOutByMe == s.files);

            UpdateButton(ToolBarButtonId.OpenId, "Open File", s.IsOne && s.files == 1 ? ToolBarImageId.OpenFileImageId : ToolBarImageId.EmptyImageId, s.IsOne && s.files == 1);
        }

        /// <summary>
        /// Drop-down buttons repeat their last menu action; the others act on the list selection.
        /// </summary>
        private void contextToolbar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            ToolBarButtonId buttonId = (ToolBarButtonId)contextToolbar.Buttons.IndexOf(e.Button);
            switch (buttonId)
            {
                case ToolBarButtonId.ManageId:
                    if (manageLastAction == (int)ToolBarMenuOperationID.ManageManageConnectionId)
                        ToolBarMenu_Manage_ManageConnections(sender, e);
                    else if (manageLastAction == (int)ToolBarMenuOperationID.ManageManageExcludeListId)
                        ToolBarMenu_Manage_ManageExcludeList(sender, e);
                    else if (manageLastAction == (int)ToolBarMenuOperationID.ManageExcludeId)
                        ToolBarMenu_Manage_Exclude(sender, e);
                    break;
                case ToolBarButtonId.OrganizeId:
                    if (organizeLastAction == (int)ToolBarMenuOperationID.OrganizeSelectAllId)
                        ToolBarMenu_Organize_SelectAll(sender, e);
                    else if (organizeLastAction == (int)ToolBarMenuOperationID.OrganizeSearchId)
                        ToolBarMenu_Organize_Search(sender, e);
                    else if (organizeLastAction == (int)ToolBarMenuOperationID.OrganizeShowHideLogId)
                        ToolBarMenu_Organize_ShowHideLogs(sender, e);
                    break;
                case ToolBarButtonId.HelpId:
                    if (helpLastAction == (int)ToolBarMenuOperationID.HelpHelpId)
                        ToolBarMenu_Help_Help(sender, e);
                    else if (helpLastAction == (int)ToolBarMenuOperationID.HelpAboutId)
                        ToolBarMenu_Help_About(sender, e);
                    break;
                case ToolBarButtonId.RefreshId:
                    RefreshVisibleNode_SplitNodeParam(m_splitTree.SelectedNode);
                    break;
                case ToolBarButtonId.PropertiesId:
                    switch (GetListSelection().firstKind)
                    {
                        case TreeItemId.SiteId: ListPopup_SiteProperties(); break;
                        case TreeItemId.RepositoryId: ListPopup_RepositProperties(); break;
                        case TreeItemId.FolderId: ListPopup_FolderProperties(); break;
                        case TreeItemId.FileId: ListPopup_FileProperties(); break;
                    }
                    break;
                case ToolBarButtonId.CreateId:
                    ListPopup_CreateFolder();
                    break;
                case ToolBarButtonId.RenameId:
                    ListPopup_Rename();
                    break;
                case ToolBarButtonId.DeleteId:
                    ListPopup_Delete();
                    break;
                case ToolBarButtonId.UploadFilesId:
                    ListPopup_UploadFiles();
                    break;
                case ToolBarButtonId.UploadFolderId:
                    ListPopup_UploadFolder();
                    break;
                case ToolBarButtonId.DownloadId:
                    if (e.Button.ImageIndex == (int)ToolBarImageId.DownloadFolderImageId)
                        ListPopup_DownloadFolder();
                    else
                        ListPopup_DownloadFiles();
                    break;
                case ToolBarButtonId.CheckoutId:
                    if (e.Button.ImageIndex == (int)ToolBarImageId.UndoCheckoutImageId)
                        ListPopup_UndoCheckOut();
                    else
                        ListPopup_CheckOut();
                    break;
                case ToolBarButtonId.CheckinId:
                    ListPopup_CheckIn();
                    break;
                case ToolBarButtonId.OpenId:
                    ListPopup_Open();
                    break;
            }
        }

        /// <summary>
        /// The search box shows at the right end of the toolbar while searching.
        /// </summary>
        private void ShowSearchCtrls(bool isShow)
        {
            isSearchMode = isShow;
            searchTextBody.Visible = isShow;
            ResizeCtrls();
        }

        /// <summary>
        /// The toolbar is docked at the top; the search box sits at its right end, and the tree,
        /// list and log fill the rest.
        /// </summary>
        protected void ResizeCtrls()
        {
            int top = contextToolbar.Bottom;
            searchTextBody.SetBounds(ClientSize.Width - searchTextBody.Width - 4, Math.Max((top - searchTextBody.Height) / 2, 0), searchTextBody.Width, searchTextBody.Height);
            searchTextBody.BringToFront();
            splitContainer1.SetBounds(0, top, ClientSize.Width, Math.Max(ClientSize.Height - top, 0));
        }

        private void EventsSign()
        {
            this.Resize += new EventHandler(this.DesignSharePageContent_Resize);
        }

        private void DesignSharePageContent_Resize(object sender, EventArgs e)
        {
            ResizeCtrls();
        }

        /// <summary>
        /// The tree and list images, in TreeImageId order.
        /// </summary>
        protected ImageList CreateSplitListAndTreeImageList()
        {
            ImageList list = new ImageList();
            list.ColorDepth = ColorDepth.Depth32Bit;
            AddTreeImages(list);
            return list;
        }

        private void AddTreeImages(ImageList list)
        {
            foreach (string name in new string[] { "server_online", "server_offline", "site", "repository_close", "repository_open",
                                                   "folder_closed", "folder_opened", "file", "file_checked", "file_locked", "parent_directory" })
            {
                list.Images.Add(new Icon(typeof(DesignSharePageContent), "resource.views." + name + ".ico"));
            }
        }

        #endregion

        #region Host commands

        /// <summary>
        /// The host's SharePoint commands for the file opened from the server: a popup on the
        /// Standard bar and one in its File menu, hidden until a file is open.
        /// </summary>
        private void SharePoint_CreateAppToolBarAndMenuItems()
        {
            SFCommandBar toolbar = (SFCommandBar)spinfireProApp.CommandBars[1];
            ISFCommandBarPopup filePopup = (ISFCommandBarPopup)toolbar.FindControl(2, (int)CMDID.CMENU_File, true, true);

            toolbarSharepointBtn = (SFCommandBarPopup)toolbar.Controls.Add(2, spinfireProApp.GetUniqueCommandBarID(), "SharePoint", toolbar.Controls.Count + 1);
            toolbarSharepointBtnCheckout = AddAppCommand(toolbarSharepointBtn, "Checkout");
            toolbarSharepointBtnCheckin = AddAppCommand(toolbarSharepointBtn, "Checkin");
            toolbarSharepointBtnUndoCheckout = AddAppCommand(toolbarSharepointBtn, "Undo Checkout");
            toolbarSharepointBtnStoreDocument = AddAppCommand(toolbarSharepointBtn, "Store Document");
            toolbarSharepointBtnProperties = AddAppCommand(toolbarSharepointBtn, "Properties");

            menuSharepointItem = (SFCommandBarPopup)filePopup.CommandBar.Controls.Add(2, spinfireProApp.GetUniqueCommandBarID(), "SharePoint", 3);
            menuSharepointItemCheckout = AddAppCommand(menuSharepointItem, "Checkout");
            menuSharepointItemCheckin = AddAppCommand(menuSharepointItem, "Checkin");
            menuSharepointItemUndoCheckout = AddAppCommand(menuSharepointItem, "Undo Checkout");
            menuSharepointItemStoreDocument = AddAppCommand(menuSharepointItem, "Store Document");
            menuSharepointItemProperties = AddAppCommand(menuSharepointItem, "Properties");

            SharePoint_UpdateAppToolBarAndMenuItems();
        }

        private SFCommandBarButton AddAppCommand(SFCommandBarPopup popup, string caption)
        {
            return (SFCommandBarButton)popup.CommandBar.Controls.Add(1, spinfireProApp.GetUniqueCommandBarID(), caption, popup.CommandBar.Controls.Count + 1);
        }

        /// <summary>
        /// The host's command clicks, and its workspace being saved or closed: the file opened
        /// from the server is then offered to be stored back.
        /// </summary>
        private void SignToAppEvents()
        {
            spinfireProApp.CommandBarExecute += new CommandBarExecuteEventHandler(this.SFPro_CommandBarExecute);
            spinfireProApp.WorkspaceSaved += new WorkspaceEventHandler(this.SaveSpinFireProfessionalWorkspace);
            spinfireProApp.WorkspaceClosing += new WorkspaceEventHandler(this.CloseSpinFireProfessionalWorkspace);
        }

        #endregion
    }
}
