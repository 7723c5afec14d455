// Stand-in of the outside SharePoint web-service library (SharePointServices.SharePoint) and of the
// SharePoint server behind it. The server is a local folder store: a folder holding store.xml (users,
// sites and their lists, check-out holders and check-in comments) and below it each site's folder with
// the folders and files of its document libraries. Server and site URLs are file URLs into the store
// (file:///srv/store/ is the server, file:///srv/store/sites/team/ one of its sites), so a file's URL
// is the file itself and WebRequest can GET and HEAD it. Answers have the XML shapes of the web
// services' proxy results; every failure throws. Not the real library.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;

namespace SharePointServices
{
    public static class SharePoint
    {
        const string SoapNamespace = "http://schemas.microsoft.com/sharepoint/soap/";
        const string StoreFile = "store.xml";

        // The connection settings are kept per thread: the callers set all five before every call,
        // from worker threads and UI timers at once.
        [ThreadStatic] static string host, userName, password, adminHost, domain;

        public static string WebServiceSharePointHost { get { return host; } set { host = value; } }
        public static string WebServiceUserName { get { return userName; } set { userName = value; } }
        public static string WebServicePassword { get { return password; } set { password = value; } }
        public static string WebServiceAdminHost { get { return adminHost; } set { adminHost = value; } }
        public static string WebServiceDomain { get { return domain; } set { domain = value; } }

        static readonly object storeLock = new object();
        // Upload sessions: id -> the target file and the data received so far.
        static readonly Dictionary<string, KeyValuePair<string, MemoryStream>> uploads = new Dictionary<string, KeyValuePair<string, MemoryStream>>();

        #region Webs, SiteData and Lists: browsing

        /// <summary>The sites below the host (the server: all sites of the store).</summary>
        public static object WebsGetWebCollection()
        {
            lock (storeLock)
            {
                Store s = Connect();
                XmlDocument doc = new XmlDocument();
                XmlElement webs = (XmlElement)doc.AppendChild(doc.CreateElement("Webs", SoapNamespace));
                foreach (XmlElement site in s.Doc.SelectNodes("/store/site"))
                {
                    string path = site.GetAttribute("path");
                    if (s.HostPath != "" && !path.StartsWith(s.HostPath + "/", StringComparison.Ordinal))
                        continue;
                    XmlElement web = (XmlElement)webs.AppendChild(doc.CreateElement("Web", SoapNamespace));
                    web.SetAttribute("Title", site.GetAttribute("title"));
                    web.SetAttribute("Url", s.RootUrl + path);
                }
                return webs;
            }
        }

        /// <summary>The lists of the host site.</summary>
        public static object SiteDataGetListCollection()
        {
            lock (storeLock)
            {
                Store s = Connect();
                XmlElement site = s.RequireSite();
                XmlDocument doc = new XmlDocument();
                XmlElement lists = (XmlElement)doc.AppendChild(doc.CreateElement("ArrayOf_sList"));
                foreach (XmlElement list in site.SelectNodes("list"))
                {
                    string type = list.HasAttribute("type") ? list.GetAttribute("type") : "DocumentLibrary";
                    string folder = s.Local(s.LibraryPath(list));
                    XmlElement e = (XmlElement)lists.AppendChild(doc.CreateElement("SharePointServices.SPSiteData._sList"));
                    e.SetAttribute("internalNameField", list.GetAttribute("id"));
                    e.SetAttribute("titleField", list.GetAttribute("title"));
                    e.SetAttribute("descriptionField", list.GetAttribute("description"));
                    e.SetAttribute("baseTypeField", type);
                    e.SetAttribute("baseTemplateField", type);
                    e.SetAttribute("lastModifiedField", Stamp(Directory.Exists(folder) ? Directory.GetLastWriteTimeUtc(folder) : File.GetLastWriteTimeUtc(Path.Combine(s.Root, StoreFile))));
                }
                return lists;
            }
        }

