using System.Windows.Forms;

namespace Pellenix.SpinFire.BillOfMaterial.Components
{
    /// <summary>
    /// Tree node with a three state check box, drawn from the tree view's state image list.
    /// </summary>
    public class ThreeStateTreeNode : TreeNode
    {
        #region private Fields

        /// <summary>
        /// The check state of the node.
        /// </summary>
        private CheckState mCheckState = CheckState.Unchecked;

        #endregion

        #region public Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ThreeStateTreeNode() : this(string.Empty) { }

        /// <summary>
        /// Constructor for the text of the node.
        /// </summary>
        /// <param name="text">The text of the node.</param>
        public ThreeStateTreeNode(string text) : base(text)
        {
            StateImageIndex = (int)mCheckState;
        }

        #endregion

        #region public Properties

        /// <summary>
        /// The check state of the node; the state image index follows it (0 unchecked, 1 checked,
        /// 2 mixed, the order of the tree view's state images). Propagation is the tree view's job.
        /// </summary>
        public CheckState CheckState
        {
            get { return mCheckState; }
            set
            {
                mCheckState = value;
                StateImageIndex = (int)value;
            }
        }

        #endregion
    }
}
