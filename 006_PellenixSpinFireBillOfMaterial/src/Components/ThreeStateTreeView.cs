using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.ComponentModel;

namespace Pellenix.SpinFire.BillOfMaterial.Components
{
    #region public class ThreeStateTreeView : MultiSelectTreeView

    /// <summary>
    /// Modified tree view control.
    /// </summary>
    public class ThreeStateTreeView : MultiSelectTreeView
    {
        #region private Fields

        /// <summary>
        /// Flag. If true, use three state checkboxes, otherwise, use the default behavior of 
        /// the TreeView and associated TreeNodes.
        /// </summary>
        private bool mUseThreeStateCheckBoxes = true;

        #endregion

        #region public Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ThreeStateTreeView()
        {
            // The state image list is built once here; its image order (unchecked, checked, mixed)
            // is what the node check states index into.
            CreateStateImages();
        }

        #endregion

        #region public Properties

        /// <summary>
        /// Flag. If true, use three state checkboxes, otherwise, use the default behavior of the TreeView and associated TreeNodes.
        /// </summary>
        [DescriptionAttribute("Flag. If true, use three state checkboxes, otherwise, use the default behavior of the TreeView and associated TreeNodes.")]
        [TypeConverterAttribute(typeof(bool))]
        [EditorAttribute("System.Boolean", typeof(bool))]
        [DefaultValueAttribute(true)]
        [CategoryAttribute("Three State TreeView")]
        public bool UseThreeStateCheckBoxes
        {
            // Only read when a check changes, so switching it off stops propagation to parents and
            // children but leaves existing states as they are.
            get { return mUseThreeStateCheckBoxes; }
            set { mUseThreeStateCheckBoxes = value; }
        }

        #endregion

        #region internal functions

        /// <summary>
        /// Manually set the check state (widget).
        /// </summary>
        /// <param name="treeNode">TreeNode whose state to set.</param>
        /// <param name="state">Check state to set.</param>
        internal void ManuallySetCheckState(TreeNode treeNode, CheckState state)
        {
            // Passing a node that is not a ThreeStateTreeNode throws an InvalidCastException; only
            // null is tolerated.
            if (treeNode == null) return;
            ThreeStateTreeNode vNode = (ThreeStateTreeNode)treeNode;
            // Raises BeforeCheck with Action Unknown and updates children and parents, so the
            // assemblies above derive their state.
            InternalSetChecked(vNode, state, TreeViewAction.Unknown, true);
        }

        #endregion

        #region public functions

        /// <summary>
        /// Toggle the state of the specified node.
        /// </summary>
        /// <param name="treeNode">TreeNode to change the state of.</param>
        /// <param name="action">The action that the caller took that instigated this function execution.</param>
        public void Toggle(TreeNode treeNode, TreeViewAction action)
        {
            // BeginUpdate comes first so every node changed by the propagation repaints in a
            // single pass; each return path must call EndUpdate to balance it.
            BeginUpdate();
            // A cast of null yields null, so the null check below covers it, but a plain TreeNode
            // throws here after BeginUpdate has already run.
            ThreeStateTreeNode node = (ThreeStateTreeNode)treeNode;
            if (node == null)
            {
                EndUpdate();
                return;
            }

            switch (node.CheckState)
            {
                case CheckState.Unchecked:
                    this.InternalSetChecked(node, CheckState.Checked, action, true);
                    break;
                // A mixed node is cleared, not checked, so clicking a partly checked parent clears
                // its whole subtree.
                case CheckState.Checked:
                case CheckState.Indeterminate:
                    this.InternalSetChecked(node, CheckState.Unchecked, action, true);
                    break;
            }

            EndUpdate();
            Invalidate();
        }

        #endregion

        #region private functions

