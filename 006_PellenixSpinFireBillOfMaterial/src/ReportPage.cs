/*
 * Drives printing of a report that can span several pages. On the first Print after NewReport it
 * loads block definitions from an XML templates file, writing a default file first if none exists;
 * each Print then draws every enabled block for one page. The file holds a full blockCollection
 * describing each block and a templateCollection whose named templates can adjust blocks by name.
 * The template chosen in NewReport is applied after the blocks are built. The page count comes
 * from the first enabled TableBlock and is handed to the text blocks together with the document
 * name and version, and Print returns whether the table reports more pages.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Color=System.Drawing.Color;
using Font=System.Drawing.Font;
using Graphics=System.Drawing.Graphics;
using LeftRightAlignment=System.Windows.Forms.LeftRightAlignment;
using Rectangle=System.Drawing.Rectangle;
using StringAlignment=System.Drawing.StringAlignment;
using ToolBar=System.Windows.Forms.ToolBar;

#endregion

namespace Pellenix.SpinFire.BillOfMaterial
{
    /// <summary>
    /// Owns the blocks in its dictionary; it disposes them in Dispose and when a reload replaces
    /// them.
    /// </summary>
    internal class ReportPage : IDisposable
    {
        #region constructor

        /// <summary>
        /// No template is loaded here; loading waits for the first Print. The ListView is kept only
        /// to hand to TableBlock instances. Margins start at zero and are not changed anywhere in
        /// this class.
        /// </summary>
        public ReportPage(ref ListView storage, string templatesFilename)
        {
            _templatesFilename = templatesFilename;
            _templateName = "default";
            _currentPage = 0;
            _defaultPageBlockCollection = new Dictionary<string, ReportBlock>();
            _storage = storage;
            _freeArea = new Rectangle();
            _graphics = null;
            _pageMargin = new Padding(0, 0, 0, 0);
        }

        #endregion

        #region public properties

        /// <summary>
        /// Copied to the text blocks only during initialization, so it has to be set before the
        /// first Print after NewReport.
        /// </summary>
        internal string DocumentName
        {
            set { _documentName = value; }
        }

        internal string DocumentVersion
        {
            set { _documentVersion = value; }
        }

        /// <summary>
        /// Read only when a TableBlock is created, either for the default file or while parsing, so
        /// a later change does not reach tables already loaded.
        /// </summary>
        internal bool UseLevelOffset
        {
            set { _useLevelOffset = value; }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Only records the template name and clears the initialized flag. The next Print reloads
        /// the file, resets the blocks and restarts page numbering at 1.
        /// </summary>
        internal void NewReport(string templateName)
        {
            _templateName = templateName;
            _isInitialized = false;
        }

        /// <summary>
        /// Returns the HasMorePages flag of the last enabled block whose runtime type is exactly
        /// TableBlock, in the dictionary's enumeration order. It returns false when there is no
        /// such block; derived table types are not tested.
        /// </summary>
        internal bool Print(Graphics graphics, Rectangle freeArea)
        {
            // Called on every page so that blocks draw with this page's Graphics; the template is
            // loaded only once per report.
            Initialize(graphics, freeArea);
            // Page numbers start at 1, because initialization sets the counter to zero.
            _currentPage++;
            bool isRepeatTable = false;
            foreach (KeyValuePair<string, ReportBlock> pair in _defaultPageBlockCollection)
            {
                ReportBlock block = pair.Value;
                if (block.Enable == false) continue;
                block.Print(_graphics, _currentPage, _freeArea);
                if (block.GetType() == typeof (TableBlock))
                {
                    var table = (TableBlock) block;
                    isRepeatTable = table.HasMorePages;
                }
            }
            return isRepeatTable;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Runs only once per NewReport; later calls just swap in the new Graphics. Blocks are
        /// reset before the template is reloaded. On reload ParseBlockCollection disposes the old
        /// blocks before it clears the dictionary.
        /// </summary>
        private bool Initialize(Graphics graphics, Rectangle freeArea)
        {
            _graphics = graphics;
            if (true == _isInitialized) return true;
            _currentPage = 0;
            foreach (KeyValuePair<string, ReportBlock> pair in _defaultPageBlockCollection)
            {
                ReportBlock block = pair.Value;
                block.Reset();
            }
            // A missing file is created from the built-in defaults. The second check returns false
            // without loading anything, leaving the dictionary as it was, when the file still does
            // not exist.
            if (File.Exists(_templatesFilename) == false) CreateDefaultTemplatesFile(_templatesFilename);
            if (File.Exists(_templatesFilename) == false) return false;
            LoadBlocksFromXml(_templatesFilename);
            // The free area is the given area shrunk by the margins. For example, (0, 0, 800,
            // 1000) with margins of 10 on every side becomes (10, 10, 780, 980); with the zero
            // margins from the constructor it stays unchanged.
            _freeArea = freeArea;
            _freeArea.Y += _pageMargin.Top;
            _freeArea.Height -= _pageMargin.Top + _pageMargin.Bottom;
            _freeArea.X += _pageMargin.Left;
            _freeArea.Width -= _pageMargin.Left + _pageMargin.Right;
            // The page count needs the loaded blocks and the final free area, and the text blocks
            // need the count, so these steps must run in this order.
            int pageCount = CalculatingPrintingPages();
            FillTextBlocksData(pageCount);
            _isInitialized = true;
            return true;
        }

        /// <summary>
        /// Uses an exact type match: every block whose runtime type is TextBlock, enabled or not,
        /// receives the document name, the version and the total page count.
        /// </summary>
        private void FillTextBlocksData(int pageCount)
        {
            foreach (KeyValuePair<string, ReportBlock> pair in _defaultPageBlockCollection)
            {
                var block = pair.Value;
                if (block.GetType() != typeof (TextBlock)) continue;
                var textblock = (TextBlock) block;
                textblock.DocumentName = _documentName;
                textblock.DocumentVersion = _documentVersion;
                textblock.PageCount = pageCount;
            }
        }

        /// <summary>
        /// Asks the first enabled TableBlock, in enumeration order, how many pages it needs within
        /// the free area with the current Graphics. Returns 0 when no enabled table exists.
        /// </summary>
        private int CalculatingPrintingPages()
        {
            int CalculatedPageCount = 0; // stores the count of pages that should be printed 
            foreach (KeyValuePair<string, ReportBlock> pair in _defaultPageBlockCollection)
            {
                var block = pair.Value;
                if (block.Enable == false) continue;
                if (block.GetType() != typeof (TableBlock)) continue;
                CalculatedPageCount = ((TableBlock) block).CalculatePagesForTable(_graphics, _freeArea);
                break;
            }
            return CalculatedPageCount;
        }

        private void CreateDefaultTemplatesFile(string filename)
        {
            #region header

            var headerBlock = new ImageBlock("header");
            headerBlock.Enable = true;
            headerBlock.ImagePath = ".\\images\\pellenix-logo.jpg";
            headerBlock.XStringValue = "0";
            headerBlock.YStringValue = "0";
            headerBlock.WidthStringValue = "pageWidth / 2";
            headerBlock.HeightStringValue = "120";

            #endregion

            #region date

            var dateBlock = new TextBlock("date");
            dateBlock.Enable = true;
            dateBlock.Format.Alignment = StringAlignment.Far;
            dateBlock.Format.LineAlignment = StringAlignment.Center;
            dateBlock.Text = "%date";
            dateBlock.XStringValue = "pageWidth - 200";
            dateBlock.YStringValue = "pageHeight - 50";
            dateBlock.WidthStringValue = "200";
            dateBlock.HeightStringValue = "50";

            #endregion

            #region copyright

            var copyrightBlock = new TextBlock("copyright");
            copyrightBlock.Enable = true;
            copyrightBlock.Format.Alignment = StringAlignment.Near;
            copyrightBlock.Format.LineAlignment = StringAlignment.Center;
            copyrightBlock.Text = "© 2009 Pellenix, Inc.";
            copyrightBlock.XStringValue = "0";
            copyrightBlock.YStringValue = "pageHeight - 50";
            copyrightBlock.WidthStringValue = "200";
            copyrightBlock.HeightStringValue = "50";

            #endregion

            #region page number

            var pageNumberBlock = new TextBlock("page number");
            pageNumberBlock.Enable = true;
            pageNumberBlock.Format.Alignment = StringAlignment.Center;
            pageNumberBlock.Format.LineAlignment = StringAlignment.Center;
            pageNumberBlock.Text = "Page %currentPage of %pageCount";
            pageNumberBlock.XStringValue = "200";
            pageNumberBlock.YStringValue = "pageHeight - 50";
            pageNumberBlock.WidthStringValue = "pageWidth - 400";
            pageNumberBlock.HeightStringValue = "50";

            #endregion

            #region footer

            var footerBlock = new TextBlock("footer");
            footerBlock.Enable = false;
            footerBlock.Text = "Footer area";
            footerBlock.XStringValue = "0";
            footerBlock.YStringValue = "pageHeight - 100";
            footerBlock.WidthStringValue = "pageWidth";
            footerBlock.HeightStringValue = "50";

            #endregion

            #region document number

            var documentNumberBlock = new TextBlock("document number");
            documentNumberBlock.Enable = true;
            documentNumberBlock.Format.Alignment = StringAlignment.Far;
            documentNumberBlock.Format.LineAlignment = StringAlignment.Near;
            documentNumberBlock.Text = "%documentName";
            documentNumberBlock.XStringValue = "pageWidth / 2";
            documentNumberBlock.YStringValue = "0";
            documentNumberBlock.WidthStringValue = "pageWidth / 2";
            documentNumberBlock.HeightStringValue = "120";

            #endregion

            #region table

            var tableBlock = new TableBlock("table", _storage);
            tableBlock.Enable = true;
            tableBlock.DrawHorizontalGrid = true;
            tableBlock.LevelOffset = 15;
            tableBlock.XStringValue = "0";
            tableBlock.YStringValue = "140";
            tableBlock.WidthStringValue = "pageWidth";
            tableBlock.HeightStringValue = "pageHeight - 190";
            // Copies the current flag, so a later change to UseLevelOffset does not reach this
            // block.
            tableBlock.UseLevelOffset = _useLevelOffset;

            #endregion

            #region default blocks create

            #region all the blocks on the first page

            // Both dictionaries hold the same block objects. The first is written out in full,
            // while the second supplies only block names to the template.
            var RegularBlockCollection = new Dictionary<string, ReportBlock>();
            RegularBlockCollection.Clear();
            RegularBlockCollection.Add(tableBlock.Name, tableBlock);
            RegularBlockCollection.Add(headerBlock.Name, headerBlock);
            RegularBlockCollection.Add(footerBlock.Name, footerBlock);
            RegularBlockCollection.Add(documentNumberBlock.Name, documentNumberBlock);
            RegularBlockCollection.Add(pageNumberBlock.Name, pageNumberBlock);
            RegularBlockCollection.Add(copyrightBlock.Name, copyrightBlock);
            RegularBlockCollection.Add(dateBlock.Name, dateBlock);

            #endregion

            #region the blocks that should be printed on the second and folowing pages

            var StrippedBlockCollection = new Dictionary<string, ReportBlock>();
            StrippedBlockCollection.Clear();
            StrippedBlockCollection.Add(tableBlock.Name, tableBlock);
            StrippedBlockCollection.Add(headerBlock.Name, headerBlock);
            StrippedBlockCollection.Add(footerBlock.Name, footerBlock);
            StrippedBlockCollection.Add(documentNumberBlock.Name, documentNumberBlock);
            StrippedBlockCollection.Add(pageNumberBlock.Name, pageNumberBlock);
            StrippedBlockCollection.Add(copyrightBlock.Name, copyrightBlock);
            StrippedBlockCollection.Add(dateBlock.Name, dateBlock);

            #endregion

            #endregion

            SaveBlocksToXml(filename, RegularBlockCollection, StrippedBlockCollection, _templateName);
        }

        /// <summary>
        /// Writes a reportTemplates root element containing a blockCollection with each block's
        /// ToXml output and a templateCollection with one template, then saves over any existing
        /// file. The template lists block names only, so applying it leaves the blocks unchanged.
        /// </summary>
        private static void SaveBlocksToXml(string filename,
                                            Dictionary<string, ReportBlock> defaultBlockCollection,
                                            Dictionary<string, ReportBlock> currentBlockCollection, string templateName)
        {
            var xmldoc = new XmlDocument();
            xmldoc.LoadXml("<reportTemplates></reportTemplates>");

            #region add default block collection

            XmlElement blockCollectionNode = xmldoc.CreateElement("blockCollection");
            // DocumentElement is the reportTemplates root just parsed by LoadXml, so this check
            // always passes.
            if (xmldoc.DocumentElement != null) xmldoc.DocumentElement.AppendChild(blockCollectionNode);
            foreach (KeyValuePair<string, ReportBlock> pair in defaultBlockCollection)
            {
                XmlElement blockNode = pair.Value.ToXml(xmldoc);
                if (blockNode != null) blockCollectionNode.AppendChild(blockNode);
            }

            #endregion

            #region 2d template block collection

            XmlElement templateCollectionNode = xmldoc.CreateElement("templateCollection");
            if (xmldoc.DocumentElement != null) xmldoc.DocumentElement.AppendChild(templateCollectionNode);
            XmlElement templateNode = xmldoc.CreateElement("template");

            templateNode.SetAttribute("name", templateName);
            templateCollectionNode.AppendChild(templateNode);
            XmlElement blockCollectionTypeNode = xmldoc.CreateElement("blockCollection");
            templateNode.AppendChild(blockCollectionTypeNode);
            foreach (KeyValuePair<string, ReportBlock> pair in currentBlockCollection)
            {
                XmlElement Node = xmldoc.CreateElement("block");
                if (Node == null) continue;
                Node.SetAttribute("name", pair.Key);
                blockCollectionTypeNode.AppendChild(Node);
            }
            xmldoc.Save(filename);

            #endregion
        }

        private void LoadBlocksFromXml(string filename)
        {
            ParseXml(filename);
        }

        /// <summary>
        /// Children are handled in document order, so the blockCollection has to come before the
        /// templateCollection. Template entries look up blocks already in the dictionary, and
        /// ParseBlock skips an entry whose name is not there. Each top-level blockCollection
        /// replaces the blocks from any earlier one.
        /// </summary>
        private void ParseXml(string filename)
        {
            var xmldoc = new XmlDocument();
            xmldoc.Load(filename);
            XmlNode rootNode = xmldoc.DocumentElement;
            // по дочерним узлам
            if (rootNode == null) return;
            foreach (XmlNode childNode in rootNode)
            {
                if (childNode.Name == "blockCollection") ParseBlockCollection(childNode, true);
                if (childNode.Name == "templateCollection") ParseTemplateCollection(childNode, _templateName);
            }
            return;
        }

        /// <summary>
        /// When isDefaulBlock is true, the existing blocks are disposed and removed and new ones
        /// are created. When it is false, each block element updates the existing block of the same
        /// name. Non-block children are skipped, and a block for which ParseBlock returns false
        /// does not stop the rest.
        /// </summary>
        private void ParseBlockCollection(XmlNode collectionNode, bool isDefaulBlock)
        {
            if (true == isDefaulBlock)
            {
                foreach (KeyValuePair<string, ReportBlock> pair in _defaultPageBlockCollection)
                    pair.Value.Dispose();
                _defaultPageBlockCollection.Clear();
            }

            foreach (XmlNode childNode in collectionNode)
            {
                if (childNode.Name != "block") continue;
                ParseBlock(childNode, isDefaulBlock);
            }
        }

        /// <summary>
        /// Returns false when the name or type attribute is missing (NullReferenceException) or
        /// when a template names a block that is not in the dictionary (KeyNotFoundException).
        /// </summary>
        private bool ParseBlock(XmlNode blockNode, bool isDefaulBlock)
        {
            try
            {
                var BlockName = blockNode.Attributes["name"].Value;
                ReportBlock block;
                if (true == isDefaulBlock)
                {
                    // The type attribute holds the bare class name written by ToXml and is
                    // resolved in this class's namespace; "TextBlock", for example, becomes the
                    // TextBlock type of that namespace.
                    var fullBlock = GetType().Namespace + '.' + blockNode.Attributes["type"].Value;
                    Type BlockType = Type.GetType(fullBlock);
                    if (BlockType == typeof (TableBlock))
                    {
                        // TableBlock is built separately because it needs the ListView; every
                        // other type is created through a constructor that takes only the name.
                        block = new TableBlock(BlockName, _storage);
                        ((TableBlock) block).UseLevelOffset = _useLevelOffset;
                    }
                    else
                        block = (ReportBlock) Activator.CreateInstance(BlockType, BlockName);
                    block.FromXml(blockNode);
                    _defaultPageBlockCollection.Add(BlockName, block);
                }
                else
                {
                    // A template entry only adjusts an existing block: FromXml changes just the
                    // settings present as child elements of that entry.
                    block = _defaultPageBlockCollection[BlockName];
                    block.FromXml(blockNode);
                }
            }
            catch (NullReferenceException)
            {
                return false;
            }
            catch (KeyNotFoundException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Applies every template element whose name attribute equals templateName, in document
        /// order. Unnamed templates and other children are ignored.
        /// </summary>
        private void ParseTemplateCollection(XmlNode collectionNode, string templateName)
        {
            foreach (XmlNode childNode in collectionNode)
            {
                if (childNode.Name != "template") continue;
                try
                {
                    XmlAttribute name = childNode.Attributes["name"];
                    if (name != null && templateName == name.Value) ParseTemplate(childNode);
                }
                catch (KeyNotFoundException)
                {
                }
            }
        }

        /// <summary>
        /// Reads only the blockCollection children of the template, each in update mode.
        /// </summary>
        private void ParseTemplate(XmlNode templateNode)
        {
            foreach (XmlNode childNode in templateNode)
            {
                if (childNode.Name == "blockCollection") ParseBlockCollection(childNode, false);
            }
        }

        #endregion

        #region members

        /// <summary>
        /// Subtracted from the area passed to Print; it is zero on every side, as set in the
        /// constructor.
        /// </summary>
        private Padding _pageMargin;

        private ListView _storage;

        /// <summary>
        /// The page area inside the margins; it is fixed at initialization and passed to every
        /// block's Print.
        /// </summary>
        private Rectangle _freeArea;
        /// <summary>
        /// Replaced on every Print call, so it belongs to the page being printed.
        /// </summary>
        private Graphics _graphics;
        private bool _useLevelOffset;

        /// <summary>
        /// Keyed by block name. Its enumeration order decides the print order and which TableBlock
        /// is asked for the page count.
        /// </summary>
        private Dictionary<string, ReportBlock> _defaultPageBlockCollection;

        /// <summary>
        /// Initialize resets it to zero only on the first Print after NewReport.
        /// </summary>
        private int _currentPage;

        private string _templatesFilename;
        private string _templateName;

        /// <summary>
        /// Cleared by NewReport and set at the end of an Initialize call that loads the template.
        /// </summary>
        private bool _isInitialized;

        private string _documentName;

        private string _documentVersion;

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes each block but leaves the blocks in the dictionary.
        /// </summary>
        public void Dispose()
        {
            foreach (KeyValuePair<string, ReportBlock> pair in _defaultPageBlockCollection)
            {
                var block = pair.Value;
                block.Dispose();
            }
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
