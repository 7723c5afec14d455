using System;
using System.Windows.Forms;

namespace SpinFireSharePointPlugin
{
    public partial class DesignSharePageContent : Form, ILogsEvents
    {
        // The Manage, Organize and Help menus of the toolbar and the search box: not joined yet.

        private void ToolBarMenu_Manage_ManageConnections(object sender, EventArgs e)
        {
        }

        private void ToolBarMenu_Manage_ManageExcludeList(object sender, EventArgs e)
        {
        }

        private void ToolBarMenu_Organize_SelectAll(object sender, EventArgs e)
        {
        }

        private void ToolBarMenu_Organize_Search(object sender, EventArgs e)
        {
        }

        private void ToolBarMenu_Organize_ShowHideLogs(object sender, EventArgs e)
        {
        }

        private void ToolBarMenu_Help_Help(object sender, EventArgs e)
        {
        }

        private void ToolBarMenu_Help_About(object sender, EventArgs e)
        {
        }

        private void searchTextBoy_TextChanges(object sender, EventArgs e)
        {
        }

        private void searchTextBody_Leave(object sender, EventArgs e)
        {
        }

        private void searchTextBody_KeyPressed(object sender, KeyPressEventArgs e)
        {
        }
    }
}
