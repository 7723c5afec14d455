using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Pellenix.SpinFire.BillOfMaterial.Components
{
    /// <summary>
    /// Three state tree view whose selection and expansion can be saved to and loaded from XML.
    /// </summary>
    public class XmlSerializedTreeView : ThreeStateTreeView
    {
        /// <summary>
        /// Given a tree node, recursively descend the tree recording the name, check state, and 
        /// any other desired information for all nodes in the tree into the provided XMLdocument.
        /// </summary>
        /// <param name="parentNode">Tree node to serialize.</param>
        /// <param name="xmlDoc">XmlDocument to serialize the node into.</param>
        /// <param name="xmlParentNode">The parent XmlNode to put this serialized data into.</param>
        private void RecursiveTreeNodeToXmlNode(TreeNode parentNode, XmlDocument xmlDoc, ref XmlNode xmlParentNode)
        {
            // create and insert new child into provided parent node
            XmlNode treeNode = xmlDoc.CreateNode(XmlNodeType.Element, "Node", null);
            // The element is attached before its attributes are added; the order of attributes
            // does not affect loading.
            xmlParentNode.AppendChild(treeNode);

            // add attributes for appropriate informational fields

            // name
            XmlAttribute sceneAttribute = xmlDoc.CreateAttribute("Name");
            sceneAttribute.Value = parentNode.Text;
            treeNode.Attributes.Append(sceneAttribute);

            // is selected
            XmlAttribute isSelectedWriteAttribute = xmlDoc.CreateAttribute("IsSelected");
            // IsSelected comes from the multi-select base class; the check state itself is not
            // saved.
            isSelectedWriteAttribute.Value = IsSelected(parentNode) ? "true" : "false";
            treeNode.Attributes.Append(isSelectedWriteAttribute);

            // does node have children?
            bool hasChildren = parentNode.Nodes.Count > 0;
            XmlAttribute isParentWriteAttribute = xmlDoc.CreateAttribute("IsParent");
            isParentWriteAttribute.Value = hasChildren ? "true" : "false";
            treeNode.Attributes.Append(isParentWriteAttribute);

            // if has children should we expand them upon launch?
            if (hasChildren)
            {
                XmlAttribute isExpandedOnLaunchWriteAttribute = xmlDoc.CreateAttribute("IsExpanded");
                isExpandedOnLaunchWriteAttribute.Value = parentNode.IsExpanded ? "true" : "false";
                treeNode.Attributes.Append(isExpandedOnLaunchWriteAttribute);
            }

            // process any children
            foreach (TreeNode childNode in parentNode.Nodes)
            {
                this.RecursiveTreeNodeToXmlNode(childNode, xmlDoc, ref treeNode);
            }
        }

        /// <summary>
        /// Serialize the tree into the provided xml document.
        /// </summary>
        /// <param name="xmlDoc">xmlDocument to serialize the tree into.</param>
        /// <returns>XmlNode containing the serialized XML data.</returns>
        public XmlNode GetTreeAsXml(XmlDocument xmlDoc)
        {
            // create and insert new child into main xmlDoc
            XmlNode tree = xmlDoc.CreateNode(XmlNodeType.Element, "AssemblyTree", null);
            // Throws if the document has no root element; the caller must create one first.
            xmlDoc.DocumentElement.AppendChild(tree);

            // create xml representation of the tree...
            // we do not care about the invisible root.
            if (Nodes.Count > 0)
                this.RecursiveTreeNodeToXmlNode(Nodes[0], xmlDoc, ref tree);

            // write information about the first/last selected nodes if they exist
            if (_firstNode != null)
            {
                XmlNode firstNode = xmlDoc.CreateNode(XmlNodeType.Element, "FirstSelectedNode", null);
                // FullPath uses the tree's PathSeparator, and loading compares against FullPath,
                // so the separator must not change between saving and loading.
                firstNode.InnerText = _firstNode.FullPath;
                tree.AppendChild(firstNode);
            }

            if (_lastNode != null)
            {
                XmlNode lastNode = xmlDoc.CreateNode(XmlNodeType.Element, "LastSelectedNode", null);
                lastNode.InnerText = _lastNode.FullPath;
                tree.AppendChild(lastNode);
            }

            return tree;
        }

        /// <summary>
        /// Load a selection from a previously saved XML structure.
        /// </summary>
        /// <param name="parentXmlNode">The parent XML structure to load.</param>
        public void LoadSelectionFromXml(XmlNode parentXmlNode)
        {
            // clear out any existing selections
            _selectedNodes.Clear();

            if (parentXmlNode.Name != "AssemblyTree" || parentXmlNode.ChildNodes.Count == 0 || this.Nodes.Count == 0)
                return;

            // store off the full path names for the first & last selected node in the case of multiple selections
            string firstNodeFullPath = string.Empty;
            string lastNodeFullPath = string.Empty;
            // The first and last paths are read in a separate pass, because those elements come
            // after the Node element in the saved order.
            foreach (XmlNode node in parentXmlNode.ChildNodes)
                switch (node.Name)
                {
                    case "FirstSelectedNode":
                        firstNodeFullPath = node.InnerText;
                        break;
                    case "LastSelectedNode":
                        lastNodeFullPath = node.InnerText;
                        break;
                }

            foreach (XmlNode node in parentXmlNode.ChildNodes)
            {
                switch (node.Name)
                {
                    case "Node":
                        this.RecursiveParseNodes(node, this.Nodes, firstNodeFullPath, lastNodeFullPath);
                        break;
                }
            }
            // Repaints the selection rebuilt from the XML.
            RefreshSelection(this.Nodes);
        }

        /// <summary>
        /// Worker function to recursively descend the tree.
        /// </summary>
        /// <param name="xmlNode">XmlNode to operate on.</param>
        /// <param name="treeNodes">Tree node to operate on.</param>
        /// <param name="firstNodeFullPath">The full path of the first selected node in a multiselect.</param>
        /// <param name="lastNodeFullPath">THe full path of the last selected node in a multiselect.</param>
        private void RecursiveParseNodes(XmlNode xmlNode, TreeNodeCollection treeNodes,
            string firstNodeFullPath, string lastNodeFullPath)
        {
            if (xmlNode == null || xmlNode.Name != "Node")
                return;

            TreeNode node = null;

            try
            {
                // A missing attribute makes the indexer return null, so the error here is
                // NullReferenceException; the KeyNotFoundException handlers do not catch it.
                string xmlNodeName = xmlNode.Attributes["Name"].Value;
                foreach (TreeNode crntTreeNode in treeNodes)
                {
                    // With duplicate sibling names the last match wins.
                    if (crntTreeNode.Text != xmlNodeName)
                        continue;
                    else
                        node = crntTreeNode;
                }
            }
            catch (KeyNotFoundException)
            {
                return;
            }
            if (node == null)
                return;

            // handle an error where the xml was modified but still valid
            try
            {
                bool isParent = xmlNode.Attributes["IsParent"].Value == "true";
                // A node whose child count no longer matches the saved tree is skipped together
                // with its whole subtree.
                if (isParent != (node.Nodes.Count > 0))
                    return;
            }
            catch (KeyNotFoundException)
            {
                return;
            }

            // store off the first selected node in case of multiselect
            if (firstNodeFullPath == node.FullPath)
                _firstNode = node;
            // store off the last selected node in case of multiselect
            if (lastNodeFullPath == node.FullPath)
                _lastNode = node;

            // handle the node selection
            try
            {
                bool isSelected = xmlNode.Attributes["IsSelected"].Value == "true";
                if (isSelected)
                {
                    _selectedNodes.Add(node);
                }
            }
            catch (KeyNotFoundException)
            {
                return;
            }

            // handle node expansion...
            try
            {
                if (node.Nodes.Count > 0)
                {
                    bool isExpanded = xmlNode.Attributes["IsExpanded"].Value == "true";
                    if (isExpanded)
                    {
                        // Expanding raises OnBeforeExpand, which cancels it if the mouse is over a
                        // checkbox at that moment.
                        node.Expand();
                    }
                    else node.Collapse();
                }
            }
            catch (KeyNotFoundException)
            {
                return;
            }

            // continue descending the tree...
            foreach (XmlNode childXmlNode in xmlNode.ChildNodes)
            {
                this.RecursiveParseNodes(childXmlNode, node.Nodes, firstNodeFullPath, lastNodeFullPath);
            }
        }
    }
}
