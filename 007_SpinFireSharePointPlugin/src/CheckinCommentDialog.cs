using System.Windows.Forms;

namespace SpinFireSharePointPlugin
{
    /// <summary>
    /// Asks for a check-in comment. Not written yet: only the members its callers use.
    /// </summary>
    public partial class CheckinCommentDialog : Form
    {
        public string CommentTextBody { get; set; }
        public bool KeepCheckedOut { get; set; }

        public void PrepareForShow(string caption, string prompt, bool keepCheckedOut)
        {
            Text = caption;
        }
    }
}
