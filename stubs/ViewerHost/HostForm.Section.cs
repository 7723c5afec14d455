// The stand-in host's "Section" menu: turns the 3D view's cross-section on and off (the viewer's
// section tool, in plain form). Not the real viewer.
using System.Windows.Forms;

namespace ViewerHost
{
    public partial class HostForm
    {
        /// <summary>The "Section" menu, rebuilt with the menu bar.</summary>
        partial void HostMenus()
        {
            ToolStripMenuItem section = new ToolStripMenuItem("Section");
            ToolStripMenuItem cross = new ToolStripMenuItem("Cross-section") { CheckOnClick = true, Checked = App.XView.XSectionOn };
            cross.CheckedChanged += (s, e) => App.XView.SetXSection(cross.Checked);
            section.DropDownItems.Add(cross);
            MenuBar.Items.Add(section);
        }
    }
}
