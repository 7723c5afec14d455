/*
 * Wraps the plugin's SharePoint operations in static methods: browsing servers, sites,
 * repositories and folders, checkout and checkin, a chunked upload, delete, rename and folder
 * creation. Each web-service method first copies the caller's SharePointServerSettings into the
 * static properties of SharePointServices.SharePoint, because every wrapper call reads that shared
 * state. It then makes one wrapper call and catches the exceptions it raises, reporting failure
 * through an out errorCode and a fixed return value. Each outcome is broadcast on the static
 * commEvent with an operation text, a URL built from the settings and extra detail. ILogsEvents
 * implementers receive these events after subscribing through Advise. An upload is a session:
 * initialize returns a session string, transfer is called per block, and finish closes the
 * session.
 */
using System;
using System.Net;
using System.IO;
using System.Xml;
using SharePointServices;

namespace SpinFireSharePointPlugin
{
    /// <summary>
    /// Represent log event that appears during communicate with SharePoint
    /// </summary>
    public delegate void EngineLogEventHandler(communicateEventType eventType, DateTime eventTime,
        string eventBody, string eventURL, string extInfo);

    /// <summary>
    /// Contains SharePoint routine functions
    /// </summary>
    public static class Communicate
    {
        /// <summary>
        /// Opens communication between object and communicate events
        /// Use for capture communicate events
        /// </summary>
        public static event EngineLogEventHandler commEvent;
        /// <summary>
        /// Add advised interface to commEvent listeners
        /// </summary>
        /// <param name="itfImpl">Advised interface</param>
        public static void Advise(ILogsEvents itfImpl)
        {
            // Wraps the implementer's NextEventLog in a new delegate. Calling Advise twice for the
            // same object subscribes it twice, and every event then reaches it twice.
            commEvent += new EngineLogEventHandler(itfImpl.NextEventLog);
        }
        /// <summary>
        /// Removes advised interface to commEvent listeners
        /// </summary>
        /// <param name="itfImpl">Advised interface</param>
        public static void Unadvise(ILogsEvents itfImpl)
        {
            // Removal works even though a fresh delegate is built, because delegate equality
            // compares the target object and the method. Unadvising an object that was never
            // advised removes nothing and raises no error.
            commEvent -= new EngineLogEventHandler(itfImpl.NextEventLog);
        }
        /// <summary>
        /// Get file information by URL
        /// </summary>
        /// <param name="fileUrl">File URL</param>
        /// <param name="itemAccessSettings">SPServer access settings</param>
        /// <returns>Information about file</returns>
        public static WebResponse GetFileInfoByUrl(Uri fileUrl, SharePointServerSettings itemAccessSettings)
        {
            // Unlike the other operations, this one bypasses the SharePointServices wrapper and
            // issues its own request, so the static wrapper settings are neither read nor changed
            // here.
            WebRequest webRequest;
            string eventBody, eventURL, extInfo;
            try
            {
                webRequest = WebRequest.Create(fileUrl);
                // Credentials come from the settings' user name, password and domain, so NTLM or
                // Kerberos style domain accounts can be used.
                webRequest.Credentials = new NetworkCredential(itemAccessSettings.userName, 
                    itemAccessSettings.password, itemAccessSettings.domain);
                // HEAD asks only for response headers, so the file's metadata can be read without
                // downloading its body.
                webRequest.Method = "HEAD";
                // The open response goes back to the caller, who owns it and must close or dispose
                // it. No success event is raised on this path, unlike the other operations in this
                // class.
                return webRequest.GetResponse();
            }
            catch (Exception e)
            {
                // Any failure is logged with the exception message and mapped to a null return, so
                // callers must test for null. For HTTP requests this includes an error status,
                // which GetResponse turns into a WebException.
                eventBody = "get file information by URL";
                eventURL = fileUrl.ToString();
                extInfo = e.Message;
                // commEvent is null while nobody has subscribed, and invoking it then would throw.
                // That is why every raise in this class is guarded like this.
                if (commEvent != null)
                {
                    commEvent(communicateEventType.error, DateTime.Now, eventBody, eventURL, extInfo);
                }
                return null;
            }
        }
        #region Routine functions for UI and Treeparts
        /// <summary>
        /// Load new items for UI tree according to input selected nodePath
        /// </summary>
        /// <param name="typeId">SharePoint item type. If it mean repository, this function return all ites inside with one level</param>
        /// <param name="errorCode">Error code return by reference. 1 - some error during loading. 0 - success</param>
        /// <param name="loadParameters">parameters for loading new content</param>
        /// <returns></returns>
        public static XmlNodeList LoadNewItemContent(TreeItemId typeId, out int errorCode, 
            CommonDefine.LoadContentParameters loadParameters)
        {
            // Stays -1, with a null list, for TreeItemId values that have no case here:
            // UndefinedId and FileId.
            errorCode = -1;
            XmlNodeList resultList = null;
            // Each tree level loads the level below it. A server node lists sites, a site lists
            // repositories, a repository lists its root folder, and a folder lists its own
            // content.
            switch (typeId)
            {
                case TreeItemId.ServerId:
                    resultList = Communicate.SPGetSitesCollection(loadParameters.serverSettings, out errorCode);
                    break;
                case TreeItemId.SiteId:
                    resultList = Communicate.SPGetRepositoryCollection(loadParameters.serverSettings, out errorCode);
                    break;
                case TreeItemId.RepositoryId:
                    resultList = Communicate.SPGetRepositoryContent(loadParameters.serverSettings, out errorCode);
                    break;
                case TreeItemId.FolderId:
                    // Only the folder case uses additionalParameter, as the folder path. The other
                    // cases take everything from serverSettings, so the settings must already
                    // describe the site and repository that the node belongs to.
                    resultList = Communicate.SPGetFolderContent(loadParameters.additionalParameter,
                        loadParameters.serverSettings, out errorCode);
                    break; 
            }
            return resultList;
        }
        /// <summary>
        /// Get sites collection
        /// </summary>
        /// <param name="serverSettings">SPServer access settings</param>
        /// <param name="errorCode">Error code return by reference. 1 - some error during loading. 0 - success</param>
        /// <returns></returns>
        private static XmlNodeList SPGetSitesCollection(SharePointServerSettings serverSettings, out int errorCode)
        {
            // On success errorCode is left at -1, and only a caught exception sets it to 1.
            // Callers can therefore trust 1 to mean failure, but success never shows up as 0. The
            // other wrappers follow the same pattern.
            errorCode = -1;
            XmlNodeList resultList = null;
            try
            {
                // These five static properties are shared by every wrapper call, so they are
                // rewritten before each request. The site listing targets serverURL, while most
                // other operations target siteURL.
                SharePointServices.SharePoint.WebServiceSharePointHost = serverSettings.serverURL;
                SharePointServices.SharePoint.WebServiceUserName = serverSettings.userName;
                SharePointServices.SharePoint.WebServicePassword = serverSettings.password;
                SharePointServices.SharePoint.WebServiceAdminHost = serverSettings.adminHost;
                SharePointServices.SharePoint.WebServiceDomain = serverSettings.domain;
                // A result of another type makes the cast throw. A null result passes the cast and
                // then fails inside RunXPathQuery on OuterXml. Both land in the catch block, just
                // like a network failure.
                XmlNode GetWebCollectionResult = (XmlNode)SharePointServices.SharePoint.WebsGetWebCollection();
                // Only Web elements in the namespace registered as sp in RunXPathQuery match. The
                // same element name in any other namespace would yield an empty list, not an
                // error.
                resultList = RunXPathQuery(GetWebCollectionResult, "//sp:Web");
                //log event
                String eventBody = "get sites collection";
                String eventURL = serverSettings.serverURL;
                String extInfo = "";
                // The success event is raised inside the try block. If a subscriber throws, that
                // exception is caught below and logged again as an error, and errorCode becomes 1
                // even though resultList was already filled and is still returned.
                if (commEvent != null)
                {
                    commEvent(communicateEventType.success, DateTime.Now, eventBody, eventURL, extInfo);
                }
            }
            catch (Exception e)
            {
                // On this path the caller gets errorCode 1 together with whatever resultList held.
                // That is null unless the failure happened after the query, for example in a
                // subscriber.
                errorCode = 1;
                //log event
                String eventBody = "get sites collection";
                String eventURL = serverSettings.serverURL;
                String extInfo = e.Message;
                if (commEvent != null)
                {
                    commEvent(communicateEventType.error, DateTime.Now, eventBody, eventURL, extInfo);
                }
            }
            return resultList;
        }
        /// <summary>
        /// Get repository collection for SharePoint site
        /// </summary>
        /// <param name="serverSettings">SPServer access settings</param>
        /// <param name="errorCode">Error code return by reference. 1 - some error during loading. 0 - success</param>
        /// <returns></returns>
        private static XmlNodeList SPGetRepositoryCollection(SharePointServerSettings serverSettings, out int errorCode)
        {
            errorCode = -1;
            XmlNodeList resultList = null;
            try
            {
                // Repository listing targets siteURL rather than the serverURL used for the site
                // listing.
                SharePointServices.SharePoint.WebServiceSharePointHost = serverSettings.siteURL;
                SharePointServices.SharePoint.WebServiceUserName = serverSettings.userName;
                SharePointServices.SharePoint.WebServicePassword = serverSettings.password;
                SharePointServices.SharePoint.WebServiceAdminHost = serverSettings.adminHost;
                SharePointServices.SharePoint.WebServiceDomain = serverSettings.domain;
                XmlNode GetListCollectionResult = (XmlNode)SharePointServices.SharePoint.SiteDataGetListCollection();
                // The name has no prefix, so under XPath 1.0 it matches only elements with exactly
                // this local name in no namespace. SharePoint SOAP elements in the sp namespace
                // are not matched.
                resultList = RunXPathQuery(GetListCollectionResult, "//SharePointServices.SPSiteData._sList");
                //log event
                String eventBody = "get repositories collection";
                String eventURL = serverSettings.siteURL;
                String extInfo = "";
                if (commEvent != null)
                {
                    commEvent(communicateEventType.success, DateTime.Now, eventBody, eventURL, extInfo);
                }
            }
            catch (Exception e)
            {
                errorCode = 1;
                //log event
                String eventBody = "get repositories collection";
                String eventURL = serverSettings.siteURL;
                String extInfo = e.Message;
                if (commEvent != null)
                {
                    commEvent(communicateEventType.error, DateTime.Now, eventBody, eventURL, extInfo);
                }
            }
            return resultList;
        }
        /// <summary>
        /// Get repository content for SharePoint repository
        /// </summary>
        /// <param name="serverSettings">SPServer access settings</param>
        /// <param name="errorCode">Error code return by reference. 1 - some error during loading. 0 - success</param>
        /// <returns></returns>
        private static XmlNodeList SPGetRepositoryContent(SharePointServerSettings serverSettings, out int errorCode)
        {
            errorCode = -1;
            XmlNodeList resultList = null;
            try
            {
                SharePointServices.SharePoint.WebServiceSharePointHost = serverSettings.siteURL;
                SharePointServices.SharePoint.WebServiceUserName = serverSettings.userName;
                SharePointServices.SharePoint.WebServicePassword = serverSettings.password;
                SharePointServices.SharePoint.WebServiceAdminHost = serverSettings.adminHost;
                SharePointServices.SharePoint.WebServiceDomain = serverSettings.domain;
                // The list is looked up by RepositoryGuid. Its RootFolder attribute then supplies
                // the path that is enumerated on the next call.
                XmlNode resultTmp = (XmlNode)SharePointServices.SharePoint.ListsGetList(serverSettings.RepositoryGuid);
                // If the response lacks a RootFolder attribute, the indexer returns null and
                // InnerText throws. The load is then reported as failed with errorCode 1.
                String rootFolderPath = resultTmp.Attributes["RootFolder"].InnerText;
                XmlNode GetListContentResult = (XmlNode)SharePointServices.SharePoint.SiteDataEnumerateFolder(rootFolderPath);
                // Root-folder items are selected with the same element name as in
                // SPGetFolderContent, so repository and folder levels both yield nodes of the same
                // shape.
                resultList = RunXPathQuery(GetListContentResult, "//SharePointServices.SPSiteData._sFPUrl");
                //log event
                String eventBody = "get repository content";
                // siteURL and RepositoryName are joined with no separator. Whether a slash appears
                // between them depends on siteURL having its own trailing slash.
                String eventURL = serverSettings.siteURL + serverSettings.RepositoryName;
                String extInfo = "";
                if (commEvent != null)
                {
                    commEvent(communicateEventType.success, DateTime.Now, eventBody, eventURL, extInfo);
                }
            }
            catch (Exception e)
            {
                errorCode = 1;
                //log event
                String eventBody = "get repository content";
                String eventURL = serverSettings.siteURL + serverSettings.RepositoryName;
                String extInfo = e.Message;
                if (commEvent != null)
                {
                    commEvent(communicateEventType.error, DateTime.Now, eventBody, eventURL, extInfo);
                }
            }
            return resultList;
        }
        /// <summary>
        /// Get folder content for SharePoint folder
        /// </summary>
        /// <param name="parentFolder">Parent folder selected node</param>
        /// <param name="serverSettings">SPServer access settings</param>
        /// <param name="errorCode">Error code return by reference. 1 - some error during loading. 0 - success</param>
        /// <returns>XMLNodeList list</returns>
        private static XmlNodeList SPGetFolderContent(string parentFolder, SharePointServerSettings serverSettings, out int errorCode)
        {
            errorCode = -1;
            XmlNodeList resultList = null;
            try
            {
                SharePointServices.SharePoint.WebServiceSharePointHost = serverSettings.siteURL;
                SharePointServices.SharePoint.WebServiceUserName = serverSettings.userName;
                SharePointServices.SharePoint.WebServicePassword = serverSettings.password;
                SharePointServices.SharePoint.WebServiceAdminHost = serverSettings.adminHost;
                SharePointServices.SharePoint.WebServiceDomain = serverSettings.domain;
                // parentFolder is passed to the service unchanged. It is the path that
                // LoadNewItemContent took from additionalParameter.
                XmlNode SPSiteDataEnumFolder = (XmlNode)SharePointServices.SharePoint.SiteDataEnumerateFolder(parentFolder);
                resultList = Communicate.RunXPathQuery(SPSiteDataEnumFolder, "//SharePointServices.SPSiteData._sFPUrl");
                //log event
                String eventBody = "get folder content";
                // Here the logged URL is siteURL plus the folder path, without RepositoryName. Any
                // repository part must already be inside parentFolder for the log to show a full
                // address.
                String eventURL = serverSettings.siteURL + parentFolder;
                String extInfo = "";
                if (commEvent != null)
                {
                    commEvent(communicateEventType.success, DateTime.Now, eventBody, eventURL, extInfo);
                }
            }
            catch (Exception e)
            {
                errorCode = 1;
                //log event
                String eventBody = "get folder content";
                String eventURL = serverSettings.siteURL + parentFolder;
                String extInfo = e.Message;
                if (commEvent != null)
                {
                    commEvent(communicateEventType.error, DateTime.Now, eventBody, eventURL, extInfo);
                }
            }
            return resultList;
        }
        /// <summary>
        /// Run XPath query for XmlNode object
        /// </summary>
        /// <param name="xmlNodeToQuery">Source XmlNode object</param>
        /// <param name="queryXPath">XPath</param>
        /// <returns>XmlNodeList that contains all nodes</returns>
        private static XmlNodeList RunXPathQuery(XmlNode xmlNodeToQuery, string queryXPath)
        {
            //create new XmlDocument object
            XmlDocument tmpDoc = new XmlDocument();
            // A null XmlResolver stops the load from fetching any external DTD or entity. The node
            // is reparsed from OuterXml into a fresh document, so '//' queries search only that
            // node's content and not the larger document the wrapper's node may belong to.
            tmpDoc.XmlResolver = null;
            //load OuterXml from current XmlNode
            tmpDoc.LoadXml(xmlNodeToQuery.OuterXml);
            //create new xmlNsManager object
            XmlNamespaceManager xmlNsManager = new XmlNamespaceManager(tmpDoc.NameTable);
            //set namespaces that will be use in queryxpath
            xmlNsManager.AddNamespace("sp", "http://schemas.microsoft.com/sharepoint/soap/");
            // Prefixes are matched to the data by namespace URI only, so the data may use any
            // prefix. A query may use only prefixes registered here; an unregistered one makes
            // SelectNodes throw, and the browse caller's catch reports that as a load failure.
            xmlNsManager.AddNamespace("z", "#RowsetSchema");
            xmlNsManager.AddNamespace("y", "http://schemas.microsoft.com/sharepoint/soap/ois/");
            xmlNsManager.AddNamespace("w", "http://schemas.microsoft.com/WebPart/v2");
            xmlNsManager.AddNamespace("d", "http://schemas.microsoft.com/sharepoint/soap/directory/");
            //return results of query
            return tmpDoc.SelectNodes(queryXPath, xmlNsManager);
        }
        #endregion

