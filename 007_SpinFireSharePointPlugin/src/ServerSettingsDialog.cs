using System.Windows.Forms;

namespace SpinFireSharePointPlugin
{
    /// <summary>
    /// Edits one server connection. Not written yet: only the members its callers use.
    /// </summary>
    public partial class ServerSettingsDialog : Form
    {
        private SharePointServerSettings settings = new SharePointServerSettings();

        public void SetSettings(SharePointServerSettings serverSettings)
        {
            settings.Set(serverSettings);
        }

        public void GetSettings(SharePointServerSettings serverSettings)
        {
            settings.Get(serverSettings);
        }
    }
}
