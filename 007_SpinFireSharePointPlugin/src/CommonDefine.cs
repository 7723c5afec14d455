using System;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Win32;
using Pellenix.SpinFirePro.Interop;

/// <remarks>
/// Content designer class.
/// </remarks>
namespace SpinFireSharePointPlugin 
{
	/// <summary>
	/// DesignSharePageContent :  It is designed to implement the main function of the plugin.
    ///		Wizard mode support.
	/// </summary>
	public partial class DesignSharePageContent : Form, ILogsEvents
	{
		/// <summary>
        /// check the url is excluded or not.
		/// </summary>
		/// <param name="fullUrl">the url to check</param>
		/// <returns>whether the url is excluded or not</returns>
		protected bool checkUrlInExcludeList(string fullUrl)
		{
            foreach (ExcludeListSettings sSetting in m_arrExcludeList)
            {
                if (sSetting.excludeURL == fullUrl)
                {
                    return true;
                }
            }
			return false;
		}

		/// <summary>
        /// clear exclude list
		/// </summary>
		protected void clearExcludeList()
		{
            // The store call runs right after the clear so the saved profile also ends up with an
            // empty exclude list. Server and filter settings are written back unchanged with it.
            m_arrExcludeList.Clear();

            SettingsProfileProcessor.StoreProfile(
                m_arrServerSettings, m_arrFilterSettings, m_arrExcludeList);
		}

		#region Enumerations
		/// <summary>
        /// Tool bar button item id.
		/// </summary>
        public enum ToolBarButtonId
		{
            /// <summary>
            /// Values run consecutively from 0, as the trailing comments show, and separators take
            /// up slots too. Inserting or reordering a member shifts every value after it.
            /// </summary>
            ManageId = 0,      // 0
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
            /// Values run consecutively from 0, as the trailing comments show. Adding or moving a
            /// member shifts every later value.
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
			/// Values run consecutively from 0. Adding or moving a member shifts every later value.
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

    /// <summary>
    /// List view item comparer
    /// </summary>
    class ListViewItemComparer : IComparer
    {
        // current column
        private int col;

        /// <summary>
        /// The default structure
        /// </summary>
        public ListViewItemComparer()
        {
            col = 0;
        }

        /// <summary>
        /// The structure that initialize the sort column.
        /// </summary>
        /// <param name="column">the sort column</param>
        public ListViewItemComparer(int column)
        {
            col = column;
        }

        public int Compare(object x, object y)
        {
            // Column 0 orders the name column as follows: the ".." entry comes first, then items
            // that are not files, then files. Items of the same kind are ordered by text.
            if (col == 0)
            {
                ListViewItem itemX = x as ListViewItem;
                // The x side is checked first, so when both items are "..", x still sorts first.
                if (itemX.Text == "..")
                {
                    return -1;
                }
                TreeNode treeX = (TreeNode)itemX.Tag;

                ListViewItem itemY = y as ListViewItem;
                if (itemY.Text == "..")
                {
                    return 1;
                }
                TreeNode treeY = (TreeNode)itemY.Tag;
                
                // An item with no tree node gets no kind, so it compares equal to any other item
                // and ends up in no set order.
                if (treeX == null || treeY == null)
                {
                    return 0;
                }

                CommonDefine.InvisibleTreeItemDataStruct objX = (CommonDefine.InvisibleTreeItemDataStruct)treeX.Tag;
                CommonDefine.InvisibleTreeItemDataStruct objY = (CommonDefine.InvisibleTreeItemDataStruct)treeY.Tag;

                if (objX.itemDataID == objY.itemDataID)
                {
                    return String.Compare(itemX.Text, itemY.Text, StringComparison.CurrentCulture);
                }
                else
                {
                    // The kinds differ here. A file sorts after any non-file, and any other pair
                    // of kinds puts x first.
                    if (objX.itemDataID == TreeItemId.FileId)
                    {
						return 1;
                    }
                    else
                    {
						return -1;
                    }
                }
            }
            else
            {
                // Other columns compare their display text by culture, so values are ordered as
                // strings, not as numbers or dates. The column index must exist in both items'
                // SubItems.
                return String.Compare(((ListViewItem)x).SubItems[col].Text,
					((ListViewItem)y).SubItems[col].Text, StringComparison.CurrentCulture);
            }
        }
    }

    /// <summary>
    /// Exclude list view item comparer
    /// </summary>
    class ExcludeListViewItemComparer : IComparer
    {
        // current column
        private int col;

