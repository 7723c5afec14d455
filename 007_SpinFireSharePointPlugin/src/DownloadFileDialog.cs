using System.Windows.Forms;

namespace SpinFireSharePointPlugin
{
    /// <summary>
    /// Downloads files from the server. Not written yet: only the members its callers use.
    /// </summary>
    public partial class DownloadFileDialog : Form
    {
        public void PrepareForDownloadFile(string title, DownloadStruct[] downloadList)
        {
            Text = title;
        }
    }
}