        #region TreePart functions that call SharePoint Web services
        /// <summary>
        /// Get SharePoint file's checkout status 
        /// </summary>
        /// <param name="fileUrl">File URL</param>
        /// <param name="serverSettings">SPServer access settings</param>
        /// <param name="errorCode">Error code return by reference. 1 - some error during loading. 0 - success</param>
        /// <returns>SharePoint checkout status</returns>
        public static string PellenixFile_GetCheckOutStatus(string fileUrl, SharePointServerSettings serverSettings, out int errorCode)
        {
            errorCode = -1;
            // "Error" is also what the caller receives when the service call throws. The status
            // text the service returns is logged as success whatever it says.
            string outString = "Error";
            try
            {
                SharePointServices.SharePoint.WebServiceSharePointHost = serverSettings.siteURL;
                SharePointServices.SharePoint.WebServiceUserName = serverSettings.userName;
                SharePointServices.SharePoint.WebServicePassword = serverSettings.password;
                SharePointServices.SharePoint.WebServiceAdminHost = serverSettings.adminHost;
                SharePointServices.SharePoint.WebServiceDomain = serverSettings.domain;
                // The file is addressed by repository GUID plus fileUrl. The log treats fileUrl as
                // relative to the repository: with siteURL "S/", RepositoryName "Docs" and fileUrl
                // "A/b.txt", the logged URL is "S/Docs/A/b.txt".
                outString = SharePointServices.SharePoint.GetCheckoutStatus(serverSettings.RepositoryGuid, fileUrl);
                //log event
                String eventBody = "get file checkout status";
                String eventURL = serverSettings.siteURL + serverSettings.RepositoryName + "/" + fileUrl;
                String extInfo = "";
                if (commEvent != null)
                {
                    commEvent(communicateEventType.success, DateTime.Now, eventBody, eventURL, extInfo);
                }
                return outString;
            }
            catch (Exception e)
            {
                errorCode = 1;
                //log event
                String eventBody = "get file checkout status";
                String eventURL = serverSettings.siteURL + serverSettings.RepositoryName + "/" + fileUrl;
                String extInfo = e.Message;
                if (commEvent != null)
                {
                    commEvent(communicateEventType.error, DateTime.Now, eventBody, eventURL, extInfo);
                }
            }
            return outString;
        }
        /// <summary>
        /// Checkout SharePoint file
        /// </summary>
        /// <param name="fileUrl">File URL</param>
        /// <param name="serverSettings">SPServer access settings</param>
        /// <param name="errorCode">Error code return by reference. 1 - some error during loading. 0 - success</param>
        /// <returns>Checkout status</returns>
        public static string PellenixFile_CheckOut(string fileUrl, SharePointServerSettings serverSettings, out int errorCode)
        {
            errorCode = -1;
            // Keeps "Error" if Checkout throws, so the exception path returns "Error" together
            // with errorCode 1.
            string outString = "Error";
            try
            {
                SharePointServices.SharePoint.WebServiceSharePointHost = serverSettings.siteURL;
                SharePointServices.SharePoint.WebServiceUserName = serverSettings.userName;
                SharePointServices.SharePoint.WebServicePassword = serverSettings.password;
                SharePointServices.SharePoint.WebServiceAdminHost = serverSettings.adminHost;
                SharePointServices.SharePoint.WebServiceDomain = serverSettings.domain;
                // The returned string is classified three ways. "LongTerm" counts as success, and
                // "Error" as a failure with no reason given. Any other text is taken as whoever
                // already holds the file, so a result of "X" logs "already checked out by X".
                outString = SharePointServices.SharePoint.Checkout(serverSettings.RepositoryGuid, fileUrl);
                // Comparisons are exact and case-sensitive. "longterm" would therefore fall
                // through to the already-checked-out branch.
                if (outString == "LongTerm")
                {
                    //log event
                    String eventBody = "checkout file";
                    String eventURL = serverSettings.siteURL + serverSettings.RepositoryName + "/" + fileUrl;
                    String extInfo = "";
                    if (commEvent != null)
                    {
                        commEvent(communicateEventType.success, DateTime.Now, eventBody, eventURL, extInfo);
                    }
                }
                else if (outString == "Error")
                {
                    //log event
                    String eventBody = "checkout file";
                    String eventURL = serverSettings.siteURL + serverSettings.RepositoryName + "/" + fileUrl;
                    String extInfo = "operation is fail by unknown reason. please try again after refresh";
                    if (commEvent != null)
                    {
                        commEvent(communicateEventType.error, DateTime.Now, eventBody, eventURL, extInfo);
                    }
                }
                else
                {
                    //log event
                    String eventBody = "checkout file";
                    String eventURL = serverSettings.siteURL + serverSettings.RepositoryName + "/" + fileUrl;
                    String extInfo = "already checked out by " + outString;
                    if (commEvent != null)
                    {
                        commEvent(communicateEventType.error, DateTime.Now, eventBody, eventURL, extInfo);
                    }
                }
                // The raw service string is returned in all three branches, so callers have to
                // repeat the same classification.
                return outString;
            }
            catch (Exception e)
            {
                errorCode = 1;
                //log event
                String eventBody = "checkout file";
                String eventURL = serverSettings.siteURL + serverSettings.RepositoryName + "/" + fileUrl;
                String extInfo = e.Message;
                if (commEvent != null)
                {
                    commEvent(communicateEventType.error, DateTime.Now, eventBody, eventURL, extInfo);
                }
            }
            return outString;
        }
        /// <summary>
        /// Checkin file 
        /// </summary>
        /// <param name="fileUrl">File URL</param>
        /// <param name="checkinComments">Checkin comment</param>
        /// <param name="serverSettings">SPServer access settings</param>
        /// <param name="errorCode">Error code return by reference. 1 - some error during loading. 0 - success</param>
        /// <returns>Checkin status</returns>
        public static string PellenixFile_CheckIn(string fileUrl, string checkinComments, SharePointServerSettings serverSettings, out int errorCode)
        {
            errorCode = -1;
            string outString = "Error";
            try
            {
                SharePointServices.SharePoint.WebServiceSharePointHost = serverSettings.siteURL;
                SharePointServices.SharePoint.WebServiceUserName = serverSettings.userName;
                SharePointServices.SharePoint.WebServicePassword = serverSettings.password;
                SharePointServices.SharePoint.WebServiceAdminHost = serverSettings.adminHost;
                SharePointServices.SharePoint.WebServiceDomain = serverSettings.domain;
                // CheckIn is judged only against "Error". Any other returned text is logged as
                // success and passed back unchanged.
                outString = SharePointServices.SharePoint.CheckIn(serverSettings.RepositoryGuid, fileUrl, checkinComments);
                if (outString != "Error")
                {
                    //log event
                    String eventBody = "checkin file";
                    String eventURL = serverSettings.siteURL + serverSettings.RepositoryName + "/" + fileUrl;
                    String extInfo = "";
                    if (commEvent != null)
                    {
                        commEvent(communicateEventType.success, DateTime.Now, eventBody, eventURL, extInfo);
                    }
                }
                else
                {
                    //log event
                    String eventBody = "checkin file";
                    String eventURL = serverSettings.siteURL + serverSettings.RepositoryName + "/" + fileUrl;
                    String extInfo = "operation is fail by unknown reason. please try again after refresh";
                    if (commEvent != null)
                    {
                        commEvent(communicateEventType.error, DateTime.Now, eventBody, eventURL, extInfo);
                    }
                }
                return outString;
            }
            catch (Exception e)
            {
                errorCode = 1;
                //log event
                String eventBody = "checkin file";
                String eventURL = serverSettings.siteURL + serverSettings.RepositoryName + "/" + fileUrl;
                String extInfo = e.Message;
                if (commEvent != null)
                {
                    commEvent(communicateEventType.error, DateTime.Now, eventBody, eventURL, extInfo);
                }
            }
            return outString;
        }
        /// <summary>
        /// Undo checkout file
        /// </summary>
        /// <param name="fileUrl">File URL</param>
        /// <param name="serverSettings">SPServer access settings</param>
        /// <param name="errorCode">Error code return by reference. 1 - some error during loading. 0 - success</param>
        /// <returns>Undo checkout status</returns>
        public static bool SPUndoCheckOut(string fileUrl, SharePointServerSettings serverSettings, out int errorCode)
        {
            errorCode = -1;
            try
            {
                // Undo checkout targets serverURL rather than siteURL and passes no repository
                // GUID, so the file is identified by fileUrl alone. The log also records fileUrl
                // unchanged.
                SharePointServices.SharePoint.WebServiceSharePointHost = serverSettings.serverURL;
                SharePointServices.SharePoint.WebServiceUserName = serverSettings.userName;
                SharePointServices.SharePoint.WebServicePassword = serverSettings.password;
                SharePointServices.SharePoint.WebServiceAdminHost = serverSettings.adminHost;
                SharePointServices.SharePoint.WebServiceDomain = serverSettings.domain;
                bool result = SharePointServices.SharePoint.ListsUndoCheckoutFile(fileUrl);
                // A false answer from the service gets the generic retry message, because the
                // service gives no reason.
                if (result)
                {
                    //log event
                    String eventBody = "undo file checkout";
                    String eventURL = fileUrl;
                    String extInfo = "";
                    if (commEvent != null)
                    {
                        commEvent(communicateEventType.success, DateTime.Now, eventBody, eventURL, extInfo);
                    }
                }
                else
                {
                    //log event
                    String eventBody = "undo file checkout";
                    String eventURL = fileUrl;
                    String extInfo = "operation is fail by unknown reason. please try again after refresh";
                    if (commEvent != null)
                    {
                        commEvent(communicateEventType.error, DateTime.Now, eventBody, eventURL, extInfo);
                    }
                }
                // A plain false from the service is returned here with errorCode still -1.
                return result;
            }
            catch (Exception e)
            {
                errorCode = 1;
                //log event
                String eventBody = "undo file checkout";
                String eventURL = fileUrl;
                String extInfo = e.Message;
                if (commEvent != null)
                {
                    commEvent(communicateEventType.error, DateTime.Now, eventBody, eventURL, extInfo);
                }
            }
            // Reached only after an exception, so here false comes with errorCode 1.
            return false;
        }
        #endregion

