using System;
using System.Collections;
using System.Windows.Forms;

namespace SpinFireSharePointPlugin
{
    /// <summary>
    /// Exclude list view item comparer
    /// </summary>
    class ExcludeListViewItemComparer : IComparer
    {
        // current column
        private int col;

        /// <summary>
        /// The default structure
        /// </summary>
        public ExcludeListViewItemComparer()
        {
            col = 0;
        }

        /// <summary>
        /// The structure that initialize the sort column.
        /// </summary>
        /// <param name="column">the sort column</param>
        public ExcludeListViewItemComparer(int column)
        {
            col = column;
        }

        /// <summary>
        /// Compare two objects
        /// </summary>
        /// <param name="x">the first object</param>
        /// <param name="y">the second object</param>
        /// <returns>the value that indicates the order of objects.</returns>
        public int Compare(object x, object y)
        {
            // Column 0 groups entries by ascending excludeType and then by name text within each
            // type.
            if (col == 0)
            {
                ListViewItem itemX = x as ListViewItem;
                // The Tag of every item in this list must hold an ExcludeListSettings, or the cast
                // throws.
                ExcludeListSettings settingX = (ExcludeListSettings)itemX.Tag;

                ListViewItem itemY = y as ListViewItem;
                ExcludeListSettings settingY = (ExcludeListSettings)itemY.Tag;

                if (settingX.excludeType != settingY.excludeType)
                {
                    if (settingX.excludeType > settingY.excludeType)
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    return String.Compare(itemX.Text, itemY.Text, StringComparison.CurrentCulture);
                }
            }
            else
            {
                // Other columns compare the display text of the sub-item by culture, and the index
                // must exist in both items.
                return String.Compare(((ListViewItem)x).SubItems[col].Text,
					((ListViewItem)y).SubItems[col].Text, StringComparison.CurrentCulture);
            }
        }
    }
}