        /// <summary>
        /// The default structure
        /// </summary>
        public ExcludeListViewItemComparer()
        {
            col = 0;
        }

        /// <summary>
        /// The structure that initialize the sort column.
        /// </summary>
        /// <param name="column">the sort column</param>
        public ExcludeListViewItemComparer(int column)
        {
            col = column;
        }

        /// <summary>
        /// Compare two objects
        /// </summary>
        /// <param name="x">the first object</param>
        /// <param name="y">the second object</param>
        /// <returns>the value that indicates the order of objects.</returns>
        public int Compare(object x, object y)
        {
            // Column 0 groups entries by ascending excludeType and then by name text within each
            // type.
            if (col == 0)
            {
                ListViewItem itemX = x as ListViewItem;
                // The Tag of every item in this list must hold an ExcludeListSettings, or the cast
                // throws.
                ExcludeListSettings settingX = (ExcludeListSettings)itemX.Tag;

                ListViewItem itemY = y as ListViewItem;
                ExcludeListSettings settingY = (ExcludeListSettings)itemY.Tag;

                if (settingX.excludeType != settingY.excludeType)
                {
                    if (settingX.excludeType > settingY.excludeType)
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    return String.Compare(itemX.Text, itemY.Text, StringComparison.CurrentCulture);
                }
            }
            else
            {
                // Other columns compare the display text of the sub-item by culture, and the index
                // must exist in both items.
                return String.Compare(((ListViewItem)x).SubItems[col].Text,
					((ListViewItem)y).SubItems[col].Text, StringComparison.CurrentCulture);
            }
        }
    }

    /// <summary>
    /// Common define class.
    /// </summary>
    public static class CommonDefine
    {
        #region member defines
        // node selection.
        public const string SelectSites = "//sp:Web";

        // Web Service SharePoint Namespace
        public const string SharePointNamespacePrefix = "sp";
        public const string SharePointNamespaceUri = "http://schemas.microsoft.com/sharepoint/soap/";
        // Web Service Rowset Schema Namespace
        public const string ListItemsNamespacePrefix = "z";
        public const string ListItemsNamespaceUri = "#RowsetSchema";

        public const string PictureLibrariesNamespacePrefix = "y";
        public const string PictureLibrariesNamespaceUri = "http://schemas.microsoft.com/sharepoint/soap/ois/";


        public const string WebPartsNamespacePrefix = "w";
        public const string WebPartsNamespaceUri = "http://schemas.microsoft.com/WebPart/v2";

        public const string DirectoryNamespacePrefix = "d";
        public const string DirectoryNamespaceUri = "http://schemas.microsoft.com/sharepoint/soap/directory/";

        // Sites data process.
        public const string Webs_TitleField = "Title";
        public const string Webs_UrlField = "Url";

        /// <summary>
        /// These XPath strings and field names select nodes by their type and member names, so they
        /// must match the names used in the serialized data.
        /// </summary>
        public const string SelectSiteLists = "//SharePointServices.SPSiteData._sList";

        public const string SiteData_sList_InternalNameField = "internalNameField";
        public const string SiteData_sList_TitleField = "titleField";
        public const string SiteData_sList_DescriptionField = "descriptionField";
        public const string SiteData_sList_BaseTypeField = "baseTypeField";
        public const string SiteData_sList_BaseTemplateField = "baseTemplateField";
        public const string SiteData_sList_DefaultViewUrlField = "defaultViewUrlField";
        public const string SiteData_sList_LastModifiedField = "lastModifiedField";
        public const string SiteData_sList_PermIdField = "permIdField";
        public const string SiteData_sList_InheritedSecurityField = "inheritedSecurityField";
        public const string SiteData_sList_AllowAnonymousAccessField = "allowAnonymousAccessField";
        public const string SiteData_sList_AnonymousViewListItemsField = "anonymousViewListItemsField";
        public const string SiteData_sList_ReadSecurityField = "readSecurityField";

        public const string SelectListFolderItems = "//SharePointServices.SPSiteData._sFPUrl";

        public const string SiteData_sFPUrl_UrlField = "urlField";
        /// <summary>
        /// This has the same text as SiteData_sList_LastModifiedField, so code that reads either
        /// constant gets the same attribute.
        /// </summary>
        public const string SiteData_sFPUrl_LastModifiedField = "lastModifiedField";
        public const string SiteData_sFPUrl_IsFolderField = "isFolderField";

