/*
 * Writes the user's server settings, file view filters and exclude links to a per-user XML
 * profile, and reads them back into ArrayLists that the caller owns. StoreProfile builds a
 * SharePoint_Profile document with one section per list, takes the section names from
 * nodeTypeValue through NodeTypeId, and writes the file indented. LoadProfile clears the lists,
 * loads the same file and passes each section to the Parse method that matches its element name.
 * Passwords are protected for the current user on store and unprotected on load. Store shows
 * failures in a message box, while load ignores them and adds two default filters when none were
 * read.
 */
using System;
using System.IO;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Windows.Forms;

namespace SpinFireSharePointPlugin
{
	/// <summary>
	/// Stores and loads the per-user profile file:
	/// the server list, the view filter list and the exclude link list.
	/// </summary>
	public static class SettingsProfileProcessor
	{
		/// <summary>
		/// Each NodeTypeId value is the index of its section name here, so the array order must
		/// stay ServerList, ViewFilter, ExcludeList; StoreProfile and LoadProfile both look names
		/// up this way, and renaming an entry changes which sections of existing profiles are
		/// recognized.
		/// </summary>
		public static string[] nodeTypeValue = {"ServerList", "ViewFilter", "ExcludeList"};
		public enum NodeTypeId: int {ServerListId=0, ViewFilterId=1, ExcludeListId=2};

		/// <summary>
		/// Store and load both call this, so they always write and read the same file name under
		/// the path returned by StartupPath.CombineWithUserAppDataPath.
		/// </summary>
		private static string GetProfileXmlName()
		{
			// The profile file is user dependent.
			return global::SpinFireSharePointPlugin.StartupPath.CombineWithUserAppDataPath("SFP_WSS_Profile.Xml");
		}

		/// <summary>
		/// Save serverSettingsList and filter settings to XML file
		/// </summary>
		/// <param name="serverSettingsList"> </param>
		/// <param name="fileFilterList"> </param>
		/// <param name="excludeLinkList"> </param>
		public static void StoreProfile(ArrayList serverSettingsList, ArrayList fileFilterList, ArrayList excludeLinkList)
		{
			// The file is opened only after the whole document is built, so an exception while
			// reading the lists leaves any existing profile untouched.
			try
			{
				XmlDocument document = new XmlDocument();
				// LoadProfile does not check the root name; it only walks the root's children.
				document.LoadXml("<SharePoint_Profile></SharePoint_Profile>");
				//
				// server list
				//
				XmlNode serverListNode =
					document.CreateNode(XmlNodeType.Element, nodeTypeValue[(int)NodeTypeId.ServerListId], null);
                
				document.DocumentElement.AppendChild(serverListNode);

				for(int i=0; i<serverSettingsList.Count; i++)
				{
					// Each entry must be a SharePointServerSettings, or the cast throws and
					// nothing is stored.
					SharePointServerSettings serverSettings = (SharePointServerSettings)serverSettingsList[i];
					
					XmlNode nodeServer = document.CreateNode(XmlNodeType.Element, "Server", null);
					
					XmlNode serverURLNode = document.CreateNode(XmlNodeType.Element, "ServerURL", null);
					serverURLNode.InnerText = serverSettings.serverURL;
					
					XmlNode domainNode = document.CreateNode(XmlNodeType.Element, "Domain", null);
					domainNode.InnerText = serverSettings.domain;
					
					XmlNode userNameNode = document.CreateNode(XmlNodeType.Element, "UserName", null);
					userNameNode.InnerText = serverSettings.userName;
					
					// The protected bytes are stored as Base64 text so they fit in an element;
					// with CurrentUser scope only the same Windows user can unprotect them, so a
					// profile copied to another account falls back to the raw text in
					// ParseServerListNode.
					XmlNode passwordNode = document.CreateNode(XmlNodeType.Element, "Password", null);
					// The password is kept protected for the current user, never in plain text.
					passwordNode.InnerText = Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(serverSettings.password), null, DataProtectionScope.CurrentUser));
					
					XmlNode isHidePasswordNode = document.CreateNode(XmlNodeType.Element, "IsHidePassword", null);
					// Server flags are stored as true/false text, unlike the 1/0 used by the
					// filter attributes, and the parser compares against these exact strings.
					isHidePasswordNode.InnerText = serverSettings.isHidePassword ? "true" : "false";

					XmlNode isCheckedNode = document.CreateNode(XmlNodeType.Element, "IsChecked", null);
					isCheckedNode.InnerText = serverSettings.isChecked ? "true" : "false";

					// The parser matches children by name, so this order only affects the file
					// layout.
					nodeServer.AppendChild(serverURLNode);
					nodeServer.AppendChild(domainNode);
					nodeServer.AppendChild(userNameNode);
					nodeServer.AppendChild(passwordNode);
					nodeServer.AppendChild(isHidePasswordNode);
					nodeServer.AppendChild(isCheckedNode);

					serverListNode.AppendChild(nodeServer);
				}
				//
				// filter
				//
                XmlNode viewFilterNode =
                    document.CreateNode(XmlNodeType.Element, nodeTypeValue[(int)NodeTypeId.ViewFilterId], null);
                document.DocumentElement.AppendChild(viewFilterNode);