        /// <summary>
        /// Get the TreeNode that was hit.
        /// </summary>
        /// <param name="mousePosition">Position of the mouse.</param>
        /// <returns>TreeNode under the mouse.</returns>
        private TreeNode GetTreeNodeHitAtCheckBoxByMousePosition(Point mousePosition)
        {
            TreeNode node = null;

            // TreeView does not expose whether a click landed on the state image, so the native
            // TVM_HITTEST message is used to read the hit flags.
            ApiStuff.TV_HITTESTINFO hti;
            hti = new ApiStuff.TV_HITTESTINFO();
            // Control.MousePosition is in screen coordinates; the hit test needs client
            // coordinates.
            hti.pt = this.PointToClient(mousePosition);
            ApiStuff.SendMessage(this.Handle, ApiStuff.TreeViewMessages.TVM_HITTEST, 0, ref hti);

            // if checkbox/state icon was hit
            if ((hti.flags & ApiStuff.TVHit.OnItemStateIcon) == ApiStuff.TVHit.OnItemStateIcon)
            {
                // Returns null whenever the hit was on the label, icon or empty space, so only
                // clicks on the checkbox itself count.
                node = GetNodeAt(hti.pt);
            }

            return node;
        }

        /// <summary>
        /// Worker function used to set the check/tag of a given node.
        /// </summary>
        /// <param name="treeNode"></param>
        /// <param name="checkState"></param>
        /// <param name="action"></param>
        /// <param name="needUpdateRelatedNodes"></param>
        /// <returns></returns>
        private bool InternalSetChecked(ThreeStateTreeNode treeNode, CheckState checkState,
            TreeViewAction action, bool needUpdateRelatedNodes)
        {
            // The event is raised with the node before its state changes, so a handler can cancel
            // it; a cancelled node also stops any propagation from it.
            TreeViewCancelEventArgs e =
                new TreeViewCancelEventArgs(treeNode, false, action);
            //owner tree view raise OnBeforeCheck event
            OnBeforeCheck(e);
            if (e.Cancel) return false;

            //node's owner tree view not cancel this check, change node's appearance and raise after event
            treeNode.CheckState = checkState;

            // update other nodes by state changing (up/down)
            if (needUpdateRelatedNodes)
                UpdateStateOfRelatedNodes(treeNode);

            return true;
        }

        /// <summary>
        /// Check the parent's sibling state.
        /// </summary>
        /// <param name="parentTreeNode"></param>
        /// <returns></returns>
        private static CheckState SiblingsState(ThreeStateTreeNode parentTreeNode)
        {
            // A mix of checked and unchecked children, or any Indeterminate child, yields
            // Indeterminate.
            bool hasChecked = false;
            bool hasUnchecked = false;
            foreach (TreeNode tn in parentTreeNode.Nodes)
            {
                ThreeStateTreeNode node = tn as ThreeStateTreeNode;
                // Stops at the first child that is not a ThreeStateTreeNode, so later siblings are
                // ignored. A node with no children falls through to Indeterminate.
                if (node == null) break;
                if (node.CheckState == CheckState.Unchecked)
                    hasUnchecked = true;
                else if (node.CheckState == CheckState.Checked)
                    hasChecked = true;
                else
                    return CheckState.Indeterminate;
            }
            if (hasChecked && !hasUnchecked)
                return CheckState.Checked;
            if (!hasChecked && hasUnchecked)
                return CheckState.Unchecked;
            return CheckState.Indeterminate;
        }

        /// <summary>
        /// Update the Node State.
        /// </summary>
        /// <param name="treeNode">TreeNode whose state to update.</param>
        private void UpdateStateOfRelatedNodes(ThreeStateTreeNode treeNode)
        {
            if (UseThreeStateCheckBoxes)
            {
                // An Indeterminate state is never pushed down; children keep their own mix.
                if (treeNode.CheckState != CheckState.Indeterminate)
                {
                    // update nodes down
                    UpdateChildNodeState(treeNode);
                }

                // update the sate of parent by the sate of current node
                UpdateParentNodeState(treeNode);
            }
        }

