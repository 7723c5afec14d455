/*
 * Holds the shared constants used to read SharePoint web service XML (XPath selections, namespace
 * prefix and URI pairs, attribute names), a byte-count formatter, and the structs that carry a
 * tree item's data. InvisibleTreeItemDataStruct wraps an item level, its XML node and its server
 * settings, and its constructor builds an InvisTreeItemElementDataStruct from that node. That
 * inner struct reads different attributes depending on the item level, then removes a trailing 'Z'
 * or 'z' from the modify time. LoadContentParameters groups the settings, owner window and flags
 * passed to a content load.
 */
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace SpinFireSharePointPlugin
{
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
        /// <summary>
        /// The prefix and URI below are kept as pairs; each prefix is only meaningful in XPath once
        /// it is bound to the URI beside it.
        /// </summary>
        public const string ListItemsNamespaceUri = "#RowsetSchema";

        public const string PictureLibrariesNamespacePrefix = "y";
        public const string PictureLibrariesNamespaceUri = "http://schemas.microsoft.com/sharepoint/soap/ois/";


        public const string WebPartsNamespacePrefix = "w";
        public const string WebPartsNamespaceUri = "http://schemas.microsoft.com/WebPart/v2";

        public const string DirectoryNamespacePrefix = "d";
        public const string DirectoryNamespaceUri = "http://schemas.microsoft.com/sharepoint/soap/directory/";

        // Sites data process.
        public const string Webs_TitleField = "Title";
        /// <summary>
        /// Attribute names read from site nodes at the site level: Url fills the tooltip and Title
        /// fills the display name.
        /// </summary>
        public const string Webs_UrlField = "Url";

        /// <summary>
        /// The element name contains dots, so it is matched literally as one name, not as a path.
        /// </summary>
        public const string SelectSiteLists = "//SharePointServices.SPSiteData._sList";

        /// <summary>
        /// Attribute names read from list nodes at the repository level; a name that the node lacks
        /// makes the constructor throw.
        /// </summary>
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

        /// <summary>
        /// Selects folder and file entries; their url, lastModified and isFolder values are read
        /// through the names below.
        /// </summary>
        public const string SelectListFolderItems = "//SharePointServices.SPSiteData._sFPUrl";

        public const string SiteData_sFPUrl_UrlField = "urlField";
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
            string strSize;

            // whether it is equal or smaller than 1024 B.
            if (size <= 1024)
            {
                strSize = string.Format("{0:d} B", size);
            }
            // whether it is smaller than 1024 KB.
            else if (size < 1024 * 1024)
            {
                // Integer division truncates: 1536 gives "1 KB" and 1048575 gives "1023 KB".
                strSize = string.Format("{0:d} KB", (size / 1024));
            }
            // whether it is smaller than 1024 MB.
            else if (size < 1024 * 1024 * 1024)
            {
                // Casting to double keeps the fraction: 1572864 prints "1.50 MB".
                strSize = string.Format("{0:f2} MB", ((double)size / (1024.0 * 1024.0)));
            }
            else
            {
                // Everything from 1073741824 upward is shown in GB with two decimals and no larger
                // unit.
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
            /// Tree level that decides which attributes the element data reads.
            /// </summary>
            public TreeItemId itemDataID;
            public XmlNode itemXmlNode;
            public SharePointServerSettings itemServerAccessSettings;
            public InvisTreeItemElementDataStruct elementData;
            public TreeNode correspondSplitTreeItem;
			public ListViewItem correspondSplitViewItem;
           
            /// <summary>
            /// The split tree and view references start as null.
            /// </summary>
            public InvisibleTreeItemDataStruct(SharePointServerSettings serverAccessSettings, 
                TreeItemId itemId, System.Xml.XPath.IXPathNavigable xmlNode)
            {
                this.itemServerAccessSettings = serverAccessSettings;
                this.itemDataID = itemId;
                // Any navigable that is not an XmlNode becomes null here, which is harmless only
                // for the server and unknown levels because they never read the node.
                this.itemXmlNode = xmlNode as XmlNode;
                // Passes the converted field, so the element data sees the same node that is
                // stored here.
                this.elementData = new InvisTreeItemElementDataStruct(serverAccessSettings, this.itemDataID, itemXmlNode);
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

            /// <summary>
            /// A struct constructor must assign every field before it returns, so each branch below
            /// sets all nine fields, even to empty strings.
            /// </summary>
            public InvisTreeItemElementDataStruct(SharePointServerSettings itemServerAccessSettings, TreeItemId itemId, System.Xml.XPath.IXPathNavigable itemXmlNode)
            {
                XmlNode xmlNodeTemp = itemXmlNode as XmlNode;

                //whether it is on the server level
                if (itemId == TreeItemId.ServerId)
                {
                    // The server level reads no attributes, so a null node is accepted here.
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
                    // XmlNode.Attributes returns null for a missing attribute, so reading .Value
                    // throws when Url or Title is absent.
                    tooltipBody = xmlNodeTemp.Attributes[Webs_UrlField].Value;
                    originalType = "< SITE >";
                    originalName = xmlNodeTemp.Attributes[Webs_TitleField].Value;
                    sizeValue = "";

                    checkoutStatus = "";
                }
                //whether it is on the list lever
                else if (itemId == TreeItemId.RepositoryId)
                {
                    // The list title doubles as the relative path and display name.
                    relativePath = xmlNodeTemp.Attributes[SiteData_sList_TitleField].Value;
					relativePathWithoutRepository = "";
                    // Plain concatenation with no separator added, so siteURL must already end
                    // with the expected slash for the URL to be well formed.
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
                    relativePath = xmlNodeTemp.Attributes[SiteData_sFPUrl_UrlField].Value;
					// Drops everything up to and including the first slash: "Docs/Sub/a.txt"
					// becomes "Sub/a.txt". With no slash IndexOf returns -1, so the start index is
					// 0 and the whole path is kept.
					relativePathWithoutRepository = relativePath.Substring(relativePath.IndexOf("/") + 1);
                    fullURL = itemServerAccessSettings.siteURL + relativePath;

                    modifyTime = xmlNodeTemp.Attributes[SiteData_sList_LastModifiedField].Value;
                    tooltipBody = "";
                    originalType = "< FOLDER >";
                    // Takes the last segment of the full URL as the folder name.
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

                    // Uses the "lastModifiedField" name, which is the same string as the
                    // folder-entry constant.
                    modifyTime = xmlNodeTemp.Attributes[SiteData_sList_LastModifiedField].Value;
                    tooltipBody = "";
                    // GetExtension keeps the dot, so "a.txt" gives ".txt" as type and "a" as name;
                    // a file without an extension gets an empty type.
                    originalType = Path.GetExtension(fullURL);
                    originalName = Path.GetFileNameWithoutExtension(fullURL);
                    sizeValue = "not realize yet";

                    checkoutStatus = "";
                }
                else
                {
                    relativePath = "";
					relativePathWithoutRepository = "";
                    // Unrecognised levels fall back to the server URL and are labelled unknown.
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
                // The length check stops an empty time, as used by the server and site levels,
                // from indexing at -1.
                if (iLastLetter > 0)
                {
                    if ((modifyTime[iLastLetter - 1] == 'Z') || (modifyTime[iLastLetter - 1] == 'z') )
                    {
                        // Only one trailing UTC marker is removed, so "12:00:00Z" becomes
                        // "12:00:00"; other offsets are left as they are.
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
            /// <summary>
            /// Server connection settings for the load.
            /// </summary>
            public SharePointServerSettings serverSettings;
            /// <summary>
            /// Owner window for any dialogs the load shows.
            /// </summary>
            public IWin32Window parentWindow;
            /// <summary>
            /// Whether failures are shown to the user as messages.
            /// </summary>
            public bool showExceptionMessage;
            /// <summary>
            /// Extra free-form value passed along with the load.
            /// </summary>
            public string additionalParameter;
        };
    }
}
