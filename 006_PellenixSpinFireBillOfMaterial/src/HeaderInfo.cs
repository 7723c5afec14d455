using System.Windows.Forms;
using System.Drawing;

namespace Pellenix.SpinFire.BillOfMaterial
{
    /// <summary>
    /// Class for storing attributes for a columns header.
    /// </summary>
    internal class HeaderInfo
    {
        /// <summary>
        /// Numeric and alphabetical column content, which decides how a column sorts.
        /// </summary>
        internal enum ContentType
        {
            numeric,
            alphabetical
        };

        #region Fields

        /// <summary>
        /// The name of the column.
        /// </summary>
        private string _name;
        /// <summary>
        /// The width of the column.
        /// </summary>
        private int _width;
        /// <summary>
        /// The priority of resizing for this column if the width of the listview is less than the sum of the headers widths (Between 0 > 4).
        /// </summary>
        private int _resizePriority;
        /// <summary>
        /// The visibility of the header.
        /// </summary>
        private bool _visible;
        /// <summary>
        /// If false this header will not be printed, even though it is visible
        /// </summary>
        private bool _enable;
        /// <summary>
        /// Defaults to 0 when no constructor sets it.
        /// </summary>
        private int _maxWidth;
        private bool _useLevelOffset;
        private bool _isSelected;
        private StringAlignment _horisontalAlignment;
        private StringAlignment _verticalAlignment;
        private ContentType _sortType;

        private SortOrder _sortOrderColumn;

        #endregion

        /// <summary>
        /// Default Constructor.
        /// </summary>
        internal HeaderInfo() : this(0) { }

        /// <summary>
        /// Constructor for just the width of the column.
        /// </summary>
        /// <param name="width">The width of the column.</param>
        internal HeaderInfo(int width) : this(width, 0) { }

        /// <summary>
        /// Constructor for the width and resize priority of the column.
        /// </summary>
        /// <param name="width">The width of the column.</param>
        /// <param name="resizePriority">The priority of resizing for thsi column (0 is not recommended).</param>
        internal HeaderInfo(int width, int resizePriority) : this(width, resizePriority, true) { }

        /// <summary>
        /// Constructor for the width, resize priority, and visibility of the column.
        /// </summary>
        /// <param name="width">The width of the column.</param>
        /// <param name="resizePriority">The priority of resizing for thsi column (0 is not recommended).</param>
        /// <param name="visible">The visibility of this column.</param>
        internal HeaderInfo(int width, int resizePriority, bool visible)
		{
			_width = width;
			_resizePriority = resizePriority;
			_visible = visible;
            // A new header is printable; Enable only matters while Visible is true.
            _enable = true;
            _useLevelOffset = false;
            _horisontalAlignment = StringAlignment.Near;
            _verticalAlignment = StringAlignment.Center;
            // New columns default to ascending alphabetical sorting.
            _sortOrderColumn = System.Windows.Forms.SortOrder.Ascending;
            _sortType = ContentType.alphabetical;
            _isSelected = false;
        }

        /// <summary>
        /// Assigns or retrieves the name of the column.
        /// </summary>
        internal string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Assigns or retreives the width of the column.
        /// </summary>
        internal int Width
        {
            get { return _width; }
            set { _width = value; }
        }
        /// <summary>
        /// Assigns or retreives the resize priority.
        /// </summary>
        internal int ResizePriority
        {
            get { return _resizePriority; }
            set { _resizePriority = value; }
        }
        /// <summary>
        /// Assigns or retreives the visiblity of the column.
        /// </summary>
        internal bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }
        /// <summary>
        /// Assigns or retreives the status of the column
        /// </summary>
        internal bool Enable
        {
            get { return _enable; }
            set { _enable = value; }
        }

        /// <summary>
        /// IsClicked reads and writes the _isSelected field.
        /// </summary>
        internal bool IsClicked
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        internal int MaxWidth
        {
            get { return _maxWidth; }
            set { _maxWidth = value; }
        }

        internal bool UseLevelOffset
        {
            get { return _useLevelOffset; }
            set { _useLevelOffset = value; }
        }

        internal StringAlignment HorizontalAlignment
        {
            get { return _horisontalAlignment; }
            set { _horisontalAlignment = value; }
        }
        internal StringAlignment VerticalAlignment
        {
            get { return _verticalAlignment; }
            set { _verticalAlignment = value; }
        }
        internal ContentType SortType
        {
            get { return _sortType; }
            set { _sortType = value; }
        }
        internal SortOrder SortOrderColumn
        {
            get { return _sortOrderColumn; }
            set { _sortOrderColumn = value; }
        }
    }
}
