/*
 * Orders list view rows for sorting. On column 0 the ".." row comes first, and items of the same
 * kind are ordered by their text. When the kinds differ, a file sorts after the other item. On any
 * other column, rows are ordered by that sub-item's text under the current culture.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace SpinFireSharePointPlugin
{
    /// <summary>
    /// List view item comparer
    /// </summary>
    class ListViewItemComparer : IComparer
    {
        // current column
        private int col;

        /// <summary>
        /// The default structure
        /// </summary>
        public ListViewItemComparer()
        {
            col = 0;
        }

        /// <summary>
        /// The structure that initialize the sort column.
        /// </summary>
        /// <param name="column">the sort column</param>
        public ListViewItemComparer(int column)
        {
            col = column;
        }

        public int Compare(object x, object y)
        {
            if (col == 0)
            {
                ListViewItem itemX = x as ListViewItem;
                // The ".." row is checked on x before y, so when x is "..", the comparison returns
                // -1 whatever y is.
                if (itemX.Text == "..")
                {
                    return -1;
                }
                TreeNode treeX = (TreeNode)itemX.Tag;

                ListViewItem itemY = y as ListViewItem;
                if (itemY.Text == "..")
                {
                    return 1;
                }
                TreeNode treeY = (TreeNode)itemY.Tag;
                
                // Rows whose Tag holds no tree node compare as equal and keep no defined order.
                if (treeX == null || treeY == null)
                {
                    return 0;
                }

                // Each tree node's Tag carries the item data, and its itemDataID tells whether the
                // item is a file.
                CommonDefine.InvisibleTreeItemDataStruct objX = (CommonDefine.InvisibleTreeItemDataStruct)treeX.Tag;
                CommonDefine.InvisibleTreeItemDataStruct objY = (CommonDefine.InvisibleTreeItemDataStruct)treeY.Tag;

                if (objX.itemDataID == objY.itemDataID)
                {
                    return String.Compare(itemX.Text, itemY.Text, StringComparison.CurrentCulture);
                }
                else
                {
                    if (objX.itemDataID == TreeItemId.FileId)
                    {
						return 1;
                    }
                    else
                    {
						return -1;
                    }
                }
            }
            else
            {
                // col must be below each row's sub-item count, or the SubItems indexer throws.
                return String.Compare(((ListViewItem)x).SubItems[col].Text,
					((ListViewItem)y).SubItems[col].Text, StringComparison.CurrentCulture);
            }
        }
    }
}
