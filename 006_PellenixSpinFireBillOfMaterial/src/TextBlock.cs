using System;
using System.Text;
using System.Drawing;
using System.Xml;

namespace Pellenix.SpinFire.BillOfMaterial
{
    /// <summary>
    /// TextBlock provides interface to define a TextBlock in the report page.
    /// It defines properties of TextBlock, e.g. text, font style and text alignment.
    /// </summary>
    internal class TextBlock : ReportBlock
    {
        /// <summary>
        /// Text in string form
        /// </summary>
        protected string _text;

        /// <summary>
        /// Font object
        /// </summary>
        protected Font _font;

        /// <summary>
        /// Text alignment
        /// </summary>
        protected StringFormat _blockFormat;

        /// <summary>
        /// Name of document
        /// </summary>
        protected string _documentName;

        /// <summary>
        /// Version of document
        /// </summary>
        protected string _documentVersion;

        /// <summary>
        /// The number of total printing pages
        /// </summary>
        protected int _pageCount;

        /// <summary>
        /// Text Block initial constructor
        /// </summary>
        /// <param name="name"></param>
        public TextBlock(string name)
            : base(name)
        {
            // Defaults used until FromXml restores saved values; the font is 10 points of Calibri.
            _font = new System.Drawing.Font("Calibri", 10, FontStyle.Regular, GraphicsUnit.Point);
            _blockFormat = new System.Drawing.StringFormat();
            // Text that does not fit the block is cut and ends with an ellipsis instead of
            // overflowing.
            _blockFormat.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            _blockFormat.Alignment = System.Drawing.StringAlignment.Center;
            _blockFormat.LineAlignment = System.Drawing.StringAlignment.Center;
        }

        #region Interface Properties
        /// <summary>
        /// Text
        /// </summary>
        internal string Text
        {
            set { _text = value; }
        }

        /// <summary>
        /// Text alignment
        /// </summary>
        internal StringFormat Format
        {
            get { return _blockFormat; }
            set { _blockFormat = value; }
        }

        /// <summary>
        /// Name of document
        /// </summary>
        internal string DocumentName
        {
            set { _documentName = value; }
        }

        /// <summary>
        /// Version of document
        /// </summary>
        internal string DocumentVersion
        {
            set { _documentVersion = value; }
        }

        /// <summary>
        /// The number of total printing pages
        /// </summary>
        internal int PageCount
        {
            set {  _pageCount = value; }
        }

        #endregion

        #region Interface Methods

        /// <summary>
        /// Print text using assigned font and text alignment within in specfied area.
        /// The wildcards will be replaced by the dynamic values during the printing.
        /// %date: the printing date of report
        /// %documentName: the name of 3d model file
        /// %documentVersion: the version number
        /// %currentPage: the index of printing page
        /// %pageCount: the total number of printing pages
        /// </summary>
        /// <param name="g">Graphics pointer</param>
        /// <param name="currentPage">Index of current printing page</param>
        /// <param name="pageArea">printable area of current page</param>
        internal override void Print(Graphics g, int currentPage, Rectangle pageArea)
        {
            // The block area is derived from the page area, and padding is then taken off each
            // side below.
            Rectangle blockArea = CalculateBlockArea(pageArea);
            // A null or empty text draws nothing, so the block stays blank on the page.
            if (!string.IsNullOrEmpty(_text))
            {
                StringBuilder strToPrint = new StringBuilder(_text);
                // The date is always formatted with en-US short date, so the printed date does not
                // follow the machine's culture.
                System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
                strToPrint = strToPrint.Replace("%date", DateTime.Now.ToString("d", ci));
                // Replace order matters only if a value itself contains a placeholder; the
                // document name is substituted before the later placeholders are searched.
                strToPrint = strToPrint.Replace("%documentName", _documentName);
                strToPrint = strToPrint.Replace("%documentVersion", _documentVersion);
                strToPrint = strToPrint.Replace("%currentPage", currentPage.ToString());
                strToPrint = strToPrint.Replace("%pageCount", _pageCount.ToString());
                // Width and height shrink by both paddings, e.g. a 200 wide block with 5 left and
                // 10 right padding draws in 185.
                RectangleF drawingArea = new RectangleF(
                    blockArea.Left + _padding.Left,
                    blockArea.Top + _padding.Top,
                    blockArea.Width - _padding.Left - _padding.Right,
                    blockArea.Height - _padding.Top - _padding.Bottom);
                g.DrawString(strToPrint.ToString(), _font, Brushes.Black, drawingArea, _blockFormat);
            }
        }

