using System.Windows.Forms;

namespace SpinFireSharePointPlugin
{
    /// <summary>
    /// Asks for the name of a new folder. The callers build the folder's path from FolderName once
    /// the dialog returns OK.
    /// </summary>
    public partial class CreateFolderDialog : Form
    {
        public CreateFolderDialog()  {
            InitializeComponent();
        }

        /// <summary>
        /// The name as typed; it may be empty.
        /// </summary>
        public string FolderName
        {
            get { return folderNameTextBox.Text; }
        }
    }
}