        /// <summary>A list of the host site, with its root folder (server-relative).</summary>
        public static object ListsGetList(string listGuid)
        {
            lock (storeLock)
            {
                Store s = Connect();
                XmlElement list = s.List(listGuid);
                XmlDocument doc = new XmlDocument();
                XmlElement e = (XmlElement)doc.AppendChild(doc.CreateElement("List", SoapNamespace));
                e.SetAttribute("ID", list.GetAttribute("id"));
                e.SetAttribute("Title", list.GetAttribute("title"));
                e.SetAttribute("RootFolder", "/" + s.LibraryPath(list));
                return e;
            }
        }

        /// <summary>The folders and files in one folder of the host site, given server-relative
        /// ("/sites/team/Docs"), site-relative ("Docs/A") or as an absolute URL.</summary>
        public static object SiteDataEnumerateFolder(string folderUrl)
        {
            lock (storeLock)
            {
                Store s = Connect();
                string sitePath = s.RequireSite().GetAttribute("path");
                string path = folderUrl.StartsWith("/", StringComparison.Ordinal) || folderUrl.Contains("://")
                    ? s.Resolve(folderUrl) : Join(sitePath, folderUrl);
                if (!path.StartsWith(sitePath + "/", StringComparison.Ordinal) || !Directory.Exists(s.Local(path)))
                    throw new DirectoryNotFoundException("Folder not found: " + folderUrl);
                string siteRelative = path.Substring(sitePath.Length + 1);
                XmlDocument doc = new XmlDocument();
                XmlElement items = (XmlElement)doc.AppendChild(doc.CreateElement("ArrayOf_sFPUrl"));
                DirectoryInfo dir = new DirectoryInfo(s.Local(path));
                foreach (FileSystemInfo f in dir.GetDirectories().OrderBy(d => d.Name, StringComparer.Ordinal).Cast<FileSystemInfo>()
                    .Concat(dir.GetFiles().OrderBy(f => f.Name, StringComparer.Ordinal)))
                {
                    XmlElement e = (XmlElement)items.AppendChild(doc.CreateElement("SharePointServices.SPSiteData._sFPUrl"));
                    e.SetAttribute("urlField", siteRelative + "/" + f.Name);
                    e.SetAttribute("lastModifiedField", Stamp(f.LastWriteTimeUtc));
                    e.SetAttribute("isFolderField", f is DirectoryInfo ? "True" : "False");
                }
                return items;
            }
        }

        #endregion

        #region Check-out and check-in

        /// <summary>"None", "CurrentUser" or the name of the user who holds the file (given
        /// relative to its library).</summary>
        public static string GetCheckoutStatus(string listGuid, string fileUrl)
        {
            lock (storeLock)
            {
                Store s = Connect();
                string path = s.LibraryFile(listGuid, fileUrl);
                return Status(s.Holder(path));
            }
        }

        /// <summary>"LongTerm" when the file is now checked out to the caller, else the holder.</summary>
        public static string Checkout(string listGuid, string fileUrl)
        {
            lock (storeLock)
            {
                Store s = Connect();
                string path = s.LibraryFile(listGuid, fileUrl);
                string holder = s.Holder(path);
                if (holder != null && Status(holder) != "CurrentUser")
                    return holder;
                s.FileState(path).SetAttribute("checkedOutBy", userName);
                s.Save();
                return "LongTerm";
            }
        }

        /// <summary>Checks in a file that the caller holds, keeping the comment.</summary>
        public static string CheckIn(string listGuid, string fileUrl, string comment)
        {
            lock (storeLock)
            {
                Store s = Connect();
                string path = s.LibraryFile(listGuid, fileUrl);
                s.RequireHeldByCaller(path);
                XmlElement state = s.FileState(path);
                state.RemoveAttribute("checkedOutBy");
                XmlElement checkin = (XmlElement)state.AppendChild(s.Doc.CreateElement("checkin"));
                checkin.SetAttribute("user", userName);
                checkin.SetAttribute("date", Stamp(DateTime.UtcNow));
                checkin.SetAttribute("comment", comment ?? "");
                s.Save();
                return "CheckedIn";
            }
        }

