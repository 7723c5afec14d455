/*
 * Handles the mouse and keyboard events of the visible tree and the item list, and keeps them in
 * step with a hidden twin tree. Each visible node's Tag holds its invisible twin, list rows' Tag
 * holds an invisible node, and each invisible node's Tag holds the item's data, including its
 * kind, its server data and its visible node. Expanding, collapsing and selecting on the visible
 * tree are passed on to the twin; the invisible tree's own handlers set the open or closed image
 * on both nodes. Right clicks build context menus from GetListSelection, which also drives the
 * toolbar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pellenix.SF.Utils.Extensions;

namespace SpinFireSharePointPlugin
{
    public partial class DesignSharePageContent : Form, ILogsEvents
    {
        #region Tree and list events

        /// <summary>
        /// Expanding a visible node expands its invisible twin and loads it again (with one more
        /// level below).
        /// </summary>
        private void splitTree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // With the flag off, the visible node expands on its own and neither its twin nor the
            // reload is touched; the same flag gates the collapse handler below.
            if (!bEnableExpandProcessing)
            {
                return;
            }
            TreeNode invisNode = (TreeNode)e.Node.Tag;
            // Mirrors the expansion onto the twin so both trees hold the same expanded state.
            invisNode.Expand();
            RefreshVisibleNode_InvisibleNodeParam(invisNode);
        }

        private void splitTree_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            // Collapsing only mirrors the state to the twin; unlike expanding, nothing is loaded
            // again.
            if (!bEnableExpandProcessing)
            {
                return;
            }
            ((TreeNode)e.Node.Tag).Collapse();
        }

        private void InvisibleTree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // An invisible node's Tag is the item data; correspondSplitTreeItem is its visible
            // node, which SetExpandImage accepts being null.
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
            // A missing visible twin is skipped, so only the invisible node's image changes.
            if (node == null)
            {
                return;
            }
            // Only libraries and folders have open and closed images; servers, sites and files
            // keep theirs.
            if (itemId == TreeItemId.RepositoryId)
            {
                node.ImageIndex = (int)(isOpen ? TreeImageId.RepositoryOpenId : TreeImageId.RepositoryClosedId);
            }
            else if (itemId == TreeItemId.FolderId)
            {
                node.ImageIndex = (int)(isOpen ? TreeImageId.FolderOpenId : TreeImageId.FolderClosedId);
            }
            // Runs for every kind, so a node never changes its look when selected.
            node.SelectedImageIndex = node.ImageIndex;
        }

        /// <summary>
        /// The selected node is loaded again; the list then shows its children.
        /// </summary>
        private void splitTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The visible node's Tag is its invisible twin, which is what the reload takes.
            // Setting SelectedNode from code, as the double-click and exclude handlers do, also
            // lands here.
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
            // Servers, sites, libraries and folders each get their own menu; folders get no
            // Refresh, and any other kind gets an empty menu.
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
            // e.Location is relative to the tree, which is the control Show positions against.
            popup.Show(m_splitTree, e.Location);
        }

        private void splitTree_KeyPressed(object sender, KeyPressEventArgs e)
        {
            // Enter expands or collapses the selected node, which goes through the same
            // BeforeExpand and AfterCollapse handlers as a click.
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
            // Works on exactly one row; with none or several selected, nothing happens.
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
                // Selecting the node fires splitTree_AfterSelect, which reloads it and fills the
                // list with its children; a row whose item has no visible node does nothing.
                m_splitTree.SelectedNode = itemData.correspondSplitTreeItem;
            }
        }

        private void listView_KeyPressed(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Enter in the list acts as a double click on the selection.
                m_splitList_DoubleClick(sender, e);
            }
        }

        private void m_splitListSelChange(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // ItemSelectionChanged fires once per row that changes, so selecting all of 50 rows
            // recounts the selection 50 times.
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
            // Refresh is always offered, even with nothing or only the ".." row selected.
            popup.MenuItems.Add(PopupItem("Refresh", "refresh", this.ListPopup_RefreshEvent));
            // One folder or library (not a site) can take new folders and uploads.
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
                // Check Out needs every selected file not checked out; Check In and Undo need
                // every one checked out by the user. Example: two files, one of each, give 1 and 1
                // against 2, so neither group is offered.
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
            // With IsOne, files + folders == 1 means the single item is a file or a folder;
            // libraries and sites cannot be renamed here.
            if (selection.IsOne && selection.files + selection.folders == 1)
            {
                popup.MenuItems.Add(PopupItem("Rename", "rename_file", this.ListPopup_RenameEvent));
            }
            if (selection.IsOnlyFilesAndFolders)
            {
                popup.MenuItems.Add(PopupItem("Delete", "delete_files", this.ListPopup_DeleteEvent));
            }
            // A single server matches no case and gets no Properties item.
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
            // Icons come from embedded resources named resource.toolbar.<iconName>.ico, looked up
            // through this type's namespace.
            return new IconMenuItem(text, new Icon(this.GetType(), "resource.toolbar." + iconName + ".ico"), onClick);
        }

        /// <summary>
        /// What the list selection holds. The ".." row stands for the parent and counts as none of
        /// the items: nothing but Refresh is offered on it.
        /// </summary>
        private struct ListSelection
        {
            /// <summary>
            /// Selected rows other than "..", of any kind; servers and sites add only to count.
            /// </summary>
            public int count;
            public int files;
            public int folders;
            /// <summary>
            /// Folders plus libraries: the items that Create Folder and the uploads can target.
            /// </summary>
            public int containers;
            /// <summary>
            /// Both check-out counters count files only, by their checkoutStatus.
            /// </summary>
            public int notCheckedOut;
            public int checkedOutByMe;
            /// <summary>
            /// Set when the ".." row is among the selection; it makes all three tests below false.
            /// </summary>
            public bool parentRow;
            /// <summary>
            /// Kind of the first non-".." row in SelectedItems order; the enum's zero value when
            /// there is none.
            /// </summary>
            public TreeItemId firstKind;

            public bool IsOne { get { return count == 1 && !parentRow; } }
            /// <summary>
            /// Example: three files and nothing else give count 3 and files 3, so true; add a
            /// folder and it is false, though IsOnlyFilesAndFolders stays true.
            /// </summary>
            public bool IsOnlyFiles { get { return count > 0 && !parentRow && files == count; } }
            public bool IsOnlyFilesAndFolders { get { return count > 0 && !parentRow && files + folders == count; } }
        }

        private ListSelection GetListSelection()
        {
            ListSelection selection = new ListSelection();
            foreach (ListViewItem item in m_splitList.SelectedItems)
            {
                // The ".." row is skipped before its Tag is read.
                if (item.Text == "..")
                {
                    selection.parentRow = true;
                    continue;
                }
                CommonDefine.InvisibleTreeItemDataStruct itemData = (CommonDefine.InvisibleTreeItemDataStruct)((TreeNode)item.Tag).Tag;
                // The post-increment compares the old count with 0, so firstKind is set by the
                // first counted row only.
                if (selection.count++ == 0)
                {
                    selection.firstKind = itemData.itemDataID;
                }
                if (itemData.itemDataID == TreeItemId.FileId)
                {
                    selection.files++;
                    // The status is matched exactly. Any other value counts the file only in
                    // files, which then blocks check-out, undo and check-in for the whole
                    // selection.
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
                    // Libraries are containers but not folders, so they cannot be renamed, deleted
                    // or downloaded from the list.
                    selection.containers++;
                }
            }
            return selection;
        }

        #endregion
    }
}
