using System.Windows.Forms;

namespace SpinFireSharePointPlugin
{
    /// <summary>
    /// Shows the properties of a server, site, library, folder or file. Not written yet: only the
    /// members its callers use.
    /// </summary>
    public partial class FilePropertiesDlg : Form
    {
        public FilePropertiesDlg(TreeItemId itemId)
        {
        }

        public void PrepareForShow(CommonDefine.InvisibleTreeItemDataStruct itemData)
        {
        }
    }
}
