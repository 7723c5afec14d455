// The stand-in host's component tabs: each component added through Application.Components gets a tab
// named after it with the component's window in it (the component parents its window with SetParent,
// which the native stand-in only answers, so the host embeds the window itself), then is activated;
// the model component brings the model tab to the front. File > Save and Close work on the workspace.
// Not the real viewer.
using System;
using System.Windows.Forms;
using Pellenix.SpinFirePro;

namespace ViewerHost
{
    public partial class HostForm
    {
        void ShowComponent(ISFComponent component)
        {
            // The tab control sizes a new page only once it has its window: the component window is
            // then made at the size of the tab.
            IntPtr tabsWindow = Tabs.Handle;
            TabPage page = new TabPage(component.GetName());
            Tabs.TabPages.Add(page);
            component.CreateComponentWindow(page.Handle.ToInt32(), out int hwnd);
            if (Control.FromHandle((IntPtr)hwnd) is Form form)
            {
                form.TopLevel = false;
                form.Dock = DockStyle.Fill;
                page.Controls.Add(form);
                form.Show();
            }
            component.ActivateWindow(true);
        }

        /// <summary>File > Save: the workspace writes the active model back to its file.</summary>
        void SaveModel()
        {
            try
            {
                App.Workspace.Save(eSaveFlag.eModelOnly);
            }
            catch (InvalidOperationException e) when (Visible)
            {
                MessageBox.Show(this, e.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
