/*
 * Turns a WinForms TreeView into a multi-select tree whose selection lives in _selectedNodes
 * rather than in the native selection, which OnBeforeSelect always cancels. Mouse clicks and arrow
 * keys edit _selectedNodes through SingleClickProcess, Ctrl toggling or AddRangeNodes. _firstNode
 * is kept as the anchor and _lastNode as the moving end of a Shift range. Every edit ends in
 * RefreshSelection, which paints selected nodes in highlight colors and gives the rest the
 * control's own colors. It then raises selectchangesEvent with just the nodes whose colors
 * changed.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace ExplodedAssembly
{
	/// <summary>
	/// Summary description for MultiSelectTreeView.
	/// </summary>
	public class MultiSelectTreeView : TreeView
	{
		#region EventHandlers
		/// <summary>
		/// Raised after each repaint of the selection; both lists can be empty when no node's
		/// colors changed.
		/// </summary>
		public event EngineMSTSelectChangesEventHandler selectchangesEvent;
		public delegate void EngineMSTSelectChangesEventHandler( ArrayList selectedNodesList , ArrayList undelectedNodesList);
		protected void GenerateSelectChangesEvent( ArrayList selectedNodesList , ArrayList undelectedNodesList)
		{
			if (selectchangesEvent != null)
			{
				selectchangesEvent(selectedNodesList , undelectedNodesList);
			}
		}

		#endregion

		#region Properties
		public ArrayList SelectedNodes
		{
			get{ return _selectedNodes;}
			set{
				// Assigning a different list clears the old one first, so a caller still holding
				// it sees it emptied; the new list is then painted at once.
				if (value != _selectedNodes) _selectedNodes.Clear(); 
				_selectedNodes = value; 
				RefreshSelection(this.Nodes);
			}
		}
		
		#endregion

		#region protected members
		protected ArrayList _selectedNodes;
		/// <summary>
		/// Anchor of the selection: the node that plain clicks and plain Up/Down move, and the
		/// fixed end of Shift ranges. It becomes null when a Ctrl-click removes it.
		/// </summary>
		protected TreeNode _firstNode;
		/// <summary>
		/// Moving end of a Shift range; Shift+Up/Down step it one visible node at a time.
		/// </summary>
		protected TreeNode _lastNode;
		#endregion

		#region public interfaces
		public MultiSelectTreeView() : base()
		{
			_selectedNodes = new ArrayList();			
		}
		#endregion

		#region Event Handlers
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown (e);	

			if (_firstNode == null) return;

			// Right and Left expand or collapse only the anchor node, not every selected node.
			if (e.KeyCode == Keys.Right)
			{
				if (!_firstNode.IsExpanded) {_firstNode.Expand();}
				return;
			}
			if (e.KeyCode == Keys.Left)
			{
				if (_firstNode.IsExpanded) {_firstNode.Collapse();}
				return;
			}

			// Equality means Shift alone; Shift held together with another modifier does not count
			// as Shift here.
			bool isShift = System.Windows.Forms.Control.ModifierKeys == Keys.Shift;

			if (e.KeyCode == Keys.Down)
			{
				if (!isShift)
				{
					if (_firstNode.NextVisibleNode != null )
					{
						// Moves the single selection to the next visible node; SingleClickProcess
						// makes that node the new _firstNode, so EnsureVisible scrolls to the new
						// node.
						this.SingleClickProcess(_firstNode.NextVisibleNode);
						_firstNode.EnsureVisible();						
					}
				}
				else
				{
					if (_lastNode != null && _lastNode.NextVisibleNode != null)
					{
						// Rebuilds the whole range from the fixed anchor to the moved end.
						// Example: anchor index 4, end moves from 6 to 7, and the range becomes
						// 4..7.
						_selectedNodes.Clear();
						_lastNode = _lastNode.NextVisibleNode;
						AddRangeNodes(_firstNode, _lastNode);
						RefreshSelection(this.Nodes);	
						_lastNode.EnsureVisible();													
					}					
				}
				return;				
			}
			if (e.KeyCode == Keys.Up)
			{
				if (!isShift)
				{
					// go up a node...
					if (_firstNode.PrevVisibleNode != null)
					{
						this.SingleClickProcess(_firstNode.PrevVisibleNode);
						_firstNode.EnsureVisible();						
					}
				}
				else
				{
					if (_lastNode != null && _lastNode.PrevVisibleNode != null)
					{
						_selectedNodes.Clear();
						_lastNode = _lastNode.PrevVisibleNode;
						AddRangeNodes(_firstNode, _lastNode);
						RefreshSelection(this.Nodes);		
						_lastNode.EnsureVisible();											
					}					
				}
				return;
			}					

		}
		protected override void OnMouseClick(MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}

			bool isControl = System.Windows.Forms.Control.ModifierKeys == Keys.Control;
			bool isShift = System.Windows.Forms.Control.ModifierKeys == Keys.Shift;
			if (isControl)
			{
				// Doesn't allow shift + control..
				if (isShift)
				{
					return;
				}
			}

			TreeViewHitTestInfo info = base.HitTest(e.X, e.Y);

			if ((!isControl)&&(!isShift))
			{
				// clear selection
				this.SingleClickProcess(info.Node);
			}
			if (isControl)
			{
				// Ctrl-click toggles membership; removing the anchor clears it, so the next
				// Ctrl-click or Shift-click sets a new one.
				if (_selectedNodes.Contains(info.Node))
				{
					_selectedNodes.Remove(info.Node);
					if (_firstNode == info.Node)
						_firstNode = null;
				}
				else
				{
					_selectedNodes.Add(info.Node);
					if (_firstNode == null)
						_firstNode = info.Node;
				}
				RefreshSelection(this.Nodes);								
				return;
			}			
			if (isShift)
			{
				// With an anchor, Shift-click replaces the selection by the range from anchor to
				// clicked node; without one, the clicked node starts a new range.
				if ( _firstNode != null )
				{
					_selectedNodes.Clear();					
					_lastNode = info.Node;
					AddRangeNodes(_firstNode, _lastNode);
				}
				else
				{
					_selectedNodes.Add(info.Node);
					_firstNode = info.Node;
					_lastNode = info.Node;
				}
				RefreshSelection(this.Nodes);
				return;
			}

			// Only plain left clicks get here, since the Ctrl and Shift paths return above, so the
			// base MouseClick event fires only for them.
			base.OnMouseClick(e);	
		}
		#endregion

		#region Protected methods
		protected void SingleClickProcess(TreeNode clickedNode)
		{
			_selectedNodes.Clear();
			_selectedNodes.Add(clickedNode);					
			_firstNode = clickedNode;
			_lastNode = clickedNode;
			RefreshSelection(this.Nodes);							
		}

		/// <summary>
		/// Collects the color changes of the whole tree and reports them in a single event.
		/// </summary>
		protected void RefreshSelection(TreeNodeCollection nodesCollection)
		{
			ArrayList _selectedNodesList = new ArrayList();
			ArrayList _unselectedNodesList = new ArrayList();
			this.RefreshSelection(nodesCollection, ref _selectedNodesList, ref _unselectedNodesList);
			this.GenerateSelectChangesEvent(_selectedNodesList , _unselectedNodesList);
		}
		protected void RefreshSelection(TreeNodeCollection nodesCollection, ref ArrayList selectedNodes, ref ArrayList unselectedNodes)
		{
			foreach(TreeNode node in nodesCollection)
			{
				if (_selectedNodes.Contains(node))
				{
					// Only nodes whose colors actually change are listed, so the event carries the
					// difference from the previous paint. Example: moving a single selection from
					// A to B reports B as selected and A as unselected, and leaves out nodes
					// already painted.
					if (node.BackColor != SystemColors.Highlight || node.ForeColor != SystemColors.HighlightText)
					{
						node.BackColor = SystemColors.Highlight;
						node.ForeColor = SystemColors.HighlightText;
						selectedNodes.Add(node);
					}
				}
				else
				{
					if ( (node.BackColor != this.BackColor || node.ForeColor != this.ForeColor) )
					{
						node.BackColor = this.BackColor;
						node.ForeColor = this.ForeColor;
						unselectedNodes.Add(node);
					}
				}
				// Recurses into the children whatever the parent's state, so nodes inside
				// collapsed branches are repainted too.
				this.RefreshSelection(node.Nodes, ref selectedNodes, ref unselectedNodes);										
			}
		}

		protected void AddRangeNodes(TreeNode _firstNode, TreeNode currNode)
		{
			if (_firstNode == null || currNode == null) return;

			// Requires every node's Tag to hold an ItemInfo, whose multiSelectIndex orders the
			// nodes for range selection.
			ItemInfo _firstNode_info = (ItemInfo) _firstNode.Tag;

			ItemInfo currNode_info = (ItemInfo)currNode.Tag;
			UInt64 first = _firstNode_info.multiSelectIndex;
			UInt64 curr = currNode_info.multiSelectIndex;
			// Orders the two indices so the range works in either direction: anchor 7 and current
			// 3 give SelectRange(3, 7).
			SelectRange(this.Nodes, (first<curr)?first:curr, (first<curr)?curr:first);
		}

		/// <summary>
		/// This function select all nodes within a given range..
		/// </summary>
		/// <param name="nodesCollection">to add</param>
		/// <param name="smallestIndex">smallest Index of these nodes</param>
		/// <param name="biggestIndex"></param>
		protected void SelectRange(TreeNodeCollection nodesCollection, UInt64 smallestIndex, UInt64 biggestIndex)
		{
			ItemInfo info;
			foreach(TreeNode treeNode in nodesCollection)
			{
				info = (ItemInfo) treeNode.Tag;
				// The bounds are inclusive, and nodes outside them are removed, so a shrinking
				// Shift range drops them.
				if (info.multiSelectIndex >= smallestIndex && info.multiSelectIndex<= biggestIndex)
				{
					if (_selectedNodes.Contains(treeNode) == false)
					{
						_selectedNodes.Add(treeNode);
					}
				}
				else
				{
					if (_selectedNodes.Contains(treeNode))
					{
						_selectedNodes.Remove(treeNode);
					}
				}		
				SelectRange(treeNode.Nodes, smallestIndex, biggestIndex);
			}			
		}
		/// <summary>
		/// clear the whole selection...
		/// </summary>
		public void ClearSelection()
		{
			_selectedNodes.Clear();
			RefreshSelection(this.Nodes);
		}

		protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
		{
			base.OnBeforeSelect (e);
			// Cancelling the native selection keeps SelectedNode unchanged; the highlight the user
			// sees comes only from the colors set by RefreshSelection.
			e.Cancel = true; // should not let you select..
		}
		#endregion
	}
}
