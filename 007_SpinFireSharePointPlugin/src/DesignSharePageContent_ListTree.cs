/*
 * Implements the actions of the file list's context menu and the label edits in the tree and the
 * list, and keeps three views in step with the SharePoint server. A hidden tree (m_InvisibleTree)
 * holds each item's data in its node Tag. Each visible tree node (m_splitTree) and each list item
 * (m_splitList) holds the matching hidden node in its own Tag. After a server operation, a refresh
 * rebuilds one hidden node's subtree in m_tempTree from the server, removes hidden and visible
 * nodes that are missing or excluded, adds new ones, then starts a one-second timer that redraws
 * the list. The type filters in m_arrFilterSettings and the URL exclusion list decide which
 * entries appear, and changes to either are written to the settings profile.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;

namespace SpinFireSharePointPlugin
{
    public partial class DesignSharePageContent : System.Windows.Forms.Form, ILogsEvents
    {

        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="ListPopup_CheckIn"]/*'/>
        private void ListPopup_CheckIn(){
            // SelectedItems is read twice here: once to decide whether the open model must be
            // saved, and again after the comment dialog to check in each selected item.
            ListView.SelectedListViewItemCollection selectionCollection = m_splitList.SelectedItems;

            // Set when one of the selected items is the document open in the viewer, so that its
            // edits are saved before the file is checked in.
            bool bNeedSave = false;

            int i;
            ListViewItem lvItemSel;
            TreeNode tNodeSel;
            CommonDefine.InvisibleTreeItemDataStruct itemDataSel;
            string localFullUrl;
            string sharepointFullUrl;
            int diff;
            // With no file open in the viewer there is nothing to compare.
            for( i = 0; openWorkspace != null && i < selectionCollection.Count; i++){
                // Each list item's Tag is a hidden tree node, and that node's Tag holds the item
                // data, so two casts are needed to reach fullURL.
                lvItemSel = selectionCollection[i];
                tNodeSel = (TreeNode)lvItemSel.Tag;
                itemDataSel = (CommonDefine.InvisibleTreeItemDataStruct)tNodeSel.Tag;
                localFullUrl = itemDataSel.elementData.fullURL;
                // Only the first entry of openWorkspace is compared with each selected item.
                sharepointFullUrl = openWorkspace[0].sourceURL;
                diff = sharepointFullUrl.CompareTo(localFullUrl);
                // A CompareTo result of 0 means the two URL strings compare equal; the first match
                // is enough, so the loop stops there.
                if (diff == 0){
                    bNeedSave = true;
                    break;
                }
            }


            if (bNeedSave) {
                Pellenix.SpinFirePro.ISFReaderWorkspace sfWorkspace;
                // The reader model's own change flag is checked first; only when it reports no
                // change does the isFileModified flag lead to StoreBackSharepointFiles instead.
                if (((SF_MDoc.ISFMDocComponent)spinfireProApp.Components[Pellenix.SpinFirePro.eCmpType.SFREADER_MODEL]).GetHasChanged()) {
                    sfWorkspace = spinfireProApp.Workspace;
                    // Pellenix SpinFirePro cannot save 3d settings !!
                    // so only plain model is saved
                    sfWorkspace.Save(Pellenix.SpinFirePro.eSaveFlag.eModelOnly);
                }
                else if (this.isFileModified){
                    StoreBackSharepointFiles();
                }
            }


            // The comment is asked for after the save, so cancelling the dialog below still leaves
            // any save already done.
            CheckinCommentDialog checkinDialog = new CheckinCommentDialog();
            checkinDialog.PrepareForShow("CheckIn Comment", "Input Your Comments Here", false);
            DialogResult dlgResult = checkinDialog.ShowDialog(this);
            if (dlgResult == DialogResult.Cancel) {
                return;
            }
            string commentStr = checkinDialog.CommentTextBody;

            // The wait cursor is set only after the dialog closes, so the user types the comment
            // with a normal cursor.
            MakeWaitCursor();
            int j;
            ListViewItem lvItem;
            TreeNode tNode;
            CommonDefine.InvisibleTreeItemDataStruct itemData;
            int opCode;
            string filename;
            for( j = 0; j < selectionCollection.Count; j++){
                lvItem = selectionCollection[j];
                tNode = (TreeNode)lvItem.Tag;
                itemData = (CommonDefine.InvisibleTreeItemDataStruct)tNode.Tag;
                // opCode is reset for each file; the value the call returns is not examined in
                // this loop.
                opCode = -1;
                // Check-in is addressed by relativePathWithoutRepository, while undo check-out
                // below uses fullURL.
                filename = itemData.elementData.relativePathWithoutRepository;
                Communicate.PellenixFile_CheckIn( filename, commentStr, itemData.itemServerAccessSettings, out opCode);
            }

            // When the user asks to keep the files checked out, the same selection is checked out
            // again straight after the check-in.
            if (checkinDialog.KeepCheckedOut) {
                CheckOutListSelection();
            }

            // The selected visible tree node's Tag is its hidden node; refreshing that node
            // reloads the folder shown in the list, which picks up the new check-out states.
            TreeNode invSelectionNode = (TreeNode)(m_splitTree.SelectedNode.Tag);
            RefreshVisibleNode_InvisibleNodeParam(invSelectionNode);
            RestoreDefaultCursor();
        }

        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="ListPopup_UndoCheckOutEvent"]/*'/>
        private void ListPopup_UndoCheckOutEvent(object sender, EventArgs e)
        {
            this.ListPopup_UndoCheckOut();
        }


        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="ListPopup_UndoCheckOut"]/*'/>
        private void ListPopup_UndoCheckOut()
        {
            // Reverts check-out for every selected list item and then refreshes the folder shown,
            // in the same way check-in does.
            MakeWaitCursor();
            ListView.SelectedListViewItemCollection selectionCollection = m_splitList.SelectedItems;

            int i;
            ListViewItem lvItem;
            TreeNode tNode;
            CommonDefine.InvisibleTreeItemDataStruct itemData;
            int opCode;
            for( i = 0; i < selectionCollection.Count; i++)
            {
                lvItem = selectionCollection[i];
                tNode = (TreeNode)lvItem.Tag;
                itemData = (CommonDefine.InvisibleTreeItemDataStruct)tNode.Tag;
                opCode = -1;
                // Undo check-out is addressed by the item's fullURL, not by its relative path.
                Communicate.SPUndoCheckOut( itemData.elementData.fullURL, itemData.itemServerAccessSettings, out opCode);
            }

            TreeNode invSelectionNode = (TreeNode)(m_splitTree.SelectedNode.Tag);
            RefreshVisibleNode_InvisibleNodeParam(invSelectionNode);
            RestoreDefaultCursor();
        }

        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="ListPopup_CreateFolderEvent"]/*'/>
        private void ListPopup_CreateFolderEvent(object sender, EventArgs e)
        {
            this.ListPopup_CreateFolder();
        }


        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="ListPopup_CreateFolder"]/*'/>
        private void ListPopup_CreateFolder()
        {
            // Exactly one list item must be selected; with none or several the action does
            // nothing, because that item is the parent folder of the new folder.
            if (m_splitList.SelectedItems.Count == 0 || m_splitList.SelectedItems.Count > 1) {
                return;
            }
            CreateFolderDialog createFolderDlg = new CreateFolderDialog();
            createFolderDlg.StartPosition = FormStartPosition.CenterParent;
            DialogResult dlgResult = createFolderDlg.ShowDialog(this);
            // On Cancel nothing is sent to the server and no refresh runs.
            if (dlgResult == DialogResult.OK) {
                MakeWaitCursor();
                string folderName = createFolderDlg.FolderName;
                TreeNode tNode = (TreeNode)m_splitList.SelectedItems[0].Tag;
                CommonDefine.InvisibleTreeItemDataStruct itemData = (CommonDefine.InvisibleTreeItemDataStruct)tNode.Tag;
                int opCode = -1;

                // construct the path for the new folder
                string folderPath = itemData.elementData.relativePathWithoutRepository;
                // Example: a relativePathWithoutRepository of "Docs/Specs" and a folder name of
                // "New" give "Docs/Specs/New".
                string fullPath = folderPath + '/' + folderName;


                // follwoing call will deduce the full url of newly created folder
                // associated with parameter folderName
                Communicate.SPCreateFolder(fullPath, itemData.itemServerAccessSettings, out opCode);

                // The refresh makes the new folder appear in both the tree and the list.
                TreeNode invSelectionNode = (TreeNode)(m_splitTree.SelectedNode.Tag);
                RefreshVisibleNode_InvisibleNodeParam(invSelectionNode);
                RestoreDefaultCursor();
            }
        }


        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="ListPopup_UploadFilesEvent"]/*'/>
        private void ListPopup_UploadFilesEvent(object sender, EventArgs e)
        {
            this.ListPopup_UploadFiles();
        }


        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="ListPopup_UploadFiles"]/*'/>
        private void ListPopup_UploadFiles()
        {
            // As with folder creation, the single selected list item is the destination folder of
            // the upload.
            if (m_splitList.SelectedItems.Count == 0 || m_splitList.SelectedItems.Count > 1) {
                return;
            }

            // Three filter entries are set; FilterIndex is 1-based, so 3 preselects "All files
            // (*.*)".
            this.openFileDlg.Filter = "3D model files (*.3D)|*.3D|AutoCAD DWG files (*.DWG)|*.DWG|All files (*.*)|*.*";
            this.openFileDlg.FilterIndex = 3;
            // Clears any name left from an earlier use of the shared dialog.
            this.openFileDlg.FileName = "";

            DialogResult dlgResult = this.openFileDlg.ShowDialog(this);
            if ( dlgResult == DialogResult.OK) {
                TreeNode tNode = (TreeNode)m_splitList.SelectedItems[0].Tag;
                CommonDefine.InvisibleTreeItemDataStruct itemData = (CommonDefine.InvisibleTreeItemDataStruct)tNode.Tag;
                SharePointServerSettings settings = itemData.itemServerAccessSettings;
                string relativeUrlPath = itemData.elementData.relativePathWithoutRepository;
                // Every file the dialog returns goes to the same server folder, with its own file
                // name kept as originalFileName.
                string[] filenames = this.openFileDlg.FileNames;
                int i;
                // UploadStruct elements are assigned field by field directly inside the array
                // slots.
                UploadStruct[] uploadList = new UploadStruct[filenames.Length];
                for (i = 0; i < filenames.Length; i++){
                    uploadList[i].accessSettings = settings;
                    uploadList[i].relativeUrlPath = relativeUrlPath;
                    uploadList[i].sourceFilePath = filenames[i];
                    uploadList[i].originalFileName = Path.GetFileName(uploadList[i].sourceFilePath);
                }

                UploadFilesDialog uploadDlg = new UploadFilesDialog();
                uploadDlg.StartPosition = FormStartPosition.CenterParent;
                // The list and this form are handed to the upload dialog; because ShowDialog is
                // modal, the refresh below runs only after the dialog closes.
                uploadDlg.PrepareForUploadFiles("Upload Files", uploadList, this);
                uploadDlg.ShowDialog();

                TreeNode invSelectionNode = (TreeNode)(m_splitTree.SelectedNode.Tag);
                RefreshVisibleNode_InvisibleNodeParam(invSelectionNode);
            }
        }


        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="ListPopup_UploadFolderEvent"]/*'/>
        private void ListPopup_UploadFolderEvent(object sender, EventArgs e)
        {
            this.ListPopup_UploadFolder();
        }


        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="ListPopup_UploadFolder"]/*'/>
        private void ListPopup_UploadFolder()
        {
            // Requires exactly one selected list item, which becomes the root destination of the
            // uploaded folder.
            if (m_splitList.SelectedItems.Count == 0 || m_splitList.SelectedItems.Count > 1) {
                return;
            }
            // The folder dialog is shown without an owner window, unlike the file dialog above.
            this.folderBrowserDlg.Description = uploadDescr;
            DialogResult dlgResult = this.folderBrowserDlg.ShowDialog();
            if (dlgResult == DialogResult.OK) {
                string srcFolder = this.folderBrowserDlg.SelectedPath;
                MakeWaitCursor();

                // fullScanList will contain full path to files in all subtree
                // of selected directory
                List<string> fullScanList = new List<string>();
                // The "*" pattern collects every file below srcFolder, at any depth, into
                // fullScanList.
                RecursiveSearchFiles( srcFolder, "*", ref fullScanList);

                // determine destination folder
                TreeNode tNode = (TreeNode)m_splitList.SelectedItems[0].Tag;
                CommonDefine.InvisibleTreeItemDataStruct itemData = (CommonDefine.InvisibleTreeItemDataStruct)tNode.Tag;
                SharePointServerSettings settings = itemData.itemServerAccessSettings;
                string relativeUrlPath = itemData.elementData.relativePathWithoutRepository;

                // One upload entry per file found; an empty folder gives an empty array, and the
                // upload dialog is still shown with it.
                UploadStruct[] uploadList = new UploadStruct[fullScanList.Count];
                int i;
                string fileDir;
                string newRelativeDir;
                // prepare list of files for upload
                for (i = 0; i < fullScanList.Count; i++){
                    // The local subfolder layout is mirrored on the server. Example: srcFolder
                    // "D:\Parts", a file "D:\Parts\Sub\a.3D", and relativeUrlPath "Lib/Models"
                    // give fileDir "D:\Parts\Sub", then "Lib/Models\Sub", then "Lib/Models/Sub".
                    uploadList[i].accessSettings = settings;
                    uploadList[i].sourceFilePath = fullScanList[i];
                    uploadList[i].originalFileName = Path.GetFileName(uploadList[i].sourceFilePath);

                    // fileDir is the full path to directory
                    // in which located current uploaded file
                    fileDir = Path.GetDirectoryName(uploadList[i].sourceFilePath);
                    // determine target directory
                    if (fileDir != srcFolder) {
                        // file is located in some subdir. of source folder
                        // table the same subdir. structure on target folder
                        newRelativeDir = fileDir.Replace(srcFolder, relativeUrlPath);
                        // Each '\' becomes '/': "Docs/x\b\c" becomes "Docs/x/b/c".
                        uploadList[i].relativeUrlPath = newRelativeDir.Replace("\\", "/");
                    }
                    else {
                        // file is located directly in source folder
                        uploadList[i].relativeUrlPath = relativeUrlPath;
                    }
                }


                // The cursor is restored before the modal upload dialog opens, so the dialog is
                // not shown under a wait cursor.
                RestoreDefaultCursor();
                UploadFilesDialog uploadDlg = new UploadFilesDialog();
                uploadDlg.StartPosition = FormStartPosition.CenterParent;
                uploadDlg.PrepareForUploadFiles("Upload Files", uploadList, this);
                uploadDlg.ShowDialog();

                TreeNode invSelectionNode = (TreeNode)(m_splitTree.SelectedNode.Tag);
                RefreshVisibleNode_InvisibleNodeParam(invSelectionNode);
            }
        }


        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="ListPopup_SitePropertiesEvent"]/*'/>
        private void ListPopup_SitePropertiesEvent(object sender, EventArgs e)
        {
            this.ListPopup_SiteProperties();
        }


        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="ListPopup_SiteProperties"]/*'/>
        private void ListPopup_SiteProperties()
        {
            // The site, repository, folder and file property actions run the same steps: with
            // exactly one item selected, they open FilePropertiesDlg for that item's data.
            if (m_splitList.SelectedItems.Count == 0 || m_splitList.SelectedItems.Count > 1) {
                return;
            }

            TreeNode tNode = (TreeNode)m_splitList.SelectedItems[0].Tag;
            CommonDefine.InvisibleTreeItemDataStruct itemData = (CommonDefine.InvisibleTreeItemDataStruct)tNode.Tag;

            // The dialog is created with the item's type ID, then filled from the full item data
            // by PrepareForShow.
            FilePropertiesDlg sitePropDlg = new FilePropertiesDlg(itemData.itemDataID);
            sitePropDlg.PrepareForShow(itemData);
            sitePropDlg.ShowDialog();
        }


        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="ListPopup_RepositPropertiesEvent"]/*'/>
        private void ListPopup_RepositPropertiesEvent(object sender, EventArgs e)
        {
            this.ListPopup_RepositProperties();
        }


        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="ListPopup_RepositProperties"]/*'/>
        private void ListPopup_RepositProperties()
        {
            // Ignored unless exactly one list item is selected.
            if (m_splitList.SelectedItems.Count == 0 || m_splitList.SelectedItems.Count > 1) {
                return;
            }

            TreeNode tNode = (TreeNode)m_splitList.SelectedItems[0].Tag;
            CommonDefine.InvisibleTreeItemDataStruct itemData = (CommonDefine.InvisibleTreeItemDataStruct)tNode.Tag;

            
            FilePropertiesDlg repositPropDlg = new FilePropertiesDlg(itemData.itemDataID);
            repositPropDlg.PrepareForShow(itemData);
            repositPropDlg.ShowDialog();
        }


        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="ListPopup_FolderPropertiesEvent"]/*'/>
        private void ListPopup_FolderPropertiesEvent(object sender, EventArgs e)
        {
            this.ListPopup_FolderProperties();
        }

        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="ListPopup_FolderProperties"]/*'/>
        private void ListPopup_FolderProperties()
        {
            // Ignored unless exactly one list item is selected.
            if (m_splitList.SelectedItems.Count == 0 || m_splitList.SelectedItems.Count > 1) {
                return;
            }

            TreeNode tNode = (TreeNode)m_splitList.SelectedItems[0].Tag;
            CommonDefine.InvisibleTreeItemDataStruct itemData = (CommonDefine.InvisibleTreeItemDataStruct)tNode.Tag;

            FilePropertiesDlg folderPropDlg = new FilePropertiesDlg(itemData.itemDataID);
            folderPropDlg.PrepareForShow(itemData);
            folderPropDlg.ShowDialog();
        }


        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="ListPopup_FilePropertiesEvent"]/*'/>
        private void ListPopup_FilePropertiesEvent(object sender, EventArgs e)
        {
            this.ListPopup_FileProperties();
        }


        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="ListPopup_FileProperties"]/*'/>
        private void ListPopup_FileProperties()
        {
            // Ignored unless exactly one list item is selected.
            if (m_splitList.SelectedItems.Count == 0 || m_splitList.SelectedItems.Count > 1) {
                return;
            }
            TreeNode tNode = (TreeNode)m_splitList.SelectedItems[0].Tag;
            CommonDefine.InvisibleTreeItemDataStruct itemData = (CommonDefine.InvisibleTreeItemDataStruct)tNode.Tag;

            FilePropertiesDlg filePropDlg = new FilePropertiesDlg(itemData.itemDataID);
            filePropDlg.PrepareForShow(itemData);
            filePropDlg.ShowDialog();
        }


        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="splitTree_BeforeLabelEdit"]/*'/>
        private void splitTree_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // e.Node is a visible tree node; its Tag is the hidden node, whose Tag holds the item
            // data.
            TreeNode invisTreeNode = (TreeNode)e.Node.Tag;
            CommonDefine.InvisibleTreeItemDataStruct itemData = (CommonDefine.InvisibleTreeItemDataStruct)invisTreeNode.Tag;
            // Only folders and files can be renamed; edits on servers, sites and repositories are
            // cancelled before the label becomes editable.
            if (itemData.itemDataID != TreeItemId.FolderId && itemData.itemDataID != TreeItemId.FileId)
            {
                e.CancelEdit = true;
            }
        }

        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="splitTree_AfterLabelEdit"]/*'/>
        private void splitTree_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Label is null when the edit was cancelled; in that case nothing is sent and no
            // refresh is scheduled.
            if (e.Label != null) {
                TreeNode selectionInvTreeNode = (TreeNode)e.Node.Tag;
                CommonDefine.InvisibleTreeItemDataStruct itemData = (CommonDefine.InvisibleTreeItemDataStruct)selectionInvTreeNode.Tag;

                // The parent hidden node is saved so that the timer handler can reload the folder
                // that contains the renamed item.
                m_lastInvTreeNodeClicked = selectionInvTreeNode.Parent;

                MakeWaitCursor();
                int opCode = -1;
                // Renames are addressed by relativePath, while check-in and folder creation use
                // relativePathWithoutRepository.
                string sourceUrl = itemData.elementData.relativePath;


                // Folders and files are renamed by their own call, as the list does.
                if (itemData.itemDataID == TreeItemId.FolderId){
                    Communicate.SPRenameFolder( sourceUrl, e.Label, itemData.itemServerAccessSettings, out opCode);
                } else if (itemData.itemDataID == TreeItemId.FileId){
                    Communicate.SPRenameFile( sourceUrl, e.Label, itemData.itemServerAccessSettings, out opCode);
                }


                // Both the hidden and the visible node get the new text at once, before the server
                // listing is reloaded.
                selectionInvTreeNode.Text = e.Label;
                e.Node.Text = e.Label;

                // The refresh is deferred by one second through myRenameTimer; the wait cursor
                // stays on until RenameTimerEventProcessor runs.
                myRenameTimer.Interval = 1000;
                myRenameTimer.Start();
            }
        }


        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="splitList_BeforeLabelEdit"]/*'/>
        private void splitList_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            // e.Item is an index into the list's Items; that item's Tag is the hidden node.
            TreeNode invisTreeNode = (TreeNode)m_splitList.Items[e.Item].Tag;
            CommonDefine.InvisibleTreeItemDataStruct itemData = (CommonDefine.InvisibleTreeItemDataStruct)invisTreeNode.Tag;
            if (itemData.itemDataID != TreeItemId.FolderId && itemData.itemDataID != TreeItemId.FileId){
                e.CancelEdit = true;
            }
        }
        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="splitList_AfterLabelEdit"]/*'/>
        private void splitList_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (e.Label != null){
                ListViewItem listItem = m_splitList.Items[e.Item];
                TreeNode invisTreeNode = (TreeNode)listItem.Tag;
                CommonDefine.InvisibleTreeItemDataStruct itemData = (CommonDefine.InvisibleTreeItemDataStruct)invisTreeNode.Tag;

                // Files are never added to the visible tree, so this reference can be null, which
                // the check below handles.
                TreeNode correspondSPTTreeNode = itemData.correspondSplitTreeItem;

                // As in the tree rename, the parent folder is remembered for the delayed reload.
                m_lastInvTreeNodeClicked = invisTreeNode.Parent;

                MakeWaitCursor();
                int opCode = -1;
                string relativeUrlPath = itemData.elementData.relativePath;

                if(itemData.itemDataID == TreeItemId.FolderId){
                    Communicate.SPRenameFolder( relativeUrlPath, e.Label, itemData.itemServerAccessSettings, out opCode);
                } else if ( itemData.itemDataID == TreeItemId.FileId){
                    Communicate.SPRenameFile( relativeUrlPath, e.Label, itemData.itemServerAccessSettings, out opCode);
                }

                // The list item's own text is not set here; it comes from the edit itself, and
                // later from the list refresh.
                invisTreeNode.Text = e.Label;
                if (correspondSPTTreeNode != null) {
                    correspondSPTTreeNode.Text = e.Label;
                }

                myRenameTimer.Interval = 1000;
                myRenameTimer.Start();
            }
        }

        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="RenameTimerEventProcessor"]/*'/>
        private void RenameTimerEventProcessor(object myObject, EventArgs myEventArgs){
            // Stopping the timer first makes each rename trigger one reload only.
            myRenameTimer.Stop();

            // The folder that held the renamed item is reloaded, which rebuilds the hidden and
            // visible nodes under it and schedules a list redraw.
            this.RefreshVisibleNode_InvisibleNodeParam(m_lastInvTreeNodeClicked);
            // bEnableExpandProcessing stays false while the tree is sorted and re-expanded, and is
            // set back to true once the selection is restored.
            bEnableExpandProcessing = false;
            // Sort can move nodes, so the selected node is kept and reassigned afterwards.
            TreeNode selectionTreeNode = m_splitTree.SelectedNode;
            m_splitTree.Sort();
            // Passing null starts at the hidden tree's roots and re-expands every visible node
            // whose hidden node is expanded.
            this.ExpandSplitTreeOnInvisibleTreeBase(null);
            m_splitTree.SelectedNode = selectionTreeNode;
            bEnableExpandProcessing = true;
            this.RestoreDefaultCursor();
        }


        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="ExpandSplitTreeOnInvisibleTreeBase"]/*'/>
        private void ExpandSplitTreeOnInvisibleTreeBase(TreeNode parentTreeNode)
        {
            TreeNodeCollection tCollection;
            // A null parent means the root collection of the hidden tree.
            if (parentTreeNode == null){
                tCollection = m_InvisibleTree.Nodes;
            } else {
                tCollection = parentTreeNode.Nodes;
            }

            if (tCollection.Count == 0){
                return;
            }

            int i;
            TreeNode currentNode;
            CommonDefine.InvisibleTreeItemDataStruct itemData;
            for (i = 0; i < tCollection.Count; i++){
                currentNode = tCollection[i];
                // Only expanded hidden nodes are followed, so collapsed branches are neither
                // expanded nor walked.
                if (currentNode.IsExpanded) {
                    itemData = (CommonDefine.InvisibleTreeItemDataStruct)currentNode.Tag;
                    // correspondSplitTreeItem links a hidden node to its visible node; the walk
                    // follows expanded nodes only.
                    itemData.correspondSplitTreeItem.Expand();
                    this.ExpandSplitTreeOnInvisibleTreeBase(currentNode);
                }
            }
        }

        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="RefreshVisibleNode_SplitNodeParam"]/*'/>
        private void RefreshVisibleNode_SplitNodeParam(TreeNode splitNode)
        {
            // A null node is ignored; otherwise the visible node's Tag, its hidden node, is
            // refreshed.
            if (splitNode == null){
                return;
            }
            TreeNode invisibleNode = (TreeNode)splitNode.Tag;
            this.RefreshVisibleNode_InvisibleNodeParam(invisibleNode);
        }


        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="RefreshVisibleNode_InvisibleNodeParam"]/*'/>
        private void RefreshVisibleNode_InvisibleNodeParam(TreeNode invisNode)
        {
            // A null node does nothing, not even a cursor change.
            if (invisNode == null){
                return;
            }

            // Order matters: the server listing must be in m_tempTree before the merge reads it,
            // and the list timer is started only after the hidden tree has changed.
            MakeWaitCursor();
            LoadTempTree(invisNode);
            MergeTempNodesWith_InvisibleTreeAndVisibleTree(invisNode);
            InitiateListRefresh();
            RestoreDefaultCursor();
        }


        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="FullLoadTempTree"]/*'/>
        private bool FullLoadTempTree(TreeNode invisibleNode)
        {
            // The temp tree is emptied before the checks, so a false return always leaves it
            // empty.
            m_tempTree.CollapseAll();
            m_tempTree.Nodes.Clear();

            if (invisibleNode == null) {
                return false;
            }
            CommonDefine.InvisibleTreeItemDataStruct itemData = (CommonDefine.InvisibleTreeItemDataStruct)invisibleNode.Tag;
            // Only folder nodes are loaded; any other type returns false and no server call is
            // made.
            if (itemData.itemDataID != TreeItemId.FolderId) {
                return false;
            }

            // A new SharePointServerSettings object is passed to Get and then given to the temp
            // root's item data.
            SharePointServerSettings settings = new SharePointServerSettings();
            itemData.itemServerAccessSettings.Get( settings);


            TreeNode tempNode = m_tempTree.Nodes.Add(invisibleNode.Text);
            tempNode.ToolTipText = invisibleNode.ToolTipText;
            tempNode.ImageIndex = invisibleNode.ImageIndex;
            tempNode.SelectedImageIndex = invisibleNode.SelectedImageIndex;
            tempNode.Tag = new CommonDefine.InvisibleTreeItemDataStruct( settings, itemData.itemDataID, itemData.itemXmlNode);

            // The folder listing is loaded under the temp root, then the whole temp subtree is
            // expanded.
            RefreshFolderNode( tempNode);
            tempNode.ExpandAll();
            return true;
        }


        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="LoadTempTree"]/*'/>
        private void LoadTempTree(TreeNode invisibleNode)
        {
            // Builds a one-root copy of the hidden node in m_tempTree and fills it from the
            // server, according to the node's type.
            m_tempTree.CollapseAll();
            m_tempTree.Nodes.Clear();

            if (invisibleNode == null) {
                return;
            }

            CommonDefine.InvisibleTreeItemDataStruct itemData = (CommonDefine.InvisibleTreeItemDataStruct)invisibleNode.Tag;

            SharePointServerSettings settings = new SharePointServerSettings();
            itemData.itemServerAccessSettings.Get( settings);


            // The temp root copies the hidden node's text, tooltip and images, so
            // SeekCorrespondNode can match on text and item ID.
            TreeNode tempNode = m_tempTree.Nodes.Add(invisibleNode.Text);
            tempNode.ToolTipText = invisibleNode.ToolTipText;
            tempNode.ImageIndex = invisibleNode.ImageIndex;
            tempNode.SelectedImageIndex = invisibleNode.SelectedImageIndex;
            tempNode.Tag = new CommonDefine.InvisibleTreeItemDataStruct( settings, itemData.itemDataID, itemData.itemXmlNode);

            // Each type has its own loader; an unknown type returns with the temp root present but
            // without children.
            switch( itemData.itemDataID){
                case TreeItemId.ServerId:
                    RefreshServerNode( tempNode);
                    break;
                case TreeItemId.SiteId:
                    RefreshSiteNode( tempNode);
                    break;
                case TreeItemId.RepositoryId:
                    RefreshRepositNode( tempNode);
                    break;
                case TreeItemId.FolderId:
                    RefreshFolderNode( tempNode);
                    break;
                case TreeItemId.FileId:
                    RefreshFileNode( tempNode);
                    break;
                default:
                    return;
            }
            // The expansion state of the hidden subtree is copied onto the temp tree, matching
            // node by node.
            if (invisibleNode.IsExpanded) {
                tempNode.Expand();
                this.SeekExpandedInvisibleNodeAndExpandCorrespondTempNode(invisibleNode, tempNode);
            }
        }


        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="SeekExpandedInvisibleNodeAndExpandCorrespondTempNode"]/*'/>
        public void SeekExpandedInvisibleNodeAndExpandCorrespondTempNode(TreeNode invisibleNode, TreeNode tempNode){
            int i;
            TreeNode currInvNode;
            // For each expanded hidden child, the temp child with the same text and item ID is
            // expanded, and the search continues below it.
            for (i = 0; i < invisibleNode.Nodes.Count; i++){
                currInvNode = invisibleNode.Nodes[i];
                if (currInvNode.IsExpanded){
                    TreeNode currTempNode = SeekCorrespondNode( currInvNode, tempNode);
                    if (currTempNode != null) {
                        currTempNode.Expand();
                        this.SeekExpandedInvisibleNodeAndExpandCorrespondTempNode( currInvNode, currTempNode);
                    }
                }
            }
        }


        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="SeekCorrespondNode"]/*'/>
        static private TreeNode SeekCorrespondNode(TreeNode requiredNode, TreeNode parentNode)
        {
            // A node matches when both its Text and its itemDataID are equal; the first match
            // among parentNode's direct children is returned, else null. Example: a folder "A" and
            // a file "A" do not match each other.
            CommonDefine.InvisibleTreeItemDataStruct requiredNodeData = (CommonDefine.InvisibleTreeItemDataStruct)requiredNode.Tag;

            TreeNode tNode;
            CommonDefine.InvisibleTreeItemDataStruct tNodeData;
            int i;
            for (i = 0; i < parentNode.Nodes.Count; i++){
                tNode = parentNode.Nodes[i];
                tNodeData = (CommonDefine.InvisibleTreeItemDataStruct)tNode.Tag;
                if (requiredNode.Text == tNode.Text && requiredNodeData.itemDataID == tNodeData.itemDataID){
                    return tNode;
                }
            }
            return null;
        }

        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="MergeTempNodesWith_InvisibleTreeAndVisibleTree"]/*'/>
        private void MergeTempNodesWith_InvisibleTreeAndVisibleTree(TreeNode invisibleNode)
        {
            if (invisibleNode == null) {
                return;
            }
            // An empty temp tree means no root was loaded, and the hidden node is then removed
            // with its children.
            if (m_tempTree.Nodes.Count > 0) {
                // m_tempTree contain fresh information loaded from Sharepoint server
                this.RemoveMissedNodesRecursive(invisibleNode, m_tempTree.Nodes[0]);
                this.AddNewNodesRecursive(invisibleNode, m_tempTree.Nodes[0]);
                CommonDefine.InvisibleTreeItemDataStruct invItemData = (CommonDefine.InvisibleTreeItemDataStruct)(invisibleNode.Tag);
                // Only for server nodes is the node image taken from the fresh load, on both the
                // hidden node and its visible node.
                if (invItemData.itemDataID == TreeItemId.ServerId){
                    invisibleNode.ImageIndex = m_tempTree.Nodes[0].ImageIndex;
                    invisibleNode.SelectedImageIndex = m_tempTree.Nodes[0].SelectedImageIndex;
                    invItemData.correspondSplitTreeItem.ImageIndex = m_tempTree.Nodes[0].ImageIndex;
                    invItemData.correspondSplitTreeItem.SelectedImageIndex = m_tempTree.Nodes[0].SelectedImageIndex;
                }
            } else {
                invisibleNode.Nodes.Clear();
                invisibleNode.Remove();
            }
        }

        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="RemoveMissedNodesRecursive"]/*'/>
        private void RemoveMissedNodesRecursive(TreeNode invisNode, TreeNode tempNode)
        {
            TreeNode currInvNode;
            TreeNode currTempNode;
            int i;
            // Walks the hidden children; each one that has no temp counterpart, or whose URL is
            // excluded, is removed.
            for (i = 0; i < invisNode.Nodes.Count; i++){
                currInvNode = invisNode.Nodes[i];
                CommonDefine.InvisibleTreeItemDataStruct currInvItemData = (CommonDefine.InvisibleTreeItemDataStruct)currInvNode.Tag;
                currTempNode = SeekCorrespondNode( currInvNode, tempNode);
                // An excluded URL is removed even when the server still lists it.
                bool excludeFlag = this.checkUrlInExcludeList(currInvItemData.elementData.fullURL);
                if ( currTempNode == null || excludeFlag == true) {
                    // Files have no visible tree node, so only non-file nodes remove their visible
                    // counterpart.
                    if (currInvItemData.itemDataID != TreeItemId.FileId){
                        TreeNode currSplitTreeNode = currInvItemData.correspondSplitTreeItem;
                        currSplitTreeNode.Nodes.Clear();
                        currSplitTreeNode.Remove();
                    }
                    currInvNode.Nodes.Clear();
                    currInvNode.Remove();
                    // i statement is placed here, because Nodes property is updated after Nodes.Remove() statement
                    i--;
                } else {
                    // A node that is kept is checked recursively against its matching temp node.
                    this.RemoveMissedNodesRecursive( currInvNode, currTempNode);
                }
            }
        }
        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="AddNewNodesRecursive"]/*'/>
        private void AddNewNodesRecursive(TreeNode invisNode, TreeNode tempNode)
        {
            TreeNode currentInvParent_TreeNode;
            CommonDefine.InvisibleTreeItemDataStruct tempItemData;
            CommonDefine.InvisibleTreeItemDataStruct invisItemData;
            CommonDefine.InvisibleTreeItemDataStruct parentInvisItemData;
            CommonDefine.InvisibleTreeItemDataStruct currentItemData;
            // Each child of the temp node is matched to a hidden child by text and item ID.
            foreach( TreeNode currentTempInvParent_TreeNode in tempNode.Nodes){
                currentInvParent_TreeNode = SeekCorrespondNode(currentTempInvParent_TreeNode, invisNode);
                if (currentInvParent_TreeNode == null){
                    tempItemData = (CommonDefine.InvisibleTreeItemDataStruct)currentTempInvParent_TreeNode.Tag;
                    bool excludeFlag = this.checkUrlInExcludeList(tempItemData.elementData.fullURL);
                    // A new node is added only when its URL is not excluded; non-file nodes are
                    // also copied under the parent's visible tree node.
                    if (excludeFlag == false) {
                        currentInvParent_TreeNode = this.CopyTempNodeToInvisNode(invisNode, currentTempInvParent_TreeNode);
                        invisItemData = (CommonDefine.InvisibleTreeItemDataStruct)currentInvParent_TreeNode.Tag;
                        if (invisItemData.itemDataID != TreeItemId.FileId){
                            parentInvisItemData = (CommonDefine.InvisibleTreeItemDataStruct)(invisNode.Tag);
                            CopyNodeToContainer(parentInvisItemData.correspondSplitTreeItem, currentInvParent_TreeNode);
                        }
                    }
                } else {
                    tempItemData = (CommonDefine.InvisibleTreeItemDataStruct)currentTempInvParent_TreeNode.Tag;
                    currentItemData = (CommonDefine.InvisibleTreeItemDataStruct)currentInvParent_TreeNode.Tag;
                    // For a node that already exists, the image, elementData and XML node are
                    // refreshed from the server copy.
                    currentInvParent_TreeNode.ImageIndex = currentTempInvParent_TreeNode.ImageIndex;
                    currentItemData.elementData = tempItemData.elementData;
                    currentItemData.itemXmlNode = tempItemData.itemXmlNode;
                    // The changed data is assigned back to Tag, so later reads of this node see
                    // the refreshed values.
                    currentInvParent_TreeNode.Tag = currentItemData;
                }
                // Excluded new nodes leave this null, so their subtree is skipped; otherwise the
                // recursion adds or refreshes the next level.
                if (currentInvParent_TreeNode != null) {
                    this.AddNewNodesRecursive( currentInvParent_TreeNode, currentTempInvParent_TreeNode);
                }
            }
        }


        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="InitiateListRefresh"]/*'/>
        private void InitiateListRefresh()
        {
            // While the timer is running, more calls do nothing, so several refreshes within one
            // second lead to a single list redraw.
            if (!myRefreshTimer.Enabled) {
                this.MakeWaitCursor();
                myRefreshTimer.Interval = 1000;
                myRefreshTimer.Start();
            }
        }

        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="RefreshTimerEventProcessor"]/*'/>
        private void RefreshTimerEventProcessor(object myObject, EventArgs myEventArgs){
            myRefreshTimer.Stop();
            // The list is redrawn for whatever tree node is selected when the timer fires.
            this.RefreshVisibleList( m_splitTree.SelectedNode);
            this.RestoreDefaultCursor();
        }

        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="RefreshVisibleList"]/*'/>
        protected void RefreshVisibleList( TreeNode visibleNode)
        {
            // With no selection the list is emptied.
            if (visibleNode == null){
                m_splitList.Items.Clear();
                return;
            }
            // List rows are the children of the selected visible node's hidden node.
            TreeNode invisNode = (TreeNode)visibleNode.Tag; // List elements are defined by children of selected invisible node
            CommonDefine.InvisibleTreeItemDataStruct invisMasterNodeData = (CommonDefine.InvisibleTreeItemDataStruct)invisNode.Tag;
            // For a file the list is left unchanged.
            if (invisMasterNodeData.itemDataID == TreeItemId.FileId){
                // Selected file has no children
                return;
            }
            // The ".." row is kept at index 0 and retargeted to the new parent hidden node; at a
            // root it is removed, and elsewhere it is inserted when absent.
            if (m_splitList.Items.Count > 0 && m_splitList.Items[0].Text == ".." ) {
                if (invisNode.Parent != null) {
                    m_splitList.Items[0].Tag = invisNode.Parent;
                } else {
                    m_splitList.Items.RemoveAt(0);
                }
            } else {
                if (invisNode.Parent != null) {
                    ListViewItem parentDirItem = new ListViewItem();
                    parentDirItem.Text = "..";
                    parentDirItem.Tag = invisNode.Parent;
                    parentDirItem.ImageIndex = (int)TreeImageId.ParentId;
                    m_splitList.Items.Insert(0, parentDirItem);
                }
            }
            // Rows are removed, then added, then sorted; after that the first row is selected only
            // if nothing is selected.
            this.RemoveMissedItems(invisNode);
            this.AddNewItems( invisNode);
            m_splitList.Sort();
            if (m_splitList.Items.Count > 0 && m_splitList.SelectedItems.Count == 0) {
                m_splitList.Items[0].Selected = true;
                m_splitList.FocusedItem = m_splitList.Items[0];
            }

            // The toolbar and the menus are updated to match the new list and selection.
            this.UpdateToolBarInteractButtonChain();
            this.SharePoint_UpdateAppToolBarAndMenuItems();
        }


        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="RemoveMissedItems"]/*'/>
        protected void RemoveMissedItems(TreeNode invisibleParentNode)
        {
            // A row is kept only if it is a folder, or a file that passes the type filter, and is
            // still a child of the parent with the same text and the same node.
            for( int i = 0; i < m_splitList.Items.Count; i++){
                ListViewItem currentListViewItem = m_splitList.Items[i];
                if (currentListViewItem.Text == ".."){
                    continue;
                }
                TreeNode currentInvTreeItem = (TreeNode)(currentListViewItem.Tag);
                CommonDefine.InvisibleTreeItemDataStruct itemData = (CommonDefine.InvisibleTreeItemDataStruct)currentInvTreeItem.Tag;
                TreeNode correspondTreeNode = null;
                // Non-file entries always pass; files must pass CheckTypeFilter.
                if (itemData.itemDataID != TreeItemId.FileId || ( itemData.itemDataID == TreeItemId.FileId && CheckTypeFilter(itemData))){
                    correspondTreeNode = SeekCorrespondItem( currentListViewItem, invisibleParentNode);
                }
                if (correspondTreeNode == null){
                    currentListViewItem.Remove();
                    // Removing a row shifts later rows down, so the index is moved back by one.
                    i--; // because List is changed after currentListViewItem.Remove() call
                }
            }
        }
        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="AddNewItems"]/*'/>
        protected void AddNewItems(TreeNode invisibleParentNode)
        {
            CommonDefine.InvisibleTreeItemDataStruct itemData;
            ListViewItem subItemCorrespond;
            ListViewItem newItem;
            // Each child that passes the filter and has no row yet gets a new row; existing rows
            // get fresh image and column values.
            foreach(TreeNode childInvisNode in invisibleParentNode.Nodes){
                itemData = (CommonDefine.InvisibleTreeItemDataStruct)childInvisNode.Tag;
                if (itemData.itemDataID != TreeItemId.FileId || ( itemData.itemDataID == TreeItemId.FileId && CheckTypeFilter(itemData))){
                    subItemCorrespond = this.SeekCorrespondItem( childInvisNode);
                    if (subItemCorrespond == null){
                        newItem = new ListViewItem();
                        newItem.Text = childInvisNode.Text;
                        newItem.ToolTipText = childInvisNode.ToolTipText;
                        newItem.ImageIndex = childInvisNode.ImageIndex;
                        newItem.Tag = childInvisNode;
                        // Sub-items 1 to 3 hold type, size and modify time; the update branch
                        // below writes them at the same indices.
                        newItem.SubItems.Add( itemData.elementData.originalType);
                        newItem.SubItems.Add( itemData.elementData.sizeValue);
                        newItem.SubItems.Add( itemData.elementData.modifyTime);
                        m_splitList.Items.Add( newItem);
                        // The row is stored in the hidden node's data, and that data is written
                        // back to Tag.
                        itemData.correspondSplitViewItem = newItem;
                        childInvisNode.Tag = itemData;
                    } else {
                        subItemCorrespond.ImageIndex = childInvisNode.ImageIndex;
                        subItemCorrespond.SubItems[1].Text = itemData.elementData.originalType;
                        subItemCorrespond.SubItems[2].Text = itemData.elementData.sizeValue;
                        subItemCorrespond.SubItems[3].Text = itemData.elementData.modifyTime;
                    }
                }
            }
        }

        /// <summary>
        /// Entry 0 is the overall filter and entries from 1 up are per-type filters. The first
        /// per-type filter whose originalFilter equals the file's originalType, ignoring case,
        /// decides by its isChecked. Only when no type matches does entry 0 decide. Example: type
        /// "DWG" with an unchecked "dwg" filter gives false, even when entry 0 is checked.
        /// </summary>
        private bool CheckTypeFilter(CommonDefine.InvisibleTreeItemDataStruct itemData){
            int i;
            SharePointFileFilterSettings filterSettings = null;
            for (i = 1; i < m_arrFilterSettings.Count; i++){
                filterSettings = (SharePointFileFilterSettings)m_arrFilterSettings[i];
                if (string.Equals( itemData.elementData.originalType, filterSettings.originalFilter,
                               StringComparison.CurrentCultureIgnoreCase) ) {
                    if (filterSettings.isChecked){
                        return true;
                    } else {
                        return false;
                    }
                }
            }
            // compare with sum filter
            SharePointFileFilterSettings sumFilterSettings = (SharePointFileFilterSettings)m_arrFilterSettings[0];
            if (sumFilterSettings.isChecked){
                return true;
            }
            return false;
        }


        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="SeekCorrespondItem"]/*'/>
        static private TreeNode SeekCorrespondItem(ListViewItem splitListSubitem, TreeNode invisibleParentNode){
            // Both the text and the node reference must be equal, so a row whose node was replaced
            // by a node with the same name does not count as found.
            TreeNode splitListNodeRef = (TreeNode)(splitListSubitem.Tag);
            foreach( TreeNode correspondInvsNode in invisibleParentNode.Nodes){
                if (splitListSubitem.Text == correspondInvsNode.Text){
                    if (splitListNodeRef == correspondInvsNode) {
                        return correspondInvsNode;
                    }
                }
            }
            return null;
        }
        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="SeekCorrespondItem_2"]/*'/>
        protected ListViewItem SeekCorrespondItem(TreeNode invisibleTreeNode){
            // Matches a row to a hidden node by reference only; the first such row is returned,
            // else null.
            foreach(ListViewItem subItem in m_splitList.Items){
                TreeNode invisClosestNode = (TreeNode)(subItem.Tag);
                if (invisClosestNode == invisibleTreeNode) {
                    return (subItem);
                }
            }
            return null;
        }

        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="GetFilterSettings"]/*'/>
        public void GetFilterSettings()
        {
            // Filter i takes its state from menu item i of the filter button, so both lists are
            // assumed to be in the same order.
            int i;
            for (i = 0; i < m_arrFilterSettings.Count; i++){
                SharePointFileFilterSettings currFilterSettings = (SharePointFileFilterSettings)m_arrFilterSettings[i];
                currFilterSettings.isChecked = this.btnFilter.DropDownMenu.MenuItems[i].Checked;
            }
            // The list is redrawn with the new filters, then the settings are saved to the
            // profile.
            RefreshVisibleList(m_splitTree.SelectedNode);
            SettingsProfileProcessor.StoreProfile( m_arrServerSettings, m_arrFilterSettings, m_arrExcludeList);
        }

        // adding URL to exclusion list
        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="addUrlToExcludeList"]/*'/>
        protected void addUrlToExcludeList(int excludeType, string fullUrl)
        {
            // The entry records the type, the URL and the local time as text, and the profile is
            // saved at once.
            ExcludeListSettings item = new ExcludeListSettings();
            item.excludeType = excludeType;
            item.excludeURL = fullUrl;
            item.excludeDate = DateTime.Now.ToString();
            m_arrExcludeList.Add(item);
            SettingsProfileProcessor.StoreProfile(m_arrServerSettings, m_arrFilterSettings, m_arrExcludeList);
        }

        // removing URL from exclusion list
        /// <include file='SpinFireSharePointPlugin.xml' path='SpinFireSharePointPlugin/DesignSharePageContent[@name="removeUrlFromExcludeList"]/*'/>
        protected void removeUrlFromExcludeList(string fullUrl)
        {
            int i;
            // Only the first entry whose URL is equal as a string is removed.
            for (i = 0; i < m_arrExcludeList.Count; i++){
                ExcludeListSettings item = (ExcludeListSettings)m_arrExcludeList[i];
                if (item.excludeURL == fullUrl) {
                    m_arrExcludeList.RemoveAt(i);
                    return;
                }
            }
        }
    }
}
