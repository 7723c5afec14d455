/*
 * Holds one session's view settings (single-level view, hidden parts, assembly open, sort column
 * and direction) and a print-preview position; as a struct, each assignment copies every field.
 */
using System.Windows.Forms;

namespace Pellenix.SpinFire.BillOfMaterial
{
    /// <summary>
    /// structure holding parameters for current session
    /// </summary>
    public struct SessionParameters
    {
        public bool SingleLevelView;
        public bool ShowHiddenParts;
        public bool IsAssemblyOpened;
        public string ColumnToSort;
        public SortOrder ColumnSortOrder;

        /// <summary>
        /// The preview position is stored as two integers behind internal properties, so only this
        /// assembly can read or set it.
        /// </summary>
        private int _locPreviewPrintX;
        private int _locPreviewPrintY;
        internal int LocPreviewPrintX
        {
            get{ return _locPreviewPrintX;}
            set{ _locPreviewPrintX = value;}
        }
        internal int LocPreviewPrintY
        {
            get { return _locPreviewPrintY; }
            set { _locPreviewPrintY = value; }
        }

    }
}