        #region Upload function
        /// <summary>
        /// Initialize data transfer to SharePoint server
        /// </summary>
        /// <param name="documentLibraryPath">Path in repository for upload</param>
        /// <param name="relativeFilePath">Relative path where to upload file. Base on documentLibraryPath
        /// If relativeFilePath = Folder1/Folder2/File.txt. Documen will be upload to repository/documentlibrary/Folder1/Folder2 path
        /// In File.txt will be created in SharePoint. If documentLibraryPath = "", than path will be repository/Folder1/Folder2</param>
        /// <param name="serverSettings">SPServer access settings</param>
        /// <param name="errorCode">Error code return by reference. 1 - some error during loading. 0 - success</param>
        /// <returns>Session guid</returns>
        public static string PellenixFile_InitializeFileTransfer(
            string documentLibraryPath, string relativeFilePath, 
            SharePointServerSettings serverSettings, out int errorCode)
        {
            errorCode = -1;
            // Stays null if the service call throws, so null together with errorCode 1 signals a
            // failed start.
            string result = null;
            try
            {
                SharePointServices.SharePoint.WebServiceSharePointHost = serverSettings.siteURL;
                SharePointServices.SharePoint.WebServiceUserName = serverSettings.userName;
                SharePointServices.SharePoint.WebServicePassword = serverSettings.password;
                SharePointServices.SharePoint.WebServiceAdminHost = serverSettings.adminHost;
                SharePointServices.SharePoint.WebServiceDomain = serverSettings.domain;
                // documentLibraryPath and relativeFilePath are forwarded unchanged. The returned
                // string is the session identifier that PellenixFile_TransferData and
                // PellenixFile_FinishFileTransfer need.
                result = SharePointServices.SharePoint.UploadFileInitializeFileTransfer(serverSettings.RepositoryGuid, 
                    documentLibraryPath, relativeFilePath, 0);
                //log event
                String eventBody = "initialize file upload";
                String eventURL = serverSettings.siteURL + serverSettings.RepositoryName + "/";
                // With empty documentLibraryPath, "S/" + "Docs" + "/" + "A/f.txt" gives
                // "S/Docs/A/f.txt". With documentLibraryPath "Lib", the same inputs give
                // "S/Docs/Lib/A/f.txt".
                if (String.IsNullOrEmpty(documentLibraryPath))
                {
                    eventURL += relativeFilePath;
                }
                else
                {
                    eventURL += documentLibraryPath + "/" + relativeFilePath;
                }
                // If the service returned null, string concatenation treats it as empty, and the
                // text ends right after the label.
                String extInfo = "session ID: " + result;
                if (commEvent != null)
                {
                    commEvent(communicateEventType.success, DateTime.Now, eventBody, eventURL, extInfo);
                }
            }
            catch (Exception e)
            {
                errorCode = 1;
                //log event
                String eventBody = "initialize file upload";
                String eventURL = serverSettings.siteURL + serverSettings.RepositoryName + "/";
                if (String.IsNullOrEmpty(documentLibraryPath))
                {
                    eventURL += relativeFilePath;
                }
                else
                {
                    eventURL += documentLibraryPath + "/" + relativeFilePath;
                }
                String extInfo = e.Message;
                if (commEvent != null)
                {
                    commEvent(communicateEventType.error, DateTime.Now, eventBody, eventURL, extInfo);
                }
            }
            // Whatever the service returned is passed back without checking, and null is returned
            // if it threw.
            return result;
        }
        /// <summary>
        /// Iterative data transfer to SharePoint server
        /// </summary>
        /// <param name="operationGuid">Session Guid of operation that can be get from InitializeFileTransfer</param>
        /// <param name="size">Data size to transfer (cannot be greater than 1MB)</param>
        /// <param name="data">Array of data byte</param>
        /// <param name="serverSettings">SPServer access settings</param>
        /// <param name="errorCode">Error code return by reference. 1 - some error during loading. 0 - success</param>
        /// <returns>Function result</returns>
        public static bool PellenixFile_TransferData(
            string operationGuid, int size, byte[] data, 
            SharePointServerSettings serverSettings, out int errorCode)
        {
            errorCode = -1;
            try
            {
                SharePointServices.SharePoint.WebServiceSharePointHost = serverSettings.siteURL;
                SharePointServices.SharePoint.WebServiceUserName = serverSettings.userName;
                SharePointServices.SharePoint.WebServicePassword = serverSettings.password;
                SharePointServices.SharePoint.WebServiceAdminHost = serverSettings.adminHost;
                SharePointServices.SharePoint.WebServiceDomain = serverSettings.domain;
                // The session is identified only by operationGuid. size and data are forwarded
                // without any check here, including whether size matches data.Length, so the 1 MB
                // block limit is left to the caller.
                bool result = SharePointServices.SharePoint.UploadFileTransferData("", true, "", operationGuid, size, data);
                //log event
                String eventBody = "continue file upload";
                // This method receives no file address, so the session string is logged in the URL
                // field to tie each block to its upload.
                String eventURL = operationGuid;
                // For example, a 65536-byte block logs "block size: 65536".
                String extInfo = String.Format("block size: {0}", size);
                // Success is logged whenever the call returns, even when it returns false, so the
                // log alone cannot reveal a rejected block. Callers must check the return value.
                if (commEvent != null)
                {
                    commEvent(communicateEventType.success, DateTime.Now, eventBody, eventURL, extInfo);
                }
                return result;
            }
            catch (Exception e)
            {
                errorCode = 1;
                //log event
                String eventBody = "continue file upload";
                String eventURL = operationGuid;
                String extInfo = e.Message;
                if (commEvent != null)
                {
                    commEvent(communicateEventType.error, DateTime.Now, eventBody, eventURL, extInfo);
                }
            }
            // Reached only after an exception, so false here comes with errorCode 1.
            return false;
        }
        /// <summary>
        /// Finish data transfer to SharePoint server
        /// </summary>
        /// <param name="operationGuid">Session Guid of operation that can be get from InitializeFileTransfer</param>
        /// <param name="serverSettings">SPServer access settings</param>
        /// <param name="errorCode">Error code return by reference. 1 - some error during loading. 0 - success</param>
        /// <returns>Function result</returns>
        public static bool PellenixFile_FinishFileTransfer(string operationGuid, SharePointServerSettings serverSettings, out int errorCode)
        {
            errorCode = -1;
            try
            {
                SharePointServices.SharePoint.WebServiceSharePointHost = serverSettings.siteURL;
                SharePointServices.SharePoint.WebServiceUserName = serverSettings.userName;
                SharePointServices.SharePoint.WebServicePassword = serverSettings.password;
                SharePointServices.SharePoint.WebServiceAdminHost = serverSettings.adminHost;
                SharePointServices.SharePoint.WebServiceDomain = serverSettings.domain;
                // Must follow the last TransferData of the same session. As with transfer, success
                // is logged whatever boolean the service returns.
                bool result = SharePointServices.SharePoint.UploadFileFinishFileTransfer(operationGuid);
                //log event
                String eventBody = "finish file upload";
                String eventURL = operationGuid;
                String extInfo = "";
                if (commEvent != null)
                {
                    commEvent(communicateEventType.success, DateTime.Now, eventBody, eventURL, extInfo);
                }
                return result;
            }
            catch (Exception e)
            {
                errorCode = 1;
                //log event
                String eventBody = "finish file upload";
                String eventURL = operationGuid;
                String extInfo = e.Message;
                if (commEvent != null)
                {
                    commEvent(communicateEventType.error, DateTime.Now, eventBody, eventURL, extInfo);
                }
            }
            return false;
        }
        #endregion
        
