/*
 * Holds one server connection: its address, credentials, admin host, two flags, and the site and
 * library in use. Clear puts placeholder text in the address and credential fields and empties the
 * site and library fields. Set copies every field from another instance into this one, and Get
 * copies them the other way. This lets a caller, such as the settings dialog, edit a private copy
 * and write it back only on request.
 */
namespace SpinFireSharePointPlugin
{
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
            // The angle-bracket values are placeholder text to be replaced by the user, not
            // addresses that can be reached.
            this.serverURL = "http://<Web Service URL>/";
            this.domain = "<Web Service Domain Name>";
            this.userName = "<Web Service User Name>";
            this.password = "<Web Service Password>";
            this.adminHost = "http://<Web Service URL:Port>/";
            // After Clear, the password is hidden and the entry is ticked.
            this.isHidePassword = true;
            this.isChecked = true;
            this.siteURL = "";
            this.RepositoryGuid = "";
            this.RepositoryName = "";
        }

        /// <summary>
        /// Set, Get and Clear each list every field. A field added to the class must be added to
        /// all three, or it is lost when settings are copied.
        /// </summary>
        public void Set(SharePointServerSettings initStruct)
        {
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
}