        public const string Lists_RootFolder = "RootFolder";
        #endregion

        /// <summary>
        /// convert file size to string.
        /// </summary>
        /// <param name="size">the long integer to be converted.</param>
        /// <returns>file size with units</returns>
        public static string ConvertSize(long size)
        {
            // Negative sizes also fall into the byte branch.
            string strSize;

            // whether it is equal or smaller than 1024 B.
            if (size <= 1024)
            {
                // Exactly 1024 still shows as "1024 B" because the test uses <=.
                strSize = string.Format("{0:d} B", size);
            }
            // whether it is smaller than 1024 KB.
            else if (size < 1024 * 1024)
            {
                // Integer division truncates, so 1536 shows as "1 KB" and 1048575 shows as "1023
                // KB".
                strSize = string.Format("{0:d} KB", (size / 1024));
            }
            // whether it is smaller than 1024 MB.
            else if (size < 1024 * 1024 * 1024)
            {
                // Two decimals are shown, so 1572864 gives "1.50 MB".
                strSize = string.Format("{0:f2} MB", ((double)size / (1024.0 * 1024.0)));
            }
            else
            {
                // 1073741824 and above show in GB, so 1610612736 gives "1.50 GB". GB is the
                // largest unit.
                strSize = string.Format("{0:f2} GB", ((double)size / (1024.0 * 1024.0 * 1024.0)));
            }

            return strSize;
        }

		/// <summary>
		/// The including informations of item selection.
		/// </summary>
        public struct InvisibleTreeItemDataStruct
        {            
            /// <summary>
            /// A struct, so assigning it to a node Tag copies it, and changes to a copy do not
            /// reach the Tag.
            /// </summary>
            public TreeItemId itemDataID;
            public XmlNode itemXmlNode;
            public SharePointServerSettings itemServerAccessSettings;
            public InvisTreeItemElementDataStruct elementData;
            public TreeNode correspondSplitTreeItem;
			public ListViewItem correspondSplitViewItem;
           
            public InvisibleTreeItemDataStruct(SharePointServerSettings serverAccessSettings, 
                TreeItemId itemId, System.Xml.XPath.IXPathNavigable xmlNode)
            {
                this.itemServerAccessSettings = serverAccessSettings;
                this.itemDataID = itemId;
                // The 'as' cast leaves itemXmlNode null when the argument is not an XmlNode. The
                // site, repository, folder and file levels read attributes from it, so they need a
                // real node.
                this.itemXmlNode = xmlNode as XmlNode;
                this.elementData = new InvisTreeItemElementDataStruct(serverAccessSettings, this.itemDataID, itemXmlNode);
                // The split-view links start as null and are filled in elsewhere.
                this.correspondSplitTreeItem = null;
                this.correspondSplitViewItem = null;
            }

        }

		/// <summary>
		/// The element informations of item selection.
		/// </summary>
        public struct InvisTreeItemElementDataStruct 
        {
			public string relativePath;
			public string relativePathWithoutRepository;
            public string fullURL;
            public string modifyTime;
            public string originalName;
            public string tooltipBody;
            public string originalType;
            public string sizeValue;
            public string checkoutStatus;

