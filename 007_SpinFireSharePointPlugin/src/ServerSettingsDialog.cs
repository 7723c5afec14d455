using System;
using System.Windows.Forms;

namespace SpinFireSharePointPlugin
{
    /// <summary>
    /// Edits one server connection: URL, domain, user name, password and whether the password is
    /// hidden. SetSettings fills the fields from a copy; GetSettings copies the fields back into
    /// the given object. The URL and the connection are checked by the caller.
    /// </summary>
    public partial class ServerSettingsDialog : Form
    {
        private SharePointServerSettings settings = new SharePointServerSettings();

        public ServerSettingsDialog()
        {
            InitializeComponent();
        }

        public void SetSettings(SharePointServerSettings serverSettings)
        {
            settings.Set(serverSettings);

            m_edURL.Text = settings.serverURL;
            m_edDomain.Text = settings.domain;
            m_edUserName.Text = settings.userName;
            m_edPassword.Text = settings.password;
            // Raises CheckedChanged when the value differs, which shows or hides the password.
            m_chkHidePassw.Checked = settings.isHidePassword;
        }

        /// <summary>
        /// The fields not shown here (tick, site and library) go back as they came.
        /// </summary>
        public void GetSettings(SharePointServerSettings serverSettings)
        {
            settings.serverURL = m_edURL.Text.Trim();
            settings.domain = m_edDomain.Text;
            settings.userName = m_edUserName.Text;
            settings.password = m_edPassword.Text;
            settings.isHidePassword = m_chkHidePassw.Checked;

            settings.Get(serverSettings);
        }

        private void chkHidePassw_CheckedChanged(object sender, EventArgs e)
        {
            m_edPassword.UseSystemPasswordChar = m_chkHidePassw.Checked;
        }
    }
}
