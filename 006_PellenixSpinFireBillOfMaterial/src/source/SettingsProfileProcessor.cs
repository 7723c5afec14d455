using System;
using System.Xml;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Pellenix.SpinFire.BillOfMaterial.Components;

namespace Pellenix.SpinFire.BillOfMaterial.source
{
    /// <summary>
    /// Keeps the report dialog's settings in the XML profile in the module folder: its position and
    /// size, the session parameters and the selection of the assembly tree.
    /// </summary>
    public static class SettingsProfileProcessor
    {
        /// <summary>
        /// The profile lives in the module folder, beside the plugin (the uninstaller deletes it there).
        /// </summary>
        public static string GetProfileXmlName()
        {
            return StartupPath.CombineWithModulePath("SFP_BoM_Profile.xml");
        }

        /// <summary>
        /// The whole file is rewritten each time; the tree is written only when one is given. Any
        /// exception is swallowed, so a failed save goes unnoticed.
        /// </summary>
        internal static void StoreProfile(XmlSerializedTreeView tree, Rectangle appBounds, SessionParameters sessParams)
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.LoadXml("<BillOfMaterial_Profile></BillOfMaterial_Profile>");

                // save position data..
                XmlNode displayPositionNode = xmldoc.CreateNode(XmlNodeType.Element, "DisplayPosition", null);
                xmldoc.DocumentElement.AppendChild(displayPositionNode);
                AppendValue(displayPositionNode, "left", appBounds.Left.ToString());
                AppendValue(displayPositionNode, "top", appBounds.Top.ToString());
                AppendValue(displayPositionNode, "width", appBounds.Width.ToString());
                AppendValue(displayPositionNode, "height", appBounds.Height.ToString());

                // save session parameters..
                XmlNode sessionNode = xmldoc.CreateNode(XmlNodeType.Element, "SessionParameters", null);
                xmldoc.DocumentElement.AppendChild(sessionNode);
                AppendValue(sessionNode, "SingleLevelView", sessParams.SingleLevelView.ToString());
                AppendValue(sessionNode, "ShowHiddenParts", sessParams.ShowHiddenParts.ToString());
                AppendValue(sessionNode, "IsAssemblyOpened", sessParams.IsAssemblyOpened.ToString());
                AppendValue(sessionNode, "ColumnToSort", sessParams.ColumnToSort);
                AppendValue(sessionNode, "ColumnSortOrder", sessParams.ColumnSortOrder.ToString());
                AppendValue(sessionNode, "PreviewPrintLeft", sessParams.LocPreviewPrintX.ToString());
                AppendValue(sessionNode, "PreviewPrintTop", sessParams.LocPreviewPrintY.ToString());

                // save tree selection..
                if (tree != null)
                    tree.GetTreeAsXml(xmldoc);

                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.OmitXmlDeclaration = true;

                String profileXmlName = SettingsProfileProcessor.GetProfileXmlName();
                XmlWriter writer = XmlWriter.Create(profileXmlName, settings);
                xmldoc.WriteTo(writer);
                writer.Flush();
                writer.Close();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Writes a profile with the default settings: flat list, hidden parts included, assembly
        /// pane closed, sorted by Number ascending.
        /// </summary>
        internal static void ResetProfile()
        {
            SessionParameters sessParams = new SessionParameters();
            sessParams.SingleLevelView = true;
            sessParams.ShowHiddenParts = true;
            sessParams.IsAssemblyOpened = false;
            sessParams.ColumnToSort = "Number";
            sessParams.ColumnSortOrder = SortOrder.Ascending;
            StoreProfile(null, new Rectangle(), sessParams);
        }