        /// <summary>Gives back a file (absolute URL) that the caller holds, unchanged.</summary>
        public static bool ListsUndoCheckoutFile(string fileUrl)
        {
            lock (storeLock)
            {
                Store s = Connect();
                string path = s.Resolve(fileUrl);
                if (!File.Exists(s.Local(path)))
                    throw new FileNotFoundException("File not found: " + fileUrl);
                s.RequireHeldByCaller(path);
                s.FileState(path).RemoveAttribute("checkedOutBy");
                s.Save();
                return true;
            }
        }

        #endregion

        #region Upload

        /// <summary>Starts an upload of a file into a folder of the library (created when missing);
        /// returns the session id.</summary>
        public static string UploadFileInitializeFileTransfer(string listGuid, string documentLibraryPath, string relativeFilePath, int flags)
        {
            lock (storeLock)
            {
                Store s = Connect();
                string path = Join(s.LibraryPath(s.List(listGuid)), Join(documentLibraryPath, relativeFilePath));
                if (Directory.Exists(s.Local(path)))
                    throw new IOException("A folder of that name exists: " + relativeFilePath);
                s.RequireFree(path);
                Directory.CreateDirectory(Path.GetDirectoryName(s.Local(path)));
                string session = Guid.NewGuid().ToString("B");
                uploads[session] = new KeyValuePair<string, MemoryStream>(s.Local(path), new MemoryStream());
                return session;
            }
        }

        /// <summary>Appends the first <paramref name="size"/> bytes of the buffer to the upload.</summary>
        public static bool UploadFileTransferData(string unused1, bool unused2, string unused3, string sessionId, int size, byte[] data)
        {
            lock (storeLock)
            {
                Connect();
                if (size < 0 || size > data.Length)
                    throw new ArgumentOutOfRangeException("size");
                Session(sessionId).Value.Write(data, 0, size);
                return true;
            }
        }

        /// <summary>Writes the uploaded file (over an older one).</summary>
        public static bool UploadFileFinishFileTransfer(string sessionId)
        {
            lock (storeLock)
            {
                Connect();
                KeyValuePair<string, MemoryStream> upload = Session(sessionId);
                uploads.Remove(sessionId);
                File.WriteAllBytes(upload.Key, upload.Value.ToArray());
                return true;
            }
        }

        static KeyValuePair<string, MemoryStream> Session(string sessionId)
        {
            if (sessionId == null || !uploads.TryGetValue(sessionId, out KeyValuePair<string, MemoryStream> upload))
                throw new ArgumentException("No upload session " + sessionId);
            return upload;
        }

        #endregion

        #region Lists: delete, rename, create folder

        /// <summary>Deletes a file or a folder (absolute URL) of the library.</summary>
        public static void ListsDeleteDocument(string listGuid, string url, bool isFile)
        {
            lock (storeLock)
            {
                Store s = Connect();
                string path = s.LibraryItem(listGuid, url, isFile);
                s.RequireFree(path);
                if (isFile)
                    File.Delete(s.Local(path));
                else
                    Directory.Delete(s.Local(path), true);
                s.MoveState(path, null);
                s.Save();
            }
        }

        /// <summary>Renames a file or a folder (absolute URL) of the library to a new leaf name.</summary>
        public static void ListsRenameDocument(string listGuid, string url, string newName, bool isFile)
        {
            lock (storeLock)
            {
                Store s = Connect();
                string path = s.LibraryItem(listGuid, url, isFile);
                if (string.IsNullOrEmpty(newName) || newName.IndexOfAny(new[] { '/', '\\' }) >= 0 || newName == "." || newName == "..")
                    throw new ArgumentException("Not a valid name: " + newName);
                string target = path.Substring(0, path.LastIndexOf('/') + 1) + newName;
                if (File.Exists(s.Local(target)) || Directory.Exists(s.Local(target)))
                    throw new IOException("An item of that name exists: " + newName);
                s.RequireFree(path);
                if (isFile)
                    File.Move(s.Local(path), s.Local(target));
                else
                    Directory.Move(s.Local(path), s.Local(target));
                s.MoveState(path, target);
                s.Save();
            }
        }

