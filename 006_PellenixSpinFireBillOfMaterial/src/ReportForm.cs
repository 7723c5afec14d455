/*
 * Builds a bill-of-materials preview from an assembly tree and lets the user sort, save and print
 * it. Nodes selected in _treeViewAssembly are filtered by the hidden-parts and single or
 * multi-level settings, copied into the hidden invisibleSortTree, sorted there by an
 * ItemNodeSorter, and flattened into _listViewPreview rows, which feed CSV and XML export;
 * printing goes through ReportPage. The constructor builds the toolbar, header definitions and
 * ReportPage; the Shown handler then creates columns and applies the stored profile before the
 * first rebuild, and FormClosing stores the profile again. The sort fields, view flags and
 * isNoNeedUpdate are shared by the rebuild path and the event handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Pellenix.SpinFire.BillOfMaterial.Components;
using Pellenix.SpinFire.BillOfMaterial.source;
using Pellenix.SF.Utils.Extensions;

namespace Pellenix.SpinFire.BillOfMaterial
{
    /// <summary>
    /// Form whose controls come from InitializeComponent; the parameterless constructor is private,
    /// so callers must supply the templates file path, and Dispose also disposes the ReportPage
    /// through Uninitialize.
    /// </summary>
    public class ReportForm: Form
    {
        #region INTERNAL ENUMS


        #region Public enums
        /// <summary>
        /// Indexes into the toolbar ImageList; CreateToolBarImageList adds its eleven icons in this
        /// same order, so each value is the ImageIndex of the matching icon.
        /// </summary>
        public enum ToolBarImageId
        {
            SaveImageId = 0,
            SaveAsImageId,
            PrintImageId,
            PrintPreviewImageId,
            CloseImageId,
            TemplateDefaultImageId,
            TemplateTableImageId,
            TemplateManageImageId,
            HelpImageId,
            AboutImageId,
            EmptyImageId
        };


        /// <summary>
        /// Positions of the three toolbar buttons in the order InitializeToolbar adds them;
        /// toolbar_ButtonClick casts the clicked button's index to this type.
        /// </summary>
        public enum ToolBarButtonId
        {
            FileId = 0,
            TemplateId,
            HelpId
        };


        /// <summary>
        /// Codes kept in fileLastAction, templateLastAction and helpLastAction, so that clicking a
        /// toolbar button itself repeats the command last chosen from its drop-down.
        /// </summary>
        public enum ToolBarMenuOperationID
        {
            ShowDropDownMenuID = 0,
            FileFileSaveId,
            FileFileSaveAsId,
            FilePrintId,
            FilePrintPreviewId, 
            FileCloseId,
            TemplateDefaultId,
            TemplateTableId,
            TemplateManageId,
            HelpHelpId, 
            HelpAboutId
        }
        #endregion
        #endregion


        #region INTERNAL IMPORTS
        /// <summary>
        /// Win32 InvalidateRect; UpdateDialogSize passes a zero window handle with the strip the
        /// dialog has just left, so that area gets repainted.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool InvalidateRect(IntPtr hWnd,ref Rectangle invalidateRect, bool bErase);

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessageITEM(IntPtr Handle, int msg, IntPtr wParam, ref ApiStuff.HDITEM lParam);
        #endregion


        #region INTERNAL CONST FIELDS
        /// <summary>
        /// Win32 message that switches a window's redrawing off and on; UpdateDialogSize sends it
        /// around its resize and move.
        /// </summary>
        private const int WM_SETREDRAW = 0x000B;
        /// <summary>
        /// Spaces per tree level put in front of UseLevelOffset columns in the multi-level preview,
        /// e.g. Level 2 gives 6 spaces; CSV export uses SingleCsvOffsetLenght instead, giving 16
        /// spaces for the same row.
        /// </summary>
        private const int SingleViewOffsetLenght = 3;
        private const int SingleCsvOffsetLenght = 8;

        /// <summary>
        /// List-view and header-control messages and flags that SetSortIcons uses to fetch the
        /// header and to set or clear a column's sort arrow.
        /// </summary>
        private const uint LVM_GETHEADER = 0x101F;
        private const int HDM_GETITEM = 0x120B;
        private const int HDM_SETITEM = 0x120C;
        private const int HDI_FORMAT = 0x0004;
        private const int HDF_SORTDOWN = 0x0200;
        private const int HDF_SORTUP = 0x0400;

        /// <summary>
        /// System-command message and its close code, sent to a window titled Printing when
        /// printing or preview throws.
        /// </summary>
        private const uint WM_SYSCOMMAND = 0x0112;
        private const int SC_CLOSE = 0xF060;
        #endregion

        #region INTERNAL CONST NONE-PUBLIC FIELDS
        /// <summary>
        /// Count of pages handed to ReportPage in the current print run; reset in BeginPrint and
        /// incremented in each PrintPage.
        /// </summary>
        private int _currentPage;
        private ReportPage _page; // document generator
        /// <summary>
        /// Drop-down of the Template button: one radio item per template name, then a divider and
        /// Manage; BeginPrint prints with the text of the checked item.
        /// </summary>
        private ContextMenu _templatesContextMenu;

        /// <summary>
        /// Column definitions (Number, Name, Quantity) from SetHeaders; InitListViewColumns creates
        /// one list column per entry and stores the HeaderInfo in its Tag, which the sort and
        /// export code read back.
        /// </summary>
        private List<HeaderInfo> _itemHeaderCollection;

        /// <summary>
        /// Hidden TreeView used only as a sorting buffer: UpdatePreview copies the filtered items
        /// into it, calls Sort with _columnSorterTree, and reads it back in order.
        /// </summary>
        private System.Windows.Forms.TreeView invisibleSortTree;
        /// <summary>
        /// Sorter installed on invisibleSortTree; its primary field and order come from the clicked
        /// column, and Name or Quantity sorts add Number as a numeric secondary key.
        /// </summary>
        public ItemNodeSorter _columnSorterTree;

        private int _lastPreviewWidth;

        private string _defaultFilename;
        private string _templatesFilename;
        private string _documentName;
        private string _documentVersion;

        //richowing the settings from the panel
        private bool _showHiddenItems;
        /// <summary>
        /// True in multi-level view: assemblies are listed as rows, rows are indented by level, and
        /// duplicates merge only with siblings of the same level; false lists parts only.
        /// </summary>
        private bool _showAssemblyItemsInList;
        /// <summary>
        /// Whether the assembly tree panel is open; toggled by _assemblyButton and stored in the
        /// profile as IsAssemblyOpened.
        /// </summary>
        private bool _showAssemblyTree;

        /// <summary>
        /// Column index whose header shows the sort arrow, or -1 for none; a click on this same
        /// index flips the order, while any other column starts ascending.
        /// </summary>
        private int _prev_sortListColumnIndex;
        private int _sortListColumnIndex;
        /// <summary>
        /// Key of the sort column; it is also the attribute name looked up on each item to get the
        /// text the hidden tree sorts on.
        /// </summary>
        public string _sortListColumnName;
        #endregion

        #region INTERNAL CONST PRIVATE FIELDS
        //dialog size
        private int dlgXBordersSize;
        /// <summary>
        /// Window widths with the assembly panel shown and hidden, set in InitDialogSize; their
        /// difference is how far the window moves when the panel is toggled.
        /// </summary>
        private int dlgFullSize;
        private int dlgSmallSize;

        // toolbar
        private int fileLastAction;
        private int templateLastAction;
        private int helpLastAction;

        /// <summary>
        /// Set while InitializeControls applies stored settings to the check box and radio buttons,
        /// so their CheckedChanged handlers update flags without rebuilding the list each time.
        /// </summary>
        private bool isNoNeedUpdate = false;
        #endregion


        #region Empty default constructor disabled
        private ReportForm()
        {
        }
        #endregion


        #region Constructor
        /// <summary>
        /// Order matters: InitializeFields needs the controls from InitializeComponent, and
        /// InitDialogSize measures the list view and reads the session profile after both.
        /// </summary>
        public ReportForm(string templatesFilename)
        {
            InitializeComponent();

            _templatesFilename = templatesFilename;
            _itemHeaderCollection = new List<HeaderInfo>();

            InitializeToolbar();
            InitializeFields();

            InitDialogSize();
        }

        /// <summary>
        /// Disposes the ReportPage; Dispose calls it, so the generator is released whenever the
        /// form is disposed.
        /// </summary>
        public void Uninitialize()
        {
            _page.Dispose();
        }
        #endregion

        #region INTERNAL PROPERTY
        /// <summary>
        /// Exposes the assembly tree so it can be filled from outside; PostInitializing later
        /// expands Nodes[0] and reads an ItemInfo from every node's Tag.
        /// </summary>
        internal TreeView TreeStorage
        {
            get { return _treeViewAssembly; }
        }

        /// <summary>
        /// While this stays null, Save falls back to the Save As dialog.
        /// </summary>
        internal string DefaultFilename
        {
            set { _defaultFilename = value; }
        }

        internal List<HeaderInfo> ItemHeaderCollection
        {
            get { return _itemHeaderCollection; }
        }

        /// <summary>
        /// Shown in the title bar, passed to ReportPage, used as the print job name and as the
        /// suggested file name in Save As.
        /// </summary>
        internal string DocumentName
        {
            set { _documentName = value; }
        }

        internal string DocumentVersion
        {
            set { _documentVersion = value; }
        }
        #endregion

        #region INITIALIZING METHODS

        //     H E L P E R S   F U N C T I O N

        private void InitializeFields()
        {
            // Hidden items are shown and only parts are listed until InitializeControls applies
            // the stored profile.
            _showHiddenItems = true;
            _showAssemblyItemsInList = false;

            // Installing the sorter on the hidden tree lets invisibleSortTree.Sort in
            // UpdatePreview order nodes by the current sort settings.
            _columnSorterTree = new ItemNodeSorter();
            invisibleSortTree.TreeViewNodeSorter = _columnSorterTree;

            _treeViewAssembly.UseThreeStateCheckBoxes = true;
            _treeViewAssembly.ImageList = CreateSmallImageList();

            _lastPreviewWidth = _listViewPreview.Width;

            if (_lastPreviewWidth == 0)
                _lastPreviewWidth = 1;

            // ReportPage is handed the preview list view and the templates file; it is disposed in
            // Uninitialize.
            _page = new ReportPage(ref _listViewPreview, _templatesFilename);

            _documentName = "";
            // Placeholder version passed to ReportPage when DocumentVersion is never set.
            _documentVersion = "--.--.----";

            _itemHeaderCollection = new List<HeaderInfo>();
            // Allocated again after the constructor's own allocation, so the columns are built
            // from this list.
            SetHeaders(_itemHeaderCollection);       //     set items attributes for XML Profile
        }



        /// <summary>
        /// Defines the three columns in display order. Alignment, resize priority, level offset and
        /// sort type travel with each column; only Name takes the level indent, and Number and
        /// Quantity sort numerically.
        /// </summary>
        private void SetHeaders(List<HeaderInfo> headerCollection)
        {
            HeaderInfo header_item_number = new HeaderInfo();
            header_item_number.Name                 = "Number";
            header_item_number.VerticalAlignment    = StringAlignment.Center;
            header_item_number.HorizontalAlignment  = StringAlignment.Center;
            header_item_number.Enable               = true;
            header_item_number.ResizePriority       = 0;
            header_item_number.UseLevelOffset       = false;
            header_item_number.SortType             = HeaderInfo.ContentType.numeric;
            headerCollection.Add(header_item_number);

            HeaderInfo header_item_title            = new HeaderInfo();
            header_item_title.Name                  = "Name";
            header_item_title.VerticalAlignment     = StringAlignment.Near;
            header_item_title.HorizontalAlignment   = StringAlignment.Near;
            header_item_title.Enable                = true;
            header_item_title.SortType              = HeaderInfo.ContentType.alphabetical;
            header_item_title.ResizePriority        = 1;
            header_item_title.UseLevelOffset        = true;
            headerCollection.Add(header_item_title);


            HeaderInfo header_item_quantity         = new HeaderInfo();
            header_item_quantity.Name               = "Quantity";
            header_item_quantity.VerticalAlignment  = StringAlignment.Center;
            header_item_quantity.HorizontalAlignment= StringAlignment.Center;
            header_item_quantity.Enable             = true;
            header_item_quantity.SortType           = HeaderInfo.ContentType.numeric;
            header_item_quantity.ResizePriority     = 0;
            header_item_quantity.UseLevelOffset     = false;
            headerCollection.Add(header_item_quantity);
        }

        /// <summary>
        /// Icons go in this order so the assembly tree's image indexes 0 to 3 map to the assembly,
        /// item, surface and fail icons, loaded as embedded resources beside this type.
        /// </summary>
        private ImageList CreateSmallImageList()
        {
            ImageList treeImList = new ImageList();
            treeImList.ColorDepth = ColorDepth.Depth32Bit;
            treeImList.Images.Add(new Icon(this.GetType(), "resource.list.assembly.ico"));
            treeImList.Images.Add(new Icon(this.GetType(), "resource.list.item.ico"));
            treeImList.Images.Add(new Icon(this.GetType(), "resource.list.surface.ico"));
            treeImList.Images.Add(new Icon(this.GetType(), "resource.list.fail.ico"));
            return treeImList;
        }

        //   I N I T I A L I Z E    L I S T    V I E W    P A R A M E T E R S

        /**********************
         *  work with columns
         **********************/
        private void SetListColumnClickedState_InitNodeSorter_InitSortParams(string sortColumnName, SortOrder sortColumnOrder)
        {
            // An empty or unknown column (none clicked when the settings were saved) sorts by
            // Number, so the sort column is never null.
            if (!_listViewPreview.Columns.ContainsKey(sortColumnName ?? ""))
            {
                sortColumnName = "Number";
                sortColumnOrder = SortOrder.Ascending;
            }
            // Only the matching column is marked clicked with the stored order, and the sorter and
            // sort fields are primed from it; every other column is reset to unclicked and
            // unsorted.
            foreach (ColumnHeader header in _listViewPreview.Columns)
            {
                HeaderInfo info = (HeaderInfo)header.Tag;
                if (info.Name == sortColumnName)
                {
                    info.IsClicked = true;
                    info.SortOrderColumn = sortColumnOrder;

                    _columnSorterTree.PrimaryField = sortColumnName;
                    _columnSorterTree.Order = sortColumnOrder;
                    _columnSorterTree.PrimarySortType = info.SortType.ToString();


                    _sortListColumnName = header.Name;
                    _sortListColumnIndex = header.Index;
                    // Minus one means no arrow is drawn yet, so the SetSortIcons call that follows
                    // clears nothing and only draws the new arrow.
                    _prev_sortListColumnIndex = -1;
                }
                else
                {
                    info.IsClicked = false;
                    info.SortOrderColumn = SortOrder.None;
                }
            }
        }
        #endregion


        #region LIST VIEW PREVIEW METHODS
        private void RecursiveCheckTreeNodesTag(TreeNode parentTreeNode)
        {
            ItemInfo parentItemInfo = (ItemInfo)parentTreeNode.Tag;
            if (parentItemInfo == null) //        Node tag is null
            {
                parentItemInfo = new ItemInfo("unknown");
                parentTreeNode.Tag = parentItemInfo;
            }

            foreach (TreeNode currentTreeNode in parentTreeNode.Nodes)
                RecursiveCheckTreeNodesTag(currentTreeNode);
        }

        /// <summary>
        /// Rebuild without resizing columns; the handlers call this after a setting, selection or
        /// sort change.
        /// </summary>
        internal void UpdatePreview()
        {
            UpdatePreview(false);
        }

        /// <summary>
        /// Rebuilds every row from scratch in three passes: filter and copy the assembly tree into
        /// invisibleSortTree, sort it, then walk it depth first into the list. With
        /// updateColumnSize the columns are also resized, which in this form happens only on the
        /// first fill from InitializeControls.
        /// </summary>
        internal void UpdatePreview(bool updateColumnSize)
        {
            //     enable refresh (disable, if dialog loaden from settings XML)
            if (isNoNeedUpdate)
                return;

            //     list may stupped, when it fill
            //     and may  be slow, if not
            _listViewPreview.BeginUpdate();
            // Both the rows and the previous sort tree are cleared, since every pass rebuilds them
            // from the assembly tree.
            _listViewPreview.Items.Clear();

            invisibleSortTree.Nodes.Clear();

            // The root at Nodes[0] is the top assembly and never becomes a row; only its
            // descendants are walked. partNumber runs across all top-level branches, so numbering
            // continues from one branch into the next.
            TreeNode firstLevelAssemblyNode = _treeViewAssembly.Nodes[0];
            if (firstLevelAssemblyNode.Nodes.Count > 0)
            {
                int partNumber = 0;
                foreach (TreeNode currTreeNode in firstLevelAssemblyNode.Nodes)
                    RecursiveParseTree2InvisibleTree(currTreeNode, _sortListColumnName, null, ref partNumber);

                // Sorting compares siblings, so in multi-level view rows stay grouped under their
                // assembly.
                invisibleSortTree.Sort();

                foreach (TreeNode sortedNode in invisibleSortTree.Nodes)
                    RecursiveParseInvisibleTree2List(sortedNode, 0);
            }
            /***************
             *      resize each column for showing all content
             ***************/
            if (updateColumnSize)
            {
                int subCount = _listViewPreview.Columns.Count;
                if (subCount > 0)
                {
                    // Example: a 515 pixel wide list with 3 columns gives 171 pixels to each of
                    // the first two; the last column is sized to fit its header text.
                    int columnMaxWidth = _listViewPreview.Width / subCount;
                    for (int subIndex = 0; subIndex < subCount - 1; subIndex++)
                        _listViewPreview.Columns[subIndex].Width = columnMaxWidth;

                    _listViewPreview.Columns[subCount - 1].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                }
            }
            _listViewPreview.EndUpdate();
        }

        /// <summary>
        /// Copies one visible node and its subtree into the hidden sort tree. A node is taken only
        /// if it or an ancestor is selected, it has an ItemInfo, it passes the hidden and level
        /// filters and its icon is not the error image. A taken node that repeats a sibling's
        /// unique attribute only raises that sibling's quantity. Children of a node that was not
        /// copied get a null parent and land at the top level of the hidden tree, which is how
        /// single-level view flattens parts out of skipped assemblies.
        /// </summary>
        private void RecursiveParseTree2InvisibleTree(TreeNode visibleTreeNode, string sortAttrName, TreeNode invisibleParentNode, ref int partsNumber)
        {
            TreeNode currentInvisibleTreeNode = null;
            ItemInfo currItemInfo = (ItemInfo)visibleTreeNode.Tag;

            if (IsSelectedTreeNode(visibleTreeNode))
            {
                bool mustBeSkiped = false;
                if (currItemInfo == null)
                    mustBeSkiped = true;
                else
                {
                    //        filter info by user settings
                    if (!_showHiddenItems && currItemInfo.IsHidden)
                        mustBeSkiped = true;

                    // In single-level view every non-part item is dropped here, but its children
                    // are still walked below.
                    if (!_showAssemblyItemsInList && !currItemInfo.IsPartItem)
                        mustBeSkiped = true;

                    if (visibleTreeNode.ImageIndex == (int)ListImagesId.sfError)
                        mustBeSkiped = true;
                }

                // The sort key is read even for skipped nodes; a missing key is caught and leaves
                // null, which later becomes the text empty.
                string sortingItemAttribValue = null;
                try
                {
                    if (currItemInfo != null)
                        sortingItemAttribValue = currItemInfo.Attributes[sortAttrName];

                }
                catch (KeyNotFoundException)
                { }

                if (!mustBeSkiped)
                {
                    // Only items with a non-empty unique attribute can merge; the search covers
                    // the nodes the new one would join, the top level when there is no parent.
                    string uniqueAttrib = currItemInfo.UniqueAttribute;
                    if (!string.IsNullOrEmpty(uniqueAttrib))
                        mustBeSkiped = FindItemAndUpdateCountNode(currItemInfo, sortAttrName, invisibleParentNode == null ? invisibleSortTree.Nodes : invisibleParentNode.Nodes);
                }

                if (!mustBeSkiped)
                {
                    if (string.IsNullOrEmpty(sortingItemAttribValue))
                        sortingItemAttribValue = "empty";


                    /***********************
                     *      create and work with invistible
                     *      sort tree item
                     * **********************/
                    InvisItemInfo invisInfo = new InvisItemInfo();
                    // Only parts advance the counter: with part A, part B, assembly C and part D
                    // in walk order, A gets 1, B 2, C shares 2 and D gets 3. Merged duplicates
                    // leave earlier and take no number.
                    if (currItemInfo.IsPartItem) //    calculate part quantity
                    {
                        partsNumber++;              //     this base on hidden node behaivor
                        invisInfo._number = partsNumber;//     (onli visibe node have numbers)
                    }
                    else
                        invisInfo._number = partsNumber;              //

                    // A part starts with its own Quantity; each later duplicate merged in
                    // FindItemAndUpdateCountNode adds one.
                    if (currItemInfo.IsPartItem)     //  calculate part number(position)
                        invisInfo._quantity = currItemInfo.Quantity;
                    else
                        invisInfo._quantity = 0;        //  assembly have no quantity

                    // create and fill inviseble tree with sorting values
                    currentInvisibleTreeNode = new TreeNode(sortingItemAttribValue);

                    //     fill node with actual values
                    if (sortAttrName == "Number")
                        currentInvisibleTreeNode.Text = invisInfo._number.ToString();

                    // The handle, not the node, links the hidden node back to its assembly-tree
                    // node; RecursiveParseInvisibleTree2List and FindItemAndUpdateCountNode
                    // resolve it with TreeNode.FromHandle.
                    invisInfo._correspondVisibleTreeNode = visibleTreeNode.Handle;
                    currentInvisibleTreeNode.Tag = invisInfo;

                    // When sorting by Number the node text was replaced above by the number
                    // assigned in this pass, so the key does not come from a value stored on the
                    // item earlier.
                    if (invisibleParentNode == null)
                        invisibleSortTree.Nodes.Add(currentInvisibleTreeNode);
                    else
                        invisibleParentNode.Nodes.Add(currentInvisibleTreeNode);
                }
            }

            /*
             *          Recursive call iteself for all childs node if exists
             */
            foreach (TreeNode child in visibleTreeNode.Nodes)
                RecursiveParseTree2InvisibleTree(child, sortAttrName, currentInvisibleTreeNode, ref partsNumber);
        }

        /// <summary>
        /// Turns one sorted hidden node into a list row, then recurses into its children, so rows
        /// follow the depth-first order of the sorted tree. Cell text comes from the assembly-tree
        /// item found through the stored handle, and each column's value also ends up in that
        /// item's Attributes, where CSV export and later sorts read it.
        /// </summary>
        private void RecursiveParseInvisibleTree2List(TreeNode parentInvisibleTreeNode, int currentLevel)
        {
            InvisItemInfo invisInfo   = (InvisItemInfo)parentInvisibleTreeNode.Tag;
            TreeNode relVisNode = TreeNode.FromHandle(_treeViewAssembly, invisInfo._correspondVisibleTreeNode);
            ItemInfo relItemInfo = (ItemInfo)relVisNode.Tag;

            ListViewItem newListViewItem = new ListViewItem();

            
            // The first column's value becomes the row's own Text; later columns become named
            // sub-items, so SubItems[0] holds the first column.
            bool FirstFlag = true;
            foreach (ColumnHeader listViewHeader in _listViewPreview.Columns)
            {
                HeaderInfo info = (HeaderInfo)listViewHeader.Tag;
                string attribiteValue = "unknown";

                {
                    switch (info.Name)
                    {
                        // Number and Quantity show only for parts and are computed in this pass,
                        // then written back onto the item; assemblies get blank cells.
                        case "Number":
                            if (relItemInfo.IsPartItem)
                            {
                                attribiteValue = invisInfo._number.ToString();
                                relItemInfo.Attributes[info.Name] = attribiteValue;
                            }
                            else
                                attribiteValue = "";

                            break;
                        case "Quantity":
                            if (relItemInfo.IsPartItem)
                            {
                                attribiteValue = invisInfo._quantity.ToString();
                                relItemInfo.Attributes[info.Name] = invisInfo._quantity.ToString();
                            }
                            else
                                attribiteValue = "";

                            break;

                        // Any other column reads the item attribute of the same name, falling back
                        // to the unique attribute when the item lacks it.
                        default:
                            try
                            {
                                attribiteValue = relItemInfo.Attributes[info.Name];
                            }
                            catch (KeyNotFoundException)
                            {
                                attribiteValue = relItemInfo.UniqueAttribute;
                            }
                            break;


                    }

                    // Stores the value under the column name when the item lacks that attribute,
                    // so a fallback value is kept and later lookups find it.
                    if (!relItemInfo.Attributes.ContainsKey(info.Name))
                        relItemInfo.AddAttribute(info.Name, attribiteValue);

                    //        result test of attribite can have leading space
                    if (info.UseLevelOffset && _showAssemblyItemsInList)
                        attribiteValue = new string(' ', relItemInfo.Level * SingleViewOffsetLenght) + attribiteValue;
  

                    if(FirstFlag)
                    {
                        newListViewItem.Text = attribiteValue;
                    }
                    else
                    {                       
                        ListViewItem.ListViewSubItem subItem = newListViewItem.SubItems.Add(attribiteValue);
                        subItem.Name = info.Name;
                    }
                    FirstFlag = false;
                }
            }

            // The row's Tag keeps the ItemInfo, which SaveAsCsv reads for every column after the
            // first.
            newListViewItem.Tag = relItemInfo;
            _listViewPreview.Items.Add(newListViewItem);

            /*
             *          Recursive call iteself for all childs node if exists
             */
            foreach (TreeNode child in parentInvisibleTreeNode.Nodes)
                RecursiveParseInvisibleTree2List(child, currentLevel + 1);
        }

        /// <summary>
        /// Looks among siblings for an already-copied node whose item has the same unique
        /// attribute. On a match it adds one to that node's quantity, refreshes its text when
        /// sorting by Quantity, and returns true so the caller drops the new item; otherwise it
        /// returns false. Example: three identical bolts in one assembly, each with Quantity 1,
        /// become one row with quantity 3.
        /// </summary>
        private bool FindItemAndUpdateCountNode(ItemInfo itemInfo, string sortAttr, TreeNodeCollection siblings)
        {
            string uniqueAttr = itemInfo.UniqueAttribute;

            if (string.IsNullOrEmpty(uniqueAttr))
                return false;

            //     work with the nodes the new one would join
            for (int nodeIndex = siblings.Count - 1; nodeIndex >= 0; nodeIndex--)
            {
                // The search runs from the last sibling backwards, so the most recently added
                // match is found first.
                InvisItemInfo invisInfo = (InvisItemInfo)siblings[nodeIndex].Tag;
                // Nodes without a linked handle are passed over.
                if (invisInfo._correspondVisibleTreeNode != IntPtr.Zero)
                {
                    TreeNode relVisNode = TreeNode.FromHandle(_treeViewAssembly, invisInfo._correspondVisibleTreeNode);
                    ItemInfo refVisItemInfo = (ItemInfo)relVisNode.Tag;

                    // Siblings share a level in multi-level view, except a part listed under an
                    // unselected assembly; a level mismatch ends the search, so only rows of one
                    // level merge.
                    if (_showAssemblyItemsInList && (refVisItemInfo.Level != itemInfo.Level))
                        return false;

                    string attr = refVisItemInfo.UniqueAttribute;

                    if (attr == uniqueAttr)
                    {
                        try
                        {
                            invisInfo._quantity++;
                            siblings[nodeIndex].Tag = invisInfo;

                            // The node text is the sort key, so when sorting by Quantity it must
                            // follow the new count.
                            if (sortAttr == "Quantity")
                                siblings[nodeIndex].Text = invisInfo._quantity.ToString();
                        }
                        catch (KeyNotFoundException) { }
                        return true;
                    }
                }
            }

            // No sibling matched, or a level mismatch ended the search: the caller adds the item
            // as its own row.
            return false;
        }

        /// <summary>
        /// Gets the custom templates defined for BoM.
        /// </summary>
        /// <param name="templatesFilename">The templates filename.</param>
        /// <returns>The collection of paths of custom (and default) BoM templates</returns>
        private static List<string> GetTemplateCollection(string templatesFilename)
        {
            // Reads template names from the first templateCollection child of the file's root; a
            // missing file or a missing collection yields the single name default, while a found
            // collection yields only what it lists.
            if (File.Exists(templatesFilename))
            {
                //      exist, need parse

                XmlDocument xmlDocument = new XmlDocument();
                // With no resolver, external references in the file are not fetched while loading.
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(templatesFilename);
                XmlNode root = xmlDocument.DocumentElement;

                //      find templates collection node

                foreach (XmlNode templateCollectionNode in root)
                {
                    if (templateCollectionNode.Name == "templateCollection")
                    {
                        //      exist collection node, read templates to array
                        return ParseTemplateCollection(templateCollectionNode);
                    }
                }
            }

            //      no templates found, use default only

            List<string> templateList = new List<string>();
            templateList.Add("default");

            return templateList;
        }

        /// <summary>
        /// Parses the template collection.
        /// </summary>
        /// <param name="collectionNode">The collection node.</param>
        /// <returns>The collection of BoM templates (by Filename attr)</returns>
        private static List<string> ParseTemplateCollection(XmlNode collectionNode)
        {
            // Takes the name attribute of each template child in file order; children with other
            // element names or without a name are skipped, and an empty collection gives an empty
            // list.
            List<string> templateList = new List<string>();

            foreach (XmlNode node in collectionNode)
            {
                //      template must be child to templateCollection

                if (node.Name == "template")
                {
                    //      template has attribute <name>

                    try
                    {
                        // The Attributes indexer returns null for an absent attribute rather than
                        // throwing, which the null check handles.
                        XmlAttribute attrib = node.Attributes["name"];
                        if (attrib != null)
                            templateList.Add(attrib.Value);
                    }
                    catch (KeyNotFoundException)
                    { }
                }
            }

            return templateList;
        }
        #endregion

        #region SETTINGS DIALOG METHOD
        /// <summary>
        /// Called from the constructor: sizes and places the window from the stored profile. The
        /// full width is the designer width with the tree; the small width keeps the list plus
        /// twice the gap at its right edge plus the window borders, so the right-anchored list sits
        /// with equal margins in the narrower client area.
        /// </summary>
        private void InitDialogSize()
        {
            /*
             *   DIALOG SIZE
             */

            Point profile_point_location = new Point();
            SettingsProfileProcessor.LoadLocationPoint(ref profile_point_location);

            SessionParameters sessParams = new SessionParameters();
            SettingsProfileProcessor.LoadSessionParameters(ref sessParams);

            dlgXBordersSize = Bounds.Width - ClientSize.Width;
            dlgFullSize = Bounds.Width;
            // Example with the designer layout: list at X 344, width 515, client width 865 leaves
            // a 6 pixel right gap, so the small width is 515 + 12 plus the border width.
            dlgSmallSize = _listViewPreview.Width
                             + (ClientSize.Width - (_listViewPreview.Bounds.X + _listViewPreview.Width)) * 2
                             + dlgXBordersSize;

            // The button shows >> while the panel is open and << while it is closed, the same rule
            // UpdateDialogSize uses.
            _assemblyButton.Text = sessParams.IsAssemblyOpened ? ">> &Assembly" : "<< &Assembly";
            // The width changes first: Mono moves an anchored control only while it is visible.
            Size = new Size(sessParams.IsAssemblyOpened ? dlgFullSize : dlgSmallSize, Size.Height);
            _treeViewAssembly.Visible = sessParams.IsAssemblyOpened;
    
            // Placed last, after the width change, at the stored location.
            Location = new Point(profile_point_location.X, profile_point_location.Y);
        }
   
        /// <summary>
        /// Shows or hides the assembly panel by resizing the window and shifting it so the right
        /// edge, where the list is anchored, stays in place on screen. Opening moves the window
        /// left by the width difference, clamped at screen X 0; closing moves it right by the same
        /// amount and invalidates the strip it vacated.
        /// </summary>
        private void UpdateDialogSize(bool isFullMode )
        {
            ApiStuff.SendMessage(this.Handle, WM_SETREDRAW, false, 0);
            
            _treeViewAssembly.Visible = isFullMode;
            _assemblyButton.Text = isFullMode ? ">> &Assembly" : "<< &Assembly";
            this.Size = new System.Drawing.Size(isFullMode ? dlgFullSize : dlgSmallSize, Size.Height);

            if (isFullMode)
            {
                Point pnt = this.Location;
                // Example: full 880, small 542, window at X 200: 200 - 338 is negative, so the
                // window goes to X 0 instead of past the screen edge.
                if ((pnt.X - (dlgFullSize - dlgSmallSize)) < 0)
                {
                    this.Location = new System.Drawing.Point(0, this.Location.Y);
                }
                else
                {
                    this.Location = new System.Drawing.Point(this.Location.X - (dlgFullSize - dlgSmallSize), this.Location.Y);
                }
            }
            else
            {
                Point pnt = this.Location;
                // The rectangle covers the old left strip of the window at its position before the
                // move, passed to InvalidateRect with no window handle.
                Rectangle rec = new Rectangle(pnt.X, this.Location.Y, (dlgFullSize - dlgSmallSize), this.Size.Height);
                this.Location = new System.Drawing.Point(this.Location.X + (dlgFullSize - dlgSmallSize), this.Location.Y);
                InvalidateRect(System.IntPtr.Zero, ref rec, true);
            }


            // Redrawing is switched back on before Refresh, otherwise the repaint would be
            // suppressed.
            ApiStuff.SendMessage(this.Handle, WM_SETREDRAW, true, 0);
            this.Refresh();
        }
        #endregion


        #region SAVE/LOAD SETTINGS PROFILE METHODS
        //
        //    C H E C K   A N D   S T O R E    S E L E C T I O N    S T A T U S
        //

        private bool IsSelectedTreeNode(TreeNode treeNode)
        {
            // Walks from the node up through its parents, so selecting an assembly includes its
            // whole subtree; PostInitializing selects the root, which starts everything included.
            for (TreeNode currentTreeNode = treeNode; currentTreeNode != null; currentTreeNode = currentTreeNode.Parent)
                if (_treeViewAssembly.IsSelected(currentTreeNode))
                    return true;

            return false;
        }

        //
        //    S T O R E    A P P L I C A T I O N    Q U E R I E S
        //

        private void SaveSettings()
        {
            // Collects the session state and passes it with the assembly tree and window bounds to
            // the profile store; called when the form closes and when the preview dialog closes.
            SessionParameters sessParams = new SessionParameters();
            sessParams.IsAssemblyOpened = _showAssemblyTree;

            sessParams.LocPreviewPrintX = _printPreviewDialog.Bounds.Location.X;
            sessParams.LocPreviewPrintY = _printPreviewDialog.Bounds.Location.Y;
            sessParams.SingleLevelView = _singleLevelRadioButton.Checked;
            sessParams.ShowHiddenParts = !_doNotShowHiddenItemsCheckBox.Checked;

            // Defaults when no column is marked clicked; on load an empty name falls back to
            // Number ascending.
            sessParams.ColumnToSort = "";
            sessParams.ColumnSortOrder = SortOrder.Ascending;

            foreach (ColumnHeader header in _listViewPreview.Columns)
            {
                HeaderInfo info = (HeaderInfo)header.Tag;
                if (info.IsClicked)
                {
                    sessParams.ColumnToSort = info.Name;
                    sessParams.ColumnSortOrder = info.SortOrderColumn;
                    break;
                }
            }

            SettingsProfileProcessor.StoreProfile(_treeViewAssembly, Bounds, sessParams);
        }

        /// <summary>
        /// Loads the stored profile into the tree and sessParams; on failure it resets the profile
        /// and tries once more, returning false only if that retry also fails.
        /// </summary>
        private bool LoadSettings(ref SessionParameters sessParams)
        {
            Point profilePrewDlgLocation = new Point();

            bool exitStatus = SettingsProfileProcessor.LoadProfile(ref _treeViewAssembly, ref profilePrewDlgLocation, ref sessParams);
            if(!exitStatus)
            {
                //    something wrong, reset XML profile and load default profile

                SettingsProfileProcessor.ResetProfile();
                exitStatus = SettingsProfileProcessor.LoadProfile(ref _treeViewAssembly, ref profilePrewDlgLocation, ref sessParams);
                if (!exitStatus)
                    return false;
            }
            
            return true;
        }
        #endregion


        #region LAYOUT SAVE PROFILE

        /// <summary>
        /// Puts the preview dialog back at the position SaveSettings stored, each time it loads.
        /// </summary>
        private void _printPreviewDialog_Load(object sender, EventArgs e)
        {
            SessionParameters sessParams = new SessionParameters();
            SettingsProfileProcessor.LoadSessionParameters(ref sessParams);

            _printPreviewDialog.Location = new Point(sessParams.LocPreviewPrintX, sessParams.LocPreviewPrintY);
            _printPreviewDialog.Activate();
        }
        #endregion


        #region LISTVIEW  SET  SORTING  ICONS
        /// <summary>
        /// Moves the sort arrow in the list header: clears the up and down flags on the previous
        /// column unless it is -1 or the same column, then sets the flag on the new one. The
        /// direction comes from the static ItemNodeSorter._orderOfSort, ascending giving the up
        /// arrow. Afterwards the new column counts as the previous one for the next click.
        /// </summary>
        private void SetSortIcons(int previouslySortedColumn, int newSortColumn)
        {
            //     get header coltrole
            IntPtr pHeader = SendMessage(_listViewPreview.Handle, LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);
            IntPtr pNewIndex = new IntPtr(newSortColumn);
            IntPtr pPrevIndex = new IntPtr(previouslySortedColumn);
            ApiStuff.HDITEM hdItem;

            if ((previouslySortedColumn != -1) && (previouslySortedColumn != newSortColumn))
            {
                hdItem = new ApiStuff.HDITEM();
                hdItem.mask = HDI_FORMAT;
                ApiStuff.SendMessageITEM(pHeader, HDM_GETITEM, pPrevIndex, ref hdItem);
                // Only the two sort bits are cleared; the other format bits read with HDM_GETITEM
                // are written back unchanged.
                hdItem.fmt &= ~(HDF_SORTUP | HDF_SORTDOWN);

                ApiStuff.SendMessageITEM(pHeader, HDM_SETITEM, pPrevIndex, ref hdItem);
            }

            // The item is read before it is changed, so the header's alignment and other format
            // flags survive.
            hdItem = new ApiStuff.HDITEM();
            hdItem.mask = HDI_FORMAT;
            ApiStuff.SendMessageITEM(pHeader, HDM_GETITEM, pNewIndex, ref hdItem);

            //    Need reverse sort
            if (ItemNodeSorter._orderOfSort == SortOrder.Ascending)
            {
                hdItem.fmt &= ~HDF_SORTDOWN;
                hdItem.fmt |= HDF_SORTUP;
            }
            else
            {
                hdItem.fmt &= ~HDF_SORTUP;
                hdItem.fmt |= HDF_SORTDOWN;
            }

            ApiStuff.SendMessageITEM(pHeader, HDM_SETITEM, pNewIndex, ref hdItem);
            _prev_sortListColumnIndex = newSortColumn;
        }
        #endregion


        #region TOOLBAR ACTIONS

        /*
         *   ToolBar Actions
         */

        private ImageList CreateToolBarImageList()
        {
            // Eleven icons in ToolBarImageId order; some resources repeat because several ids
            // share an icon, and EmptyImageId maps to the file icon.
            ImageList toobarImList = new ImageList();
            toobarImList.ColorDepth = ColorDepth.Depth32Bit;
            toobarImList.Images.Add(new Icon(this.GetType(), "resource.toolbar.save.ico"));
            toobarImList.Images.Add(new Icon(this.GetType(), "resource.toolbar.file.ico"));
            toobarImList.Images.Add(new Icon(this.GetType(), "resource.toolbar.print.ico"));
            toobarImList.Images.Add(new Icon(this.GetType(), "resource.toolbar.print-preview.ico"));
            toobarImList.Images.Add(new Icon(this.GetType(), "resource.toolbar.file.ico"));
            toobarImList.Images.Add(new Icon(this.GetType(), "resource.toolbar.templates.ico"));
            toobarImList.Images.Add(new Icon(this.GetType(), "resource.toolbar.templates.ico"));
            toobarImList.Images.Add(new Icon(this.GetType(), "resource.toolbar.templates.ico"));
            toobarImList.Images.Add(new Icon(this.GetType(), "resource.toolbar.help.ico"));
            toobarImList.Images.Add(new Icon(this.GetType(), "resource.toolbar.about.ico"));
            toobarImList.Images.Add(new Icon(this.GetType(), "resource.toolbar.file.ico"));

            return toobarImList;
        }

        /// <summary>
        /// Creates the File, Template and Help drop-down buttons in that order, matching
        /// ToolBarButtonId, and hooks the toolbar click that repeats each button's last chosen
        /// command.
        /// </summary>
        private void InitializeToolbar()
        {
            _toolbar.ImageList = CreateToolBarImageList();

            //    create File Menu

            ToolBarButton tlbButtonFile = new ToolBarButton(" ");
            tlbButtonFile.ToolTipText = "File";
            // The File button starts with EmptyImageId and gets a real icon once a menu command
            // sets fileLastAction.
            tlbButtonFile.ImageIndex = (int)ToolBarImageId.EmptyImageId;
            tlbButtonFile.Style = ToolBarButtonStyle.DropDownButton;
            tlbButtonFile.DropDownMenu = new ContextMenu();
            tlbButtonFile.DropDownMenu.MenuItems.Add(
                new IconMenuItem("&Save",
                                new Icon(this.GetType(), "resource.toolbar.save.ico"),
                                new EventHandler(menuFileSave_onClick)));

            tlbButtonFile.DropDownMenu.MenuItems.Add(
                new IconMenuItem("Save &As…",
                                new EventHandler(menuFileSaveAs_onClick)));

            // A minus sign as text makes a separator item.
            tlbButtonFile.DropDownMenu.MenuItems.Add("-");
            tlbButtonFile.DropDownMenu.MenuItems.Add(
                new IconMenuItem("&Print…",
                                new Icon(this.GetType(), "resource.toolbar.print.ico"),
                                new EventHandler(menuFilePrint_onClick)));

            tlbButtonFile.DropDownMenu.MenuItems.Add(
                new IconMenuItem("Print Pre&view",
                                new Icon(this.GetType(), "resource.toolbar.print-preview.ico"),
                                new EventHandler(menuFilePrintPreview_onClick)));

            tlbButtonFile.DropDownMenu.MenuItems.Add("-");
            tlbButtonFile.DropDownMenu.MenuItems.Add(
                new IconMenuItem("&Close",
                                new EventHandler(menuFileClose_onClick)));

            // Until a File menu command is chosen, clicking the button itself calls
            // ShowDropDownMenu.
            fileLastAction = (int)ToolBarMenuOperationID.ShowDropDownMenuID;    //    drop-down menu by default
            _toolbar.Buttons.Add(tlbButtonFile);


            //    create Template Menu

            ToolBarButton tlbButtonTemplate = new ToolBarButton(" ");
            tlbButtonTemplate.ToolTipText = "Print Templates";
            tlbButtonTemplate.ImageIndex = (int)ToolBarImageId.TemplateDefaultImageId;
            tlbButtonTemplate.Style = ToolBarButtonStyle.DropDownButton;
            _templatesContextMenu = new ContextMenu();
            tlbButtonTemplate.DropDownMenu = _templatesContextMenu;
            // The menu must exist before it is filled, since UpdateTemplatesContexMenu clears and
            // refills _templatesContextMenu.
            UpdateTemplatesContexMenu();

            templateLastAction = (int)ToolBarMenuOperationID.TemplateDefaultId;    //    default template selected by default
            _toolbar.Buttons.Add(tlbButtonTemplate);

            // create Help menu

            ToolBarButton tlbButtonHelp = new ToolBarButton(" ");
            tlbButtonHelp.ToolTipText = "Help";
            tlbButtonHelp.ImageIndex = (int)ToolBarImageId.HelpImageId;
            tlbButtonHelp.Style = ToolBarButtonStyle.DropDownButton;
            tlbButtonHelp.DropDownMenu = new ContextMenu();
            tlbButtonHelp.DropDownMenu.MenuItems.Add(
                new IconMenuItem("&Help",
                                new Icon(this.GetType(), "resource.toolbar.help.ico"),
                                new EventHandler(menuAboutHelp_onClick)));

            tlbButtonHelp.DropDownMenu.MenuItems.Add("-");
            tlbButtonHelp.DropDownMenu.MenuItems.Add(
                new IconMenuItem("&About",
                                new Icon(this.GetType(), "resource.toolbar.about.ico"),
                                new EventHandler(menuAboutAbout_onClick)));

            helpLastAction = (int)ToolBarMenuOperationID.HelpHelpId;
            _toolbar.Buttons.Add(tlbButtonHelp);

            _toolbar.ButtonClick += new ToolBarButtonClickEventHandler(toolbar_ButtonClick);
        }
        #region HANDLERS
        /// <summary>
        /// Runs when the button body is clicked: File and Help repeat the last command chosen from
        /// their menus, while the Template button has no action for any of its codes.
        /// </summary>
        void toolbar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // The button's position is cast straight to ToolBarButtonId, so buttons must stay in
            // the order File, Template, Help.
            int buttonIndex = _toolbar.Buttons.IndexOf(e.Button);
            ReportForm.ToolBarButtonId toolbarButtonid = (ReportForm.ToolBarButtonId)buttonIndex;

            switch (toolbarButtonid)
            {
                case ReportForm.ToolBarButtonId.FileId:
                    switch (fileLastAction)
                    {
                        case (int)ToolBarMenuOperationID.ShowDropDownMenuID:
                            ShowDropDownMenu();
                            break;
                        case (int)ToolBarMenuOperationID.FileFileSaveId:
                            SaveAction();
                            break;

                        case (int)ToolBarMenuOperationID.FileFileSaveAsId:
                            SaveAsAction();
                            break;

                        case (int)ToolBarMenuOperationID.FilePrintId:
                            PrintAction();
                            break;

                        case (int)ToolBarMenuOperationID.FilePrintPreviewId:
                            PrintPreviewAction();
                            break;

                        case (int)ToolBarMenuOperationID.FileCloseId:
                            CloseAction();
                            break;

                        default:
                            break;
                    }

                    break;
                case ReportForm.ToolBarButtonId.TemplateId:
                    switch (templateLastAction)
                    {
                        case (int)ToolBarMenuOperationID.TemplateDefaultId:
                        case (int)ToolBarMenuOperationID.TemplateTableId:
                        case (int)ToolBarMenuOperationID.TemplateManageId:
                        default:
                            break;
                    }

                    break;
                case ReportForm.ToolBarButtonId.HelpId:
                    switch (helpLastAction)
                    {
                        case (int)ToolBarMenuOperationID.HelpHelpId:
                            Help_Help();
                            break;
                        case (int)ToolBarMenuOperationID.HelpAboutId:
                            Help_About();
                            break;
                        default:
                            break;
                    }

                    break;
                default:
                    break;
            }
        }

        private void ShowDropDownMenu()
        {
        }
        #endregion
        #endregion

        #region PUBLIC METHODS

        /**
         *  changes button parameters
         *   in:     buttonID - toolbar button elements index
         *           newToolTopText  - button new tooltip text
         *           newImageId      - button new image index
         *           isEnable        - set it autput or not
      **/
        protected void UpdateButton(ToolBarButtonId btnId, string newToolTopText, ToolBarImageId newImageId, bool isEnable)
        {
            // change puttons text
            _toolbar.Buttons[(int)btnId].ToolTipText = newToolTopText;
            // The image index is the ToolBarImageId value, matching the order of
            // CreateToolBarImageList.
            _toolbar.Buttons[(int)btnId].ImageIndex = (int)newImageId;
            _toolbar.Buttons[(int)btnId].Enabled = isEnable;
        }

        /// <summary>
        /// Rebuilds the Template menu: one radio item per name from the templates file, with
        /// default pre-checked when listed, then a divider and Manage. If default is not listed no
        /// item starts checked, and BeginPrint then still uses the name default.
        /// </summary>
        private void UpdateTemplatesContexMenu()
        {
            _templatesContextMenu.MenuItems.Clear();

            List<string> templatePathList = GetTemplateCollection(_templatesFilename);

            foreach (string templatePath in templatePathList)
            {
                MenuItem item = new MenuItem(templatePath, new EventHandler(menuTemplates_onClick));
                item.RadioCheck = true;

                if (templatePath == "default")
                    item.Checked = true;

                _templatesContextMenu.MenuItems.Add(item);
            }

            MenuItem dividerItem = new MenuItem("-");
            _templatesContextMenu.MenuItems.Add(dividerItem);

            MenuItem manage_item = new MenuItem("&Manage…", new EventHandler(menuManageTemplates_onClick));
            _templatesContextMenu.MenuItems.Add(manage_item);
        }
        #endregion


        #region SERVICE ROUTINES
        //S E R V I C E , H E L P E R S

        private void SwitchTypeAndSave(string filename)
        {
            // The extension picks the format, compared ignoring case, so bom.CSV writes CSV; any
            // other extension, or none, shows an error and writes nothing.
            string fileExtention = System.IO.Path.GetExtension(filename);

            if (string.Equals(fileExtention, ".csv", StringComparison.CurrentCultureIgnoreCase))
                SaveAsCsv(filename);
            else if (string.Equals(fileExtention, ".xml", StringComparison.CurrentCultureIgnoreCase))
                SaveAsXml(filename);
            else
            {
                string caption = "Incorrect File Save Format";
                string message = string.Format("You try save file in format \"{0}\"\r\nOnly \".CSV\" and \".XML\" files format supported", fileExtention);

                MessageBoxButtons buttons = MessageBoxButtons.OK;
                MessageBoxIcon icon = MessageBoxIcon.Error;


                MessageBox.Show(this, message, caption, buttons, icon);
                return;
            }
            return;
        }


        /// <summary>
        /// Writes a header line of column titles, then one line per row: the first cell from the
        /// row's own text, the others from the row's ItemInfo attributes keyed by column name, with
        /// Unknown for a missing key. Indents are rebuilt at 8 spaces per level instead of the
        /// preview's 3, every value passes through CsvValue, and each line, the last included, ends
        /// in CR LF.
        /// </summary>
        private void SaveAsCsv(string filename)
        {
            StringBuilder str_b = new StringBuilder();
            const string newLine = "\r\n";

            // With no columns the header line is empty and each row becomes an empty line.
            if (_listViewPreview.Columns.Count != 0)
            {
                ColumnHeader header = _listViewPreview.Columns[0];
                str_b.Append(CsvValue(header.Text));

                for (int subIndex = 1; subIndex < _listViewPreview.Columns.Count; subIndex++)
                {
                    ColumnHeader headeri = _listViewPreview.Columns[subIndex];
                    str_b.Append("," + CsvValue(headeri.Text));
                }
            }

            str_b.Append(newLine);

            foreach (ListViewItem currentItem in _listViewPreview.Items)
            {
                if (_listViewPreview.Columns.Count != 0)
                {
                    ItemInfo info = (ItemInfo)currentItem.Tag;
                    // The first column's text is taken as displayed, indent included.
                    str_b.Append(CsvValue(currentItem.SubItems[0].Text));

                    for (int subIndex = 1; subIndex < _listViewPreview.Columns.Count; subIndex++)
                    {
                        HeaderInfo headerInfo = (HeaderInfo)_listViewPreview.Columns[subIndex].Tag;
                        string rescont = string.Empty;
                        try
                        {
                            rescont = info.Attributes[_listViewPreview.Columns[subIndex].Name];
                        }
                        catch (KeyNotFoundException) { rescont = "Unknown"; }

                        // Attributes hold unindented values, so the indent is added here; Level 2
                        // gives 16 leading spaces.
                        if (headerInfo.UseLevelOffset && _showAssemblyItemsInList)
                            rescont = new string(' ', info.Level * SingleCsvOffsetLenght) + rescont;

                        str_b.Append("," + CsvValue(rescont));
                    }
                }

                str_b.Append(newLine);
            }

            // CreateText replaces any existing file and writes UTF-8.
            FileInfo cvsfile = new FileInfo(filename);
            StreamWriter cvswriter = cvsfile.CreateText();
            cvswriter.Write(str_b);

            cvswriter.Close();
        }

        // A value holding a comma, a quote or a line break is written in quotes, its quotes doubled.
        private static string CsvValue(string value)
        {
            // Example: a value a,"b" becomes "a,""b""" with surrounding quotes; null or empty
            // values are returned as they are.
            if (string.IsNullOrEmpty(value) || value.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0)
                return value;
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Writes a BillOfMaterial root holding an itemList element: itemList carries the column
        /// titles as attributes attr_0, attr_1 and so on, and each row becomes an item element with
        /// one attribute per column, named after the column title and holding the cell text.
        /// </summary>
        private void SaveAsXml(string filename)
        {
            // A first writer creates the file with only the declaration and the root element, and
            // the file is then reloaded as an XmlDocument to append the data; Close ends the open
            // root element.
            XmlTextWriter tw = new XmlTextWriter(filename, Encoding.UTF8);
            tw.Formatting = Formatting.Indented;

            tw.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
            tw.WriteStartElement("BillOfMaterial");
            tw.Close();

            XmlDocument doc = new XmlDocument();
            doc.Load(filename);
            XmlNode root = doc.DocumentElement;

            XmlElement list_root = doc.CreateElement("itemList");
            for (int subIndex = 0; subIndex < _listViewPreview.Columns.Count; subIndex++)
            {
                ColumnHeader header = _listViewPreview.Columns[subIndex];
                XmlAttribute newAttribute = doc.CreateAttribute("attr_" + subIndex);
                newAttribute.Value = header.Text;

                list_root.Attributes.Append(newAttribute);
            }

            foreach (ListViewItem currentItem in _listViewPreview.Items)
            {
                XmlNode item = doc.CreateElement("item");

                //      List mask template
                for (int subIndex = 0; subIndex < _listViewPreview.Columns.Count; subIndex++)
                {
                    ColumnHeader header = _listViewPreview.Columns[subIndex];
                    // Column titles are used as attribute names, so they must be valid XML names.
                    XmlAttribute newAttribute = doc.CreateAttribute(header.Text);
                    // Cell text is taken from SubItems by column position, indents included in
                    // multi-level view.
                    newAttribute.Value = currentItem.SubItems[subIndex].Text;

                    item.Attributes.Append(newAttribute);
                }

                list_root.AppendChild(item);
            }

            root.AppendChild(list_root);
            // Saving replaces the skeleton file with the full document.
            doc.Save(filename);
        }

        /// <summary>
        /// Shows the print dialog for _printDocument and prints on OK; BeginPrint and PrintPage
        /// then drive ReportPage. If Print throws, a window titled Printing is closed when found,
        /// the document is disposed and a printer-setup message is shown.
        /// </summary>
        private void PrintAction()
        {
            PrintDialog printDialog = new System.Windows.Forms.PrintDialog();
            printDialog.Document = _printDocument;

            // The job name is the document name set through DocumentName.
            printDialog.Document.DocumentName = _documentName;

            DialogResult result = printDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                try
                {
                    _printDocument.Print();
                }
                catch (Exception)
                {
                    int nHwndChildDlg = Win32.FindWindow(null, "Printing");
                    if (nHwndChildDlg != 0)
                    {
                        Win32.SendMessage(nHwndChildDlg, WM_SYSCOMMAND, SC_CLOSE, 0);
                    }
                    printDialog.Document.Dispose();

                    StringBuilder msg = new StringBuilder();
                    msg.Append("Windows cannot print due to a problem with current printer setup.\n");
                    msg.Append("Try one or more of the following:\n");
                    msg.Append("* Check the printer by printing a test page from Windows\n");
                    msg.Append("* Make sure the printer is turned on and online.\n");
                    msg.Append("* Reinstall the printer driver.");

                    MessageBox.Show(msg.ToString(), "Report generator");
                }
            }
        }

        /// <summary>
        /// Opens the modal preview of the same _printDocument, which raises BeginPrint and
        /// PrintPage to render pages; a failure is handled as in PrintAction.
        /// </summary>
        private void PrintPreviewAction()
        {
            try
            {
                _printPreviewDialog.Document.DocumentName = _documentName;
                _printPreviewDialog.UseAntiAlias = true;
                _printPreviewDialog.ShowDialog();
            }
            catch (Exception)
            {
                int nHwndChildDlg = Win32.FindWindow(null, "Printing");
                if (nHwndChildDlg != 0)
                {
                    Win32.SendMessage(nHwndChildDlg, WM_SYSCOMMAND, SC_CLOSE, 0);
                }
                _printPreviewDialog.Document.Dispose();

                StringBuilder msg = new StringBuilder();
                msg.Append("Windows cannot print due to a problem with current printer setup.\n");
                msg.Append("Try one or more of the following:\n");
                msg.Append("* Check the printer by printing a test page from Windows\n");
                msg.Append("* Make sure the printer is turned on and online.\n");
                msg.Append("* Reinstall the printer driver.");

                MessageBox.Show(msg.ToString(), "Report generator");
            }
        }

        private void PageSettingsAction()
        {
            PageSetupDialog pageSetupDialog = new PageSetupDialog();
            PageSettings printDocSettings = _printDocument.DefaultPageSettings;

            pageSetupDialog.PageSettings = printDocSettings;

            if (pageSetupDialog.ShowDialog() == DialogResult.OK)
            {
                _printDocument.DefaultPageSettings = pageSetupDialog.PageSettings;
            }
        }

        /// <summary>
        /// Saves to the default file name when one was set, with the format chosen by its
        /// extension; otherwise asks for a name.
        /// </summary>
        private void SaveAction()
        {
            if (_defaultFilename == null)
                SaveAsAction();
            else
                SwitchTypeAndSave(_defaultFilename);
        }

        /// <summary>
        /// Suggests the document name and offers CSV first; the chosen extension, not the filter
        /// index, decides the format.
        /// </summary>
        private void SaveAsAction()
        {
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.FileName = _documentName;
            saveDialog.Filter = "CSV files (*.CSV)|*.CSV|XML files (*.XML)|*.XML";
            saveDialog.FilterIndex = 1;

            if (saveDialog.ShowDialog() == DialogResult.OK)
                SwitchTypeAndSave(saveDialog.FileName);
        }

        private void CloseAction()
        {
            this.Close();
        }

        /// <summary>
        /// Opens the help file BoM.chm at the path built by StartupPath.CombineWithModulePath.
        /// </summary>
        private void Help_Help()
        {
            Help.ShowHelp(this, StartupPath.CombineWithModulePath("BoM.chm"));
        }

        /// <summary>
        /// Modal About box, disposed as soon as it closes.
        /// </summary>
        private void Help_About()
        {
            AboutDlg aboutdlg = new AboutDlg();
            aboutdlg.ShowDialog();
            aboutdlg.Dispose();
        }
        #endregion

        #region EVENTS PROCESSING
        //      E V E N T S    P R O C E S S I N G    C O D E

        /***************
         * LIST COLLUM HEADER SELECTION
         ***************/
         
        private void _listViewPreview_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            clickListColumn(e.Column);
        }

        /// <summary>
        /// Makes the clicked column the sort column: marks only it as clicked, flips its order if
        /// it already had the arrow and starts ascending otherwise, copies the order, field and
        /// sort type to the sorter, moves the arrow and rebuilds the list. Clicking Quantity twice,
        /// for instance, sorts ascending and then descending.
        /// </summary>
        private void clickListColumn(int clickedHeaderIndex)
        {
            ColumnHeader header = _listViewPreview.Columns[clickedHeaderIndex];
            HeaderInfo info = (HeaderInfo)header.Tag;
            _sortListColumnName = header.Name;
            _sortListColumnIndex = header.Index;

            /***************
             *  for fast blue header selection
             ***************/
            foreach (ColumnHeader header2 in _listViewPreview.Columns)
            {
                HeaderInfo info2 = (HeaderInfo)header2.Tag;
                info2.IsClicked = false;
            }
            info.IsClicked = true;

            /***************
             * menage sortin
             ***************/

            if (header.Index == _prev_sortListColumnIndex)
            {
                if (info.SortOrderColumn == SortOrder.Ascending)
                    info.SortOrderColumn = SortOrder.Descending;
                else
                    info.SortOrderColumn = SortOrder.Ascending;
            }
            else
                info.SortOrderColumn = SortOrder.Ascending;



            // The sorter compares on the column's name and takes the column's ContentType name as
            // its sort type.
            _columnSorterTree.Order = info.SortOrderColumn;
            _columnSorterTree.PrimaryField = info.Name;
            _columnSorterTree.PrimarySortType = info.SortType.ToString();


            // Ties on Name or Quantity fall back to the position Number, compared numerically;
            // other columns get no secondary key.
            if (_sortListColumnName == "Name" || _sortListColumnName == "Quantity")
            {
                _columnSorterTree.SecondaryField = "Number";
                _columnSorterTree.SecondarySortType = "numeric";
            }
            else
                _columnSorterTree.SecondaryField = null;

            // The arrow moves before the rebuild; SetSortIcons also records this column as the
            // previous one for the next click.
            SetSortIcons(_prev_sortListColumnIndex, _sortListColumnIndex);
            UpdatePreview();
        }

        private void _listViewPreview_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            //     when files empty drawing <colum> tag is very small
            Size   header_drawing_size = TextRenderer.MeasureText("NumberN", _listViewPreview.Font);
            // Keeps every column at least as wide as the text NumberN in the list font; setting
            // the width raises this event again, which then changes nothing.
            if (_listViewPreview.Columns[e.ColumnIndex].Width < header_drawing_size.Width)
                _listViewPreview.Columns[e.ColumnIndex].Width = header_drawing_size.Width;
        }
        /// <summary>
        /// Rebuilds only for check changes made by keyboard or mouse; other actions are ignored
        /// here.
        /// </summary>
        private void _treeViewAssembly_AfterCheck(object sender, TreeViewEventArgs e)
        {
            switch (e.Action)
            {
                case TreeViewAction.ByKeyboard:
                case TreeViewAction.ByMouse:
                    UpdatePreview();
                    break;
            }
        }
        /// <summary>
        /// Selecting or deselecting nodes by keyboard or mouse changes which subtrees count as
        /// selected, so the list is rebuilt.
        /// </summary>
        private void _treeViewAssembly_AfterSelect(object sender, TreeViewEventArgs e)
        {
            switch (e.Action)
            {
                case TreeViewAction.ByKeyboard:
                case TreeViewAction.ByMouse:
                    UpdatePreview();
                    break;
            }
        }

        /// <summary>
        /// Cancels every check change that comes from the user, so check marks change only when
        /// code sets them with an Unknown action.
        /// </summary>
        private void _treeViewAssembly_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Action != TreeViewAction.Unknown)
                e.Cancel = true;
        }

        /// <summary>
        /// Runs once the form is visible, in a fixed order: title and tree setup, list columns,
        /// profile load, then controls and the first rebuild. Columns must exist before
        /// InitializeControls, because the sort setup looks up column names. When the profile
        /// cannot be loaded the form shows the profile path in an error and closes without applying
        /// settings.
        /// </summary>
        private void ReportForm_Shown(object sender, EventArgs e)
        {
            /***************
             * by default  prewie diaalog parameters not saved to XML
             * to prefera *ALWAYS* read  profile  from  file/hardcore
             * and set *ALL*  doc parameters
             *********************/

            PostInitializing();

            InitListViewColumns();
            SessionParameters sessParams = new SessionParameters();
            bool exitStatus = LoadSettings(ref sessParams);
            if (!exitStatus)
            {
                //      This query called from Shown envent: close the dialog
                //      and skip the rest of the set-up

                string caption = "Error";
                string message = string.Format("Load XML profile fail\r\n{0}", SettingsProfileProcessor.GetProfileXmlName());

                MessageBoxButtons buttons = MessageBoxButtons.OK;
                MessageBoxIcon icon = MessageBoxIcon.Error;
                MessageBox.Show(this, message, caption, buttons, icon);

                this.Close();
                return;
            }

            InitializeControls(sessParams);
            Activate();             // Need reshow because once was hided by SW's .NET Addin
        }
        #endregion

        #region DOC INITIALIZING


        #region FILL DOCUMENT

        /*  INITIALIZE  METHODS  CALLED AFTER LAYOUT IS INITIALIZED
         *  [with *FORM*  *SHOWN*  event]
        */
        private void PostInitializing()
        {
            // The page generator gets the name and version before any print; the title shows the
            // name as well.
            _page.DocumentName = _documentName;
            _page.DocumentVersion = _documentVersion;
            Text = "Parts List - " + _documentName;

            _treeViewAssembly.Visible = true;

            _treeViewAssembly.BeginUpdate();
            // An empty tree is left as it is; otherwise everything is expanded, part check boxes
            // are set and the root is selected, which makes every node count as selected for the
            // preview.
            if (_treeViewAssembly.Nodes.Count > 0)
            {
                //         can't check root collection it selected separately
                _treeViewAssembly.Nodes[0].ExpandAll();

                InitCheckState(_treeViewAssembly.Nodes[0]);
                _treeViewAssembly.SetNodeSelection(_treeViewAssembly.Nodes[0], true);
            }
            _treeViewAssembly.EndUpdate();
        }

        /// <summary>
        /// Recursively sets each part's check box, checked when visible and unchecked when hidden,
        /// while assemblies keep their state; every node must carry an ItemInfo in its Tag.
        /// </summary>
        private void InitCheckState(TreeNode visibleTreeNode)
        {
            ItemInfo itemInfo = (ItemInfo)visibleTreeNode.Tag;
            if (itemInfo.IsPartItem)
            {
                CheckState checkState = itemInfo.IsHidden ? CheckState.Unchecked : CheckState.Checked;
                _treeViewAssembly.ManuallySetCheckState(visibleTreeNode, checkState);
            }

            foreach (TreeNode node in visibleTreeNode.Nodes)
                InitCheckState(node);
        }
        #endregion

        #region  INITIALIZE  INTERFACE (fill list view and set user controles from profile)
        /// <summary>
        /// Rebuilds the columns from _itemHeaderCollection, each keyed and titled by the header
        /// name with its HeaderInfo in Tag. A zero-width placeholder column is added first and
        /// removed at the end, so the real columns end up at indexes 0 onward.
        /// </summary>
        private void InitListViewColumns()
        {
            // Clear removes both the items and the columns.
            _listViewPreview.Clear();

            _listViewPreview.BeginUpdate();
            _listViewPreview.Columns.Add("Hidden");
            _listViewPreview.Columns[0].Width = 0;

            ListView.ColumnHeaderCollection conts = _listViewPreview.Columns;

            foreach (HeaderInfo info in _itemHeaderCollection)
            {
                ColumnHeader header = conts.Add(info.Name, info.Name);
                header.Tag = info;

                //     slign header
                switch (info.VerticalAlignment)
                {
                    // Text alignment follows the header's VerticalAlignment: Near gives Left,
                    // Center gives Center, Far gives Right, anything else Left.
                    case StringAlignment.Near:
                        header.TextAlign = HorizontalAlignment.Left;
                        break;
                    case StringAlignment.Center:
                        header.TextAlign = HorizontalAlignment.Center;
                        break;
                    case StringAlignment.Far:
                        header.TextAlign = HorizontalAlignment.Right;
                        break;
                    default:
                        header.TextAlign = HorizontalAlignment.Left;
                        break;
                }


            }
            _listViewPreview.Columns.RemoveAt(0);
            _listViewPreview.EndUpdate();
        }

        /// <summary>
        /// Applies the loaded profile to the controls, then sets up sorting and does the first
        /// rebuild with column sizing.
        /// </summary>
        private void InitializeControls(SessionParameters sessParams)
        {
            //################
            //    initializing modifier radiobutton groups
            isNoNeedUpdate = true;

            // When a value actually changes, the CheckedChanged handlers run and update
            // _showAssemblyItemsInList or _showHiddenItems, while isNoNeedUpdate keeps them from
            // rebuilding the list.
            _multiLevelRadioButton.Checked = !sessParams.SingleLevelView;
            _doNotShowHiddenItemsCheckBox.Checked = !sessParams.ShowHiddenParts;
            _showAssemblyTree = sessParams.IsAssemblyOpened;

            // Cleared before UpdatePreview(true) below, which would otherwise return at once.
            isNoNeedUpdate = false;

            //************
            //    all modifer event off
            //    - filling list view based on the stored settings

            SetListColumnClickedState_InitNodeSorter_InitSortParams(sessParams.ColumnToSort, sessParams.ColumnSortOrder);
            // With _prev_sortListColumnIndex at -1 from the call above, only the arrow on the
            // restored column is drawn.
            SetSortIcons(_prev_sortListColumnIndex, _sortListColumnIndex);
            UpdatePreview(true);
        }
        #endregion


        #endregion

        #region OTHER  APP  EVENTS  PROCESSING

        /// <summary>
        /// Computes the printable rectangle for a page event: the margin bounds shifted by the
        /// printer's hard margins, so coordinates are relative to the origin of the printable area.
        /// </summary>
        public class PrinterBounds
        {
            public readonly Rectangle Bounds;
            public readonly int HardMarginLeft;
            public readonly int HardMarginTop;

            /// <summary>
            /// GetDeviceCaps indexes for the physical offset of the printable area, in device
            /// units.
            /// </summary>
            const int PHYSICALOFFSETX = 112;
            const int PHYSICALOFFSETY = 113;

            [DllImport("gdi32.dll")]
            static extern int GetDeviceCaps(IntPtr hdc, int capindex);

            public PrinterBounds(PrintPageEventArgs e)
            {
                IntPtr hdc = e.Graphics.GetHdc();
                HardMarginLeft = GetDeviceCaps(hdc, PHYSICALOFFSETX);
                HardMarginTop = GetDeviceCaps(hdc, PHYSICALOFFSETY);
                e.Graphics.ReleaseHdc(hdc);

                /*
                 * Units need to be converted from hundredths of inch to display
                 * pixels. Offsets are in device units which are 1/96 dpi, or
                 * printer device units. Need to convert to pixels on the display.
                 */
                HardMarginLeft = (int)(HardMarginLeft * 100d / e.Graphics.DpiX);
                // Example: an offset of 75 device pixels at 600 dpi becomes 75 * 100 / 600 = 12.5,
                // truncated to 12 hundredths of an inch.
                HardMarginTop = (int)(HardMarginTop * 100d / e.Graphics.DpiY);

                Bounds = e.MarginBounds;
                // Margin bounds are measured from the paper edge, so subtracting the hard margins
                // makes them relative to the printable origin.
                Bounds.Offset(-HardMarginLeft, -HardMarginTop);
            }
        }

        private void ReportForm_ResizeEnd(object sender, EventArgs e)
        {
        }

        private void ReportForm_SizeChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// The profile is stored on every close, whichever route closes the form.
        /// </summary>
        private void ReportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// Runs before each print or preview: sets printer, paper and margins of 25 top and bottom
        /// and 50 left and right, in hundredths of an inch, resets the page counter and starts a
        /// new report with the checked template and the current indent setting.
        /// </summary>
        private void _printDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            _printDocument.PrinterSettings.PrinterName = _printDocument.PrinterSettings.DefaultPageSettings.PrinterSettings.PrinterName;
            _printDocument.DefaultPageSettings.PaperSize = _printDocument.PrinterSettings.DefaultPageSettings.PaperSize;
            _printDocument.DefaultPageSettings.Margins.Bottom = 25;
            _printDocument.DefaultPageSettings.Margins.Top = 25;
            _printDocument.DefaultPageSettings.Margins.Left = 50;
            _printDocument.DefaultPageSettings.Margins.Right = 50;

            _currentPage = 0;
            string templateFilename = "default";

            // If several items are checked the last one wins; with none checked the name default
            // is used.
            foreach (MenuItem item in _templatesContextMenu.MenuItems)
            {
                if (item.Checked)
                    templateFilename = item.Text;
            }

            _page.UseLevelOffset = _showAssemblyItemsInList;
            _page.NewReport(templateFilename);
        }

        /// <summary>
        /// Prints one page into the printable rectangle and lets ReportPage decide whether more
        /// pages follow; any exception shows its message and cancels the job.
        /// </summary>
        private void _printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            _currentPage++;

            PrinterBounds printbounds = new PrinterBounds( e );

            Rectangle pageRect = printbounds.Bounds;
            // In preview the hard-margin offset is added back, so the rectangle matches the margin
            // bounds on the previewed page.
            if (_printDocument.PrintController.IsPreview)
                pageRect.Offset((int)e.PageSettings.HardMarginX, (int)e.PageSettings.HardMarginY);
            else
            {
                // Mono's PostScript printer graphics places text in points whatever the page unit
                // (lines follow the unit), so a printed page is laid out in points, 72 to the inch.
                e.Graphics.PageUnit = GraphicsUnit.Point;
                // Example: X of 50 hundredths of an inch becomes 50 * 72 / 100 = 36 points.
                pageRect = new Rectangle(pageRect.X * 72 / 100, pageRect.Y * 72 / 100, pageRect.Width * 72 / 100, pageRect.Height * 72 / 100);
            }

            try
            {
                e.HasMorePages = _page.Print(e.Graphics, pageRect);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Print error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }

        #region HANDLERS

        /*
         *   toolbar menu on-click handlers
         *   
         */

        private void menuFileSave_onClick(object sender, EventArgs e)
        {
            // Each menu handler records its command for the toolbar button, relabels the button
            // and then runs the command.
            fileLastAction = (int)ToolBarMenuOperationID.FileFileSaveId;
            UpdateButton(ToolBarButtonId.FileId, "Save", ToolBarImageId.SaveImageId, true);

            SaveAction();
        }
        private void menuFileSaveAs_onClick(object sender, EventArgs e)
        {
            fileLastAction = (int)ToolBarMenuOperationID.FileFileSaveAsId;
            UpdateButton(ToolBarButtonId.FileId, "Save as...", ToolBarImageId.SaveImageId, true);

            SaveAsAction();
        }
        private void menuFilePrint_onClick(object sender, EventArgs e)
        {
            fileLastAction = (int)ToolBarMenuOperationID.FilePrintId;
            UpdateButton(ToolBarButtonId.FileId, "Print", ToolBarImageId.PrintImageId, true);

            PrintAction();
        }

        private void menuFilePrintPreview_onClick(object sender, EventArgs e)
        {
            fileLastAction = (int)ToolBarMenuOperationID.FilePrintPreviewId;
            UpdateButton(ToolBarButtonId.FileId, "Print Preview", ToolBarImageId.PrintPreviewImageId, true);

            PrintPreviewAction();
        }

        private void menuFileClose_onClick(object sender, EventArgs e)
        {
            fileLastAction = (int)ToolBarMenuOperationID.FileCloseId;
            UpdateButton(ToolBarButtonId.FileId, "Close", ToolBarImageId.CloseImageId, true);

            CloseAction();
        }


        public void menuAboutAbout_onClick(object sender, EventArgs e)
        {
            helpLastAction = (int)ToolBarMenuOperationID.HelpAboutId;
            UpdateButton(ToolBarButtonId.HelpId, "About", ToolBarImageId.AboutImageId, true);

            Help_About();
        }
        private void menuAboutHelp_onClick(object sender, EventArgs e)
        {
            helpLastAction = (int)ToolBarMenuOperationID.HelpHelpId;
            UpdateButton(ToolBarButtonId.HelpId, "Help", ToolBarImageId.HelpImageId, true);

            Help_Help();
        }


        /// <summary>
        /// Makes the clicked template the only checked item, unchecking the divider and Manage as
        /// well. The Template button keeps a single code, since clicking it does nothing.
        /// </summary>
        private void menuTemplates_onClick(object sender, EventArgs e)
        {
            foreach (MenuItem item in _templatesContextMenu.MenuItems)
                item.Checked = false;

            MenuItem theItem = (MenuItem)sender;
            theItem.Checked = true;

            templateLastAction = (int)ToolBarMenuOperationID.TemplateDefaultId;
            UpdateButton(ToolBarButtonId.TemplateId,
                "Template",
                ToolBarImageId.TemplateDefaultImageId,
                true);
        }

        private void menuManageTemplates_onClick(object sender, EventArgs e)
        {
        }
        #endregion

        #region SETTINGS LAYOUT EVENT PROCESSSING

        private void _buttonPrint_Click(object sender, EventArgs e)
        {
            PrintAction();
        }
        private void _buttonPrintPreview_Click(object sender, EventArgs e)
        {
            PrintPreviewAction();
        }
        private void _buttonSave_Click(object sender, EventArgs e)
        {
            SaveAction();
        }
        private void _buttonClose_Click(object sender, EventArgs e)
        {
            CloseAction();
        }

        private void _showHiddenItemsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The check box means do not include, so its Checked value is inverted.
            _showHiddenItems = !_doNotShowHiddenItemsCheckBox.Checked;
            UpdatePreview();
        }

        private void _singleLevelRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Lists parts only and rebuilds.
            _showAssemblyItemsInList = false;
            UpdatePreview();
        }
        private void _multiLevelRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Lists assemblies as indented rows and rebuilds.
            _showAssemblyItemsInList = true;
            UpdatePreview();
        }
        /// <summary>
        /// Toggles the panel, resizes the window and rebuilds the list.
        /// </summary>
        private void _assemblyButton_Click(object sender, EventArgs e)
        {
            _showAssemblyTree = !_showAssemblyTree;
            UpdateDialogSize(_showAssemblyTree);
            UpdatePreview();
        }

        /// <summary>
        /// Hooked to the preview dialog's FormClosing, so its position is saved for the next
        /// preview.
        /// </summary>
        private void _printPreviewDialog_Close(object sender, EventArgs e)
        {
            SaveSettings();
        }
        #endregion
        #endregion

        #region BoMPlugin.ReportForm BoilerPlate
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Uninitialize runs on every Dispose call, whether disposing is true or false.
            Uninitialize();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportForm));
            this._buttonPrint = new System.Windows.Forms.Button();
            this._buttonPrintPreview = new System.Windows.Forms.Button();
            this._printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this._printDocument = new System.Drawing.Printing.PrintDocument();
            this._toolbar = new System.Windows.Forms.ToolBar();
            this._buttonSave = new System.Windows.Forms.Button();
            this._buttonClose = new System.Windows.Forms.Button();
            this._listViewPreview = new System.Windows.Forms.ListView();
            this._singleLevelRadioButton = new System.Windows.Forms.RadioButton();
            this._multiLevelRadioButton = new System.Windows.Forms.RadioButton();
            this._doNotShowHiddenItemsCheckBox = new System.Windows.Forms.CheckBox();
            this._assemblyButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.invisibleSortTree = new System.Windows.Forms.TreeView();
            this._treeViewAssembly = new Pellenix.SpinFire.BillOfMaterial.Components.XmlSerializedTreeView();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // _buttonPrint
            // 
            this._buttonPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonPrint.Location = new System.Drawing.Point(528, 522);
            this._buttonPrint.Margin = new System.Windows.Forms.Padding(4);
            this._buttonPrint.Name = "_buttonPrint";
            this._buttonPrint.Size = new System.Drawing.Size(80, 31);
            this._buttonPrint.TabIndex = 10;
            this._buttonPrint.Text = "&Print…";
            this._buttonPrint.UseVisualStyleBackColor = true;
            this._buttonPrint.Click += new System.EventHandler(this._buttonPrint_Click);
            // 
            // _buttonPrintPreview
            // 
            this._buttonPrintPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonPrintPreview.Location = new System.Drawing.Point(609, 522);
            this._buttonPrintPreview.Margin = new System.Windows.Forms.Padding(4);
            this._buttonPrintPreview.Name = "_buttonPrintPreview";
            this._buttonPrintPreview.Size = new System.Drawing.Size(80, 31);
            this._buttonPrintPreview.TabIndex = 11;
            this._buttonPrintPreview.Text = "Pre&view";
            this._buttonPrintPreview.UseVisualStyleBackColor = true;
            this._buttonPrintPreview.Click += new System.EventHandler(this._buttonPrintPreview_Click);
            // 
            // _printPreviewDialog
            // 
            this._printPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this._printPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this._printPreviewDialog.ClientSize = new System.Drawing.Size(450, 600);
            this._printPreviewDialog.Document = this._printDocument;
            this._printPreviewDialog.Enabled = true;
            this._printPreviewDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("_printPreviewDialog.Icon")));
            this._printPreviewDialog.Name = "_printPreviewDialog";
            this._printPreviewDialog.Visible = false;
            this._printPreviewDialog.Load += new System.EventHandler(this._printPreviewDialog_Load);
            this._printPreviewDialog.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this._printPreviewDialog_Close);
            // 
            // _printDocument
            // 
            this._printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this._printDocument_PrintPage);
            this._printDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this._printDocument_BeginPrint);
            // 
            // _toolbar
            // 
            this._toolbar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this._toolbar.DropDownArrows = true;
            this._toolbar.Location = new System.Drawing.Point(0, 0);
            this._toolbar.Margin = new System.Windows.Forms.Padding(4);
            this._toolbar.Name = "_toolbar";
            this._toolbar.ShowToolTips = true;
            this._toolbar.Size = new System.Drawing.Size(865, 28);
            this._toolbar.TabIndex = 0;
            this._toolbar.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            // 
            // _buttonSave
            // 
            this._buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonSave.Location = new System.Drawing.Point(698, 522);
            this._buttonSave.Margin = new System.Windows.Forms.Padding(4);
            this._buttonSave.Name = "_buttonSave";
            this._buttonSave.Size = new System.Drawing.Size(80, 31);
            this._buttonSave.TabIndex = 0;
            this._buttonSave.Text = "&Save";
            this._buttonSave.UseVisualStyleBackColor = true;
            this._buttonSave.Click += new System.EventHandler(this._buttonSave_Click);
            // 
            // _buttonClose
            // 
            this._buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonClose.Location = new System.Drawing.Point(780, 522);
            this._buttonClose.Margin = new System.Windows.Forms.Padding(4);
            this._buttonClose.Name = "_buttonClose";
            this._buttonClose.Size = new System.Drawing.Size(80, 31);
            this._buttonClose.TabIndex = 1;
            this._buttonClose.Text = "&Close";
            this._buttonClose.UseVisualStyleBackColor = true;
            this._buttonClose.Click += new System.EventHandler(this._buttonClose_Click);
            // 
            // _listViewPreview
            // 
            this._listViewPreview.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this._listViewPreview.AllowColumnReorder = true;
            this._listViewPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._listViewPreview.BackColor = System.Drawing.Color.White;
            this._listViewPreview.ForeColor = System.Drawing.Color.Black;
            this._listViewPreview.FullRowSelect = true;
            this._listViewPreview.GridLines = true;
            this._listViewPreview.HideSelection = false;
            this._listViewPreview.Location = new System.Drawing.Point(344, 42);
            this._listViewPreview.Margin = new System.Windows.Forms.Padding(4);
            this._listViewPreview.Name = "_listViewPreview";
            this._listViewPreview.Size = new System.Drawing.Size(515, 393);
            this._listViewPreview.TabIndex = 3;
            this._listViewPreview.UseCompatibleStateImageBehavior = false;
            this._listViewPreview.View = System.Windows.Forms.View.Details;
            this._listViewPreview.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this._listViewPreview_ColumnWidthChanged);
            this._listViewPreview.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this._listViewPreview_ColumnClick);
            // 
            // _singleLevelRadioButton
            // 
            this._singleLevelRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._singleLevelRadioButton.Checked = true;
            this._singleLevelRadioButton.Location = new System.Drawing.Point(16, 21);
            this._singleLevelRadioButton.Margin = new System.Windows.Forms.Padding(4);
            this._singleLevelRadioButton.Name = "_singleLevelRadioButton";
            this._singleLevelRadioButton.Size = new System.Drawing.Size(148, 21);
            this._singleLevelRadioButton.TabIndex = 5;
            this._singleLevelRadioButton.TabStop = true;
            this._singleLevelRadioButton.Text = "&Flat Single-Level";
            this._singleLevelRadioButton.UseVisualStyleBackColor = true;
            this._singleLevelRadioButton.CheckedChanged += new System.EventHandler(this._singleLevelRadioButton_CheckedChanged);
            // 
            // _multiLevelRadioButton
            // 
            this._multiLevelRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._multiLevelRadioButton.Location = new System.Drawing.Point(16, 44);
            this._multiLevelRadioButton.Margin = new System.Windows.Forms.Padding(4);
            this._multiLevelRadioButton.Name = "_multiLevelRadioButton";
            this._multiLevelRadioButton.Size = new System.Drawing.Size(148, 21);
            this._multiLevelRadioButton.TabIndex = 6;
            this._multiLevelRadioButton.Text = "&Multi-Level";
            this._multiLevelRadioButton.UseVisualStyleBackColor = true;
            this._multiLevelRadioButton.CheckedChanged += new System.EventHandler(this._multiLevelRadioButton_CheckedChanged);
            // 
            // _doNotShowHiddenItemsCheckBox
            // 
            this._doNotShowHiddenItemsCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._doNotShowHiddenItemsCheckBox.Location = new System.Drawing.Point(25, 22);
            this._doNotShowHiddenItemsCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this._doNotShowHiddenItemsCheckBox.Name = "_doNotShowHiddenItemsCheckBox";
            this._doNotShowHiddenItemsCheckBox.Size = new System.Drawing.Size(288, 20);
            this._doNotShowHiddenItemsCheckBox.TabIndex = 8;
            this._doNotShowHiddenItemsCheckBox.Text = "&Do Not Include Hidden Parts";
            this._doNotShowHiddenItemsCheckBox.UseVisualStyleBackColor = true;
            this._doNotShowHiddenItemsCheckBox.CheckedChanged += new System.EventHandler(this._showHiddenItemsCheckBox_CheckedChanged);
            // 
            // _assemblyButton
            // 
            this._assemblyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._assemblyButton.Location = new System.Drawing.Point(344, 522);
            this._assemblyButton.Margin = new System.Windows.Forms.Padding(4);
            this._assemblyButton.Name = "_assemblyButton";
            this._assemblyButton.Size = new System.Drawing.Size(175, 31);
            this._assemblyButton.TabIndex = 9;
            this._assemblyButton.Text = ">> &Assembly";
            this._assemblyButton.UseVisualStyleBackColor = true;
            this._assemblyButton.Click += new System.EventHandler(this._assemblyButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this._multiLevelRadioButton);
            this.groupBox1.Controls.Add(this._singleLevelRadioButton);
            this.groupBox1.Location = new System.Drawing.Point(344, 438);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(175, 79);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this._doNotShowHiddenItemsCheckBox);
            this.groupBox2.Location = new System.Drawing.Point(528, 438);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(332, 79);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(1, 38);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 29);
            this.label1.TabIndex = 12;
            this.label1.Text = "Assembly";
            // 
            // invisibleSortTree
            // 
            this.invisibleSortTree.Location = new System.Drawing.Point(153, 346);
            this.invisibleSortTree.Margin = new System.Windows.Forms.Padding(4);
            this.invisibleSortTree.Name = "invisibleSortTree";
            this.invisibleSortTree.Size = new System.Drawing.Size(183, 207);
            this.invisibleSortTree.TabIndex = 13;
            this.invisibleSortTree.Visible = false;
            // 
            // _treeViewAssembly
            // 
            this._treeViewAssembly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._treeViewAssembly.Location = new System.Drawing.Point(8, 71);
            this._treeViewAssembly.Margin = new System.Windows.Forms.Padding(4);
            this._treeViewAssembly.Name = "_treeViewAssembly";
            this._treeViewAssembly.SelectedNodes = ((System.Collections.ArrayList)(resources.GetObject("_treeViewAssembly.SelectedNodes")));
            this._treeViewAssembly.Size = new System.Drawing.Size(328, 482);
            this._treeViewAssembly.TabIndex = 2;
            this._treeViewAssembly.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this._treeViewAssembly_AfterCheck);
            this._treeViewAssembly.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this._treeViewAssembly_AfterSelect);
            this._treeViewAssembly.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this._treeViewAssembly_BeforeCheck);
            // 
            // ReportForm
            // 
            this.AcceptButton = this._buttonSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(865, 559);
            this.Controls.Add(this.invisibleSortTree);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this._assemblyButton);
            this.Controls.Add(this._treeViewAssembly);
            this.Controls.Add(this._listViewPreview);
            this.Controls.Add(this._buttonClose);
            this.Controls.Add(this._buttonSave);
            this.Controls.Add(this._buttonPrintPreview);
            this.Controls.Add(this._buttonPrint);
            this.Controls.Add(this._toolbar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Parts List:";
            this.Shown += new System.EventHandler(this.ReportForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ReportForm_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button _buttonPrint;
        private System.Windows.Forms.Button _buttonPrintPreview;
        private System.Windows.Forms.PrintPreviewDialog _printPreviewDialog;
        private System.Drawing.Printing.PrintDocument _printDocument;
        private System.Windows.Forms.ToolBar _toolbar;
        private System.Windows.Forms.Button _buttonSave;
        private System.Windows.Forms.Button _buttonClose;
        private System.Windows.Forms.ListView _listViewPreview;
        private System.Windows.Forms.RadioButton _singleLevelRadioButton;
        private System.Windows.Forms.RadioButton _multiLevelRadioButton;
        private System.Windows.Forms.CheckBox _doNotShowHiddenItemsCheckBox;
        /// <summary>
        /// The assembly tree behind the preview; its IsSelected and SetNodeSelection calls decide
        /// which subtrees are included.
        /// </summary>
        private Pellenix.SpinFire.BillOfMaterial.Components.XmlSerializedTreeView _treeViewAssembly;
        private System.Windows.Forms.Button _assemblyButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        #endregion
    }
}
