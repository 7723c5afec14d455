/*
 * Handles the context-menu actions of a form that shows server content in a tree pane and a list
 * pane. Each tree handler reads the node stored in m_lastInvTreeNodeClicked, casts its Tag to
 * InvisibleTreeItemDataStruct and acts only when the item kind matches its menu; on a mismatch it
 * clears that field. List handlers start from m_splitList.SelectedItems, where each item's Tag is
 * a tree node whose own Tag holds the same data struct, and m_splitTree.SelectedNode.Tag gives the
 * matching invisible node. Downloads and uploads are collected into DownloadStruct or UploadStruct
 * arrays and handed to modal dialogs, while creates, deletes and check-outs call Communicate
 * directly. After a change the affected node is refreshed, and every local destination path is
 * checked by IsInsideFolder before it is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using Pellenix.SpinFirePro;

namespace SpinFireSharePointPlugin
{
    public partial class DesignSharePageContent : Form, ILogsEvents
    {
        #region Eventhandler for Tree (visual part) actions

        #region --- For Folder Popup Menu ---

        /// <summary>
        /// Downloads the clicked folder and all of its content into a folder the user picks. The
        /// whole remote subtree is first loaded into m_tempTree, then PrepareDownloadList mirrors
        /// it as local directories and file entries under "&lt;chosen&gt;\&lt;folder name&gt;".
        /// </summary>
        private void Tree_FolderPopup_DownloadFolder(object sender, EventArgs e)
        {
            // With no remembered node there is nothing to act on, so the handler returns at once.
            if (m_lastInvTreeNodeClicked == null) return;

            // The tree keeps its per-item data in the node Tag, so this cast throws if the Tag
            // holds any other type.
            CommonDefine.InvisibleTreeItemDataStruct invisibleTreeItemData = (CommonDefine.InvisibleTreeItemDataStruct)m_lastInvTreeNodeClicked.Tag;

            if (invisibleTreeItemData.itemDataID != TreeItemId.FolderId)
            {
                // A click on an item of another kind clears the remembered node, so later handlers
                // in this file also return early until a new node is clicked.
                m_lastInvTreeNodeClicked = null;
                return;
            }

            // folderBrowserDlg is shared by the download and upload handlers, so its description
            // is set again before each use.
            this.folderBrowserDlg.Description = DesignSharePageContent.downloadDescr;
            DialogResult res = folderBrowserDlg.ShowDialog();
            if (res == DialogResult.OK)
            {
                string folderName = folderBrowserDlg.SelectedPath;
                // make tree cursor - wait
                MakeWaitCursor();

                // load all firles and folders for download
                FullLoadTempTree(m_lastInvTreeNodeClicked);

                // make tree cursor - default
                RestoreDefaultCursor();

                // collect download list
                List<DownloadStruct> dsList = new List<DownloadStruct>();
                string destFilePath = folderName + "\\" + invisibleTreeItemData.elementData.originalName;
                // A folder name that resolves outside the chosen folder, for example one holding
                // "..", ends the action before any directory is created or any dialog is shown.
                if (!IsInsideFolder(folderName, destFilePath)) return;
                // Directory.CreateDirectory also creates missing parents and does nothing when the
                // directory already exists, so downloading into an existing copy does not fail
                // here.
                Directory.CreateDirectory(destFilePath);
                // The list is built from the freshly loaded temporary tree, which holds every
                // sub-folder, loaded or not in the visible tree.
                PrepareDownloadList(destFilePath, m_tempTree.Nodes[0], ref dsList);
                // Copies the list into the array form that PrepareForDownloadFile takes; the order
                // of the list is kept.
                DownloadStruct[] dsArray = new DownloadStruct[dsList.Count];

                for (int i = 0; i < dsList.Count; i++)
                    dsArray[i] = dsList[i];

                DownloadFileDialog downloadFile = new DownloadFileDialog();
                downloadFile.StartPosition = FormStartPosition.CenterParent;
                // The dialog gets the whole list at once and is shown modally, so the handler
                // returns only after the dialog closes.
                downloadFile.PrepareForDownloadFile("Download Files", dsArray);
                downloadFile.ShowDialog();
            }
        }

        /// <summary>
        /// Walks the children of tempNodeParent depth first. Each file child becomes a
        /// DownloadStruct whose destination is "&lt;strDestPath&gt;\&lt;name&gt;&lt;type&gt;". Each
        /// folder child gets a local directory "&lt;strDestPath&gt;\&lt;name&gt;" and is walked
        /// recursively. Children of any other kind are skipped. The list is passed by ref and
        /// entries are appended to it in tree order.
        /// </summary>
        private void PrepareDownloadList(string strDestPath, TreeNode tempNodeParent, ref List<DownloadStruct> fileNameList)
        {
            for (int i = 0; i < tempNodeParent.Nodes.Count; i++)
            {
                CommonDefine.InvisibleTreeItemDataStruct tempItemData = (CommonDefine.InvisibleTreeItemDataStruct)tempNodeParent.Nodes[i].Tag;

                if (tempItemData.itemDataID == TreeItemId.FileId)
                {
                    DownloadStruct ds = new DownloadStruct();
                    ds.accessSettings = tempItemData.itemServerAccessSettings;
                    ds.sourceURL = tempItemData.elementData.fullURL;
                    // The type is stored apart from the name and includes its dot, e.g. name
                    // "bracket" and type ".3d" give "bracket.3d".
                    ds.destinationFilePath = strDestPath + "\\" + tempItemData.elementData.originalName + tempItemData.elementData.originalType;
                    // A file whose combined path leaves strDestPath is dropped without a message,
                    // and the other entries are still collected.
                    if (IsInsideFolder(strDestPath, ds.destinationFilePath))
                        fileNameList.Add(ds);
                }
                else if (tempItemData.itemDataID == TreeItemId.FolderId)
                {
                    string destFilePath = strDestPath + "\\" + tempItemData.elementData.originalName;
                    // A sub-folder that would resolve outside its parent is skipped together with
                    // its whole subtree.
                    if (!IsInsideFolder(strDestPath, destFilePath)) continue;
                    Directory.CreateDirectory(destFilePath);
                    PrepareDownloadList(destFilePath, tempNodeParent.Nodes[i], ref fileNameList);
                }
            }
        }

        /// <summary>
        /// Returns true only when path, once fully resolved, lies strictly below baseFolder. Both
        /// paths go through Path.GetFullPath, so "..", "." and relative parts are resolved before
        /// the case-insensitive prefix test.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            try
            {
                string basePath = Path.GetFullPath(baseFolder);
                // The trailing separator stops a sibling with a longer name from matching. For
                // example, base "C:\Dl" becomes "C:\Dl\", so "C:\Dl2\a.3d" fails while
                // "C:\Dl\a.3d" passes. For the same reason, path equal to the base itself returns
                // false.
                if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    basePath += Path.DirectorySeparatorChar;
                return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Any exception from path resolution, such as invalid characters or an over-long
                // path, is treated as "not inside", so the caller skips that entry.
                return false;
            }
        }

        /// <summary>
        /// Creates a sub-folder on the server below the clicked folder, using the name typed into
        /// CreateFolderDialog, and then reloads the clicked node so the new child shows up.
        /// </summary>
        private void Tree_FolderPopup_CreateFolder(object sender, EventArgs e)
        {
            if (m_lastInvTreeNodeClicked == null) return;

            CommonDefine.InvisibleTreeItemDataStruct invisibleTreeItemData = (CommonDefine.InvisibleTreeItemDataStruct)m_lastInvTreeNodeClicked.Tag;

            if (invisibleTreeItemData.itemDataID != TreeItemId.FolderId)
            {
                m_lastInvTreeNodeClicked = null;
                return;
            }

            CreateFolderDialog creatFolderDlg = new CreateFolderDialog();
            creatFolderDlg.StartPosition = FormStartPosition.CenterParent;
            // Passing this as owner is what lets CenterParent place the dialog over this form.
            DialogResult retVal = creatFolderDlg.ShowDialog(this);

            if (retVal == DialogResult.OK)
            {
                // waiting cursor
                this.MakeWaitCursor();

                string newFolderName = creatFolderDlg.FolderName;
                int retStatus = -1;

                // The new folder path is the parent's path without the repository part plus "/"
                // plus the name. For example, parent "Specs/2023" and name "Drafts" give
                // "Specs/2023/Drafts".
                string parentFolderPath = invisibleTreeItemData.elementData.relativePathWithoutRepository;

                // retStatus receives the result code of the server call, and the refresh below
                // runs whatever that code is.
                Communicate.SPCreateFolder(parentFolderPath + '/' + newFolderName, invisibleTreeItemData.itemServerAccessSettings, out retStatus);

                RefreshVisibleNode_InvisibleNodeParam(m_lastInvTreeNodeClicked);

                this.RestoreDefaultCursor();
            }
        }

        /// <summary>
        /// Uploads local files the user picks into the clicked folder. Every picked file gets the
        /// same target path, and the upload itself runs inside UploadFilesDialog.
        /// </summary>
        private void Tree_FolderPopup_UploadFiles(object sender, EventArgs e)
        {
            if (m_lastInvTreeNodeClicked == null) return;

            CommonDefine.InvisibleTreeItemDataStruct invisibleTreeItemData = (CommonDefine.InvisibleTreeItemDataStruct)m_lastInvTreeNodeClicked.Tag;

            if (invisibleTreeItemData.itemDataID != TreeItemId.FolderId)
            {
                m_lastInvTreeNodeClicked = null;
                return;
            }

            this.openFileDlg.Filter = "3D model files (*.3D)|*.3D|AutoCAD DWG files (*.DWG)|*.DWG|All files (*.*)|*.*";
            // FilterIndex is one-based, so 3 selects the third pair of the filter string, "All
            // files (*.*)".
            this.openFileDlg.FilterIndex = 3;
            // Clearing FileName stops the previous selection from being pre-filled into the
            // dialog.
            this.openFileDlg.FileName = "";

            DialogResult res = openFileDlg.ShowDialog(this);
            if (res == DialogResult.OK)
            {
                SharePointServerSettings accessSettings = invisibleTreeItemData.itemServerAccessSettings;
                string targetFolderPath = invisibleTreeItemData.elementData.relativePathWithoutRepository;
                string[] sourceFileNames = openFileDlg.FileNames;

                UploadStruct[] usData = new UploadStruct[sourceFileNames.Length];

                for (int i = 0; i < sourceFileNames.Length; i++)
                {
                    usData[i].accessSettings = accessSettings;
                    usData[i].relativeUrlPath = targetFolderPath;
                    usData[i].sourceFilePath = sourceFileNames[i];
                    // The server file keeps the local file name, e.g. "C:\Work\gear.3d" gives
                    // "gear.3d".
                    usData[i].originalFileName = Path.GetFileName(usData[i].sourceFilePath);
                }

                UploadFilesDialog uploadFilesDlg = new UploadFilesDialog();
                uploadFilesDlg.StartPosition = FormStartPosition.CenterParent;
                // The form passes itself as the third argument to PrepareForUploadFiles.
                uploadFilesDlg.PrepareForUploadFiles("Upload Files", usData, this);
                uploadFilesDlg.ShowDialog();

                // Refreshes after the modal dialog has closed, so the listing is read again once
                // the upload dialog has finished.
                RefreshVisibleNode_InvisibleNodeParam(m_lastInvTreeNodeClicked);
            }
        }

        /// <summary>
        /// Uploads a whole local folder tree into the clicked folder. Files found at any depth are
        /// mapped to server paths that repeat their local sub-folder layout below the target.
        /// </summary>
        private void Tree_FolderPopup_UploadFolders(object sender, EventArgs e)
        {
            if (m_lastInvTreeNodeClicked == null) return;

            CommonDefine.InvisibleTreeItemDataStruct invisibleTreeItemData = (CommonDefine.InvisibleTreeItemDataStruct)m_lastInvTreeNodeClicked.Tag;

            if (invisibleTreeItemData.itemDataID != TreeItemId.FolderId)
            {
                m_lastInvTreeNodeClicked = null;
                return;
            }

            this.folderBrowserDlg.Description = DesignSharePageContent.uploadDescr;
            DialogResult res = folderBrowserDlg.ShowDialog();
            if (res == DialogResult.OK)
            {
                string folderName = folderBrowserDlg.SelectedPath;
                // make tree cursor - wait
                MakeWaitCursor();

                List<string> fileNameList = new List<string>();
                // The "*" mask collects every file. The order of the list, and so of the upload,
                // is depth first, with each directory's files before those of its sub-folders.
                RecursiveSearchFiles(folderName, "*", ref fileNameList);

                SharePointServerSettings accessSettings = invisibleTreeItemData.itemServerAccessSettings;
                string targetFolderPath = invisibleTreeItemData.elementData.relativePathWithoutRepository;
                UploadStruct[] usData = new UploadStruct[fileNameList.Count];

                for (int i = 0; i < fileNameList.Count; i++)
                {
                    usData[i].accessSettings = accessSettings;
                    usData[i].sourceFilePath = fileNameList[i];
                    usData[i].originalFileName = Path.GetFileName(usData[i].sourceFilePath);

                    // Path.GetDirectoryName gives the folder without a trailing separator, which
                    // matches the form of SelectedPath, so files directly in the root take the
                    // else branch.
                    string currentPath = Path.GetDirectoryName(usData[i].sourceFilePath);
                    if (currentPath != folderName)
                    {
                        // The local root is replaced with the server target path, and the
                        // backslashes that remain are replaced with "/". For example, root
                        // "C:\Data", target "Lib/Parts" and file "C:\Data\Sub\a.3d" give the
                        // relative URL "Lib/Parts/Sub".
                        string tmpPath = currentPath.Replace(folderName, targetFolderPath);
                        usData[i].relativeUrlPath = tmpPath.Replace("\\", "/");
                    }
                    else
                    {
                        usData[i].relativeUrlPath = targetFolderPath;
                    }
                }

                // make tree cursor - default
                RestoreDefaultCursor();

                UploadFilesDialog uploadFilesDlg = new UploadFilesDialog();
                uploadFilesDlg.StartPosition = FormStartPosition.CenterParent;
                uploadFilesDlg.PrepareForUploadFiles("Upload Files", usData, this);
                uploadFilesDlg.ShowDialog();

                RefreshVisibleNode_InvisibleNodeParam(m_lastInvTreeNodeClicked);
            }
        }

        /// <summary>
        /// Appends to strList, depth first, all files below directoryName that match searchMask.
        /// Each failure is logged through Communicate.GenerateLogEvent instead of being thrown, so
        /// one unreadable directory does not stop the scan of its siblings.
        /// </summary>
        private void RecursiveSearchFiles(string directoryName, string searchMask, ref List<string> strList)
        {
            try
            {
                string[] files = Directory.GetFiles(directoryName, searchMask);
                foreach (string s in files)
                    strList.Add(s);
            }
            catch (Exception e)
            {
                // The wait cursor is dropped while the error is logged and set again afterwards,
                // so the caller's wait state goes on.
                RestoreDefaultCursor();

                string translatedDescr = "get local files collection";
                string itemPath = directoryName;
                string exactlyMessage = e.Message;

                Communicate.GenerateLogEvent(communicateEventType.error, translatedDescr, itemPath, exactlyMessage);

                MakeWaitCursor();
                // When a directory's files cannot be listed, its sub-directories are not visited
                // either.
                return;
            }

            try {
                // When the sub-directory listing fails, the files already added from this
                // directory stay in the list.
                string[] subDirs = Directory.GetDirectories(directoryName);
                foreach (string s in subDirs) {
                    RecursiveSearchFiles(s, searchMask, ref strList);
                }
            }
            catch (Exception e)
            {
                RestoreDefaultCursor();

                string translatedDescr = "get local folders collection";
                string itemPath = directoryName;
                string exactlyMessage = e.Message;

                Communicate.GenerateLogEvent(communicateEventType.error, translatedDescr, itemPath, exactlyMessage);

                MakeWaitCursor();
            }
        }

        /// <summary>
        /// Deletes the clicked folder on the server after a Yes/No confirmation, then refreshes the
        /// parent node, since the clicked node no longer exists on the server.
        /// </summary>
        private void Tree_FolderPopup_Delete(object sender, EventArgs e)
        {
            if (m_lastInvTreeNodeClicked == null) return;

            CommonDefine.InvisibleTreeItemDataStruct invisibleTreeItemData = (CommonDefine.InvisibleTreeItemDataStruct)m_lastInvTreeNodeClicked.Tag;

            if (invisibleTreeItemData.itemDataID != TreeItemId.FolderId)
            {
                m_lastInvTreeNodeClicked = null;
                return;
            }

            string strTitleBar = "Delete Folder(s)";
            string strMsgBox = string.Format("Are you sure?");
            MessageBoxButtons answer = MessageBoxButtons.YesNo;
            MessageBoxIcon icon = MessageBoxIcon.Question;

            // Button1, the Yes button, is the default, so pressing Enter confirms the delete.
            DialogResult retVal = MessageBox.Show(this, strMsgBox, strTitleBar, answer, icon, MessageBoxDefaultButton.Button1, 0);

            if (retVal == DialogResult.No) return;

            // waiting cursor
            this.MakeWaitCursor();

            int retStatus = -1;

            // The delete uses relativePath, the path with the repository part, while create and
            // upload use relativePathWithoutRepository.
            string folderRelativePath = invisibleTreeItemData.elementData.relativePath;

            Communicate.SPDeleteFolder(folderRelativePath, invisibleTreeItemData.itemServerAccessSettings, out retStatus);

            RefreshVisibleNode_InvisibleNodeParam(m_lastInvTreeNodeClicked.Parent);

            this.RestoreDefaultCursor();
        }

        /// <summary>
        /// Starts in-place label editing on the visible tree node linked to this data through
        /// correspondSplitTreeItem; no server call is made here.
        /// </summary>
        private void Tree_FolderPopup_Rename(object sender, EventArgs e)
        {
            if (m_lastInvTreeNodeClicked == null) return;

            CommonDefine.InvisibleTreeItemDataStruct invisibleTreeItemData = (CommonDefine.InvisibleTreeItemDataStruct)m_lastInvTreeNodeClicked.Tag;

            if (invisibleTreeItemData.itemDataID != TreeItemId.FolderId)
            {
                m_lastInvTreeNodeClicked = null;
                return;
            }

            invisibleTreeItemData.correspondSplitTreeItem.BeginEdit();
        }

        /// <summary>
        /// Shows the properties dialog. The item kind is passed to the constructor and the full
        /// data struct to PrepareForShow, which must be called before ShowDialog.
        /// </summary>
        private void Tree_FolderPopup_Properties(object sender, EventArgs e)
        {
            if (m_lastInvTreeNodeClicked == null) return;

            CommonDefine.InvisibleTreeItemDataStruct invisibleTreeItemData = (CommonDefine.InvisibleTreeItemDataStruct)m_lastInvTreeNodeClicked.Tag;

            if (invisibleTreeItemData.itemDataID != TreeItemId.FolderId)
            {
                m_lastInvTreeNodeClicked = null;
                return;
            }

            FilePropertiesDlg propDlg = new FilePropertiesDlg(invisibleTreeItemData.itemDataID);
            propDlg.PrepareForShow(invisibleTreeItemData);
            propDlg.ShowDialog();
        }

        #endregion

        #region --- For Repository Popup Menu ---

        /// <summary>
        /// Repository handlers repeat the folder pattern but accept only RepositoryId items.
        /// Refresh simply reloads the clicked repository node.
        /// </summary>
        private void Tree_RepositPopup_Refresh(object sender, EventArgs e)
        {
            if (m_lastInvTreeNodeClicked == null) return;

            CommonDefine.InvisibleTreeItemDataStruct invisibleTreeItemData = (CommonDefine.InvisibleTreeItemDataStruct)m_lastInvTreeNodeClicked.Tag;

            if (invisibleTreeItemData.itemDataID != TreeItemId.RepositoryId)
            {
                m_lastInvTreeNodeClicked = null;
                return;
            }

            RefreshVisibleNode_InvisibleNodeParam(m_lastInvTreeNodeClicked);
        }

        /// <summary>
        /// Creates a folder at the top of the clicked repository. Unlike the folder menu, the path
        /// sent is the bare typed name and an empty name is ignored.
        /// </summary>
        private void Tree_RepositPopup_CreateFolder(object sender, EventArgs e)
        {
            if (m_lastInvTreeNodeClicked == null) return;

            CommonDefine.InvisibleTreeItemDataStruct invisibleTreeItemData = (CommonDefine.InvisibleTreeItemDataStruct)m_lastInvTreeNodeClicked.Tag;

            if (invisibleTreeItemData.itemDataID != TreeItemId.RepositoryId)
            {
                m_lastInvTreeNodeClicked = null;
                return;
            }

            CreateFolderDialog creatFolderDlg = new CreateFolderDialog();
            creatFolderDlg.StartPosition = FormStartPosition.CenterParent;
            DialogResult retVal = creatFolderDlg.ShowDialog(this);

            // FolderName is read before the result test, so it is read even when the dialog was
            // cancelled; only the condition below decides whether it is used.
            string newFolderName = creatFolderDlg.FolderName;

            if (retVal == DialogResult.OK && !string.IsNullOrEmpty(newFolderName))
            {
                // waiting cursor
                this.MakeWaitCursor();

                int retStatus = -1;

                Communicate.SPCreateFolder(newFolderName, invisibleTreeItemData.itemServerAccessSettings, out retStatus);

                RefreshVisibleNode_InvisibleNodeParam(m_lastInvTreeNodeClicked);

                this.RestoreDefaultCursor();
            }
        }

        /// <summary>
        /// Same as the folder upload, with the target path taken from the repository item's
        /// relativePathWithoutRepository.
        /// </summary>
        private void Tree_RepositPopup_UploadFiles(object sender, EventArgs e)
        {
            if (m_lastInvTreeNodeClicked == null) return;

            CommonDefine.InvisibleTreeItemDataStruct invisibleTreeItemData = (CommonDefine.InvisibleTreeItemDataStruct)m_lastInvTreeNodeClicked.Tag;

            if (invisibleTreeItemData.itemDataID != TreeItemId.RepositoryId)
            {
                m_lastInvTreeNodeClicked = null;
                return;
            }

            this.openFileDlg.Filter = "3D model files (*.3D)|*.3D|AutoCAD DWG files (*.DWG)|*.DWG|All files (*.*)|*.*";
            this.openFileDlg.FilterIndex = 3;
            this.openFileDlg.FileName = "";

            DialogResult res = openFileDlg.ShowDialog(this);
            if (res == DialogResult.OK)
            {
                SharePointServerSettings accessSettings = invisibleTreeItemData.itemServerAccessSettings;
                string targetFolderPath = invisibleTreeItemData.elementData.relativePathWithoutRepository;
                string[] sourceFileNames = openFileDlg.FileNames;

                UploadStruct[] usData = new UploadStruct[sourceFileNames.Length];

                for (int i = 0; i < sourceFileNames.Length; i++)
                {
                    usData[i].accessSettings = accessSettings;
                    usData[i].relativeUrlPath = targetFolderPath;
                    usData[i].sourceFilePath = sourceFileNames[i];
                    usData[i].originalFileName = Path.GetFileName(usData[i].sourceFilePath);
                }

                UploadFilesDialog uploadFilesDlg = new UploadFilesDialog();
                uploadFilesDlg.StartPosition = FormStartPosition.CenterParent;
                uploadFilesDlg.PrepareForUploadFiles("Upload Files", usData, this);
                uploadFilesDlg.ShowDialog();

                RefreshVisibleNode_InvisibleNodeParam(m_lastInvTreeNodeClicked);
            }
        }

        /// <summary>
        /// Same as the folder-level folder upload, with the repository item as target. Sub-folder
        /// files get "&lt;target&gt;/&lt;sub path&gt;" as their relative URL, and root files get
        /// the target path itself.
        /// </summary>
        private void Tree_RepositPopup_UploadFolders(object sender, EventArgs e)
        {
            if (m_lastInvTreeNodeClicked == null) return;

            CommonDefine.InvisibleTreeItemDataStruct invisibleTreeItemData = (CommonDefine.InvisibleTreeItemDataStruct)m_lastInvTreeNodeClicked.Tag;

            if (invisibleTreeItemData.itemDataID != TreeItemId.RepositoryId)
            {
                m_lastInvTreeNodeClicked = null;
                return;
            }

            this.folderBrowserDlg.Description = DesignSharePageContent.uploadDescr;
            DialogResult res = folderBrowserDlg.ShowDialog();
            if (res == DialogResult.OK)
            {
                string folderName = folderBrowserDlg.SelectedPath;
                // make tree cursor - wait
                MakeWaitCursor();

                List<string> fileNameList = new List<string>();
                RecursiveSearchFiles(folderName, "*", ref fileNameList);

                SharePointServerSettings accessSettings = invisibleTreeItemData.itemServerAccessSettings;
                string targetFolderPath = invisibleTreeItemData.elementData.relativePathWithoutRepository;
                UploadStruct[] usData = new UploadStruct[fileNameList.Count];

                for (int i = 0; i < fileNameList.Count; i++)
                {
                    usData[i].accessSettings = accessSettings;
                    usData[i].sourceFilePath = fileNameList[i];
                    usData[i].originalFileName = Path.GetFileName(usData[i].sourceFilePath);

                    string currentPath = Path.GetDirectoryName(usData[i].sourceFilePath);
                    if (currentPath != folderName)
                    {
                        string tmpPath = currentPath.Replace(folderName, targetFolderPath);
                        usData[i].relativeUrlPath = tmpPath.Replace("\\", "/");
                    }
                    else
                    {
                        usData[i].relativeUrlPath = targetFolderPath;
                    }
                }

                // make tree cursor - default
                RestoreDefaultCursor();

                UploadFilesDialog uploadFilesDlg = new UploadFilesDialog();
                uploadFilesDlg.StartPosition = FormStartPosition.CenterParent;
                uploadFilesDlg.PrepareForUploadFiles("Upload Files", usData, this);
                uploadFilesDlg.ShowDialog();

                RefreshVisibleNode_InvisibleNodeParam(m_lastInvTreeNodeClicked);
            }
        }

        /// <summary>
        /// Properties of a repository item, shown the same way as for folders.
        /// </summary>
        private void Tree_RepositPopup_Properties(object sender, EventArgs e)
        {
            if (m_lastInvTreeNodeClicked == null) return;

            CommonDefine.InvisibleTreeItemDataStruct invisibleTreeItemData = (CommonDefine.InvisibleTreeItemDataStruct)m_lastInvTreeNodeClicked.Tag;

            if (invisibleTreeItemData.itemDataID != TreeItemId.RepositoryId)
            {
                m_lastInvTreeNodeClicked = null;
                return;
            }

            FilePropertiesDlg propDlg = new FilePropertiesDlg(invisibleTreeItemData.itemDataID);
            propDlg.PrepareForShow(invisibleTreeItemData);
            propDlg.ShowDialog();
        }

        #endregion

        #region --- For Site Popup Menu ---

        /// <summary>
        /// Site handlers accept only SiteId items: reload the node or show its properties.
        /// </summary>
        private void Tree_SitePopup_Refresh(object sender, EventArgs e)
        {
            if (m_lastInvTreeNodeClicked == null) return;

            CommonDefine.InvisibleTreeItemDataStruct invisibleTreeItemData = (CommonDefine.InvisibleTreeItemDataStruct)m_lastInvTreeNodeClicked.Tag;

            if (invisibleTreeItemData.itemDataID != TreeItemId.SiteId)
            {
                m_lastInvTreeNodeClicked = null;
                return;
            }

            RefreshVisibleNode_InvisibleNodeParam(m_lastInvTreeNodeClicked);
        }

        private void Tree_SitePopup_Properties(object sender, EventArgs e)
        {
            if (m_lastInvTreeNodeClicked == null) return;

            CommonDefine.InvisibleTreeItemDataStruct invisibleTreeItemData = (CommonDefine.InvisibleTreeItemDataStruct)m_lastInvTreeNodeClicked.Tag;

            if (invisibleTreeItemData.itemDataID != TreeItemId.SiteId)
            {
                m_lastInvTreeNodeClicked = null;
                return;
            }

            FilePropertiesDlg propDlg = new FilePropertiesDlg(invisibleTreeItemData.itemDataID);
            propDlg.PrepareForShow(invisibleTreeItemData);
            propDlg.ShowDialog();
        }

        #endregion

        #region --- For Server Site Popup Menu ---

        /// <summary>
        /// Server handlers accept only ServerId items: reload the node or show its properties.
        /// </summary>
        private void Tree_ServerPopup_Refresh(object sender, EventArgs e)
        {
            if (m_lastInvTreeNodeClicked == null) return;

            CommonDefine.InvisibleTreeItemDataStruct invisibleTreeItemData = (CommonDefine.InvisibleTreeItemDataStruct)m_lastInvTreeNodeClicked.Tag;

            if (invisibleTreeItemData.itemDataID != TreeItemId.ServerId)
            {
                m_lastInvTreeNodeClicked = null;
                return;
            }

            RefreshVisibleNode_InvisibleNodeParam(m_lastInvTreeNodeClicked);
        }

        private void Tree_ServerPopup_Properties(object sender, EventArgs e)
        {
            if (m_lastInvTreeNodeClicked == null) return;

            CommonDefine.InvisibleTreeItemDataStruct invisibleTreeItemData = (CommonDefine.InvisibleTreeItemDataStruct)m_lastInvTreeNodeClicked.Tag;

            if (invisibleTreeItemData.itemDataID != TreeItemId.ServerId)
            {
                m_lastInvTreeNodeClicked = null;
                return;
            }

            FilePropertiesDlg propDlg = new FilePropertiesDlg(invisibleTreeItemData.itemDataID);
            propDlg.PrepareForShow(invisibleTreeItemData);
            propDlg.ShowDialog();
        }

        #endregion

        #endregion

        #region Eventhandler for List (visual part) actions

        /// <summary>
        /// Each list event handler forwards to a parameterless method that holds the logic.
        /// </summary>
        private void ListPopup_RefreshEvent(object sender, EventArgs e)
        {
            ListPopup_Refresh();
        }

        private void ListPopup_Refresh()
        {
            // The selected visible tree node stores its invisible counterpart in Tag. That node,
            // not the visible one, is what the refresh takes.
            TreeNode nodeContainer = (TreeNode)(m_splitTree.SelectedNode).Tag;

            RefreshVisibleNode_InvisibleNodeParam(nodeContainer);
        }

        private void ListPopup_RenameEvent(object sender, EventArgs e)
        {
            ListPopup_Rename();
        }

        private void ListPopup_Rename()
        {
            // In-place renaming is offered only for exactly one selected list item.
            if (m_splitList.SelectedItems.Count == 0 || m_splitList.SelectedItems.Count > 1) return;

            ListViewItem item = m_splitList.SelectedItems[0];
            item.BeginEdit();
        }

        private void ListPopup_OpenEvent(object sender, EventArgs e)
        {
            ListPopup_Open();
        }

        /// <summary>
        /// Downloads one selected .3D file to a unique temporary path and opens it in the
        /// application workspace. Files of other types, and files checked out by another user, are
        /// refused with a message.
        /// </summary>
        private void ListPopup_Open()
        {
            ListView.SelectedListViewItemCollection items = m_splitList.SelectedItems;

            // Opening works on a single file. No selection or a multiple selection does nothing.
            if (items.Count == 0 || items.Count > 1) return;

            ListViewItem item = items[0];

            TreeNode nodeContainer = (TreeNode)item.Tag;

            CommonDefine.InvisibleTreeItemDataStruct tempItemData = (CommonDefine.InvisibleTreeItemDataStruct)nodeContainer.Tag;

            // The check is case-insensitive and needs the stored type to be exactly ".3d", so
            // "Part.3D" passes while "Part.dwg" is refused.
            if (!string.Equals(tempItemData.elementData.originalType, ".3d", StringComparison.CurrentCultureIgnoreCase))
            {
                string title = "Error File Open";
                string msg = string.Format("You try open file \"{0}\"\r\nOnly *.3D files can be opening", tempItemData.elementData.originalName + tempItemData.elementData.originalType);
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                MessageBoxIcon icon = MessageBoxIcon.Hand;

                MessageBox.Show(this, msg, title, buttons, icon);
                return;
            }

            // Only "CurrentUser" and "None" allow opening. Any other value is shown in the message
            // as the user holding the check-out.
            if (tempItemData.elementData.checkoutStatus != "CurrentUser" && tempItemData.elementData.checkoutStatus != "None")
            {
                string title = "Error File Open";
                string msg = string.Format("You can`t open checkouted file.\r\nThis file checkout by \"{0}\" user", tempItemData.elementData.checkoutStatus);
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                MessageBoxIcon icon = MessageBoxIcon.Hand;

                MessageBox.Show(this, msg, title, buttons, icon);
                return;
            }

            // An already open workspace is closed first, so only one downloaded document is open
            // at a time.
            if (spinfireProApp.Workspace.Documents.Count > 0)
                spinfireProApp.DoCommand("CloseWorkspace", "", false);

            // The modified flag is reset before the new document is loaded.
            isFileModified = false;

            // The download description is kept in the form field openWorkspace, not in a local, so
            // it remains available after this method returns.
            openWorkspace = new DownloadStruct[1];
            openWorkspace[0].accessSettings = tempItemData.itemServerAccessSettings;
            openWorkspace[0].sourceURL = tempItemData.elementData.fullURL;
            openWorkspace[0].originalName = tempItemData.elementData.originalName + tempItemData.elementData.originalType;
            openWorkspace[0].relativePathWithoutRepositoryAndFileName = Path.GetDirectoryName(tempItemData.elementData.relativePathWithoutRepository);
            openWorkspace[0].relativePathWithoutRepository = tempItemData.elementData.relativePathWithoutRepository;

            FileInfo fileInfoObj = null;
            do
            {
                openWorkspace[0].destinationFilePath = Path.GetTempPath() + "SharePoint_" + Path.GetFileName(Path.GetTempFileName()) + "_" + openWorkspace[0].originalName;
                fileInfoObj = new FileInfo(openWorkspace[0].destinationFilePath);
            }
            while (fileInfoObj.Exists);

            // A file name that would resolve outside the temp folder stops the open. The toolbar
            // is still updated so it matches the current workspace.
            if (!IsInsideFolder(Path.GetTempPath(), openWorkspace[0].destinationFilePath))
            {
                this.SharePoint_UpdateAppToolBarAndMenuItems();
                return;
            }

            DownloadFileDialog downloadFile = new DownloadFileDialog();
            downloadFile.StartPosition = FormStartPosition.CenterParent;
            downloadFile.PrepareForDownloadFile("Prepare File for Open", openWorkspace);
            downloadFile.ShowDialog();

            fileInfoObj = new FileInfo(openWorkspace[0].destinationFilePath);
            // The document is opened only if the download dialog left a file at the destination,
            // so a failed or cancelled download opens nothing.
            if (fileInfoObj.Exists)
            {
                spinfireProApp.Workspace.Open(openWorkspace[0].destinationFilePath, 0);
                ((SF_MDoc.ISFMDocComponent)spinfireProApp.Components[eCmpType.SFREADER_MODEL]).SetActive();
            }

            this.SharePoint_UpdateAppToolBarAndMenuItems();
        }

        private void ListPopup_DownloadFilesEvent(object sender, EventArgs e)
        {
            ListPopup_DownloadFiles();
        }

        /// <summary>
        /// Downloads every selected list item into the chosen folder, each as
        /// "&lt;folder&gt;\&lt;name&gt;&lt;type&gt;". There is no recursion and no sub-folder is
        /// created here.
        /// </summary>
        private void ListPopup_DownloadFiles()
        {
            this.folderBrowserDlg.Description = DesignSharePageContent.downloadDescr;
            DialogResult res = folderBrowserDlg.ShowDialog();
            if (res == DialogResult.OK)
            {
                string folderName = folderBrowserDlg.SelectedPath;

                ListView.SelectedListViewItemCollection items = m_splitList.SelectedItems;

                List<DownloadStruct> dsList = new List<DownloadStruct>();

                for (int i = 0; i < items.Count; i++)
                {
                    ListViewItem item = items[i];
                    TreeNode nodeContainer = (TreeNode)item.Tag;
                    CommonDefine.InvisibleTreeItemDataStruct invisibleTreeItemData = (CommonDefine.InvisibleTreeItemDataStruct)nodeContainer.Tag;

                    DownloadStruct ds = new DownloadStruct();
                    ds.accessSettings = invisibleTreeItemData.itemServerAccessSettings;
                    ds.sourceURL = invisibleTreeItemData.elementData.fullURL;
                    ds.destinationFilePath = folderName + "\\" + invisibleTreeItemData.elementData.originalName + invisibleTreeItemData.elementData.originalType;
                    // Items whose combined path leaves the chosen folder are left out of the
                    // array, and the rest are still downloaded.
                    if (IsInsideFolder(folderName, ds.destinationFilePath))
                        dsList.Add(ds);
                }

                DownloadStruct[] dsArray = dsList.ToArray();

                DownloadFileDialog downloadFile = new DownloadFileDialog();
                downloadFile.StartPosition = FormStartPosition.CenterParent;
                downloadFile.PrepareForDownloadFile("Download Files", dsArray);
                downloadFile.ShowDialog();
            }
        }

        private void ListPopup_DownloadFolderEvent(object sender, EventArgs e)
        {
            ListPopup_DownloadFolder();
        }

        /// <summary>
        /// Downloads the one selected list item as a folder tree, the same way as the tree menu's
        /// folder download but starting from the item's container node. Any selection other than
        /// exactly one item does nothing.
        /// </summary>
        private void ListPopup_DownloadFolder()
        {
            ListView.SelectedListViewItemCollection items = m_splitList.SelectedItems;

            if (items.Count != 1) return;

            this.folderBrowserDlg.Description = DesignSharePageContent.downloadDescr;
            DialogResult res = folderBrowserDlg.ShowDialog();
            if (res == DialogResult.OK)
            {
                string folderName = folderBrowserDlg.SelectedPath;

                TreeNode nodeContainer = (TreeNode)items[0].Tag;
                CommonDefine.InvisibleTreeItemDataStruct invisibleTreeItemData = (CommonDefine.InvisibleTreeItemDataStruct)nodeContainer.Tag;

                // make tree cursor - wait
                MakeWaitCursor();

                // load all firles and folders for download
                FullLoadTempTree(nodeContainer);

                // make tree cursor - default
                RestoreDefaultCursor();

                // collect download list
                List<DownloadStruct> dsList = new List<DownloadStruct>();
                string destFilePath = folderName + "\\" + invisibleTreeItemData.elementData.originalName;
                if (!IsInsideFolder(folderName, destFilePath)) return;
                Directory.CreateDirectory(destFilePath);
                // m_tempTree is filled by FullLoadTempTree just above, and its root mirrors
                // nodeContainer.
                PrepareDownloadList(destFilePath, m_tempTree.Nodes[0], ref dsList);
                DownloadStruct[] dsArray = new DownloadStruct[dsList.Count];

                for (int i = 0; i < dsList.Count; i++)
                    dsArray[i] = dsList[i];

                DownloadFileDialog downloadFile = new DownloadFileDialog();
                downloadFile.StartPosition = FormStartPosition.CenterParent;
                downloadFile.PrepareForDownloadFile("Download Files", dsArray);
                downloadFile.ShowDialog();
            }
        }

        private void ListPopup_DeleteEvent(object sender, EventArgs e)
        {
            ListPopup_Delete();
        }

        /// <summary>
        /// Deletes all selected list items on the server after one confirmation. Folders and files
        /// use their own calls, and items of other kinds are skipped.
        /// </summary>
        private void ListPopup_Delete()
        {
            string strTitleBar = "Delete File(s)/Folder(s)";
            string strMsgBox = string.Format("Are you sure?");
            MessageBoxButtons answer = MessageBoxButtons.YesNo;
            MessageBoxIcon icon = MessageBoxIcon.Question;

            DialogResult retVal = MessageBox.Show(this, strMsgBox, strTitleBar, answer, icon, MessageBoxDefaultButton.Button1, 0);

            if (retVal == DialogResult.No) return;

            // waiting cursor
            this.MakeWaitCursor();

            ListView.SelectedListViewItemCollection items = m_splitList.SelectedItems;

            for (int i = 0; i < items.Count; i++)
            {
                ListViewItem item = items[i];
                TreeNode nodeContainer = (TreeNode)item.Tag;
                CommonDefine.InvisibleTreeItemDataStruct invisibleTreeItemData = (CommonDefine.InvisibleTreeItemDataStruct)nodeContainer.Tag;

                int retStatus = -1;

                // As in the tree delete, the path with the repository part is used.
                string itemRelativePath = invisibleTreeItemData.elementData.relativePath;

                if (invisibleTreeItemData.itemDataID == TreeItemId.FolderId)
                {
                    Communicate.SPDeleteFolder(itemRelativePath, invisibleTreeItemData.itemServerAccessSettings, out retStatus);
                }
                else if (invisibleTreeItemData.itemDataID == TreeItemId.FileId)
                {
                    Communicate.SPDeleteFile(itemRelativePath, invisibleTreeItemData.itemServerAccessSettings, out retStatus);
                }
            }

            // The refresh takes the visible tree node here, while the other list handlers pass its
            // invisible counterpart to RefreshVisibleNode_InvisibleNodeParam.
            RefreshVisibleNode_SplitNodeParam(m_splitTree.SelectedNode);

            this.RestoreDefaultCursor();
        }

        private void ListPopup_CheckOutEvent(object sender, EventArgs e)
        {
            ListPopup_CheckOut();
        }

        /// <summary>
        /// Checks out the selection under a wait cursor, then reloads the folder shown in the list
        /// so the new check-out states appear.
        /// </summary>
        private void ListPopup_CheckOut()
        {
            // waiting cursor
            this.MakeWaitCursor();

            CheckOutListSelection();

            // SelectedNode is read after the check-outs, and its Tag gives the invisible node to
            // reload.
            TreeNode memorizedInvNodeContainer = (TreeNode)m_splitTree.SelectedNode.Tag;
            RefreshVisibleNode_InvisibleNodeParam(memorizedInvNodeContainer);

            this.RestoreDefaultCursor();
        }

        /// <summary>
        /// Sends one check-out request per selected item, using the path without the repository
        /// part. retStatus is overwritten on each pass and is not read here.
        /// </summary>
        private void CheckOutListSelection()
        {
            ListView.SelectedListViewItemCollection items = m_splitList.SelectedItems;

            for (int i = 0; i < items.Count; i++)
            {
                ListViewItem item = items[i];
                TreeNode nodeContainer = (TreeNode)item.Tag;
                CommonDefine.InvisibleTreeItemDataStruct invisibleTreeItemData = (CommonDefine.InvisibleTreeItemDataStruct)nodeContainer.Tag;

                int retStatus = -1;

                string itemRelativePath = invisibleTreeItemData.elementData.relativePathWithoutRepository;

                Communicate.PellenixFile_CheckOut(itemRelativePath, invisibleTreeItemData.itemServerAccessSettings, out retStatus);
            }
        }

        /// <summary>
        /// Forwards the list menu event to ListPopup_CheckIn, the same way as the other list
        /// handlers.
        /// </summary>
        private void ListPopup_CheckInEvent(object sender, EventArgs e)
        {
            ListPopup_CheckIn();
        }

        #endregion
    }
}