        /// <summary>
        /// Update the state of the child nodes.
        /// </summary>
        /// <param name="parentNode">The parent node whose children need updated.</param>
        private void UpdateChildNodeState(ThreeStateTreeNode parentNode)
        {
            foreach (TreeNode tn in parentNode.Nodes)
            {
                if (tn is ThreeStateTreeNode)
                {
                    ThreeStateTreeNode node = tn as ThreeStateTreeNode;
                    // Children take the parent's state with propagation turned off; the recursion
                    // below walks down instead, so no parent is recalculated once per child.
                    this.InternalSetChecked(node, parentNode.CheckState,
                        TreeViewAction.Unknown, false);
                    UpdateChildNodeState(node);
                }
            }
        }

        /// <summary>
        /// Update the state of the parent nodes.
        /// </summary>
        /// <param name="treeNode">TreeNode whose parents need updated.</param>
        private void UpdateParentNodeState(ThreeStateTreeNode treeNode)
        {
            // Throws InvalidCastException if the parent is not a ThreeStateTreeNode. A root node
            // has a null parent and ends the walk.
            ThreeStateTreeNode parentNode = (ThreeStateTreeNode)treeNode.Parent;
            if (parentNode != null)
            {
                CheckState nodeState = CheckState.Indeterminate;
                if (treeNode.CheckState != CheckState.Indeterminate)
                {
                    // An Indeterminate child forces the parent to Indeterminate without scanning
                    // siblings; otherwise all siblings decide.
                    nodeState = SiblingsState(parentNode);
                }
                // The walk upward stops at the first ancestor whose state is already correct.
                if (parentNode.CheckState != nodeState)
                {
                    this.InternalSetChecked(parentNode, nodeState, TreeViewAction.Unknown, false);
                    UpdateParentNodeState(parentNode);
                }
            }
        }

        #endregion

        #region events

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Space toggles only the first selected node, not every node in the selection.
            if (e.KeyCode == Keys.Space && this._selectedNodes.Count != 0)
            {
                Toggle(this._selectedNodes[0] as TreeNode, TreeViewAction.ByKeyboard);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            TreeNode node = GetTreeNodeHitAtCheckBoxByMousePosition(Control.MousePosition);
            // Checkbox clicks toggle and skip the base click, so selection is unchanged.
            if (node is ThreeStateTreeNode)
                Toggle(node, TreeViewAction.ByMouse);
            else
                base.OnClick(e);
        }

        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            TreeNode node = GetTreeNodeHitAtCheckBoxByMousePosition(Control.MousePosition);
            // A click on the checkbox must not collapse or expand the node as well, as can happen
            // when the checkbox is clicked.
            if (node is ThreeStateTreeNode)
                e.Cancel = true;

            base.OnBeforeCollapse(e);
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            TreeNode node = GetTreeNodeHitAtCheckBoxByMousePosition(Control.MousePosition);
            if (node is ThreeStateTreeNode)
                e.Cancel = true;

            base.OnBeforeExpand(e);
        }

        #endregion

        #region protected functions

        /// <summary>
        /// Create the unchecked, checked and mixed checkbox images of the state image list.
        /// </summary>
        protected void CreateStateImages()
        {
            // Replaces any state image list set earlier; the default ImageSize gives the checkbox
            // bitmaps their size.
            this.StateImageList = new ImageList();
            VisualStyleRenderer vsr = null;
            if (VisualStyleRenderer.IsSupported)
            {
                vsr = new VisualStyleRenderer(VisualStyleElement.Button.CheckBox.UncheckedNormal);
            }

            Rectangle r = new Rectangle(0, 0, this.StateImageList.ImageSize.Width, this.StateImageList.ImageSize.Height);

            //normal one
            Bitmap normalBmp = new Bitmap(this.StateImageList.ImageSize.Width, this.StateImageList.ImageSize.Height);
            using (Graphics g = Graphics.FromImage(normalBmp))
            {
                if (vsr == null)
                {
                    // Without visual styles the classic check boxes are drawn: plain for unchecked
                    // and checked, the mixed one (a grey check) for mixed.
                    ControlPaint.DrawCheckBox(g, r, ButtonState.Normal);
                }
                else
                {
                    vsr.SetParameters(VisualStyleElement.Button.CheckBox.UncheckedNormal);
                    vsr.DrawBackground(g, r);
                }
                // The add order gives image indexes 0 unchecked, 1 checked, 2 mixed.
                this.StateImageList.Images.Add(normalBmp, Color.Transparent);
            }

            //checked one
            Bitmap checkedBmp = new Bitmap(this.StateImageList.ImageSize.Width, this.StateImageList.ImageSize.Height);
            using (Graphics g = Graphics.FromImage(checkedBmp))
            {
                if (vsr == null)
                {
                    ControlPaint.DrawCheckBox(g, r, ButtonState.Checked);
                }
                else
                {
                    vsr.SetParameters(VisualStyleElement.Button.CheckBox.CheckedNormal);
                    vsr.DrawBackground(g, r);
                }
                this.StateImageList.Images.Add(checkedBmp, Color.Transparent);
            }

            //blend one
            Bitmap blendBmp = new Bitmap(this.StateImageList.ImageSize.Width, this.StateImageList.ImageSize.Height);
            using (Graphics g = Graphics.FromImage(blendBmp))
            {
                if (vsr == null)
                {
                    ControlPaint.DrawMixedCheckBox(g, r, ButtonState.Checked);
                }
                else
                {
                    vsr.SetParameters(VisualStyleElement.Button.CheckBox.MixedNormal);
                    vsr.DrawBackground(g, r);
                }
                this.StateImageList.Images.Add(blendBmp, Color.Transparent);
            }
        }