        /// <summary>Creates a folder ("A/New", "New" or "/New", relative to the library) in an
        /// existing folder.</summary>
        public static void ListsCreateFolder(string listGuid, string folderPath)
        {
            lock (storeLock)
            {
                Store s = Connect();
                string path = Join(s.LibraryPath(s.List(listGuid)), folderPath);
                if (!Directory.Exists(Path.GetDirectoryName(s.Local(path))))
                    throw new DirectoryNotFoundException("No folder to create it in: " + folderPath);
                if (File.Exists(s.Local(path)) || Directory.Exists(s.Local(path)))
                    throw new IOException("An item of that name exists: " + folderPath);
                Directory.CreateDirectory(s.Local(path));
            }
        }

        #endregion

        #region The store

        /// <summary>Paths with '/' or '\' (doubled or not) as one store-relative path.</summary>
        static string Join(string first, string second)
        {
            string[] parts = (first + "/" + second).Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0 || parts.Any(p => p == "." || p == ".."))
                throw new ArgumentException("Not a valid path: " + second);
            return string.Join("/", parts);
        }

        static string Stamp(DateTime utc)
        {
            return utc.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "Z";
        }

        static string Status(string holder)
        {
            if (holder == null)
                return "None";
            return string.Equals(holder, userName, StringComparison.OrdinalIgnoreCase) ? "CurrentUser" : holder;
        }

        /// <summary>The store the host URL points into, once the caller's credentials are checked.</summary>
        static Store Connect()
        {
            Uri uri;
            if (host == null || !Uri.TryCreate(host, UriKind.Absolute, out uri) || !uri.IsFile)
                throw new WebException("Unable to connect to the remote server " + host, WebExceptionStatus.ConnectFailure);
            string dir = Path.GetFullPath(uri.LocalPath).TrimEnd('/'), root = dir;
            while (root != null && !File.Exists(Path.Combine(root, StoreFile)))
                root = Path.GetDirectoryName(root);
            if (root == null)
                throw new WebException("The remote server returned an error: (404) Not Found. " + host, WebExceptionStatus.ProtocolError);
            Store s = new Store { Root = root, Doc = new XmlDocument() };
            s.Doc.Load(Path.Combine(root, StoreFile));
            s.RootUrl = new Uri(root + "/").AbsoluteUri;
            s.HostPath = dir.Length > root.Length ? dir.Substring(root.Length).Trim('/') : "";
            XmlNodeList users = s.Doc.SelectNodes("/store/user");
            if (users.Count > 0 && !users.Cast<XmlElement>().Any(u => string.Equals(u.GetAttribute("name"), userName, StringComparison.OrdinalIgnoreCase) && u.GetAttribute("password") == password))
                throw new WebException("The remote server returned an error: (401) Unauthorized.", WebExceptionStatus.ProtocolError);
            return s;
        }

        class Store
        {
            public string Root, RootUrl, HostPath;
            public XmlDocument Doc;

            public string Local(string path)
            {
                return Path.Combine(Root, path);
            }

            public void Save()
            {
                Doc.Save(Path.Combine(Root, StoreFile));
            }

            /// <summary>The site the host URL names.</summary>
            public XmlElement RequireSite()
            {
                foreach (XmlElement site in Doc.SelectNodes("/store/site"))
                    if (site.GetAttribute("path") == HostPath)
                        return site;
                throw new WebException("The remote server returned an error: (404) Not Found. " + host, WebExceptionStatus.ProtocolError);
            }