            public InvisTreeItemElementDataStruct(SharePointServerSettings itemServerAccessSettings, TreeItemId itemId, System.Xml.XPath.IXPathNavigable itemXmlNode)
            {
                XmlNode xmlNodeTemp = itemXmlNode as XmlNode;

                //whether it is on the server level
                if (itemId == TreeItemId.ServerId)
                {
                    relativePath = "";
					relativePathWithoutRepository = "";
                    fullURL = itemServerAccessSettings.serverURL;

                    modifyTime = "";
                    tooltipBody = "";
                    originalType = "< SERVER >";
                    originalName = "";
                    sizeValue = "";

                    checkoutStatus = "";
                }
                //whether it is on the site level
                else if (itemId == TreeItemId.SiteId)
                {
                    relativePath = "";
					relativePathWithoutRepository = "";
                    fullURL = itemServerAccessSettings.siteURL;

                    modifyTime = "";
                    tooltipBody = xmlNodeTemp.Attributes[Webs_UrlField].Value;
                    originalType = "< SITE >";
                    originalName = xmlNodeTemp.Attributes[Webs_TitleField].Value;
                    sizeValue = "";

                    checkoutStatus = "";
                }
                //whether it is on the list lever
                else if (itemId == TreeItemId.RepositoryId)
                {
                    relativePath = xmlNodeTemp.Attributes[SiteData_sList_TitleField].Value;
					relativePathWithoutRepository = "";
                    // siteURL and relativePath are joined with no separator added, so siteURL must
                    // already end with "/" to give a well-formed URL.
                    fullURL = itemServerAccessSettings.siteURL + relativePath;

					relativePathWithoutRepository = "";

                    modifyTime = xmlNodeTemp.Attributes[SiteData_sList_LastModifiedField].Value;
                    tooltipBody = xmlNodeTemp.Attributes[SiteData_sList_DescriptionField].Value;
                    originalType = "< REPOSITORY >";
                    originalName = relativePath;
                    sizeValue = "";

                    checkoutStatus = "";
                }
                //whether it is on the folder lever
                else if (itemId == TreeItemId.FolderId)
                {
                    // The folder and file levels read the same urlField attribute and the same
                    // last-modified attribute name.
                    relativePath = xmlNodeTemp.Attributes[SiteData_sFPUrl_UrlField].Value;
					// This drops everything up to the first "/". For example, "Docs/A/b.txt"
					// becomes "A/b.txt". With no "/", IndexOf returns -1 and the whole string is
					// kept.
					relativePathWithoutRepository = relativePath.Substring(relativePath.IndexOf("/") + 1);
                    fullURL = itemServerAccessSettings.siteURL + relativePath;

                    modifyTime = xmlNodeTemp.Attributes[SiteData_sList_LastModifiedField].Value;
                    tooltipBody = "";
                    originalType = "< FOLDER >";
                    // The name is taken from the last segment of the joined URL. With a trailing
                    // "/" this gives an empty name.
                    originalName = Path.GetFileName(fullURL);
                    sizeValue = "";

                    checkoutStatus = "";
                }
                //whether it is on the file level
                else if (itemId == TreeItemId.FileId)
                {
                    relativePath = xmlNodeTemp.Attributes[SiteData_sFPUrl_UrlField].Value;
					relativePathWithoutRepository = relativePath.Substring(relativePath.IndexOf("/") + 1);
                    fullURL = itemServerAccessSettings.siteURL + relativePath;

                    modifyTime = xmlNodeTemp.Attributes[SiteData_sList_LastModifiedField].Value;
                    tooltipBody = "";
                    // The type is the extension with its dot, for example ".txt", or empty when
                    // there is none.
                    originalType = Path.GetExtension(fullURL);
                    originalName = Path.GetFileNameWithoutExtension(fullURL);
                    sizeValue = "not realize yet";

                    checkoutStatus = "";
                }
                else
                {
                    relativePath = "";
					relativePathWithoutRepository = "";
                    fullURL = itemServerAccessSettings.serverURL;

                    modifyTime = "";
                    tooltipBody = "";
                    originalType = "< UNKNOWN >";                    
                    originalName = "";
                    sizeValue = "";
                    checkoutStatus = "";
                }

                // delete the timezone symbol.
                int iLastLetter = modifyTime.Length;
                if (iLastLetter > 0)
                {
                    if ((modifyTime[iLastLetter - 1] == 'Z') || (modifyTime[iLastLetter - 1] == 'z') )
                    {
                        modifyTime = modifyTime.Remove(iLastLetter - 1);
                    }
                }
            }
        };
        /// <summary>
        /// The Load Content function parameters.
        /// </summary>
        public struct LoadContentParameters
        {
            public SharePointServerSettings serverSettings;
            public IWin32Window parentWindow;
            public bool showExceptionMessage;
            public string additionalParameter;
        };
    }

    /// <summary>
    /// A plain reference type, so copies go through Set and Get; assigning one instance to another
    /// only shares it.
    /// </summary>
    public class ExcludeListSettings
    {
        public int excludeType;
        public string excludeURL;
        public string excludeDate;

        public void Clear()
        {
            this.excludeType = 0;
            this.excludeURL = "";
            this.excludeDate = "";
        }

        public void Set(ExcludeListSettings initStruct)
        {
            // Set copies from the argument into this instance, and Get copies the other way. The
            // two have the same signature, so swapping them reverses the direction of the copy.
            this.excludeType = initStruct.excludeType;
            this.excludeURL = initStruct.excludeURL;
            this.excludeDate = initStruct.excludeDate;
        }

        public void Get(ExcludeListSettings initStruct)
        {
            initStruct.excludeType = this.excludeType;
            initStruct.excludeURL = this.excludeURL;
            initStruct.excludeDate = this.excludeDate;
        }
    }