        #region Delete functions
        /// <summary>
        /// Delete file from SharePoint server
        /// </summary>
        /// <param name="documentUrl">Document URL</param>
        /// <param name="serverSettings">SPServer access settings</param>
        /// <param name="errorCode">Error code return by reference. 1 - some error during loading. 0 - success</param>
        /// <returns>Function result</returns>
        public static bool SPDeleteFile(string documentUrl, SharePointServerSettings serverSettings, out int errorCode)
        {
            errorCode = -1;
            try
            {
                SharePointServices.SharePoint.WebServiceSharePointHost = serverSettings.siteURL;
                SharePointServices.SharePoint.WebServiceUserName = serverSettings.userName;
                SharePointServices.SharePoint.WebServicePassword = serverSettings.password;
                SharePointServices.SharePoint.WebServiceAdminHost = serverSettings.adminHost;
                SharePointServices.SharePoint.WebServiceDomain = serverSettings.domain;
                // documentUrl is joined to siteURL before it is sent, so the service receives the
                // full address. The final true is the only difference from SPDeleteFolder, which
                // passes false in the same call.
                SharePointServices.SharePoint.ListsDeleteDocument(serverSettings.RepositoryGuid, serverSettings.siteURL + documentUrl, true);
                //log event
                String eventBody = "delete file";
                // Nothing adds RepositoryName here, unlike the checkout paths. documentUrl must
                // therefore already carry everything that follows siteURL: with "S/" and
                // "Docs/a.txt" the address is "S/Docs/a.txt".
                String eventURL = serverSettings.siteURL + documentUrl;
                String extInfo = "";
                if (commEvent != null)
                {
                    commEvent(communicateEventType.success, DateTime.Now, eventBody, eventURL, extInfo);
                }
                // true means only that the call completed without throwing.
                return true;
            }
            catch (Exception e)
            {
                errorCode = 1;
                //log event
                String eventBody = "delete file";
                String eventURL = serverSettings.siteURL + documentUrl;
                String extInfo = e.Message;
                if (commEvent != null)
                {
                    commEvent(communicateEventType.error, DateTime.Now, eventBody, eventURL, extInfo);
                }
            }
            return false;
        }
        /// <summary>
        /// Delete folder from SharePoint
        /// </summary>
        /// <param name="documentUrl">Document URL</param>
        /// <param name="serverSettings">SPServer access settings</param>
        /// <param name="errorCode">Error code return by reference. 1 - some error during loading. 0 - success</param>
        /// <returns>Function result</returns>
        public static bool SPDeleteFolder(string documentUrl, SharePointServerSettings serverSettings, out int errorCode)
        {
            errorCode = -1;
            try
            {
                SharePointServices.SharePoint.WebServiceSharePointHost = serverSettings.siteURL;
                SharePointServices.SharePoint.WebServiceUserName = serverSettings.userName;
                SharePointServices.SharePoint.WebServicePassword = serverSettings.password;
                SharePointServices.SharePoint.WebServiceAdminHost = serverSettings.adminHost;
                SharePointServices.SharePoint.WebServiceDomain = serverSettings.domain;
                // Same call as SPDeleteFile with the flag set to false. Address rules and return
                // meaning are the same as there.
                SharePointServices.SharePoint.ListsDeleteDocument(serverSettings.RepositoryGuid, serverSettings.siteURL + documentUrl, false);
                //log event
                String eventBody = "delete folder";
                String eventURL = serverSettings.siteURL + documentUrl;
                String extInfo = "";
                if (commEvent != null)
                {
                    commEvent(communicateEventType.success, DateTime.Now, eventBody, eventURL, extInfo);
                }
                return true;
            }
            catch (Exception e)
            {
                errorCode = 1;
                //log event
                String eventBody = "delete folder";
                String eventURL = serverSettings.siteURL + documentUrl;
                String extInfo = e.Message;
                if (commEvent != null)
                {
                    commEvent(communicateEventType.error, DateTime.Now, eventBody, eventURL, extInfo);
                }
            }
            return false;
        }
        #endregion