            /// <summary>A list of the host site by its GUID (braces and case aside).</summary>
            public XmlElement List(string listGuid)
            {
                string id = (listGuid ?? "").Trim('{', '}');
                foreach (XmlElement list in RequireSite().SelectNodes("list"))
                    if (string.Equals(list.GetAttribute("id").Trim('{', '}'), id, StringComparison.OrdinalIgnoreCase))
                        return list;
                throw new ArgumentException("List does not exist: " + listGuid);
            }

            public string LibraryPath(XmlElement list)
            {
                return Join(((XmlElement)list.ParentNode).GetAttribute("path"), list.GetAttribute("folder"));
            }

            /// <summary>A store-relative path from an absolute URL or a server-relative path.</summary>
            public string Resolve(string url)
            {
                string local = url.StartsWith("/", StringComparison.Ordinal) ? Path.Combine(Root, url.TrimStart('/')) : new Uri(url).LocalPath;
                string full = Path.GetFullPath(local);
                if (!full.StartsWith(Root + "/", StringComparison.Ordinal))
                    throw new ArgumentException("Not on this server: " + url);
                return Join(full.Substring(Root.Length), "");
            }

            /// <summary>An existing file given relative to its library.</summary>
            public string LibraryFile(string listGuid, string fileUrl)
            {
                string path = Join(LibraryPath(List(listGuid)), fileUrl);
                if (!File.Exists(Local(path)))
                    throw new FileNotFoundException("File not found: " + fileUrl);
                return path;
            }

            /// <summary>An existing file or folder (absolute URL) inside the library.</summary>
            public string LibraryItem(string listGuid, string url, bool isFile)
            {
                string library = LibraryPath(List(listGuid)), path = Resolve(url);
                if (!path.StartsWith(library + "/", StringComparison.Ordinal) || !(isFile ? File.Exists(Local(path)) : Directory.Exists(Local(path))))
                    throw new FileNotFoundException((isFile ? "File" : "Folder") + " not found in the library: " + url);
                return path;
            }

            public string Holder(string path)
            {
                XmlElement state = (XmlElement)Doc.SelectSingleNode("/store/file[@path=" + Quote(path) + "]");
                return state != null && state.HasAttribute("checkedOutBy") ? state.GetAttribute("checkedOutBy") : null;
            }

            public XmlElement FileState(string path)
            {
                XmlElement state = (XmlElement)Doc.SelectSingleNode("/store/file[@path=" + Quote(path) + "]");
                if (state == null)
                {
                    state = (XmlElement)Doc.DocumentElement.AppendChild(Doc.CreateElement("file"));
                    state.SetAttribute("path", path);
                }
                return state;
            }

            public void RequireHeldByCaller(string path)
            {
                string holder = Holder(path);
                if (Status(holder) != "CurrentUser")
                    throw new InvalidOperationException(holder == null ? "The file is not checked out." : "The file is checked out by " + holder + ".");
            }

            /// <summary>No file at or below the path is checked out by another user.</summary>
            public void RequireFree(string path)
            {
                foreach (XmlElement state in States(path))
                    if (state.HasAttribute("checkedOutBy") && Status(state.GetAttribute("checkedOutBy")) != "CurrentUser")
                        throw new InvalidOperationException("The file is checked out by " + state.GetAttribute("checkedOutBy") + ": " + state.GetAttribute("path"));
            }

            /// <summary>The records of files at or below the path follow it to the target (dropped
            /// when the target is null).</summary>
            public void MoveState(string path, string target)
            {
                foreach (XmlElement state in States(path))
                {
                    if (target == null)
                        state.ParentNode.RemoveChild(state);
                    else
                        state.SetAttribute("path", target + state.GetAttribute("path").Substring(path.Length));
                }
            }

            List<XmlElement> States(string path)
            {
                return Doc.SelectNodes("/store/file").Cast<XmlElement>()
                    .Where(e => e.GetAttribute("path") == path || e.GetAttribute("path").StartsWith(path + "/", StringComparison.Ordinal)).ToList();
            }

            static string Quote(string text)
            {
                return text.Contains("'") ? "\"" + text + "\"" : "'" + text + "'";
            }
        }

        #endregion
    }
}