                for(int j=0; j<fileFilterList.Count; j++)
                {
                    SharePointFileFilterSettings fileFilter = (SharePointFileFilterSettings)fileFilterList[j];

                    XmlNode nodeFilter = document.CreateNode(XmlNodeType.Element, "filterElement", null);

                    XmlNode filterValueAttr = document.CreateNode(XmlNodeType.Attribute, "filterValue", null);
                    // The filter text is stored in an attribute, so XmlWriter escapes quotes and
                    // angle brackets when it writes.
                    filterValueAttr.Value = fileFilter.originalFilter;

                    XmlNode isCheckedAttr = document.CreateNode(XmlNodeType.Attribute, "isChecked", null);
                    isCheckedAttr.Value = fileFilter.isChecked ? "1" : "0";

                    XmlNode canDeleteAttr = document.CreateNode(XmlNodeType.Attribute, "canDelete", null);
                    canDeleteAttr.Value = fileFilter.canDelete ? "1" : "0";

                    nodeFilter.Attributes.SetNamedItem(filterValueAttr);
                    nodeFilter.Attributes.SetNamedItem(isCheckedAttr);
                    nodeFilter.Attributes.SetNamedItem(canDeleteAttr);

                    viewFilterNode.AppendChild(nodeFilter);
                }
				//
				// exclude link list
				//
				XmlNode excludeListNode =
					document.CreateNode(XmlNodeType.Element, nodeTypeValue[(int)NodeTypeId.ExcludeListId], null);
				document.DocumentElement.AppendChild(excludeListNode);

				for(int j=0; j<excludeLinkList.Count; j++)
				{
					ExcludeListSettings excludeLink = (ExcludeListSettings)excludeLinkList[j];

					XmlNode nodeExcludeLink = document.CreateNode(XmlNodeType.Element, "link", null);

					XmlNode typeAttr = document.CreateNode(XmlNodeType.Attribute, "type", null);
					// The type is read back with int.Parse, so its text form must stay something
					// int.Parse accepts.
					typeAttr.Value = excludeLink.excludeType.ToString();

					XmlNode urlAttr = document.CreateNode(XmlNodeType.Attribute, "url", null);
					urlAttr.Value = excludeLink.excludeURL;

					XmlNode dateAttr = document.CreateNode(XmlNodeType.Attribute, "date", null);
					dateAttr.Value = excludeLink.excludeDate;

					// ParseExcludeListNode matches attributes by name, so the written order of
					// type, date, url does not matter.
					nodeExcludeLink.Attributes.SetNamedItem(typeAttr);
					nodeExcludeLink.Attributes.SetNamedItem(dateAttr);
					nodeExcludeLink.Attributes.SetNamedItem(urlAttr);

					excludeListNode.AppendChild(nodeExcludeLink);
				}

				// NewLineOnAttributes puts each attribute of filterElement and link on its own
				// line, and OmitXmlDeclaration leaves out the leading XML declaration.
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = true;
				settings.OmitXmlDeclaration = true;
				settings.NewLineOnAttributes = true;