        #region Rename functions
        /// <summary>
        /// Rename file on SharePoint server
        /// </summary>
        /// <param name="documentUrl">Document URL</param>
        /// <param name="newDocumentName"> New document name</param>
        /// <param name="serverSettings">SPServer access settings</param>
        /// <param name="errorCode">Error code return by reference. 1 - some error during loading. 0 - success</param>
        /// <returns>Function result</returns>
        public static bool SPRenameFile(string documentUrl, string newDocumentName, SharePointServerSettings serverSettings, 
            out int errorCode)
        {
            errorCode = -1;
            try
            {
                SharePointServices.SharePoint.WebServiceSharePointHost = serverSettings.siteURL;
                SharePointServices.SharePoint.WebServiceUserName = serverSettings.userName;
                SharePointServices.SharePoint.WebServicePassword = serverSettings.password;
                SharePointServices.SharePoint.WebServiceAdminHost = serverSettings.adminHost;
                SharePointServices.SharePoint.WebServiceDomain = serverSettings.domain;
                // newDocumentName is passed as given, alongside the same siteURL-joined address
                // used by delete. The true flag is the only difference from SPRenameFolder.
                SharePointServices.SharePoint.ListsRenameDocument(serverSettings.RepositoryGuid, serverSettings.siteURL + documentUrl, newDocumentName, true);
                //log event
                String eventBody = "rename file";
                String eventURL = serverSettings.siteURL + documentUrl;
                // The new name is logged in double quotes, for example: new file name: "b.txt".
                String extInfo = "new file name: \"" + newDocumentName + "\"";
                if (commEvent != null)
                {
                    commEvent(communicateEventType.success, DateTime.Now, eventBody, eventURL, extInfo);
                }
                return true;
            }
            catch (Exception e)
            {
                errorCode = 1;
                //log event
                String eventBody = "rename file";
                String eventURL = serverSettings.siteURL + documentUrl;
                String extInfo = e.Message;
                if (commEvent != null)
                {
                    commEvent(communicateEventType.error, DateTime.Now, eventBody, eventURL, extInfo);
                }
            }
            return false;
        }
        /// <summary>
        /// Rename folder on SharePoint server
        /// </summary>
        /// <param name="documentUrl">Document URL</param>
        /// <param name="newDocumentName"> New document name</param>
        /// <param name="serverSettings">SPServer access settings</param>
        /// <param name="errorCode">Error code return by reference. 1 - some error during loading. 0 - success</param>
        /// <returns>Function result</returns>
        public static bool SPRenameFolder(string documentUrl, string newDocumentName, SharePointServerSettings serverSettings, 
            out int errorCode)
        {
            errorCode = -1;
            try
            {
                SharePointServices.SharePoint.WebServiceSharePointHost = serverSettings.siteURL;
                SharePointServices.SharePoint.WebServiceUserName = serverSettings.userName;
                SharePointServices.SharePoint.WebServicePassword = serverSettings.password;
                SharePointServices.SharePoint.WebServiceAdminHost = serverSettings.adminHost;
                SharePointServices.SharePoint.WebServiceDomain = serverSettings.domain;
                // Same call as SPRenameFile with the flag set to false.
                SharePointServices.SharePoint.ListsRenameDocument(serverSettings.RepositoryGuid, serverSettings.siteURL + documentUrl, 
                    newDocumentName, false);
                //log event
                String eventBody = "rename folder";
                String eventURL = serverSettings.siteURL + documentUrl;
                String extInfo = "new folder name: \"" + newDocumentName + "\"";
                if (commEvent != null)
                {
                    commEvent(communicateEventType.success, DateTime.Now, eventBody, eventURL, extInfo);
                }
                return true;
            }
            catch (Exception e)
            {
                errorCode = 1;
                //log event
                String eventBody = "rename folder";
                String eventURL = serverSettings.siteURL + documentUrl;
                String extInfo = e.Message;
                if (commEvent != null)
                {
                    commEvent(communicateEventType.error, DateTime.Now, eventBody, eventURL, extInfo);
                }
            }
            return false;
        }
        #endregion

