using System.Windows.Forms;

namespace SpinFireSharePointPlugin
{
    /// <summary>
    /// Asks for the name of a new folder. Not written yet: only the members its callers use.
    /// </summary>
    public partial class CreateFolderDialog : Form
    {
        public string FolderName { get; set; }
    }
}
