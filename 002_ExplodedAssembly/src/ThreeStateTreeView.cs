/*
 * Adds three-state checkboxes to the multi-select tree view. The constructor draws unchecked,
 * checked and mixed images into StateImageList. A click on a node's state icon, found by a native
 * hit test, or Space on the first selected node calls Toggle. Toggle and ManuallySetCheckState go
 * through InternalSetChecked, which raises BeforeCheck and then cascades: a checked or unchecked
 * state is copied down to all descendants, and each ancestor is recomputed from its children until
 * one is already correct. The cascade only touches ThreeStateTreeNode nodes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ThreeStateTreeNode = Pellenix.SpinFire.BillOfMaterial.Components.ThreeStateTreeNode;

namespace ExplodedAssembly
{
   public class ThreeStateTreeView : MultiSelectTreeView
   {
    /// <summary>
    /// When false, UpdateStateOfRelatedNodes does nothing, so checking a node leaves its parents
    /// and children alone.
    /// </summary>
    private bool mUseThreeStateCheckBoxes = true;

    #region Public Properties
    ///<summary>
    ///Flag. If true, use three state checkboxes, otherwise, use the default
    ///behavior of the <see cref="TreeView"/> and associated <see cref="TreeNode"/>s.
    ///</summary>
    [Editor("System.Boolean", typeof(bool))]
    [TypeConverter(typeof(bool))]
    [Category("Three State TreeView")]
    [Description("Flag. If true, use three state checkboxes, otherwise, use the default behavior of the TreeView and associated TreeNodes.")]
    [DefaultValue(true)]
    public bool UseThreeStateCheckBoxes
    {
      get { return mUseThreeStateCheckBoxes; }
      set { mUseThreeStateCheckBoxes = value; }
    }

    #endregion

    #region Public Methods
    public ThreeStateTreeView() : base()
    {
       CreateStateImages();
    }

    internal void ManuallySetCheckState(System.Windows.Forms.TreeNode treeNode, System.Windows.Forms.CheckState state)
    {
       if ( treeNode == null) return;
      // BeginUpdate and EndUpdate hold off repainting while the cascade changes many nodes.
      this.BeginUpdate();
      ThreeStateTreeNode node = treeNode as ThreeStateTreeNode;
      if (node == null)
      {
         // Plain TreeNodes only hold a bool, so Checked and Indeterminate both become true.
         treeNode.Checked = (state != CheckState.Unchecked);
      }
      else
      {
         // Action Unknown tells BeforeCheck handlers that the change came from code, not from the
         // user.
         InternalSetChecked(node,state, TreeViewAction.Unknown,true);
      }
      this.EndUpdate();
      this.Invalidate();

    }

    /// <summary>
    /// Toggles the check state of the given node.
    /// </summary>
    public void Toggle(TreeNode treeNode,TreeViewAction action)
    {
      this.BeginUpdate();
      ThreeStateTreeNode node = treeNode as ThreeStateTreeNode;
      // Nodes that are not three-state are ignored; EndUpdate still runs to balance the
      // BeginUpdate above.
      if (node == null)
      {
         this.EndUpdate();
         return;
      }
      switch (node.CheckState)
      {
         // Unchecked goes to Checked, while Checked and Indeterminate both go to Unchecked, so one
         // click clears a partly checked branch.
         case CheckState.Unchecked:
            InternalSetChecked(node, CheckState.Checked,action,true);
            break;
         case CheckState.Checked:
         case CheckState.Indeterminate:
            InternalSetChecked(node, CheckState.Unchecked,action,true);
            break;
      }
      this.EndUpdate();
      this.Invalidate();
    }

    private TreeNode GetTreeNodeHitAtCheckBoxByMousePosition(Point mousePosition)
    {
       TreeNode hittedNode = null;
       // The native TVM_HITTEST message fills flags telling which part of an item lies under the
       // point. Only the state-icon flag counts, so clicks on the label or the expand button
       // return null.
       Win32.TV_HITTESTINFO hitTest = new Win32.TV_HITTESTINFO(); 
       // Control.MousePosition is in screen coordinates, and the message expects client
       // coordinates.
       hitTest.pt = this.PointToClient(mousePosition);
       Win32.SendMessage(this.Handle, Win32.TreeViewMessages.TVM_HITTEST, 0, ref hitTest);
       if ((hitTest.flags & Win32.TVHit.OnItemStateIcon) == Win32.TVHit.OnItemStateIcon) 
       {
           hittedNode = GetNodeAt(hitTest.pt);
       }
	  // hittedNode represents the hitted node..
       return hittedNode;
    }
    /// <summary>
    /// Raises the before-check event, sets the check state and then
    /// updates the hierarchy.
    /// </summary>
    private bool InternalSetChecked(ThreeStateTreeNode treeNode, CheckState checkState,TreeViewAction action,bool needUpdateRelatedNodes)
    {
      TreeViewCancelEventArgs args = new TreeViewCancelEventArgs(treeNode,false,action);
      // Any BeforeCheck handler can veto the change by setting Cancel; then neither this node nor
      // its relatives change, and false is returned.
      OnBeforeCheck(args);
      if (args.Cancel)
      {
         return false;
      }
      treeNode.CheckState =  checkState;
      if (needUpdateRelatedNodes)
      {
         // The cascade passes false here because UpdateChildNodeState and UpdateParentNodeState
         // recurse on their own, so each node is set once per walk.
         UpdateStateOfRelatedNodes(treeNode);
      }
      return true;
    }
    /// <summary>
    /// Get the state of a parent's child nodes.
    /// </summary>
    /// <param name="parentTreeNode"></param>
    /// <returns></returns>
    private static CheckState SiblingsState(ThreeStateTreeNode parentTreeNode)
    {
      bool hasCheckedSibling = false;
      bool hasUncheckedSibling = false;
      // The scan stops at the first child that is not a ThreeStateTreeNode. If that is the first
      // child, neither flag is set and the result is Indeterminate, the same as for a node with no
      // children.
      foreach (TreeNode node in parentTreeNode.Nodes)
      {
         ThreeStateTreeNode subNode = node as ThreeStateTreeNode;
         if (subNode == null)
         {
            break;
         }
         // An indeterminate child counts as both, so its parent stays indeterminate.
         if (subNode.CheckState != CheckState.Checked)
         {
            hasUncheckedSibling = true;
         }
         if (subNode.CheckState != CheckState.Unchecked)
         {
            hasCheckedSibling = true;
         }
      }
	   // Examples: children Checked and Checked give Checked; Unchecked and Unchecked give
	   // Unchecked; Checked and Unchecked give Indeterminate.
	   if (hasCheckedSibling && !hasUncheckedSibling)
		   return System.Windows.Forms.CheckState.Checked;
	   if (!hasCheckedSibling && hasUncheckedSibling)
		   return System.Windows.Forms.CheckState.Unchecked;
	   return CheckState.Indeterminate;
    }

    /// <summary>
    /// Walks through the hierarchy, updating it's child and parent nodes.
    /// </summary>
   internal void UpdateStateOfRelatedNodes(ThreeStateTreeNode treeNode)
    {
      if (this.UseThreeStateCheckBoxes)
      {
         // An indeterminate node has no single state to copy, so its children keep theirs.
         if (treeNode.CheckState != CheckState.Indeterminate)
         {
            UpdateChildNodeState(treeNode);
         }
         UpdateParentNodeState(treeNode);
      }
    }
    /// <summary>
    /// Walks down a node's child nodes and updates them.
    /// </summary>
    private void UpdateChildNodeState(ThreeStateTreeNode parentNode)
    {
      foreach (TreeNode treeNode in parentNode.Nodes)
      {
         if (treeNode is ThreeStateTreeNode)
         {
            ThreeStateTreeNode subNode = treeNode as ThreeStateTreeNode;
            // Each child takes the parent's state, and the recursion then uses the child's own
            // state. If BeforeCheck cancels a child, its subtree follows that child's old state.
            InternalSetChecked(subNode, parentNode.CheckState,TreeViewAction.Unknown,false);
            UpdateChildNodeState(subNode);
         }
      }
    }

    /// <summary>
    /// Walks up a node's parent chain and updates them.
    /// </summary>
    private void UpdateParentNodeState(ThreeStateTreeNode treeNode)
    {
      ThreeStateTreeNode parentTreeNode = treeNode.Parent as ThreeStateTreeNode;
      if (parentTreeNode != null)
      {
         CheckState checkState = CheckState.Indeterminate;
         // if the given treeNode state is indeterminate, its parent state 
         // should be indeterminate regardless of the siblings nodes, so 
         // we need not check the state of sibling nodes and pass 
         // Indeterminate to parent nodes directly.
         if (treeNode.CheckState != CheckState.Indeterminate)
         {
            checkState = SiblingsState(parentTreeNode);
         }
         // Climbing stops at the first ancestor whose state already matches, because the ancestors
         // above it then have nothing to change.
         if (parentTreeNode.CheckState != checkState)
         {
            InternalSetChecked(parentTreeNode, checkState,TreeViewAction.Unknown,false);
            UpdateParentNodeState(parentTreeNode);
         }
      }
    }
    #endregion

    #region Event handling
    protected override void OnKeyDown(KeyEventArgs e)
    {
       base.OnKeyDown (e);
       // Space toggles only the first entry of the multi-selection, taken in list order, not tree
       // order.
       if (e.KeyCode == Keys.Space && _selectedNodes.Count != 0) 
       {
           Toggle(_selectedNodes[0] as TreeNode, TreeViewAction.ByKeyboard);
       }
    }
    protected override void OnClick(EventArgs e)
    {
       // A click on a checkbox toggles it and skips base OnClick, so no Click event is raised for
       // it; other clicks behave as usual.
       TreeNode clickedNode = this.GetTreeNodeHitAtCheckBoxByMousePosition(Control.MousePosition);
       if (clickedNode is ThreeStateTreeNode)
       {
        ThreeStateTreeNode node = clickedNode as ThreeStateTreeNode;
        if (node != null)
          Toggle(node,TreeViewAction.ByMouse);
       }
      else
         base.OnClick (e);
    }

    protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
    {
       // A double-click on a checkbox would otherwise also expand or collapse the node; this
       // cancels that while the mouse is over a three-state node's state icon.
       TreeNode clickedNode = this.GetTreeNodeHitAtCheckBoxByMousePosition(Control.MousePosition);
       if (clickedNode is ThreeStateTreeNode)
       {
          ThreeStateTreeNode node = clickedNode as ThreeStateTreeNode;
          if (node != null)
            e.Cancel = true;
       }
      base.OnBeforeCollapse(e);
    }

    protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
    {
       TreeNode clickedNode = this.GetTreeNodeHitAtCheckBoxByMousePosition(Control.MousePosition);
       if (clickedNode is ThreeStateTreeNode)
       {
          ThreeStateTreeNode node = clickedNode as ThreeStateTreeNode;
          if (node != null)
            e.Cancel = true;
       }

      base.OnBeforeExpand(e);
    }

   protected void CreateStateImages()
   {
      // The order of the images sets the state image index: 0 unchecked, 1 checked, 2 mixed, the
      // same as the numeric values of CheckState.
      StateImageList= new ImageList();
      VisualStyleRenderer renderer = null;
      // Without visual styles, classic ControlPaint drawing is used, with Normal, Checked and
      // Pushed standing for the three states.
      if ( VisualStyleRenderer.IsSupported )
      {
         renderer = new VisualStyleRenderer(VisualStyleElement.Button.CheckBox.UncheckedNormal);
      }
      Rectangle r1  = new Rectangle(0, 0,StateImageList.ImageSize.Width, StateImageList.ImageSize.Height);

      Bitmap uncheckedBitmap = new Bitmap(StateImageList.ImageSize.Width,StateImageList.ImageSize.Height);
      using (Graphics g = Graphics.FromImage(uncheckedBitmap))
      { 
         if (renderer == null)
         {
            ControlPaint.DrawMixedCheckBox(g, r1, ButtonState.Normal);
         }
         else
         {
            renderer.SetParameters(VisualStyleElement.Button.CheckBox.UncheckedNormal);
            renderer.DrawBackground(g, r1);
         }
         // Transparent is passed as the mask color for the bitmap.
         StateImageList.Images.Add(uncheckedBitmap,Color.Transparent);
      }

      Bitmap checkedBitmap = new Bitmap(StateImageList.ImageSize.Width,StateImageList.ImageSize.Height);
      using (Graphics g = Graphics.FromImage(checkedBitmap))
      { 
         if (renderer == null)
         {
            ControlPaint.DrawMixedCheckBox(g, r1, ButtonState.Checked);
         }
         else
         {
            renderer.SetParameters(VisualStyleElement.Button.CheckBox.CheckedNormal);
            renderer.DrawBackground(g, r1);
         }
         StateImageList.Images.Add(checkedBitmap,Color.Transparent);
      }

      Bitmap mixedBitmap = new Bitmap(StateImageList.ImageSize.Width,StateImageList.ImageSize.Height);
      using (Graphics g = Graphics.FromImage(mixedBitmap))
      { 
         if (renderer == null)
         {
            ControlPaint.DrawMixedCheckBox(g, r1, ButtonState.Pushed);
         }
         else
         {
            renderer.SetParameters(VisualStyleElement.Button.CheckBox.MixedNormal);
            renderer.DrawBackground(g, r1);
         }
         StateImageList.Images.Add(mixedBitmap,Color.Transparent);
      }
   }
  #endregion
 }
}
