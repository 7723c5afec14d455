/*
 * Lays out and draws a ListView's columns and rows as a bordered table inside a report page,
 * splitting rows across pages. Each Print or CalculatePagesForTable call first measures every cell
 * with the current Graphics and stores each column's widest need in the column's HeaderInfo. It
 * then stretches or shrinks the column widths to match the block area before placing the header
 * and as many rows as fit. The row cursor _currentItem and the running _tableHeight are shared
 * between these steps: CalculatePagesForTable rewinds the cursor when it finishes, and Reset
 * rewinds it for a fresh print. Font, padding, grid and offset settings go out through ToXml and
 * come back through FromXml.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Pellenix.SpinFirePro.Interop;

using System.Xml;

namespace Pellenix.SpinFire.BillOfMaterial
{
    class TableBlock : ReportBlock
    {
        /// <summary>
        /// Space inside each cell between its border and its text. It is added on both sides of
        /// every measured width and height.
        /// </summary>
        Padding _cellPadding;
        Font _headerFont;
        /// <summary>
        /// Computed once at construction from the header font height plus vertical cell padding. A
        /// template can replace it with its own value through FromXml.
        /// </summary>
        int _headerHeight;
        Font _cellFont;
        bool _drawHorizontalGrid;

        int _tableHeight; // sum of heights calculated for each row and the table header - doesn't include block margins
        /// <summary>
        /// Data source for the table. Columns supply header text and keep a HeaderInfo in Tag. Each
        /// item's Tag must be an ItemInfo, which supplies the cell text by column name.
        /// </summary>
        ListView _storage;
        /// <summary>
        /// Graphics of the current Print or page count. Every measuring helper uses it, so it must
        /// be set before any of them runs.
        /// </summary>
        Graphics _graphics;
        /// <summary>
        /// The row cursor survives between Print calls; this is what lets the next page carry on
        /// from the first row that did not fit. Each table has its own, so a new report starts at
        /// the first row.
        /// </summary>
        int _currentItem = 0;
        /// <summary>
        /// Result of the last Print: true when rows remain for a following page.
        /// </summary>
        bool _hasMorePages;

        /// <summary>
        /// Indent per ItemInfo.Level. It applies only to columns whose HeaderInfo enables it, and
        /// only while _useLevelOffset is set. For example, level 2 with an offset of 12 indents the
        /// text by 24.
        /// </summary>
        int _levelOffset;
        bool _useLevelOffset;

        protected Rectangle _blockArea; // block free area that has not been taken by margins

        /// <summary>
        /// Lets derived classes build a block without storage; the fonts, padding and storage set
        /// by the other constructor stay unset.
        /// </summary>
        protected TableBlock(string name) : base(name) { }

        /// <summary>
        /// Sets a 9 pt Calibri header font (bold) and cell font, 3-unit cell padding on every side
        /// and 10-unit left and right block padding. The header height follows from these: 3 +
        /// header font line height + 3.
        /// </summary>
        public TableBlock(string name, ListView storage) 
            : base(name)
        {
            _storage = storage;
            _graphics = null;
            _drawHorizontalGrid = true;

            _padding = new Padding(10, 0, 10, 0);
            _cellPadding = new Padding(3, 3, 3, 3);
            string fontName = "Calibri";
            int fontSize = 9;
            _headerFont = new Font(fontName, fontSize, FontStyle.Bold, GraphicsUnit.Point);
            _headerHeight = _cellPadding.Top + _cellPadding.Bottom + _headerFont.Height;
            _cellFont = new Font(fontName, fontSize, GraphicsUnit.Point);

            _levelOffset = 0;
        }

        internal bool DrawHorizontalGrid
        {
            set { _drawHorizontalGrid = value; }
        }

        internal bool HasMorePages
        {
            get { return _hasMorePages; }
        }

        internal int LevelOffset
        {
            get { return _levelOffset; }
            set { _levelOffset = value; }
        }

        internal bool UseLevelOffset
        {
            set { _useLevelOffset = value; }
        }


        /// <summary>
        /// Rewinds to the first row so the next Print starts the table over.
        /// </summary>
        internal override void Reset()
        {
            _currentItem = 0;
            _tableHeight = 0;
        }

        // Prints block to view
        internal override void Print(Graphics g, Int32 currentPage, Rectangle pageArea)
        {
            // Each page re-measures and re-fits the columns, so widths never depend on earlier
            // pages. The height count restarts because the table begins at the block's top on
            // every page.
            _tableHeight = 0;
            _graphics = g;
            _blockArea = CalculateBlockArea(pageArea);

            UpdateColumnsWidth();

            int tableMaxWidth = CalculateMaxTableWidth(_storage.Columns);

            // For example, columns needing 620 in a 600-wide block shrink by 20; columns needing
            // 560 grow by 40.
            if (tableMaxWidth > _blockArea.Width)
            {
                MakeTableNarrow(tableMaxWidth - _blockArea.Width);
            }
            else
            {
                MakeTableWider(_blockArea.Width - tableMaxWidth);
            }

            // The header goes on every page. The body then continues from _currentItem, where the
            // previous page stopped.
            PrintTableHeader(true);
            _hasMorePages = PrintTableBody(true);

            // draw border for entire table
            _graphics.DrawRectangle(_pen, _blockArea.Left, _blockArea.Top, _blockArea.Width, _tableHeight);
        }

        /// <summary>
        /// Counts pages by running the same layout with drawing turned off, one loop pass per page,
        /// using the Graphics and page area that printing will use. An empty ListView still counts
        /// as one page holding only the header.
        /// </summary>
        internal int CalculatePagesForTable(Graphics g, Rectangle pageArea)
        {
            _tableHeight = 0;
            _graphics = g;
            _blockArea = CalculateBlockArea(pageArea);

            UpdateColumnsWidth();

            int tableMaxWidth = CalculateMaxTableWidth(_storage.Columns);

            if (tableMaxWidth > _blockArea.Width)
                MakeTableNarrow(tableMaxWidth - _blockArea.Width);
            else
                MakeTableWider(_blockArea.Width - tableMaxWidth);
            
            int pageCount = 0;
            bool hasMorePages = true;
            // Each pass starts a fresh page with a header and prints at least one row.
            while (hasMorePages)
            {
                // The height count restarts for each page, but _currentItem does not, so rows
                // carry over to the next pass.
                _tableHeight = 0;
                PrintTableHeader(false);
                hasMorePages = PrintTableBody(false);
                pageCount++;
            }

            // Rewinds the cursor so a following Print starts from the first row.
            _currentItem = 0;
            return pageCount;
        }

        /// <summary>
        /// Sets each column's MaxWidth to the widest of its header text and every item's text for
        /// that column, plus horizontal padding and any level indent. Measured widths are rounded
        /// up: text measuring 40.2 becomes 41, and with 3 + 3 padding the column needs 47. A
        /// HeaderInfo is created for any column that lacks one.
        /// </summary>
        void UpdateColumnsWidth()
        {
            foreach (ColumnHeader column in _storage.Columns)
            {
                HeaderInfo hInfo = column.Tag as HeaderInfo;
                if (hInfo == null)
                {
                    hInfo = new HeaderInfo();
                    column.Tag = hInfo;
                }
                SizeF headerCellSize = _graphics.MeasureString(column.Text, _headerFont);
                hInfo.MaxWidth = _cellPadding.Left + (int)(headerCellSize.Width + 0.99) + _cellPadding.Right;
            }

            foreach (ListViewItem item in _storage.Items)
            {
                ItemInfo iInfo = item.Tag as ItemInfo;
                // The item's subitem count decides how many columns, counted from the left, are
                // measured for it. The text itself comes from the ItemInfo by column name.
                for (int j = 0; j < item.SubItems.Count; j++)
                {
                    HeaderInfo hInfo = _storage.Columns[j].Tag as HeaderInfo;

                    Int32 offset = 0;
                    if (_useLevelOffset == true && hInfo.UseLevelOffset == true)
                    {
                        offset = _levelOffset * iInfo.Level;
                    }
                    string text = iInfo.GetAttributeValue(hInfo.Name);
                    SizeF cellSize = _graphics.MeasureString(text, _cellFont);
                    int cellWidth = _cellPadding.Left + (int)(cellSize.Width + 0.99) + _cellPadding.Right + offset;
                    hInfo.MaxWidth = Math.Max(hInfo.MaxWidth, cellWidth);
                }
            }
        }

        /// <summary>
        /// Narrowest width a priority shrink may leave: one "w" in the header font plus horizontal
        /// padding. The measured width is truncated here, not rounded up.
        /// </summary>
        int CalculateMinCellWidth()
        {
            SizeF cellSize = _graphics.MeasureString("w", _headerFont);
            return _cellPadding.Left + (int) (cellSize.Width) + _cellPadding.Right;
        }

        /// <summary>
        /// Height of the text when wrapped to the given width, plus vertical padding, with the
        /// fractional height rounded up. A measured height of 25.1 gives 26 + 3 + 3 = 32.
        /// </summary>
        int CalculateMultilineCellHeight(string cellText, int cellWidth, bool isHeader)
        {
            SizeF cellSize;
            if (isHeader == true)
            {
                cellSize = _graphics.MeasureString(cellText, _headerFont, cellWidth);
            }
            else
            {
                cellSize = _graphics.MeasureString(cellText, _cellFont, cellWidth);
            }
            return _cellPadding.Top + (int)(cellSize.Height + 0.99) + _cellPadding.Bottom;
        }

        /// <summary>
        /// Sums MaxWidth over all columns. Every column's Tag must already hold a HeaderInfo, as
        /// UpdateColumnsWidth ensures, or the member access fails.
        /// </summary>
        internal static int CalculateMaxTableWidth(ListView.ColumnHeaderCollection columsCollection)
        {
            int MaxTableWidth = 0;
            foreach (ColumnHeader column in columsCollection)
            {
                MaxTableWidth += ((HeaderInfo)column.Tag).MaxWidth;
            }
            return MaxTableWidth;
        }

        /// <summary>
        /// If any columns have ResizePriority 1, the first of them takes the whole surplus.
        /// Otherwise the surplus is shared out evenly, and integer division drops the remainder:
        /// 103 spare over 4 columns adds 25 to each and leaves 3 unused.
        /// </summary>
        bool MakeTableWider(int tableIncrementValue)
        {
            if (tableIncrementValue == 0)
            {
                return false;
            }

            bool isAllColumnsFixed = false;
            foreach (ColumnHeader column in _storage.Columns)
            {
                HeaderInfo hInfo = column.Tag as HeaderInfo;
                // Every column restarts from its measured need before the surplus is added, so
                // repeated calls do not accumulate.
                hInfo.Width = hInfo.MaxWidth;
                if (hInfo.ResizePriority == 1 && isAllColumnsFixed == false)
                {
                    hInfo.Width = hInfo.Width + tableIncrementValue;
                    isAllColumnsFixed = true;
                }
            }
            if (isAllColumnsFixed == false)
            {
                int columnIncrementValue = tableIncrementValue / _storage.Columns.Count;
                foreach (ColumnHeader column in _storage.Columns)
                {
                    HeaderInfo hInfo = column.Tag as HeaderInfo;
                    hInfo.Width = hInfo.Width + columnIncrementValue;
                }
            }
            return true;
        }

        /// <summary>
        /// Shrinks the table by the given excess, starting every column from its measured MaxWidth.
        /// For example, an excess of 90 spread evenly over 4 columns takes 22 from each, and the
        /// total still exceeds the block width by 2.
        /// </summary>
        bool MakeTableNarrow(int tableDecrementValue)
        {
            if (tableDecrementValue == 0)
            {
                return false;
            }

            bool isAllColumnsFixed = false;
            foreach (ColumnHeader column in _storage.Columns)
            {
                HeaderInfo hInfo = column.Tag as HeaderInfo;
                hInfo.Width = hInfo.MaxWidth;
                // The first priority column that stays at least the minimum cell width takes the
                // whole reduction; otherwise the reduction is shared out evenly across all
                // columns, which can push a column below that minimum.
                if (hInfo.ResizePriority == 1 && isAllColumnsFixed == false && ((hInfo.Width - tableDecrementValue) >= CalculateMinCellWidth()))
                {
                    hInfo.Width = hInfo.Width - tableDecrementValue;
                    isAllColumnsFixed = true;
                }
            }
            if (isAllColumnsFixed == false)
            {
                int columnDecrementValue = tableDecrementValue / _storage.Columns.Count;
                foreach (ColumnHeader column in _storage.Columns)
                {
                    HeaderInfo hInfo = column.Tag as HeaderInfo;
                    hInfo.Width = hInfo.Width - columnDecrementValue;
                }
            }
            return false;
        }

        /// <summary>
        /// Draws the header row at the block's top: left, top and bottom lines, plus a right line
        /// after each column. Columns are placed left to right by their accumulated Width, and each
        /// title is clipped with an ellipsis and aligned as its HeaderInfo sets. The header height
        /// is added to _tableHeight whether or not anything is drawn, so page counting sees the
        /// same space used.
        /// </summary>
        void PrintTableHeader(bool isNeededPrinting)
        {

            if (isNeededPrinting == true)
            {
                _graphics.DrawLine(_pen, _blockArea.Left, _blockArea.Top, _blockArea.Left, _blockArea.Top + _headerHeight);
                float leftPos = 0;
                foreach (ColumnHeader column in _storage.Columns)
                {
                    HeaderInfo hInfo = column.Tag as HeaderInfo;
                    int width = hInfo.Width;
                    // The text rectangle is the cell minus the padding on every side.
                    RectangleF headerCellRect = new RectangleF(_blockArea.Left + leftPos + _cellPadding.Left, _blockArea.Top + _cellPadding.Top,
                                                width - _cellPadding.Left - _cellPadding.Right, _headerHeight - _cellPadding.Top - _cellPadding.Bottom);
                    StringFormat drawFormat = new StringFormat();
                    drawFormat.Trimming = StringTrimming.EllipsisCharacter;
                    drawFormat.Alignment = hInfo.HorizontalAlignment;
                    drawFormat.LineAlignment = hInfo.VerticalAlignment;
                    _graphics.DrawString(column.Text, _headerFont, Brushes.Black, headerCellRect, drawFormat);
                    drawFormat.Dispose();
                    leftPos += width;
                    _graphics.DrawLine(_pen, _blockArea.Left + leftPos, _blockArea.Top, _blockArea.Left + leftPos, _blockArea.Top + _headerHeight);
                }
                _graphics.DrawLine(_pen, _blockArea.Left, _blockArea.Top, _blockArea.Left + leftPos, _blockArea.Top);
                _graphics.DrawLine(_pen, _blockArea.Left, _blockArea.Top + _headerHeight, _blockArea.Left + leftPos, _blockArea.Top + _headerHeight);
            }
            _tableHeight += _headerHeight;
        }

        // Returns true if there is more data to be printed, false if all data were printed 
        bool PrintTableBody(bool isNeededPrinting)
        {
            while (_currentItem < _storage.Items.Count)
            {
                bool isRowPrinted = PrintTableRow(_currentItem, isNeededPrinting);
                if (isRowPrinted == true)
                {
                    _currentItem++;
                }
                else
                {
                    return true;
                }
            }
            // Reached only after every row has been placed, so this yields false.
            return _currentItem < _storage.Items.Count;
        }

        // Returns true if there is space for row, false if isn't ( block is full) 
        bool PrintTableRow(int row, bool isNeededPrinting)
        {
            ListViewItem rowToPrint = _storage.Items[row];
            ItemInfo iInfo = rowToPrint.Tag as ItemInfo;

            // Calculate height for current row ( maximum from heights for each cell in the row)
            int rowHeight = 0;
            // Each cell is wrapped to its column width minus padding and level indent. The tallest
            // wrapped cell sets the row height: cells of 22 and 36 give a row of 36.
            for(int i = 0; i < _storage.Columns.Count; i++)
            {
                HeaderInfo hInfo = _storage.Columns[i].Tag as HeaderInfo;

                Int32 offset = 0;
                if (_useLevelOffset == true && hInfo.UseLevelOffset == true)
                {
                    offset = _levelOffset * iInfo.Level;
                }

                string text = iInfo.GetAttributeValue(hInfo.Name);

                int cellWidth = hInfo.Width - offset - _cellPadding.Left - _cellPadding.Right;
                int cellHeight = CalculateMultilineCellHeight(text, cellWidth, false);
                // consider that each column can have it's own margins
                // select maximum value as variable height can't be infinite
                rowHeight = Math.Max(rowHeight, cellHeight);
            }

            // Stored on the ItemInfo so the drawing below uses the same height as the fit check.
            iInfo.RowHeight = rowHeight;
            // A row taller than the whole free height is cut to it when it comes first on its page,
            // so that it still prints and the next page goes on with the next row.
            if (_tableHeight == _headerHeight)
                iInfo.RowHeight = Math.Min(rowHeight, _blockArea.Height - _tableHeight);

            // If there is still enough space - print current row
            if (_blockArea.Height - _tableHeight >= iInfo.RowHeight)
            {
                // In counting mode nothing is drawn, but the row's height is still taken from the
                // free space.
                if (isNeededPrinting == true)
                {
                    // Draws the row's left edge; each column below adds its own right edge.
                    _graphics.DrawLine(_pen, _blockArea.Left, _blockArea.Top + _tableHeight, _blockArea.Left, _blockArea.Top + _tableHeight + iInfo.RowHeight);

                    float leftPos = 0;
                    for (int i = 0; i < _storage.Columns.Count; i++)
                    {
                        HeaderInfo hInfo = _storage.Columns[i].Tag as HeaderInfo;

                        Int32 offset = 0;
                        if (_useLevelOffset == true && hInfo.UseLevelOffset == true)
                        {
                            offset = _levelOffset * iInfo.Level;
                        }

                        // An indented column shifts its text right and narrows it by the same
                        // offset, matching the width used when the row was measured.
                        RectangleF cellRect = new RectangleF(
                            _blockArea.Left + leftPos + _cellPadding.Left + offset, _blockArea.Top + _tableHeight + _cellPadding.Top,
                            hInfo.Width - _cellPadding.Left - _cellPadding.Right - offset,
                            iInfo.RowHeight - _cellPadding.Top - _cellPadding.Bottom);
                        StringFormat drawFormat = new StringFormat();
                        drawFormat.Trimming = StringTrimming.EllipsisCharacter;
                        drawFormat.Alignment = hInfo.HorizontalAlignment;
                        drawFormat.LineAlignment = hInfo.VerticalAlignment;
                        string text = iInfo.GetAttributeValue(hInfo.Name);
                        _graphics.DrawString(text, _cellFont, Brushes.Black, cellRect, drawFormat);
                        drawFormat.Dispose();

                        leftPos += hInfo.Width;
                        _graphics.DrawLine(_pen, _blockArea.Left + leftPos, _blockArea.Top + _tableHeight, _blockArea.Left + leftPos, _blockArea.Top + _tableHeight + iInfo.RowHeight);
                    }

                    // draw bottom line for each row
                    if (_drawHorizontalGrid)
                    {
                        // With the grid off, rows have no separators; the border Print draws
                        // around the whole table closes the last row.
                        _graphics.DrawLine(_pen, _blockArea.Left, _blockArea.Top + _tableHeight + iInfo.RowHeight, _blockArea.Left + leftPos, _blockArea.Top + _tableHeight + iInfo.RowHeight);
                    }
                }
                _tableHeight += iInfo.RowHeight;
                return true;
            }

            return false;
        }

        // Writes block to the XML template object
        internal override XmlElement ToXml(XmlDocument doc)
        {
            // create block general description
            XmlElement blockNode = base.ToXml(doc);

            XmlElement cellFontNode = doc.CreateElement(CELL_FONT);
            cellFontNode.SetAttribute(NAME, _cellFont.Name);
            cellFontNode.SetAttribute(SIZE, _cellFont.Size.ToString());
            cellFontNode.SetAttribute(STYLE, _cellFont.Style.ToString());
            blockNode.AppendChild(cellFontNode);

            XmlElement paddingNode = doc.CreateElement(CELL_PADDING);
            paddingNode.SetAttribute(TOP, _cellPadding.Top.ToString());
            paddingNode.SetAttribute(LEFT, _cellPadding.Left.ToString());
            paddingNode.SetAttribute(BOTTOM, _cellPadding.Bottom.ToString());
            paddingNode.SetAttribute(RIGHT, _cellPadding.Right.ToString());
            blockNode.AppendChild(paddingNode);

            XmlElement headerFontNode = doc.CreateElement(HEADER_FONT);
            headerFontNode.SetAttribute(NAME, _headerFont.Name);
            headerFontNode.SetAttribute(SIZE, _headerFont.Size.ToString());
            headerFontNode.SetAttribute(STYLE, _headerFont.Style.ToString());
            blockNode.AppendChild(headerFontNode);

            XmlElement headerHeightNode = doc.CreateElement(HEADER_HEIGHT);
            headerHeightNode.SetAttribute(VALUE, _headerHeight.ToString());
            blockNode.AppendChild(headerHeightNode);

            XmlElement horizontalGridNode = doc.CreateElement(HORIZONTAL_GRID);
            horizontalGridNode.SetAttribute(ENABLE, _drawHorizontalGrid.ToString());
            blockNode.AppendChild(horizontalGridNode);

            XmlElement offsetNode = doc.CreateElement(OFFSET);
            offsetNode.SetAttribute(VALUE, _levelOffset.ToString());
            blockNode.AppendChild(offsetNode);

            return blockNode;
        }

        // Loads block data from template object 
        internal override void FromXml(XmlNode blockNode)
        {
            base.FromXml(blockNode);
            IEnumerator ienum = blockNode.GetEnumerator();
            while (ienum.MoveNext())
            {
                XmlNode subNode = (XmlNode)ienum.Current;
                switch (subNode.Name)
                {
                    case CELL_FONT:
                        {
                            string fontName = UpdateStringValue(_cellFont.Name, subNode, NAME);
                            float fontSize = UpdateFloatValue(_cellFont.Size, subNode, SIZE);
                            FontStyle fontStyle = (FontStyle)UpdateEnumValue(_cellFont.Style, subNode, STYLE);
                            // A Font cannot be changed in place, so the old one is released and a
                            // new one is built in points. The header height stays as it was unless
                            // a HEADER_HEIGHT element also appears.
                            _cellFont.Dispose();
                            _cellFont = new Font(fontName, fontSize, fontStyle, GraphicsUnit.Point);
                        }                        
                        break;
                    case CELL_PADDING:
                        {
                            _cellPadding.Top = UpdateIntValue(_cellPadding.Top, subNode, TOP);
                            _cellPadding.Left = UpdateIntValue(_cellPadding.Left, subNode, LEFT);
                            _cellPadding.Bottom = UpdateIntValue(_cellPadding.Bottom, subNode, BOTTOM);
                            _cellPadding.Right = UpdateIntValue(_cellPadding.Right, subNode, RIGHT);
                        }
                        break;
                    case HEADER_FONT:
                        {
                            string fontName = UpdateStringValue(_headerFont.Name, subNode, NAME);
                            float fontSize = UpdateFloatValue(_headerFont.Size, subNode, SIZE);
                            FontStyle fontStyle = (FontStyle) UpdateEnumValue(_headerFont.Style, subNode, STYLE);
                            _headerFont.Dispose();
                            _headerFont = new Font(fontName, fontSize, fontStyle, GraphicsUnit.Point);
                        }
                        break;
                    case HEADER_HEIGHT:
                        _headerHeight = UpdateIntValue(_headerHeight, subNode, VALUE);
                        break;
                    case HORIZONTAL_GRID:
                        _drawHorizontalGrid = UpdateBoolValue(_drawHorizontalGrid, subNode, ENABLE);
                        break;
                    case OFFSET:
                        _levelOffset = UpdateIntValue(_levelOffset, subNode, VALUE);
                        break;
                }
            }
        }

        // Creates copy of this object excluding _storage - storage will be passed as parameter into copy
        protected override ReportBlock CloneFields(ReportBlock newBlock)
        {
            // The target's constructor already created its own fonts, so those are disposed and
            // replaced with clones. Disposing either block then leaves the other's fonts intact.
            TableBlock tb = (TableBlock)newBlock;
            base.CloneFields(tb);

            tb._cellFont.Dispose();
            tb._cellFont = (Font)_cellFont.Clone();
            tb._cellPadding = new Padding(_cellPadding.Left, _cellPadding.Top, _cellPadding.Right, _cellPadding.Bottom);
            tb._drawHorizontalGrid = _drawHorizontalGrid;
            tb._headerFont.Dispose();
            tb._headerFont = (Font)_headerFont.Clone();
            tb._headerHeight = _headerHeight;
            tb._levelOffset = _levelOffset;
            // Don't copy _storage - pass it as parameter into new object
            
            return tb;
        }

        public override void Dispose()
        {
            // Releases both fonts before the base cleanup. SuppressFinalize then stops any
            // finalizer from running on this object after explicit disposal.
            _headerFont.Dispose();
            _cellFont.Dispose();
            base.Dispose();
            GC.SuppressFinalize(this);
        }

        public override object Clone()
        {
            // The copy shares the same ListView but gets its own fonts and settings through
            // CloneFields. The row cursor and the level-offset switch start at their defaults.
            TableBlock tableBlock = new TableBlock(_name, _storage);

            return CloneFields(tableBlock);
        }

    }
}
