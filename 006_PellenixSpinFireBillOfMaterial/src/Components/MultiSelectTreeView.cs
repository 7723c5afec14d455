using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Pellenix.SpinFire.BillOfMaterial.Components
{
    /// <summary>
    /// Custom TreeView to implement Multiselection
    /// </summary>
    public class MultiSelectTreeView : TreeView
    {
        /// <summary>
        /// ArrayList containing the selected nodes
        /// </summary>
        protected ArrayList _selectedNodes;
        /// <summary>
        /// the first selected node
        /// </summary>
        protected TreeNode _firstNode;
        /// <summary>
        /// the second selected node
        /// </summary>
        protected TreeNode _lastNode;

        /// <summary>
        /// The setter clears the old list before replacing it with another, so any caller still
        /// holding the previous list sees it emptied; the same list assigned back is kept.
        /// </summary>
        public ArrayList SelectedNodes
        {
            get { return _selectedNodes;}
            set
            {
                if (value != _selectedNodes) _selectedNodes.Clear();
                _selectedNodes = value;
                RefreshSelection(Nodes);
            }
        }
        /// <summary>
        /// Constructor, just sets the _SelectedNodes arraylist
        /// </summary>
        public MultiSelectTreeView() : base()
        {
            _selectedNodes = new ArrayList();
        }

        /// <summary>
        /// Overriden to implement the multiselection with Keyboard
        /// <para>Key Right : Expand the selected node</para>
        /// <para>Key Left : Collapse the selected node</para>
        /// <para>Key Up : Selects previous visible node</para>
        /// <para>Key Down : Selects next visible node</para>
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The base handler runs first; selection then changes only when an anchor node exists,
            // so arrow keys do nothing until something is picked.
            base.OnKeyDown(e);

            if (_firstNode == null) return;

            //Expanding the selected node
            if (e.KeyCode == Keys.Right)
            {
                if (!_firstNode.IsExpanded) _firstNode.Expand();
                return;
            }
            //Collapsing the selected node
            if (e.KeyCode == Keys.Left)
            {
                if (_firstNode.IsExpanded) _firstNode.Collapse();
                return;
            }

            // Only Shift alone counts; with Shift plus Ctrl or Alt held, the arrows move a single
            // selection.
            bool Shift_Pressed = (Control.ModifierKeys == Keys.Shift);

            //Selects the next visible node
            if (e.KeyCode == Keys.Down)
            {
                if (!Shift_Pressed)
                {
                    if (_firstNode.NextVisibleNode != null)
                    {
                        SingleClickProcess(_firstNode.NextVisibleNode);
                        // SingleClickProcess has already moved _firstNode to the new node, so this
                        // scrolls to the node just reached.
                        _firstNode.EnsureVisible();
                    }
                }
                else if (_lastNode != null && _lastNode.NextVisibleNode != null)
                {
                    _selectedNodes.Clear();
                    // Shift plus an arrow moves only the far end of the range; _firstNode stays as
                    // the anchor and the range is rebuilt from scratch.
                    _lastNode = _lastNode.NextVisibleNode;
                    AddRangeNodes(_firstNode, _lastNode);
                    base.OnAfterSelect(new TreeViewEventArgs(null, TreeViewAction.ByKeyboard));
                    RefreshSelection(Nodes);
                    _lastNode.EnsureVisible();
                }
                return;
            }
            //Selects the previous visible node
            if (e.KeyCode == Keys.Up)
            {
                if (!Shift_Pressed)
                {
                    if (_firstNode.PrevVisibleNode != null)
                    {
                        SingleClickProcess(_firstNode.PrevVisibleNode);
                        _firstNode.EnsureVisible();
                    }
                }
                else if (_lastNode != null && _lastNode.PrevVisibleNode != null)
                {
                    _selectedNodes.Clear();
                    _lastNode = _lastNode.PrevVisibleNode;
                    AddRangeNodes(_firstNode, _lastNode);
                    base.OnAfterSelect(new TreeViewEventArgs(null, TreeViewAction.ByKeyboard));
                    RefreshSelection(Nodes);
                    _lastNode.EnsureVisible();
                }
                return;
            }

        }

        /// <summary>
        /// Overriden to implement the multiselection with Mouse
        /// <para>Control + Left Mouse Button --> SimpleNodeMerge</para>
        /// <para>Shift + Left Mouse Button --> MergeNodes</para>
        /// <para>Left Mouse Button --> SingleClickProcess</para>
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return; //only with left click

            // Exact comparisons are used, so both flags are never true together and the following
            // check never returns.
            bool Control_Pressed = (Control.ModifierKeys == Keys.Control);
            bool Shift_Pressed = (Control.ModifierKeys == Keys.Shift);
            if (Control_Pressed && Shift_Pressed) return;

            ApiStuff.TV_HITTESTINFO info = new ApiStuff.TV_HITTESTINFO();
            // Find if we clicked a checkbox?
            info.pt = PointToClient(Control.MousePosition);
            ApiStuff.SendMessage(Handle, ApiStuff.TreeViewMessages.TVM_HITTEST, 0, ref info);
            // A click on the checkbox area only raises AfterSelect and leaves the selection
            // unchanged.
            if ((info.flags & ApiStuff.TVHit.OnItemStateIcon) == ApiStuff.TVHit.OnItemStateIcon)
            {
                //we need this to refresh checkbox if the node state is not forced refresh again ...
                base.OnAfterSelect(new TreeViewEventArgs(null, TreeViewAction.ByMouse));
                return;
            }

            // A click outside any node leaves the selection and the anchor as they are.
            TreeViewHitTestInfo HTinfo = HitTest(e.X, e.Y);
            if (HTinfo.Node == null) return;
            //Manage the selection
            if (!Control_Pressed && !Shift_Pressed) SingleClickProcess(HTinfo.Node);
            //Merge
            if (Control_Pressed)
            {
                if (_selectedNodes.Contains(HTinfo.Node))
                {
                    _selectedNodes.Remove(HTinfo.Node);
                    // Removing the anchor clears it, so a later Shift+click with no anchor starts
                    // a new range at the clicked node.
                    if (_firstNode == HTinfo.Node) _firstNode = null;
                }
                else
                {
                    _selectedNodes.Add(HTinfo.Node);
                    if (_firstNode == null) _firstNode = HTinfo.Node;
                }
                //to invoke after selection action
                base.OnAfterSelect(new TreeViewEventArgs(null, TreeViewAction.ByMouse));
                RefreshSelection(Nodes);
                return;
            }

            if (Shift_Pressed)
            {
                if (_firstNode != null)
                {
                    // With an anchor, Shift+click replaces the whole selection with the range
                    // between the anchor and the clicked node.
                    _selectedNodes.Clear();
                    _lastNode = HTinfo.Node;
                    AddRangeNodes(_firstNode, _lastNode);
                }
                else
                {
                    _selectedNodes.Add(HTinfo.Node);
                    _firstNode = HTinfo.Node;
                    _lastNode = HTinfo.Node;
                }
                //to invoke after selection action
                base.OnAfterSelect(new TreeViewEventArgs(null, TreeViewAction.ByMouse));
                RefreshSelection(Nodes);
                return;
            }
            // This is reached only after a plain click has already been processed.
            base.OnMouseClick(e);
        }


        /// <summary>
        /// Function called to select a node
        /// </summary>
        /// <param name="clickedNode"></param>
        protected void SingleClickProcess(TreeNode clickedNode)
        {
            _selectedNodes.Clear();
            _selectedNodes.Add(clickedNode);
            _firstNode = clickedNode;
            _lastNode = clickedNode;
            //to invoke after selection action
            base.OnAfterSelect(new TreeViewEventArgs(null, TreeViewAction.ByMouse));
            RefreshSelection(Nodes);
        }

        /// <summary>
        /// Set BackColor and ForeColor of the selected nodes
        /// </summary>
        /// <param name="nodesCollection">collection to refresh</param>
        protected void RefreshSelection(TreeNodeCollection nodesCollection)
        {
            // The whole tree is walked on every refresh, so cost grows with the total node count,
            // not the number selected.
            foreach (TreeNode node in nodesCollection)
            {
                if (_selectedNodes.Contains(node))
                {
                    node.BackColor = SystemColors.Highlight;
                    node.ForeColor = SystemColors.HighlightText;
                }
                else
                {
                    node.BackColor = BackColor;
                    node.ForeColor = ForeColor;
                }
                RefreshSelection(node.Nodes);
            }
        }
        /// <summary>
        /// Selects a range of nodes
        /// </summary>
        /// <param name="firstNode"></param>
        /// <param name="currNode"></param>
        protected void AddRangeNodes(TreeNode firstNode, TreeNode currNode)
        {
            if (firstNode == null || currNode == null) return;

            // Both tags must implement IIndexable, or the cast throws InvalidCastException; the
            // order is decided by Index, not by position in the tree.
            IIndexable firstItem = (IIndexable)firstNode.Tag;
            IIndexable currItem = (IIndexable)currNode.Tag;
            // if we're looking downwards, swap the indexes
            SelectRange(Nodes, (firstItem.Index < currItem.Index) ?
                firstItem.Index : currItem.Index, (firstItem.Index < currItem.Index) ? currItem.Index : firstItem.Index);
        }

        /// <summary>
        /// Recursive routine to select all nodes between two indices
        /// </summary>
        /// <param name="nodesCollection">collection to process</param>
        /// <param name="smallestIndex">smallest index</param>
        /// <param name="biggestIndex">biggest index</param>
        protected void SelectRange(TreeNodeCollection nodesCollection, long smallestIndex, long biggestIndex)
        {
            ItemInfo itemInfo;
            foreach (TreeNode node in nodesCollection)
            {
                // SelectRange requires every node's Tag to be an ItemInfo, unlike AddRangeNodes,
                // which only asks for IIndexable.
                itemInfo = (ItemInfo)node.Tag;
                // if the item is in the desired index range
                if (itemInfo.Index >= smallestIndex && itemInfo.Index <= biggestIndex)
                {
                    if (!_selectedNodes.Contains(node))
                        _selectedNodes.Add(node);
                }
                    // otherwise unselect it
                else if (_selectedNodes.Contains(node))
                    _selectedNodes.Remove(node);

                // Children are checked even when the parent is out of range, since the match
                // depends on Index alone.
                SelectRange(node.Nodes, smallestIndex, biggestIndex);
            }
        }

        /// <summary>
        /// Checks if the selected node is selected
        /// </summary>
        /// <param name="treeNode">TreeNode to check</param>
        /// <returns>true if select, false if not</returns>
        public bool IsSelected(TreeNode treeNode)
        {
            return _selectedNodes.Contains(treeNode);
        }

        /// <summary>
        /// Forces the selection of a TreeNode (can be used in the afterSelect)
        /// </summary>
        /// <param name="treeNode">TreeNode</param>
        /// <param name="isSelected">bool</param>
        public void SetNodeSelection(TreeNode treeNode, bool isSelected)
        {
            // Unlike the mouse and key handlers, this neither repaints the nodes nor raises
            // AfterSelect; the caller must refresh.
            if (isSelected)
            {
                if (_firstNode == null)
                    _firstNode = treeNode;
                _lastNode = treeNode;
                if (!IsSelected(treeNode))
                    _selectedNodes.Add(treeNode);
            }
            else
            {
                if (IsSelected(treeNode))
                    _selectedNodes.Remove(treeNode);
            }
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            // Every native selection change is cancelled, so the built-in SelectedNode never
            // changes and _selectedNodes alone holds the selection.
            e.Cancel = true;
        }


    }
}