        /// <summary>
        /// Serialize this block content to an xml document.
        /// </summary>
        /// <param name="doc">The xml document to save this block content</param>
        /// <returns>Returned xml element with the block content</returns>
        internal override XmlElement ToXml(XmlDocument doc)
        {
            // The base element holds the shared block fields; the text, font and format children
            // are appended to it.
            XmlElement blockNode = base.ToXml(doc);

            XmlElement textNode = doc.CreateElement(TEXT);
            textNode.SetAttribute(VALUE, _text);
            blockNode.AppendChild(textNode);

            XmlElement fontNode = doc.CreateElement(FONT);
            fontNode.SetAttribute(NAME, _font.Name);
            // Size is written with the current culture's number format, so it is read back by
            // UpdateFloatValue.
            fontNode.SetAttribute(SIZE, _font.Size.ToString());
            fontNode.SetAttribute(STYLE, (_font.Style).ToString());
            blockNode.AppendChild(fontNode);

            XmlElement textAlignmentNode = doc.CreateElement(BLOCK_FORMAT);
            textAlignmentNode.SetAttribute(TRIMMING, _blockFormat.Trimming.ToString());
            textAlignmentNode.SetAttribute(ALIGNMENT, _blockFormat.Alignment.ToString());
            textAlignmentNode.SetAttribute(LINE_ALIGNMENT, _blockFormat.LineAlignment.ToString());
            blockNode.AppendChild(textAlignmentNode);

            return blockNode;
        }

        /// <summary>
        /// Restore this block content from an xml document.
        /// </summary>
        /// <param name="blockNode">The block xml node</param>
        internal override void FromXml(XmlNode blockNode)
        {
            base.FromXml(blockNode);
            // Child elements are matched by name; unknown children are skipped and missing ones
            // keep their current values.
            System.Collections.IEnumerator ienum = blockNode.GetEnumerator();
            while (ienum.MoveNext())
            {
                XmlNode tempNode = (XmlNode)ienum.Current;
                switch (tempNode.Name)
                {
                    case TEXT:
                        _text = UpdateStringValue(_text, tempNode, VALUE);
                        break;
                    case FONT:
                        // Each font attribute falls back to the current font's value when absent.
                        string fontName = UpdateStringValue(_font.Name, tempNode, NAME);
                        float fontSize = UpdateFloatValue(_font.Size, tempNode, SIZE);
                        FontStyle fontStyle = (FontStyle)UpdateEnumValue(_font.Style, tempNode, STYLE);
                        // Font is immutable, so a new one is built from the merged name, size and
                        // style.
                        _font.Dispose();
                        _font = new System.Drawing.Font(fontName, fontSize, fontStyle, GraphicsUnit.Point);
                        break;
                    case BLOCK_FORMAT:
                        // The existing StringFormat is updated in place rather than replaced.
                        _blockFormat.Trimming = (StringTrimming)UpdateEnumValue(_blockFormat.Trimming,
                            tempNode, TRIMMING);
                        _blockFormat.Alignment = (StringAlignment)UpdateEnumValue(_blockFormat.Alignment,
                            tempNode, ALIGNMENT);
                        _blockFormat.LineAlignment = (StringAlignment)UpdateEnumValue(_blockFormat.LineAlignment,
                            tempNode, LINE_ALIGNMENT);
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Copy fields between the cloned block and its origin
        /// </summary>
        /// <param name="newBlock">The cloned block</param>
        /// <returns>Destination block</returns>
        protected override ReportBlock CloneFields(ReportBlock newBlock)
        {
            // The cast requires newBlock to be a TextBlock, as Clone supplies.
            TextBlock newTextBlock = (TextBlock)newBlock;
            base.CloneFields(newTextBlock);
            newTextBlock._text = _text;
            // Font and format are cloned so the copy can be disposed on its own without affecting
            // this block.
            newTextBlock._font.Dispose();
            newTextBlock._font = (Font)_font.Clone();
            newTextBlock._blockFormat.Dispose();
            newTextBlock._blockFormat = (StringFormat)_blockFormat.Clone();
            return newTextBlock;
        }

        public override void Dispose()
        {
            // The font and format are disposed before the base block.
            _font.Dispose();
            _blockFormat.Dispose();
            base.Dispose();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Clone this TextBlock
        /// </summary>
        /// <returns>Cloned TextBlock</returns>
        public override object Clone()
        {
            // The block is created under the same name, then all fields are copied via
            // CloneFields.
            TextBlock textBlock = new TextBlock(_name);
            return CloneFields(textBlock);
        }
    }
}
