/*
 * Part of the DesignSharePageContent form: it writes an edited workspace file back to SharePoint
 * and builds the form's toolbar. Save and close both go through StoreBackSharepointFiles. That
 * method uses only the first openWorkspace entry, asks the user, uploads through a modal
 * UploadFilesDialog, and leaves isFileModified set if the upload fails. The toolbar's image list
 * and button list are built in a fixed order, and ToolBarImageId and ToolBarButtonId values are
 * cast straight to positions in them, so both orders must stay in step with those enums. A depth
 * counter lets nested wait-cursor requests share one cursor state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.Security;
using System.Security.Permissions;
using System.Security.Principal;
using System.Security.AccessControl;

using Pellenix.SF.Utils.Extensions;
using static SpinFireSharePointPlugin.CommonDefine;

using PellenixDefine;

namespace SpinFireSharePointPlugin
{
	public partial class DesignSharePageContent : Form, ILogsEvents
	{
		#region [ public section ]

		/// <summary>
		/// Asks whether to upload the modified first workspace file and, on Yes, uploads it and
		/// refreshes the UI. It does nothing when no workspace is open or isFileModified is false,
		/// and on No the flag stays set, so the next save or close asks again.
		/// </summary>
		public void StoreBackSharepointFiles()
		{
			if ( openWorkspace != null )
			{
				if ( isFileModified )
				{
					string warningMessageBoxHeaderCaption = "Store SharePoint Files";
					string warningMessageBoxContainsCaption = String.Format( "Do you want store file changes to SharePoint ?{0}{1}",
																						Environment.NewLine, 
																						openWorkspace[0].originalName );
					// show the icons with Yes and No buttons to get the UI state changed
					MessageBoxButtons messageBoxButtons = MessageBoxButtons.YesNo;
					MessageBoxIcon messageBoxIcon = MessageBoxIcon.Question;

					DialogResult dialogResult = MessageBox.Show(	this, warningMessageBoxContainsCaption, warningMessageBoxHeaderCaption,
																						messageBoxButtons, messageBoxIcon, 
																						MessageBoxDefaultButton.Button1, 0 );

					// do ell handler
					if ( dialogResult == DialogResult.Yes )
					{
						string uploadDialogRealCaption = "Store changes to SharePoint repository";
						
						// Exactly one upload entry is built, because only openWorkspace[0] is
						// written back even if the workspace holds more entries.
						UploadStruct[] newStoreFile = new UploadStruct[ 1 ];
						// The entry's fields are set in place on the array slot after the array is
						// created.
						newStoreFile[0].accessSettings = openWorkspace[0].accessSettings;
						// The target is the file's folder path, without repository or file name,
						// while the name travels separately in originalFileName.
						newStoreFile[0].relativeUrlPath = openWorkspace[0].relativePathWithoutRepositoryAndFileName;
						newStoreFile[0].originalFileName = openWorkspace[0].originalName;
						// The local working copy (the workspace's destination path) becomes the
						// upload source, so the upload reads from that copy.
						newStoreFile[0].sourceFilePath = openWorkspace[0].destinationFilePath;

						UploadFilesDialog updateFilesToSharepoint = new UploadFilesDialog();
						
						updateFilesToSharepoint.StartPosition = FormStartPosition.CenterParent;

						// The form itself is passed in, so the dialog can report back to this
						// form's logging and UI.
						updateFilesToSharepoint.PrepareForUploadFiles( uploadDialogRealCaption, newStoreFile, this );
						// ShowDialog blocks until the upload dialog closes, so operationIsFail is
						// final when read below.
						updateFilesToSharepoint.ShowDialog();

						// The flag takes the failure result: after a successful upload it is false
						// and later closes do not prompt, and after a failure it stays true so the
						// changes are offered again.
						isFileModified = updateFilesToSharepoint.operationIsFail;
						
						// refresh only selected node
						// Only the selected node (if any) is refreshed, not the whole tree, so the
						// stored file's new state shows there.
						RefreshVisibleNode_SplitNodeParam( m_splitTree.SelectedNode );

						// now check permissions for menu and toolbar buttons
						SharePoint_UpdateAppToolBarAndMenuItems( );
					}
				}
			}
		}

		/// <summary>
		/// Shows the properties dialog for the open workspace file. It describes that file as a
		/// File tree item built from openWorkspace[0], so openWorkspace must be non-null and
		/// non-empty when this is called.
		/// </summary>
		private void PropertiesSharepointFiles()
		{
			// The item is not taken from the tree; it is built here only to carry the URL,
			// repository-relative path and access settings that FilePropertiesDlg reads.
			InvisibleTreeItemDataStruct invisibleUrlRootItem = new InvisibleTreeItemDataStruct();
			invisibleUrlRootItem.itemDataID = TreeItemId.FileId;
			invisibleUrlRootItem.itemServerAccessSettings = openWorkspace[0].accessSettings;
			invisibleUrlRootItem.elementData.fullURL = openWorkspace[0].sourceURL;
			invisibleUrlRootItem.elementData.relativePathWithoutRepository = openWorkspace[0].relativePathWithoutRepository;

			FilePropertiesDlg filePropertiesDlgDialog = new FilePropertiesDlg( invisibleUrlRootItem.itemDataID );

			// PrepareForShow must run before ShowDialog so the dialog has its item data when it
			// opens.
			filePropertiesDlgDialog.PrepareForShow( invisibleUrlRootItem );

			filePropertiesDlgDialog.ShowDialog();
		}

		/// <summary>
		/// Explicit save: the flag is forced true, so the upload prompt appears even when no change
		/// was recorded, as long as a workspace is open.
		/// </summary>
		public void SaveSpinFireProfessionalWorkspace()
		{
			isFileModified = true;
			// store the files
			StoreBackSharepointFiles();
		}

		/// <summary>
		/// Offers to store changes, then drops the workspace.
		/// </summary>
		public void CloseSpinFireProfessionalWorkspace()
		{
			// store the files
			StoreBackSharepointFiles(); 
			// Clearing comes after the store step because StoreBackSharepointFiles reads
			// openWorkspace. Once it is null, later store calls do nothing, even if the upload was
			// declined or failed.
			openWorkspace = null;
		}
		#endregion

		#region [ private ]
		#region [ command bar section ]
		/// <summary>
		/// Wait-cursor requests nest: each call raises the depth and must be paired with one
		/// RestoreDefaultCursor. For example, two Make calls and one Restore leave the wait cursor
		/// showing, and the second Restore brings back the default.
		/// </summary>
		private void MakeWaitCursor()
		{
			iCursorDeepCount++;
			Cursor = Cursors.WaitCursor;
		}

		/// <summary>
		/// Lowers the depth and shows the default cursor only when the count reaches zero. An
		/// unmatched call at zero is ignored, so the count never goes negative.
		/// </summary>
		private void RestoreDefaultCursor()
		{
			if ( iCursorDeepCount > 0 )
			{
				iCursorDeepCount--;
				if ( iCursorDeepCount == 0 )
				{
					Cursor = Cursors.Default;
				}
			}
		}
		#region Toolbar
		/// <summary>
		/// Builds the toolbar image list. Each Add takes the next index, so the order here defines
		/// what every ToolBarImageId cast selects: manage_connections is 0, refresh is 10 and
		/// checkin is 34. Inserting or removing a line shifts every later image.
		/// </summary>
		protected ImageList CreateToolBarImageList()
		{
			ImageList m_toolbarImageList = new ImageList();
			m_toolbarImageList.ColorDepth = ColorDepth.Depth32Bit;
			// Icon(Type, string) loads an embedded manifest resource whose name is scoped to this
			// type's namespace, so the .ico files must be embedded under those names or
			// construction throws.
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.manage_connections.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.manage_exclude_list.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.exclude_connection.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.exclude_site.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.exclude_library.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.exclude_folder.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.clean.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.organize.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.search.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.communicate_logs.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.refresh.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.file_properties.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.folder_properties.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.repository_properties.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.site_properties.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.server_properties.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.version.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.view_filter.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.create_folder.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.rename_file.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.rename_folder.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.delete_file.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.delete_files.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.delete_folder.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.delete_folders.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.upload_file.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.upload_files.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.upload_folder.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.upload_folders.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.download_file.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.download_files.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.download_folder.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.download_folders.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.checkout.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.checkin.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.undo_checkout.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.open_file.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.open_files.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.about.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.help.ico"));
			m_toolbarImageList.Images.Add(new Icon(this.GetType(), "resource.toolbar.about.ico"));

			return m_toolbarImageList;
		}

		/// <summary>
		/// Small factory for a plain push button with a tooltip and image index. Style, text and
		/// enabled state keep their ToolBarButton defaults.
		/// </summary>
		protected ToolBarButton CreateToolBarButton( string toolTipText, int imageIndex )
		{
			ToolBarButton btt = new ToolBarButton();
			btt.ToolTipText = toolTipText;
			btt.ImageIndex = imageIndex;

			return btt;
		}

		/// <summary>
		/// Creates the toolbar, its drop-down menus and buttons, then adds it to the form and
		/// applies the first button state update. The order of Buttons.Add below sets the indices
		/// that ToolBarButtonId values address in UpdateButton.
		/// </summary>
		public void CreateToolbarComponent()
		{
			contextToolbar = new ToolBar();
			contextToolbar.Appearance = ToolBarAppearance.Flat;
			contextToolbar.BorderStyle = BorderStyle.None;
			// The image list must be assigned before buttons are added, so their ImageIndex values
			// resolve against it.
			contextToolbar.ImageList = CreateToolBarImageList();
			contextToolbar.ShowToolTips = true;
			contextToolbar.TabIndex = 0;
			contextToolbar.TextAlign = ToolBarTextAlign.Right;

			// ManageConnections
			MenuItem MenuItem_Manage_ManageConnections = new IconMenuItem( "Manage SharePoint connections",
																												new Icon(this.GetType(), "resource.toolbar.manage_connections.ico"),
																												new System.EventHandler( this.ToolBarMenu_Manage_ManageConnections ) );
			MenuItem MenuItem_Manage_ManageExcludeList = new IconMenuItem( "Manage Exclude list",
																													new Icon(this.GetType(), "resource.toolbar.manage_exclude_list.ico"),
																													new System.EventHandler( this.ToolBarMenu_Manage_ManageExcludeList ) );
			// The manage menu is kept in a field, and its Popup event is wired so code can run
			// each time it opens.
			manageContextMenu = new ContextMenu( new MenuItem[] {
																	MenuItem_Manage_ManageConnections,
																	MenuItem_Manage_ManageExcludeList
																 } );
			manageContextMenu.Popup += new System.EventHandler( this.ManageContextMenu_Popup );
			ToolBarButton toolBarButton_Manage = new ToolBarButton( );
			// A single space is given as Text, with ToolBarTextAlign.Right set above, for the
			// drop-down buttons.
			toolBarButton_Manage.Text = " ";
			toolBarButton_Manage.Style = ToolBarButtonStyle.DropDownButton;
			toolBarButton_Manage.ToolTipText = "Manage SharePoint connections";
			toolBarButton_Manage.ImageIndex = (int)ToolBarImageId.ManageConnectionImageId;
			toolBarButton_Manage.DropDownMenu = manageContextMenu;

			// manageLastAction records the default command for the Manage drop-down, starting at
			// Manage Connections. The organize and help counterparts are set the same way below.
			manageLastAction = (int)ToolBarMenuOperationID.ManageManageConnectionId;


			// Seperator.
			ToolBarButton toolBarButton_Seperator1 = new ToolBarButton();
			toolBarButton_Seperator1.Style = ToolBarButtonStyle.Separator;

			// Organize
			MenuItem MenuItem_Organize_SelectAll = new IconMenuItem("Select all",
																		new Icon(this.GetType(), "resource.toolbar.organize.ico"),
																		new System.EventHandler(this.ToolBarMenu_Organize_SelectAll));
			MenuItem MenuItem_Organize_Search = new IconMenuItem("Search",
																		new Icon(this.GetType(), "resource.toolbar.search.ico"),
																		new System.EventHandler(this.ToolBarMenu_Organize_Search));

			MenuItem MenuItem_Organize_Seperator = new MenuItem("-");
			MenuItem MenuItem_Organize_ShowHideLogs = new IconMenuItem("Communicate Logs",
																	new Icon(this.GetType(), "resource.toolbar.communicate_logs.ico"),
																	new System.EventHandler(this.ToolBarMenu_Organize_ShowHideLogs));
			ContextMenu organizeContextMenu = new ContextMenu(new MenuItem[] {
																	MenuItem_Organize_SelectAll,
																	MenuItem_Organize_Search,
																	MenuItem_Organize_Seperator,
																	MenuItem_Organize_ShowHideLogs
																 });
			ToolBarButton toolBarButton_Organize = new ToolBarButton();
			toolBarButton_Organize.Text = " ";
			toolBarButton_Organize.Style = ToolBarButtonStyle.DropDownButton;
			toolBarButton_Organize.ToolTipText = "Organize";
			toolBarButton_Organize.ImageIndex = (int)ToolBarImageId.OrganizeImageId;
			toolBarButton_Organize.DropDownMenu = organizeContextMenu;

			organizeLastAction = (int)ToolBarMenuOperationID.OrganizeSelectAllId;

			// Seperator.
			ToolBarButton toolBarButton_Seperator2 = new ToolBarButton();
			toolBarButton_Seperator2.Style = ToolBarButtonStyle.Separator;
			// Refresh
			ToolBarButton toolbarButton_Refresh = CreateToolBarButton( "Refresh", (int)ToolBarImageId.RefreshImageId );

			// Several buttons start with EmptyImageId; their final image, tooltip and enabled
			// state are left to later button updates.
			ToolBarButton toolbarButton_Properties = CreateToolBarButton( "Properties", (int)ToolBarImageId.EmptyImageId );
			ToolBarButton toolbarButton_Version = CreateToolBarButton( "Version", (int)ToolBarImageId.VersionImageId );

			// Seperator.
			ToolBarButton toolBarButton_Seperator3 = new ToolBarButton();
			toolBarButton_Seperator3.Style = ToolBarButtonStyle.Separator;

			ToolBarButton toolbarButton_Create = CreateToolBarButton( "Create", (int)ToolBarImageId.CreateImageId );
			ToolBarButton toolbarButton_Rename = CreateToolBarButton( "Rename", (int)ToolBarImageId.EmptyImageId );
			ToolBarButton toolbarButton_Delete = CreateToolBarButton( "Delete", (int)ToolBarImageId.EmptyImageId );

			ToolBarButton toolbarButton_UploadFiles = CreateToolBarButton( "Upload Files", (int)ToolBarImageId.EmptyImageId );
			ToolBarButton toolbarButton_UploadFolder = CreateToolBarButton( "Upload Folder", (int)ToolBarImageId.EmptyImageId );
			ToolBarButton toolbarButton_Download = CreateToolBarButton( "Download", (int)ToolBarImageId.EmptyImageId );

			ToolBarButton toolbarButton_CheckOut = CreateToolBarButton( "CheckOut", (int)ToolBarImageId.EmptyImageId );
			ToolBarButton toolbarButton_CheckIn = CreateToolBarButton( "CheckIn", (int)ToolBarImageId.CheckinImageId );
			ToolBarButton toolbarButton_Open = CreateToolBarButton( "Open", (int)ToolBarImageId.EmptyImageId );

			// Seperator.
			ToolBarButton toolBarButton_Seperator4 = new ToolBarButton();
			toolBarButton_Seperator4.Style = ToolBarButtonStyle.Separator;

			// Help
			MenuItem MenuItem_Help_Help = new IconMenuItem("Help",
															new Icon(this.GetType(), "resource.toolbar.help.ico"),
															new System.EventHandler(this.ToolBarMenu_Help_Help));

			MenuItem MenuItem_Help_Seperator = new MenuItem("-");

			MenuItem MenuItem_Help_About = new IconMenuItem("About",
															new Icon(this.GetType(), "resource.toolbar.about.ico"),
															new System.EventHandler(this.ToolBarMenu_Help_About));
			ContextMenu helpContextMenu = new ContextMenu(new MenuItem[] {
																	MenuItem_Help_Help,
																	MenuItem_Help_Seperator,
																	MenuItem_Help_About
																 });
			ToolBarButton toolBarButton_Help = new ToolBarButton();
			toolBarButton_Help.Text = " ";
			toolBarButton_Help.Style = ToolBarButtonStyle.DropDownButton;
			// The Help drop-down starts with the About tooltip and image, matching helpLastAction
			// set below.
			toolBarButton_Help.ToolTipText = "About";
			toolBarButton_Help.ImageIndex = (int)ToolBarImageId.AboutImageId;
			toolBarButton_Help.DropDownMenu = helpContextMenu;
			helpLastAction = (int)ToolBarMenuOperationID.HelpAboutId;

			// Add the buttons to toolbar.
			contextToolbar.Buttons.Add( toolBarButton_Manage );

			contextToolbar.Buttons.Add( toolBarButton_Seperator1 );
			contextToolbar.Buttons.Add( toolBarButton_Organize );
			contextToolbar.Buttons.Add( toolBarButton_Seperator2 );
			contextToolbar.Buttons.Add( toolbarButton_Refresh );

			contextToolbar.Buttons.Add( toolbarButton_Properties );
			contextToolbar.Buttons.Add( toolbarButton_Version );

			contextToolbar.Buttons.Add( toolBarButton_Seperator3 );
			
			contextToolbar.Buttons.Add( toolbarButton_Create );
			contextToolbar.Buttons.Add( toolbarButton_Rename );
			contextToolbar.Buttons.Add( toolbarButton_Delete );

			contextToolbar.Buttons.Add( toolbarButton_UploadFiles );
			contextToolbar.Buttons.Add( toolbarButton_UploadFolder );
			contextToolbar.Buttons.Add( toolbarButton_Download );

			contextToolbar.Buttons.Add( toolbarButton_CheckOut );
			contextToolbar.Buttons.Add( toolbarButton_CheckIn );
			contextToolbar.Buttons.Add( toolbarButton_Open );

			contextToolbar.Buttons.Add( toolBarButton_Seperator4 );
			contextToolbar.Buttons.Add( toolBarButton_Help );
			contextToolbar.Buttons.Add( CreateFilterButton() );

			// One ButtonClick handler serves every push button on the toolbar. Clicks on drop-down
			// items go to the menu items' own handlers.
			contextToolbar.ButtonClick += new ToolBarButtonClickEventHandler( this.contextToolbar_ButtonClick );

			// The toolbar is added to the form before the state update below, so that update works
			// on a fully populated, parented control.
			Controls.Add( contextToolbar );

			// force updating buttons parameters
			UpdateToolBarInteractButtonChain();

			// hide search Ctrls
			ShowSearchCtrls( false );
		}

		/// <summary>
		/// Retargets one toolbar button by casting btnId to its position in Buttons, for example
		/// the Delete button at 10. It needs CreateToolbarComponent to have run first, and an id
		/// outside the button count throws from the collection indexer.
		/// </summary>
		protected void UpdateButton( ToolBarButtonId btnId, string newToolTopText, 
									  ToolBarImageId newImageId, bool isEnable )
		{
			contextToolbar.Buttons[ (int)btnId ].ToolTipText	= newToolTopText;
			// The image enum is cast the same way, so newImageId picks by position in the list
			// built by CreateToolBarImageList.
			contextToolbar.Buttons[ (int)btnId ].ImageIndex		= (int)newImageId;
			contextToolbar.Buttons[ (int)btnId ].Enabled		= isEnable;
			return;
		}
		#endregion
		#endregion
		#endregion
	}
}
