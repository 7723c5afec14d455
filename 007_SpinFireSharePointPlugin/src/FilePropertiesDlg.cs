/*
 * Shows a two-column property list for one tree item. The constructor sets the caption and icon
 * from the item kind. PrepareForShow must then be called with the item's data to fill the rows.
 * For a file, that call also makes two server requests, one for the size and one for the check-out
 * status. Their answers are turned into text before the rows are complete, so a slow server delays
 * the dialog.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace SpinFireSharePointPlugin
{
    /// <summary>
    /// Shows the properties of a server, site, library, folder or file, one row each: name, type
    /// and URL, then those of the kind. A file's check-out status and size are asked from the
    /// server when the dialog is prepared.
    /// </summary>
    public partial class FilePropertiesDlg : Form
    {
        /// <summary>
        /// The caption and icon follow the kind of the item.
        /// </summary>
        public FilePropertiesDlg(TreeItemId itemId)
        {
            InitializeComponent();

            string iconName;
            switch (itemId)
            {
                case TreeItemId.ServerId:
                    this.Text = "Server Properties";
                    iconName = "server_properties";
                    break;
                case TreeItemId.SiteId:
                    this.Text = "Site Properties";
                    iconName = "site_properties";
                    break;
                case TreeItemId.RepositoryId:
                    this.Text = "Library Properties";
                    iconName = "repository_properties";
                    break;
                case TreeItemId.FolderId:
                    this.Text = "Folder Properties";
                    iconName = "folder_properties";
                    break;
                default:
                    this.Text = "File Properties";
                    iconName = "file_properties";
                    break;
            }
            // Icon(Type, string) loads an embedded resource from this type's assembly, with the
            // name scoped by the type's namespace. For example, FolderId gives
            // "resource.toolbar.folder_properties.ico". A missing resource throws. FileId and any
            // unlisted kind fall to the default file caption and icon.
            this.Icon = new Icon(this.GetType(), "resource.toolbar." + iconName + ".ico");
        }

        public void PrepareForShow(CommonDefine.InvisibleTreeItemDataStruct itemData)
        {
            CommonDefine.InvisTreeItemElementDataStruct element = itemData.elementData;
            SharePointServerSettings settings = itemData.itemServerAccessSettings;

            // Clearing first lets the dialog be prepared again without piling up rows from an
            // earlier call.
            listView.Items.Clear();
            // No default case exists, so an unlisted item kind leaves the list empty.
            switch (itemData.itemDataID)
            {
                case TreeItemId.ServerId:
                    // A server row shows fullURL as both its Name and its URL, and it adds the
                    // account fields from the access settings.
                    AddProperty("Name", element.fullURL);
                    AddProperty("Type", element.originalType);
                    AddProperty("URL", element.fullURL);
                    AddProperty("User Name", settings.userName);
                    AddProperty("Domain", settings.domain);
                    break;
                case TreeItemId.SiteId:
                    AddProperty("Name", element.originalName);
                    AddProperty("Type", element.originalType);
                    AddProperty("URL", element.fullURL);
                    break;
                case TreeItemId.RepositoryId:
                    AddProperty("Name", element.originalName);
                    AddProperty("Type", element.originalType);
                    AddProperty("URL", element.fullURL);
                    AddProperty("Description", element.tooltipBody);
                    AddProperty("Modified", element.modifyTime);
                    break;
                case TreeItemId.FolderId:
                    AddProperty("Name", element.originalName);
                    AddProperty("Type", element.originalType);
                    AddProperty("URL", element.fullURL);
                    AddProperty("Modified", element.modifyTime);
                    break;
                case TreeItemId.FileId:
                    // The host's opened file comes with its URL and path only, so name and type
                    // are taken from the URL.
                    AddProperty("Name", Path.GetFileName(element.fullURL));
                    // Path.GetExtension keeps the leading dot. For a URL ending in "/Part.step",
                    // Name is "Part.step" and Type is ".step".
                    AddProperty("Type", Path.GetExtension(element.fullURL));
                    AddProperty("URL", element.fullURL);
                    AddProperty("Size", GetFileSize(element.fullURL, settings));
                    AddProperty("Modified", element.modifyTime);
                    // The check-out query takes the path inside the library, not the full URL that
                    // the size request uses.
                    AddProperty("Check Out", GetCheckOutText(element.relativePathWithoutRepository, settings));
                    break;
            }
        }

        /// <summary>
        /// The name goes in the Property column and the value becomes the sub-item shown under
        /// Value.
        /// </summary>
        private void AddProperty(string name, string value)
        {
            ListViewItem item = new ListViewItem(name);
            item.SubItems.Add(value);
            listView.Items.Add(item);
        }

        /// <summary>
        /// Empty when the server does not answer (the log shows why).
        /// </summary>
        private static string GetFileSize(string fullURL, SharePointServerSettings settings)
        {
            // new Uri throws on a malformed URL. The using block disposes the response once its
            // length has been read.
            using (WebResponse fileInfo = Communicate.GetFileInfoByUrl(new Uri(fullURL), settings))
            {
                return (fileInfo != null) ? CommonDefine.ConvertSize(fileInfo.ContentLength) : "";
            }
        }

        private static string GetCheckOutText(string relativePathWithoutRepository, SharePointServerSettings settings)
        {
            int errorCode;
            // Only the returned status string decides the text. The error code is not read here.
            string checkoutStatus = Communicate.PellenixFile_GetCheckOutStatus(relativePathWithoutRepository, settings, out errorCode);
            // "None", "CurrentUser" and "Error" get fixed texts. Any other string s is taken as
            // the holder and gives "Checked out to " + s. A null status also falls to default,
            // which gives "Checked out to " with nothing after it.
            switch (checkoutStatus)
            {
                case "None":
                    return "Not checked out";
                case "CurrentUser":
                    return "Checked out to you";
                case "Error":
                    return "Unknown";
                default:
                    return "Checked out to " + checkoutStatus;
            }
        }
    }
}
