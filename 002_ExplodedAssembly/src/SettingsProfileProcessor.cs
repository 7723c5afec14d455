/*
 * Saves and restores the window's top-left corner as a small XML profile in the user's application
 * data folder. The root ExplodedAssembly_Profile element holds a DisplayPosition element with left
 * and top children. StoreProfile and LoadProfile both swallow every exception, so a missing,
 * unwritable or malformed file never reaches the caller; LoadProfile reports success only through
 * its return value.
 */
using System;
using System.Xml;
using System.IO;
using System.Drawing;
using System.Collections;
using Pellenix.XView3D;
using StartupPath = Pellenix.SpinFire.BillOfMaterial.StartupPath;

namespace ExplodedAssembly
{
	/// <summary>
	/// Summary description for SettingsProfile.
	/// </summary>
	public static class SettingsProfileProcessor
	{

		public static string GetProfileXmlName()
		{
			return StartupPath.CombineWithUserAppDataPath("SFP_ExplodedAssembly_Profile.xml");
		}
		internal static void StoreProfile(Rectangle appBounds)
		{

			try
			{
				XmlDocument xmldoc = new XmlDocument(); 
				// save position data..
				xmldoc.LoadXml("<ExplodedAssembly_Profile></ExplodedAssembly_Profile>");

				XmlNode displayPositionNode = xmldoc.CreateNode( XmlNodeType.Element , "DisplayPosition", null);
				xmldoc.DocumentElement.AppendChild(displayPositionNode); 
				XmlNode leftNode = xmldoc.CreateNode(XmlNodeType.Element, "left", null);
				// Only Left and Top are written; the size of appBounds is not stored.
				leftNode.InnerText = appBounds.Left.ToString(); 
				displayPositionNode.AppendChild(leftNode);
				XmlNode topNode = xmldoc.CreateNode(XmlNodeType.Element, "top", null);
				topNode.InnerText = appBounds.Top.ToString(); 
				displayPositionNode.AppendChild(topNode);											

				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = true;
				settings.OmitXmlDeclaration = true;
				settings.NewLineOnAttributes  = true;

				String  profileXmlName = SettingsProfileProcessor.GetProfileXmlName();
				XmlWriter writer = XmlWriter.Create( profileXmlName , settings);
				xmldoc.WriteTo(writer);
				writer.Flush();			
				writer.Close();				
			}
			catch(Exception)
			{}
		}
		
		internal static bool LoadProfile(ref Point locationPoint)
		{
			bool retVal = false;			
			try
			{		
				String  profileXmlName = SettingsProfileProcessor.GetProfileXmlName();
				XmlDocument xmldoc = new XmlDocument(); 
				// A null resolver keeps the loader from fetching external resources such as DTDs.
				xmldoc.XmlResolver = null;
				xmldoc.Load(profileXmlName);
				XmlNode Node = xmldoc.DocumentElement;

				IEnumerator it = Node.GetEnumerator();
				while (it.MoveNext() == true)
				{
					XmlNode currNode = (XmlNode) it.Current;
					// Unknown child elements are ignored, so extra sections in the file do not
					// fail the load.
					switch(currNode.Name)
					{
						case "DisplayPosition":
							ParseDisplayPositionNode(currNode, ref locationPoint);					
							break;					
					}
				}
				// True once the file has loaded and been read, even with no DisplayPosition in it;
				// in that case locationPoint keeps the value passed in.
				retVal = true;
			}
			catch(Exception)
			{}
			return retVal;
		}
		private static void ParseDisplayPositionNode(XmlNode displayPositionNode, ref Point locationPoint )
		{
			IEnumerator it;
			string strItem;				

			it = displayPositionNode.GetEnumerator();
			while (it.MoveNext() == true)
			{
				XmlNode currNode = (XmlNode) it.Current;
				strItem = currNode.Name;
				switch(strItem)
				{							
					case "left":
						// int.Parse throws on text that is not a number, and LoadProfile then
						// returns false. X may already be set if left came before a bad top.
						locationPoint.X = int.Parse(currNode.InnerText);
						break;
					case "top":
						locationPoint.Y = int.Parse(currNode.InnerText);
						break;
				}
			}
		}


	}
}
