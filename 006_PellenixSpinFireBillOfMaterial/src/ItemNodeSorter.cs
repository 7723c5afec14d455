/*
 * Orders TreeNode objects by their text, comparing as integers when PrimarySortType is "numeric"
 * and otherwise as case-insensitive ordinal strings. When SecondaryField is set, ties on the text
 * fall through to a second comparison; with "Number" that pass compares the _number of the
 * InvisItemInfo stored in each node's Tag. The result is negated unless the shared sort order is
 * Ascending. The non-generic IComparer entry casts its arguments to TreeNode and forwards to the
 * typed Compare.
 */
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;

// Implements the manual sorting of items by columns.
namespace Pellenix.SpinFire.BillOfMaterial
{
    public class ItemNodeSorter : IComparer<TreeNode>, System.Collections.IComparer
    {
        private string primaryField;
        private string secondaryField;
        /// <summary>
        /// Static, so setting Order on any sorter changes the direction used by every instance.
        /// </summary>
        public static SortOrder _orderOfSort;
        private string primarySortType;
        private string secondarySortType;

        /// <summary>
        /// Starts with no secondary key, so Compare uses only the node text until SecondaryField is
        /// set.
        /// </summary>
        public ItemNodeSorter()
        {
            secondaryField = null;
            secondarySortType = null;
        }

        public string PrimaryField
        {
            get { return primaryField; }
            set { primaryField = value; }
        }

        public string SecondaryField
        {
            get { return secondaryField; }
            set { secondaryField = value; }
        }

        public SortOrder Order
        {
            get { return _orderOfSort; }
            set { _orderOfSort = value; }
        }

        public string PrimarySortType
        {
            get { return primarySortType; }
            set { primarySortType = value; }
        }

        public string SecondarySortType
        {
            get { return secondarySortType; }
            set { secondarySortType = value; }
        }
        //Compare the node texts, then the secondary field if one is set.
        public int Compare(TreeNode tx, TreeNode ty)
        {
            int compareResult;
            // Every node's Tag must hold a boxed InvisItemInfo; these casts run even when no
            // secondary field is set.
            InvisItemInfo itemInfoX = (InvisItemInfo)tx.Tag;
            InvisItemInfo itemInfoY = (InvisItemInfo)ty.Tag;
            string textY = ty.Text;
            string textX = tx.Text;

            //Compare with secondary column if it exists
            if (!(secondaryField == null))
            {
                // Runs two passes: the first uses primarySortType on the node texts, the second
                // uses secondarySortType on the replaced texts. E.g. "Bolt" and "bolt" tie, then
                // _number 3 and 7 compared as "numeric" give -4, returned as 4 when descending.
                int count = 1;
                string tempSortType = primarySortType;
                while (count < 3)
                {
                    if (tempSortType == "numeric")
                    {
                        compareResult = CompareNumbers(textX, textY);
                    }
                    else
                    {
                        compareResult = string.Compare(textX, textY, System.StringComparison.OrdinalIgnoreCase);
                    }
                    count++;
                    // For any other secondary field the texts are unchanged, so the second pass
                    // recompares the node texts with secondarySortType.
                    if (secondaryField == "Number")
                    {
                        textX = itemInfoX._number.ToString();
                        textY = itemInfoY._number.ToString();
                    }
                    tempSortType = secondarySortType;
                    if (compareResult != 0)
                    {
                        if (_orderOfSort == SortOrder.Ascending)
                        {
                            return compareResult;
                        }
                        else
                        {
                            return -compareResult;
                        }
                    }
                }
                return 0;
            }

            // Reached only when no secondary field is set.
            if (primarySortType == "numeric")
            {
                compareResult = CompareNumbers(textX, textY);
            }
            else
            {
                compareResult = string.Compare(textX, textY, System.StringComparison.OrdinalIgnoreCase);
            }
            if (compareResult != 0)
            {
                if (_orderOfSort == SortOrder.Ascending)
                {
                    return compareResult;
                }
                else
                {
                    return -compareResult;
                }
            }
            return 0;
        }

        int IComparer.Compare(object x, object y)
        {
            // An argument that is not a TreeNode becomes null here.
            TreeNode tx = x as TreeNode;
            TreeNode ty = y as TreeNode;
            return Compare(tx, ty);
        }

        /// <summary>
        /// Text that int.Parse rejects counts as 0, so "abc" against "5" gives -5.
        /// </summary>
        public int CompareNumbers(string x, string y)
        {
            int xValue;
            try
            {
                xValue = int.Parse(x);
            }
            catch
            {
                xValue = 0;
            }

            int yValue;
            try
            {
                yValue = int.Parse(y);
            }
            catch
            {
                yValue = 0;
            }

            // Only the sign matters to callers: "12" against "3" gives 9, placing 12 after 3,
            // unlike string order.
            return xValue - yValue;
        }

    };


    public struct InvisItemInfo
    {
        /// <summary>
        /// Read by Compare as the secondary key when SecondaryField is "Number".
        /// </summary>
        public int _number;
        public int _quantity;
        public System.IntPtr _correspondVisibleTreeNode;
    };
}
