/*
 * Declares, inside the DesignSharePageContent form, three enumerations of numeric ids for its
 * toolbar buttons, toolbar images and toolbar menu operations. Each member after the first takes
 * the previous value plus one, so every value depends only on the order of the members; the
 * trailing numbers are plain comments and set nothing.
 */
using System.Windows.Forms;

namespace SpinFireSharePointPlugin
{
    public partial class DesignSharePageContent : Form, ILogsEvents
    {
		#region Enumerations
		/// <summary>
        /// Tool bar button item id.
		/// </summary>
        public enum ToolBarButtonId
		{
            /// <summary>
            /// ManageId is set to 0 explicitly and the rest count up from it, so inserting or
            /// removing a member shifts every later id; after one insertion above it, HelpId would
            /// become 19.
            /// </summary>
            ManageId = 0,      // 0
            /// <summary>
            /// The separators are members with values of their own, so they count in the numbering
            /// just like the buttons.
            /// </summary>
            Separator1,        // 1
            OrganizeId,        // 2
            Separator2,        // 3
            RefreshId,         // 4
            PropertiesId,      // 5
            VersionId,         // 6
            Separator3,        // 7
			CreateId,          // 8
			RenameId,          // 9
			DeleteId,          // 10
			UploadFilesId,     // 11
			UploadFolderId,    // 12
            DownloadId,        // 13
			CheckoutId,        // 14
			CheckinId,         // 15
            OpenId,            // 16
			Separator5,        // 17
            HelpId,            // 18
		};

		/// <summary>
		/// Tool bar button id store it icon id.
		/// </summary>
        public enum ToolBarImageId
        {
            /// <summary>
            /// No member has an explicit value, so the first is 0 by the language rule; the blank
            /// lines between groups do not affect the numbering.
            /// </summary>
            ManageConnectionImageId,    // 0
            ManageExcludeListImageId,   // 1

            ExcludeServerImageId,       // 2
            ExcludeSiteImageId,         // 3
            ExcludeReposImageId,        // 4
            ExcludeFolderImageId,       // 5
			CleanExcludeId,         // 6

            OrganizeImageId,            // 7
            SearchImageId,              // 8
            ShowHideLogsId,             // 9
            RefreshImageId,             // 10

            FilePropertiesImageId,      // 11
            FolderPropertiesImageId,    // 12
            RepositPropertiesImageId,   // 13
            SitePropertiesImageId,      // 14
            ServerPropertiesImageId,    // 15
            VersionImageId,             // 16
            FilterImageId,              // 17

			CreateImageId,              // 18
            
            RenameFileImageId,          // 19
            RenameFolderImageId,        // 20

			DeleteFileImageId,      // 21
            DeleteFilesImageId,     // 22
			DeleteFolderImageId,    // 23
            DeleteFoldersImageId,   // 24

			UploadFileImageId,      // 25
            UploadFilesImageId,     // 26
			UploadFolderImageId,    // 27
            UploadFoldersImageId,   // 28

			DownloadFileImageId,    // 29
            DownloadFilesImageId,   // 30
			DownloadFolderImageId,  // 31
            DownloadFoldersImageId, // 32

			CheckoutImageId,        // 33
			CheckinImageId,         // 34
			UndoCheckoutImageId,    // 35
			OpenFileImageId,        // 36
            OpenFilesImageId,       // 37

            AboutImageId,               // 38
            HelpImageId,                // 39
			EmptyImageId,				// 40
		};
		/// <summary>
		/// Tool bar manu operation id store it icon id.
		/// </summary>
		public enum ToolBarMenuOperationID
		{
			/// <summary>
			/// Numbered from 0 on their own, so one int can stand for a member of each enumeration;
			/// 2 is OrganizeId, ExcludeServerImageId and ManageExcludeId.
			/// </summary>
			ManageManageConnectionId,       // 0
			ManageManageExcludeListId,      // 1
			ManageExcludeId,                // 2
			OrganizeSelectAllId,            // 3
			OrganizeSearchId,               // 4
			OrganizeShowHideLogId,          // 5
			HelpHelpId,                     // 6
			HelpAboutId,                    // 7
		};
		#endregion
	}
}