        #region Create folder function
        /// <summary>
        /// Create folder on SharePoint server
        /// </summary>
        /// <param name="folderUrl">Folder URL</param>
        /// <param name="serverSettings">SPServer access settings</param>
        /// <param name="errorCode">Error code return by reference. 1 - some error during loading. 0 - success</param>
        /// <returns>Function result</returns>
        public static bool SPCreateFolder(string folderUrl, SharePointServerSettings serverSettings, out int errorCode)
        {
            errorCode = -1;
            try
            {
                SharePointServices.SharePoint.WebServiceSharePointHost = serverSettings.siteURL;
                SharePointServices.SharePoint.WebServiceUserName = serverSettings.userName;
                SharePointServices.SharePoint.WebServicePassword = serverSettings.password;
                SharePointServices.SharePoint.WebServiceAdminHost = serverSettings.adminHost;
                SharePointServices.SharePoint.WebServiceDomain = serverSettings.domain;
                // Unlike delete and rename, the folder is sent as the repository GUID plus
                // folderUrl unchanged, without siteURL prepended.
                SharePointServices.SharePoint.ListsCreateFolder(serverSettings.RepositoryGuid, folderUrl);
                //log event
                String eventBody = "create folder";
                // Logged like the checkout paths: siteURL + RepositoryName + "/" + folderUrl.
                String eventURL = serverSettings.siteURL + serverSettings.RepositoryName + "/" + folderUrl;
                String extInfo = "";
                if (commEvent != null)
                {
                    commEvent(communicateEventType.success, DateTime.Now, eventBody, eventURL, extInfo);
                }
                return true;
            }
            catch (Exception e)
            {
                errorCode = 1;
                //log event
                String eventBody = "create folder";
                String eventURL = serverSettings.siteURL + serverSettings.RepositoryName + "/" + folderUrl;
                String extInfo = e.Message;
                if (commEvent != null)
                {
                    commEvent(communicateEventType.error, DateTime.Now, eventBody, eventURL, extInfo);
                }
            }
            return false;
        }
        #endregion

        #region Other functions
        /// <summary>
        /// Generate log event for logging to debug window
        /// </summary>
        /// <param name="eventType">Type of communicate event</param>
        public static void GenerateLogEvent(communicateEventType eventType, string operationBody, string operationURL, string extendedInfo)
        {
            // Lets code outside these SharePoint calls send entries to the same subscribers. Each
            // entry is stamped with DateTime.Now, local time, like every other event in this
            // class.
            if (commEvent != null)
            {
                commEvent(eventType, DateTime.Now, operationBody, operationURL, extendedInfo);
            }
        }
        #endregion
    }
}
