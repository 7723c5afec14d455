using System;
using System.Net;
using System.Windows.Forms;
using System.Xml;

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
    }
}