				// XmlWriter.Create overwrites any existing profile, and the using block closes the
				// file even if WriteTo throws.
				using(XmlWriter writer = XmlWriter.Create(GetProfileXmlName(), settings))
				{
					document.WriteTo(writer);
					writer.Flush();
				}
			}
			catch(Exception e)
			{
				// The settings are not stored: the user is told, so that they are not believed saved.
				MessageBox.Show(String.Format("The settings could not be stored\r\n\r\n{0}", e.Message), "Fail store Profile", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

        /// <summary>
        /// Load serverSettingsList, filter settings and exclude link list from XML file.
        /// If no file filter could be read from the profile file, the default values
        /// "All Files" and ".3d" are added to fileFilterList.
        /// </summary>
		/// <param name="serverSettingsList"> </param>
		/// <param name="fileFilterList"> </param>
		/// <param name="excludeLinkList"> </param>
		public static void LoadProfile(ref ArrayList serverSettingsList, ref ArrayList fileFilterList, ref ArrayList excludeLinkList)
		{
			try
			{
				// The lists are emptied first so that loaded entries never mix with earlier
				// contents; the ref parameters are only changed in place, never reassigned.
				serverSettingsList.Clear();
				fileFilterList.Clear();
				excludeLinkList.Clear();

				XmlDocument document = new XmlDocument();
				// With no resolver, Load does not fetch external DTDs or entities that the file
				// refers to.
				document.XmlResolver = null;
				string sFile = GetProfileXmlName();
				// A missing or malformed file throws here before any parsing, and the catch below
				// swallows the exception, so the three lists stay empty.
				document.Load(sFile);

				XmlNode parentNode = document.DocumentElement;
				// Sections are dispatched by element name, so unknown elements are skipped and a
				// repeated section appends its entries to the same list.
				for( IEnumerator myEnumerator = parentNode.GetEnumerator();
					myEnumerator.MoveNext(); )
				{
					XmlNode node = ((XmlNode) myEnumerator.Current);

					if(node.Name == nodeTypeValue[(int)NodeTypeId.ServerListId])
					{
						ParseServerListNode(node, ref serverSettingsList);
					}
					else if(node.Name == nodeTypeValue[(int)NodeTypeId.ViewFilterId])
					{
						ParseViewFilterNode(node, ref fileFilterList);
					}
					else if(node.Name == nodeTypeValue[(int)NodeTypeId.ExcludeListId])
					{
						ParseExcludeListNode(node, ref excludeLinkList);
					}
				}
			}
			catch(Exception)
			{
			}

            // This runs outside the try, so it applies both after a failed load and after a
            // profile whose ViewFilter section has no filterElement. Example: with no profile
            // file, fileFilterList ends up holding "All Files" unchecked and ".3d" checked, and
            // neither can be deleted.
            if (fileFilterList.Count == 0)
            {
				SharePointFileFilterSettings tempItem1 = new SharePointFileFilterSettings();
                tempItem1.originalFilter = "All Files";
                tempItem1.isChecked = false;
                tempItem1.canDelete = false;

				SharePointFileFilterSettings tempItem2 = new SharePointFileFilterSettings();
                tempItem2.originalFilter = ".3d";
                tempItem2.isChecked = true;
                tempItem2.canDelete = false;

                fileFilterList.Add(tempItem1);
                fileFilterList.Add(tempItem2);
           }

        }

		/// <summary>
		/// Parse SpinFrPro's default server list
		/// </summary>
		/// <param name="serverListNode">
		/// server list node
		/// </param>
		/// <param name="serverSettingsList">
		/// Lists the SharePoint Servers settings
		/// </param>
		static void ParseServerListNode(XmlNode serverListNode, ref ArrayList serverSettingsList)
		{
			for( IEnumerator myEnumerator = serverListNode.GetEnumerator();
				myEnumerator.MoveNext(); )
			{
				XmlNode node = ((XmlNode)myEnumerator.Current);

				// Only Server children count; any other child, such as an XML comment, is skipped.
				if(node.Name != "Server")
					continue;

				SharePointServerSettings serverSettings = new SharePointServerSettings();
				serverSettings.Clear();

				// Unknown sub-elements are ignored, a repeated one overwrites the earlier value,
				// and a missing one leaves the value the object holds after Clear.
				for( IEnumerator myEnumeratorSub = node.GetEnumerator();
					myEnumeratorSub.MoveNext(); )
				{
					XmlNode subNode = ((XmlNode)myEnumeratorSub.Current);

					if(subNode.Name == "ServerURL")
					{
						serverSettings.serverURL = subNode.InnerText;
					}
					else if(subNode.Name == "Domain")
					{
						serverSettings.domain = subNode.InnerText;
					}
					else if(subNode.Name == "UserName")
					{
						serverSettings.userName = subNode.InnerText;
					}
					else if(subNode.Name == "Password")
					{
						// A password that is not protected (a profile written by hand or by an
						// earlier version) is read as plain text.
						try
						{
							serverSettings.password = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(subNode.InnerText), null, DataProtectionScope.CurrentUser));
						}
						catch(Exception)
						{
							serverSettings.password = subNode.InnerText;
						}
					}
					else if(subNode.Name == "IsHidePassword")
					{
						// Any text other than exactly "false", including an empty element, turns
						// the hide flag on, while IsChecked below is on only for exactly "true".
						serverSettings.isHidePassword = (subNode.InnerText == "false" ? false : true);
					}
					else if(subNode.Name == "IsChecked")
					{
                        serverSettings.isChecked = (subNode.InnerText == "true" ? true : false);
					}
				}

				// A Server element is added even when none of its children is recognized.
				serverSettingsList.Add(serverSettings);
			}
		} // ParseServerListNode
        /// <summary>
        /// Parse SpinFrPro's default filter list
        /// </summary>
        /// <param name="viewFilterNode">
        /// filter settings node
        /// </param>
        /// <param name="fileFilterList">
        /// filter list
        /// </param>
		static void ParseViewFilterNode(System.Xml.XPath.IXPathNavigable viewFilterNode, ref ArrayList fileFilterList)
		{
            // The parameter is cast with as, so anything that is not an XmlNode gives null and
            // throws here; LoadProfile passes the XmlNode it found.
            for( IEnumerator myEnumerator = (viewFilterNode as XmlNode).GetEnumerator();
                myEnumerator.MoveNext(); )
            {
                XmlNode node = ((XmlNode) myEnumerator.Current);

                if(node.Name != "filterElement")
                    continue;

                SharePointFileFilterSettings fileFilterSettings = new SharePointFileFilterSettings();

                // Each flag is true only for exactly "1", so a missing or other value leaves it
                // false, and unknown attributes are ignored.
                for(int i=0; i<node.Attributes.Count; i++)
                {
                    XmlNode tempNode = node.Attributes[i];

                    if(tempNode.Name == "filterValue")
                    {
                        fileFilterSettings.originalFilter = tempNode.Value;
                    }
                    else if(tempNode.Name == "isChecked")
                    {
                        fileFilterSettings.isChecked = (tempNode.Value == "1" ? true : false);
                    }
                    else if(tempNode.Name == "canDelete")
                    {
                        fileFilterSettings.canDelete = (tempNode.Value == "1" ? true : false);
                    }
                }

                // A single filterElement, whatever its attributes, is enough to stop LoadProfile
                // from adding the two default filters.
                fileFilterList.Add(fileFilterSettings);
            }
        }

