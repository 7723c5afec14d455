using System.Windows.Forms;

namespace SpinFireSharePointPlugin
{
    /// <summary>
    /// Asks for the comment of a check-in and whether the files stay checked out after it. Cancel
    /// stops the check-in.
    /// </summary>
    public partial class CheckinCommentDialog : Form
    {
        public CheckinCommentDialog()  {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the caption, the prompt above the comment and the starting state of the keep
        /// checked out box.
        /// </summary>
        public void PrepareForShow(string caption, string prompt, bool keepCheckedOut)
        {
            this.Text = caption;
            promptLabel.Text = prompt;
            keepCheckedOutCheckBox.Checked = keepCheckedOut;
        }

        public string CommentTextBody
        {
            get { return commentTextBox.Text; }
        }

        public bool KeepCheckedOut
        {
            get { return keepCheckedOutCheckBox.Checked; }
        }
    }
}
