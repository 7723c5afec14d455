/*
 * Keeps the panel's toolbar and layout in step with the list selection and the form size.
 * UpdateToolBarInteractButtonChain reads GetListSelection and sets each button's caption, image
 * and enabled state. contextToolbar_ButtonClick maps a clicked button back to its ToolBarButtonId
 * by its position and runs the matching action. For the Download and CheckOut buttons, the image
 * set earlier chooses between two actions. ShowSearchCtrls and the Resize handler both go through
 * ResizeCtrls, which places the search box and split container under the toolbar. The image list
 * builder adds the tree and list icons in a fixed order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SpinFireSharePointPlugin
{
    public partial class DesignSharePageContent : Form, ILogsEvents
    {
        #region Toolbar and layout

        /// <summary>
        /// The toolbar buttons follow the list selection: which actions apply, and their image.
        /// </summary>
        protected void UpdateToolBarInteractButtonChain()
        {
            // One pass over the selected rows gives the counts that every button below tests. The
            // ".." row is left out of them, so with it selected IsOne, IsOnlyFiles and
            // IsOnlyFilesAndFolders are all false.
            ListSelection s = GetListSelection();

            ToolBarImageId properties = ToolBarImageId.EmptyImageId;
            // A server matches no case and keeps the empty image.
            switch (s.firstKind)
            {
                case TreeItemId.SiteId: properties = ToolBarImageId.SitePropertiesImageId; break;
                case TreeItemId.RepositoryId: properties = ToolBarImageId.RepositPropertiesImageId; break;
                case TreeItemId.FolderId: properties = ToolBarImageId.FolderPropertiesImageId; break;
                case TreeItemId.FileId: properties = ToolBarImageId.FilePropertiesImageId; break;
            }
            UpdateButton(ToolBarButtonId.PropertiesId, "Properties", s.IsOne ? properties : ToolBarImageId.EmptyImageId, s.IsOne);

            // containers counts folders and libraries, so Create and both Uploads need exactly one
            // folder or library selected; a single site or file leaves them off.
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

            // Only files and folders can be deleted. Example: one folder and two files give count
            // 3, so the plural folders image is used; one folder alone gives count 1 and the
            // single-folder image.
            if (!s.IsOnlyFilesAndFolders)
                UpdateButton(ToolBarButtonId.DeleteId, "Delete", ToolBarImageId.EmptyImageId, false);
            else if (s.folders == 0)
                UpdateButton(ToolBarButtonId.DeleteId, "Delete File(s)", s.files == 1 ? ToolBarImageId.DeleteFileImageId : ToolBarImageId.DeleteFilesImageId, true);
            else
                UpdateButton(ToolBarButtonId.DeleteId, "Delete Folder(s)", s.count == 1 ? ToolBarImageId.DeleteFolderImageId : ToolBarImageId.DeleteFoldersImageId, true);

            // The click handler picks folder or files download by comparing the button's
            // ImageIndex with DownloadFolderImageId, so the images chosen here and that test must
            // stay in step.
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
            // Check-in needs the same condition as Undo CheckOut. Example: three selected files,
            // two not checked out and one the user's, give 2 and 1, neither equal to 3, so
            // check-out, undo and check-in all end up disabled.
            UpdateButton(ToolBarButtonId.CheckinId, "CheckIn", ToolBarImageId.CheckinImageId, s.IsOnlyFiles && s.checkedOutByMe == s.files);

            UpdateButton(ToolBarButtonId.OpenId, "Open File", s.IsOne && s.files == 1 ? ToolBarImageId.OpenFileImageId : ToolBarImageId.EmptyImageId, s.IsOne && s.files == 1);
        }

        /// <summary>
        /// Drop-down buttons repeat their last menu action; the others act on the list selection.
        /// </summary>
        private void contextToolbar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // The button's position in contextToolbar.Buttons is cast to ToolBarButtonId, so the
            // enum's order must match the order the buttons were added in.
            ToolBarButtonId buttonId = (ToolBarButtonId)contextToolbar.Buttons.IndexOf(e.Button);
            switch (buttonId)
            {
                case ToolBarButtonId.ManageId:
                    // If no menu action was picked yet, or the stored value matches none of these,
                    // the click does nothing.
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
                    // The selection is read again at click time; a server or an empty selection
                    // matches no case and nothing opens.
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
                    // Undo check-out runs only when the button shows the undo image, which is set
                    // when every selected file is checked out by the user.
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
            // isSearchMode gates searchTextBody_TextChanged, so typing selects rows only while the
            // box is shown.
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
            // The box sits 4 pixels from the right edge, centred in the toolbar's height and
            // clamped at 0 if taller: a 28-pixel toolbar and a 20-pixel box give y = 4.
            // BringToFront keeps it drawn over the toolbar.
            searchTextBody.SetBounds(ClientSize.Width - searchTextBody.Width - 4, Math.Max((top - searchTextBody.Height) / 2, 0), searchTextBody.Width, searchTextBody.Height);
            searchTextBody.BringToFront();
            // The clamp keeps the height from going negative when the form is shorter than the
            // toolbar.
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
            // 32-bit depth keeps the icons' alpha channel.
            list.ColorDepth = ColorDepth.Depth32Bit;
            AddTreeImages(list);
            return list;
        }

        private void AddTreeImages(ImageList list)
        {
            // The order here gives each image its index, 0 for server_online up to 10 for
            // parent_directory, and must match TreeImageId, whose values are cast to ImageIndex.
            foreach (string name in new string[] { "server_online", "server_offline", "site", "repository_close", "repository_open",
                                                   "folder_closed", "folder_opened", "file", "file_checked", "file_locked", "parent_directory" })
            {
                // Icons are embedded resources looked up through DesignSharePageContent's assembly
                // and namespace.
                list.Images.Add(new Icon(typeof(DesignSharePageContent), "resource.views." + name + ".ico"));
            }
        }

        #endregion
    }
}