        #endregion
    }

    #endregion

    /// <summary>
    /// Native declarations for tree view hit testing and for list view header items.
    /// </summary>
    internal class ApiStuff
    {
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int SendMessage(IntPtr hWnd, TreeViewMessages msg, int wParam, ref TV_HITTESTINFO lParam);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessageITEM(IntPtr Handle, int msg, IntPtr wParam, ref HDITEM lParam);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, Int32 wMsg, bool wParam, Int32 lParam);

        public const Int32 HDI_FORMAT = 0x0004;
        public const Int32 HDF_LEFT = 0x0000;
        public const Int32 HDF_STRING = 0x4000;
        public const Int32 HDF_SORTUP = 0x400;
        public const Int32 HDF_SORTDOWN = 0x200;
        public const Int32 LVM_GETHEADER = 0x101f;
        public const Int32 HDM_GETITEM = 0x120b;
        public const Int32 HDM_SETITEM = 0x120c;

        internal const Int32 TVIS_STATEIMAGEMASK = 0xF000;

        /// <summary>
        /// Fields for Header Item
        /// </summary>
        public struct HDITEM
        {
            public Int32 mask;
            public Int32 cxy;

            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
            public String pszText;
            public IntPtr hbm;
            public Int32 cchTextMax;
            public Int32 fmt;
            public Int32 lParam;
            public Int32 iImage;
            public Int32 iOrder;
        }

        /// <summary>
        /// The field order must match the native hit test structure, because SendMessage writes its
        /// result into it.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        internal struct TV_HITTESTINFO
        {
            public System.Drawing.Point pt;
            public TVHit flags;
            public IntPtr hItem;
        }

        [FlagsAttribute]
        public enum TVHit
        {
            NoWhere = 0x0001,
            OnItemIcon = 0x0002,
            OnItemLabel = 0x0004,
            OnItemIndent = 0x0008,
            OnItemButton = 0x0010,
            OnItemRight = 0x0020,
            OnItemStateIcon = 0x0040,
            OnItem = (OnItemIcon | OnItemLabel | OnItemStateIcon),
            Above = 0x0100,
            Below = 0x0200,
            ToRight = 0x0400,
            ToLeft = 0x0800
        }

        internal enum TreeViewMessages
        {
            TV_FIRST = 0x1100,
            TVM_SETIMAGELIST = (TV_FIRST + 9),
            TVM_GETITEM = (TV_FIRST + 12),
            TVM_SETITEM = (TV_FIRST + 13),
            TVM_HITTEST = (TV_FIRST + 17)
        }
    }

    public class Win32
    {
        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_CLOSE = 0xF060;

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern int FindWindow(string lpClassName, string lpWindowName);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern int SendMessage(int hWnd, uint Msg, int wParam, int lParam);
    }
}
