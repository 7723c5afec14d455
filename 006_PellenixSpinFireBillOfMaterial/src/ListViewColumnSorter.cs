using System;
using System.Collections;
using System.Windows.Forms;

namespace Pellenix.SpinFire.BillOfMaterial
{
    /// <summary>
    /// This class is an implementation of the 'IComparer' interface.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        #region private Fields

        /// <summary>
        /// Specifies the column to be sorted
        /// </summary>
        private int _primaryColumn;
        /// <summary>
        /// Secondary column to sort by... set to -1 if no secondary sorting.
        /// </summary>
        private int _secondaryColumnSort;
        /// <summary>
        /// Specifies the order in which to sort (i.e. 'Ascending').
        /// </summary>
        public SortOrder _orderOfSort;

        /// <summary>
        /// Variable for the SortType of the column
        /// </summary>
        private string _sortType;
        /// <summary>
        /// Variable for the SortType of the column for a secondary sort.
        /// </summary>
        private string _secondarySortType;

        #endregion

        #region public Constructors

        /// <summary>
        /// Simple empty constructor.
        /// </summary>
        public ListViewColumnSorter()
        {
            // Column 0 with no secondary column; Order starts as None, which Compare
            // treats as descending.
            _primaryColumn = 0;
            _secondaryColumnSort = -1;
            _orderOfSort = SortOrder.None;
        }

        #endregion

        #region public Properties

        /// <summary>
        /// Gets or sets the number of the column to which to apply the sorting operation.
        /// </summary>
        public int PrimarySortColumn
        {
            get { return _primaryColumn; }
            set { _primaryColumn = value; }
        }

        public int SecondarySortColumn
        {
            get { return _secondaryColumnSort; }
            set { _secondaryColumnSort = value; }
        }

        /// <summary>
        /// Gets or sets the order of sorting to apply (e.g. 'Ascending' or 'Descending').
        /// </summary>
        public SortOrder Order
        {
            get { return _orderOfSort; }
            set { _orderOfSort = value; }
        }

        /// <summary>
        /// Gets or sets the type of the column.
        /// </summary>
        public string SortType
        {
            get { return _sortType; }
            set { _sortType = value; }
        }

        public string SecondarySortType
        {
            get { return _secondarySortType; }
            set { _secondarySortType = value; }
        }

        #endregion

        /// <summary>
        /// Perform the sort...
        /// </summary>
        public int Compare(object x, object y)
        {
            ListViewItem listViewX = (ListViewItem)x;
            ListViewItem listViewY = (ListViewItem)y;
            int compareResult;

            // if there is a secondary sort column, we must do a two-tier sort
            if (_secondaryColumnSort >= 0)
            {
                // index counts two passes: 1 is the primary column and 2 the secondary.
                int index = 1;
                int primary = _primaryColumn;
                string primaryType = _sortType;

                // this loop will iterate only twice... first for the primary sort...
                // then for the secondary sort...
                while (index < 3)
                {
                    // dependenet upon the data type, do the needed conversions
                    if (primaryType == "Numeric")
                    {
                        int xNumber = ParseListItemString(listViewX.SubItems[primary].ToString());
                        int yNumber = ParseListItemString(listViewY.SubItems[primary].ToString());
                        // Subtraction can overflow for values far apart, for example 2000000000
                        // minus -2000000000, which gives the wrong sign.
                        compareResult = xNumber - yNumber;
                    }
                    else
                    {
                        string xString = listViewX.SubItems[primary].Text;
                        string yString = listViewY.SubItems[primary].Text;
                        compareResult = String.Compare(xString, yString, StringComparison.OrdinalIgnoreCase);
                    }

                    // now for our next sort...
                    index++;
                    primary = _secondaryColumnSort;
                    primaryType = _secondarySortType;

                    if (compareResult != 0)
                    {
                        // Any order other than Ascending, None included, reverses the result.
                        if (_orderOfSort == SortOrder.Ascending)
                            return compareResult;
                        else
                            return -compareResult;
                    }
                }

                // if we made it out of the loop then the two items are basically the same...
                return 0;
            }

            // handle single column...
            if (_sortType == "Numeric")
            {
                int x1 = ParseListItemString(listViewX.SubItems[_primaryColumn].ToString());
                int y1 = ParseListItemString(listViewY.SubItems[_primaryColumn].ToString());
                compareResult = x1 - y1;
            }
            else
            {
                string x1 = listViewX.SubItems[_primaryColumn].Text;
                string y1 = listViewY.SubItems[_primaryColumn].Text;
                compareResult = String.Compare(x1, y1, StringComparison.OrdinalIgnoreCase);
            }

            if (compareResult != 0)
            {
                if (_orderOfSort == SortOrder.Ascending)
                    return compareResult;
                else
                    return -compareResult;
            }

            return 0;
        }

        /// <summary>
        /// Convert the list item string term...
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        private int ParseListItemString(string x)
        {
            // Counts characters after the last '{'; for "ListViewSubItem: {42}" count is 3, and
            // the substring of length 2 gives "42". Empty text or text that is not an integer
            // counts as 0.
            int count = 0;
            for (int i = x.Length - 1; i >= 0; i--)
            {
                if (x[i] == '{')
                {
                    break;
                }
                else
                    count++;
            }
            int value;
            int.TryParse(x.Substring(x.Length - count, count - 1), out value);
            return value;
        }
    }
}