        /// <summary>
        /// Returns true once the file is read and parsed. The point gets the print preview's
        /// position. The saved tree selection is restored when the profile has one; when it selects
        /// no node (a profile of another assembly) the root stays selected.
        /// </summary>
        internal static bool LoadProfile(ref XmlSerializedTreeView tree, ref Point previewLocationPoint, ref SessionParameters sessParams)
        {
            XmlNode Node = LoadProfileRoot();
            if (Node == null)
                return false;

            try
            {
                IEnumerator it = Node.GetEnumerator();
                while (it.MoveNext() == true)
                {
                    XmlNode currNode = (XmlNode)it.Current;
                    switch (currNode.Name)
                    {
                        case "SessionParameters":
                            ParseSessionParametersNode(currNode, ref sessParams);
                            break;
                        case "AssemblyTree":
                            try
                            {
                                tree.LoadSelectionFromXml(currNode);
                            }
                            catch (NullReferenceException)
                            {
                                // a tree node without its attributes: the part read so far stays
                            }
                            break;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            if (tree.SelectedNodes.Count == 0 && tree.Nodes.Count > 0)
                tree.SetNodeSelection(tree.Nodes[0], true);

            previewLocationPoint.X = sessParams.LocPreviewPrintX;
            previewLocationPoint.Y = sessParams.LocPreviewPrintY;
            return true;
        }

        /// <summary>
        /// The dialog position; left unchanged when the profile is missing or corrupt.
        /// </summary>
        internal static void LoadLocationPoint(ref Point locationPoint)
        {
            XmlNode Node = LoadProfileRoot();
            if (Node == null)
                return;

            try
            {
                Point point = locationPoint;
                foreach (XmlNode currNode in Node)
                {
                    if (currNode.Name == "DisplayPosition")
                        ParseDisplayPositionNode(currNode, ref point);
                }
                locationPoint = point;
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// The session parameters; left unchanged when the profile is missing or corrupt.
        /// </summary>
        internal static void LoadSessionParameters(ref SessionParameters sessParams)
        {
            XmlNode Node = LoadProfileRoot();
            if (Node == null)
                return;

            try
            {
                SessionParameters parameters = sessParams;
                foreach (XmlNode currNode in Node)
                {
                    if (currNode.Name == "SessionParameters")
                        ParseSessionParametersNode(currNode, ref parameters);
                }
                sessParams = parameters;
            }
            catch (Exception)
            { }
        }

        #region private methods

        private static XmlNode LoadProfileRoot()
        {
            try
            {
                String profileXmlName = SettingsProfileProcessor.GetProfileXmlName();
                XmlDocument xmldoc = new XmlDocument();
                // A null resolver stops the document from fetching external DTDs or entities.
                xmldoc.XmlResolver = null;
                xmldoc.Load(profileXmlName);
                return xmldoc.DocumentElement;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static void AppendValue(XmlNode parentNode, string name, string value)
        {
            XmlNode node = parentNode.OwnerDocument.CreateNode(XmlNodeType.Element, name, null);
            node.InnerText = value;
            parentNode.AppendChild(node);
        }

        private static void ParseDisplayPositionNode(XmlNode displayPositionNode, ref Point locationPoint)
        {
            foreach (XmlNode currNode in displayPositionNode)
            {
                switch (currNode.Name)
                {
                    case "left":
                        locationPoint.X = int.Parse(currNode.InnerText);
                        break;
                    case "top":
                        locationPoint.Y = int.Parse(currNode.InnerText);
                        break;
                }
            }
        }

        private static void ParseSessionParametersNode(XmlNode sessionNode, ref SessionParameters sessParams)
        {
            foreach (XmlNode currNode in sessionNode)
            {
                switch (currNode.Name)
                {
                    case "SingleLevelView":
                        sessParams.SingleLevelView = bool.Parse(currNode.InnerText);
                        break;
                    case "ShowHiddenParts":
                        sessParams.ShowHiddenParts = bool.Parse(currNode.InnerText);
                        break;
                    case "IsAssemblyOpened":
                        sessParams.IsAssemblyOpened = bool.Parse(currNode.InnerText);
                        break;
                    case "ColumnToSort":
                        sessParams.ColumnToSort = currNode.InnerText;
                        break;
                    case "ColumnSortOrder":
                        sessParams.ColumnSortOrder = (SortOrder)Enum.Parse(typeof(SortOrder), currNode.InnerText);
                        break;
                    case "PreviewPrintLeft":
                        sessParams.LocPreviewPrintX = int.Parse(currNode.InnerText);
                        break;
                    case "PreviewPrintTop":
                        sessParams.LocPreviewPrintY = int.Parse(currNode.InnerText);
                        break;
                }
            }
        }

        #endregion
    }
}