    /// <summary>
    /// SharePoint Server settings store class.
    /// </summary>
    public class SharePointServerSettings
    {
        public string serverURL;
        public string domain;
        public string userName;
        public string password;
        public string adminHost;
        public bool isHidePassword;
        public bool isChecked;
        /// <summary>
        /// The url of the accessed site.
        /// </summary>
        public string siteURL;
        public string RepositoryGuid;
        public string RepositoryName;

        public void Clear()
        {
            // Clear fills in angle-bracket placeholder text, not empty strings, so fields read as
            // non-empty after a reset.
            this.serverURL = "http://<Web Service URL>/";
            this.domain = "<Web Service Domain Name>";
            this.userName = "<Web Service User Name>";
            this.password = "<Web Service Password>";
            this.adminHost = "http://<Web Service URL:Port>/";
            this.isHidePassword = true;
            this.isChecked = true;
            this.siteURL = "";
            this.RepositoryGuid = "";
            this.RepositoryName = "";
        }

        public void Set(SharePointServerSettings initStruct)
        {
            // A field added to the class must also be added here and in Get, or it is silently
            // left out of copies.
            this.serverURL = initStruct.serverURL;
            this.domain = initStruct.domain;
            this.userName = initStruct.userName;
            this.password = initStruct.password;
            this.adminHost = initStruct.adminHost;
            this.isHidePassword = initStruct.isHidePassword;
            this.isChecked = initStruct.isChecked;
            this.siteURL = initStruct.siteURL;
            this.RepositoryGuid = initStruct.RepositoryGuid;
            this.RepositoryName = initStruct.RepositoryName;
        }

        public void Get(SharePointServerSettings initStruct)
        {
            initStruct.serverURL = this.serverURL;
            initStruct.domain = this.domain;
            initStruct.userName = this.userName;
            initStruct.password = this.password;
            initStruct.adminHost = this.adminHost;
            initStruct.isHidePassword = this.isHidePassword;
            initStruct.isChecked = this.isChecked;
            initStruct.siteURL = this.siteURL;
            initStruct.RepositoryGuid = this.RepositoryGuid;
            initStruct.RepositoryName = this.RepositoryName;
        }
    }

    /// <summary>
    /// SharePoint file filter settings.
    /// </summary>
    public class SharePointFileFilterSettings
    {
		/// <summary>
		/// The filter.
		/// </summary>
        public string originalFilter;
		/// <summary>
        /// is it effect or not.
		/// </summary>
        public bool isChecked;
        public bool canDelete;
    }
    /// <summary>
    /// Startup path store class.
    /// </summary>
    public static class StartupPath
    {
        /// <summary>
        /// application startup path.
        /// </summary>
        public static string ApplicationPath
        {
            get
            {
                return Application.StartupPath;
            }
        }

        /// <summary>
        /// The entry assembly startup path.
        /// </summary>
        public static string EntryAssemblyPath
        {
            get
            {
                // GetEntryAssembly can return null when the entry point is unmanaged code, and
                // then Location throws.
                return Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
            }
        }

        /// <summary>
        /// Module startup path.
        /// </summary>
        public static string ModulePath
        {
            get
            {
                string strModulePath = null;

                // This reads the CodeBase value from the COM registration under
                // HKEY_CLASSES_ROOT\CLSID\...\InprocServer32. Any missing key along the path makes
                // OpenSubKey return null.
                RegistryKey myreskey = Microsoft.Win32.Registry.ClassesRoot;
                myreskey = myreskey.OpenSubKey("CLSID");
                myreskey = myreskey.OpenSubKey("{75D90692-EED7-473B-97D6-9DFBAAC27A25}");
                myreskey = myreskey.OpenSubKey("InprocServer32");
                string strModuleFile = (string)myreskey.GetValue("CodeBase");
                strModulePath = Path.GetDirectoryName(strModuleFile);

                // Module File
                string prefix = "file:\\";
                // The directory part of a file: URI still carries the "file:\" prefix, which is
                // removed here to leave a local path. Strings shorter than the prefix make
                // Substring throw.
                if (prefix == strModulePath.Substring(0, prefix.Length))
                {
                    strModulePath = strModulePath.Remove(0, prefix.Length);
                }

                // When the resolved directory does not exist on disk, the host application's
                // startup folder is used.
                if (Directory.Exists(strModulePath) == false)
                {
                    return StartupPath.ApplicationPath;
                }

                return strModulePath;
            }
        }