		/// <summary>
		/// Parse exclude link list
		/// </summary>
		/// <param name="excludeLinkNode">
		/// Exclude link list node
		/// </param>
		/// <param name="excludeLinkList">
		/// exclude link list
		/// </param>
		static void ParseExcludeListNode(System.Xml.XPath.IXPathNavigable excludeLinkNode, ref ArrayList excludeLinkList)
		{
			for( IEnumerator myEnumerator = (excludeLinkNode as XmlNode).GetEnumerator();
				myEnumerator.MoveNext(); )
			{
				XmlNode node = ((XmlNode) myEnumerator.Current);

				if(node.Name != "link")
					continue;

				ExcludeListSettings excludeListSettings = new ExcludeListSettings();

				for(int i=0; i<node.Attributes.Count; i++)
				{
					XmlNode tempNode = node.Attributes[i];

					if(tempNode.Name == "type")
					{
						// int.Parse throws on a non-numeric value; the exception leaves this
						// method and is swallowed in LoadProfile, so the links after this one and
						// any later sections are not loaded.
						excludeListSettings.excludeType = int.Parse(tempNode.Value);
					}
					else if(tempNode.Name == "url")
					{
						excludeListSettings.excludeURL = tempNode.Value;
					}
					else if(tempNode.Name == "date")
					{
						excludeListSettings.excludeDate = tempNode.Value;
					}
				}

				// A link that lacks an attribute is still added, with that field left at its
				// default.
				excludeLinkList.Add(excludeListSettings);
			}
		} // ParseExcludeListNode
	} // SettingsProfileProcessor
} // namespace SpinFireSharePointPlugin