        public static string CombineWithModulePath(string filename)
        {
            return Path.Combine(ModulePath, filename);
        }

        public static string CombineWithUserAppDataPath(string filename)
        {
            // Application.UserAppDataPath includes the company, product and version in the path
            // and creates the folder when it is read.
            return Path.Combine(Application.UserAppDataPath, filename);
        }
    }

	/// <summary>
    /// Win32 Functions
	/// </summary>
    internal class Win32
    {
        public const uint SHGFI_ICON = 0x100;
        public const uint SHGFI_USEFILEATTRIBUTES = 0x10;
        public const uint SHGFI_LARGEICON = 0x0;
        public const uint SHGFI_SMALLICON = 0x1;
        public const uint FILE_ATTRIBUTE_DIRECTORY = 0x00000010;
        public const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;

        [System.Runtime.InteropServices.DllImport("shell32.dll")]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern int SetParent(int hWndChild, int hWndNewParent);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool DestroyIcon(IntPtr hIcon);

        static public System.Drawing.Image GetSmallFileIcon(string fileName)
        {
            SHFILEINFO shfi = new SHFILEINFO();
            // With SHGFI_USEFILEATTRIBUTES the shell picks the icon from the name and the given
            // attribute alone, so the file does not have to exist. A name such as "x.pdf" is
            // enough.
            uint flags = SHGFI_ICON | SHGFI_SMALLICON | SHGFI_USEFILEATTRIBUTES;
            // The size argument tells the shell how large the SHFILEINFO buffer is.
            SHGetFileInfo(fileName, FILE_ATTRIBUTE_NORMAL, ref shfi, (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(SHFILEINFO)), flags);

            // ToBitmap returns a separate image built from the icon handle, which the shell
            // created for the caller and is destroyed here.
            System.Drawing.Image image = System.Drawing.Icon.FromHandle(shfi.hIcon).ToBitmap();
            DestroyIcon(shfi.hIcon);
            return image;
        }

        /// <summary>
        /// Get the big file icon.
        /// </summary>
        /// <param name="fileName">the current file name.</param>
        /// <returns>the image of the current file's icon.</returns>
        static public System.Drawing.Image GetBigFileIcon(string fileName)
        {
            SHFILEINFO shfi = new SHFILEINFO();
            uint flags = SHGFI_ICON | SHGFI_LARGEICON | SHGFI_USEFILEATTRIBUTES;
            SHGetFileInfo(fileName, FILE_ATTRIBUTE_NORMAL, ref shfi, (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(SHFILEINFO)), flags);

            System.Drawing.Image image = System.Drawing.Icon.FromHandle(shfi.hIcon).ToBitmap();
            DestroyIcon(shfi.hIcon);
            return image;
        }

        /// <summary>
        /// Get the folder icon.
        /// </summary>
        /// <param name="folderName">the current folder name.</param>
        /// <returns>the image of the current folder's icon.</returns>
        static public System.Drawing.Image GetSmallFolderIcon(string folderName)
        {
            SHFILEINFO shfi = new SHFILEINFO();
            uint flags = SHGFI_ICON | SHGFI_SMALLICON | SHGFI_USEFILEATTRIBUTES;
            // Passing FILE_ATTRIBUTE_DIRECTORY with USEFILEATTRIBUTES gives the generic folder
            // icon whatever the name.
            SHGetFileInfo(folderName, FILE_ATTRIBUTE_DIRECTORY, ref shfi, (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(SHFILEINFO)), flags);

            System.Drawing.Image image = System.Drawing.Icon.FromHandle(shfi.hIcon).ToBitmap();
            DestroyIcon(shfi.hIcon);
            return image;
        }

        /// <summary>
        /// Get the big folder icon.
        /// </summary>
        /// <param name="folderName">the current folder name.</param>
        /// <returns>the image of the current folder's icon.</returns>
        static public System.Drawing.Image GetBigFolderIcon(string folderName)
        {
            SHFILEINFO shfi = new SHFILEINFO();
            uint flags = SHGFI_ICON | SHGFI_LARGEICON | SHGFI_USEFILEATTRIBUTES;
            SHGetFileInfo(folderName, FILE_ATTRIBUTE_DIRECTORY, ref shfi, (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(SHFILEINFO)), flags);

            System.Drawing.Image image = System.Drawing.Icon.FromHandle(shfi.hIcon).ToBitmap();
            DestroyIcon(shfi.hIcon);
            return image;
        }
    }
}
