using System.Windows.Forms;
using Pellenix.SpinFirePro;

namespace SpinFireSharePointPlugin
{
    public partial class DesignSharePageContent : Form, ILogsEvents
    {
        #region Host commands

        /// <summary>
        /// The host's SharePoint commands for the file opened from the server: a popup on the
        /// Standard bar and one in its File menu, hidden until a file is open.
        /// </summary>
        private void SharePoint_CreateAppToolBarAndMenuItems()
        {
            SFCommandBar toolbar = (SFCommandBar)spinfireProApp.CommandBars[1];
            ISFCommandBarPopup filePopup = (ISFCommandBarPopup)toolbar.FindControl(2, (int)CMDID.CMENU_File, true, true);

            toolbarSharepointBtn = (SFCommandBarPopup)toolbar.Controls.Add(2, spinfireProApp.GetUniqueCommandBarID(), "SharePoint", toolbar.Controls.Count + 1);
            toolbarSharepointBtnCheckout = AddAppCommand(toolbarSharepointBtn, "Checkout");
            toolbarSharepointBtnCheckin = AddAppCommand(toolbarSharepointBtn, "Checkin");
            toolbarSharepointBtnUndoCheckout = AddAppCommand(toolbarSharepointBtn, "Undo Checkout");
            toolbarSharepointBtnStoreDocument = AddAppCommand(toolbarSharepointBtn, "Store Document");
            toolbarSharepointBtnProperties = AddAppCommand(toolbarSharepointBtn, "Properties");

            menuSharepointItem = (SFCommandBarPopup)filePopup.CommandBar.Controls.Add(2, spinfireProApp.GetUniqueCommandBarID(), "SharePoint", 3);
            menuSharepointItemCheckout = AddAppCommand(menuSharepointItem, "Checkout");
            menuSharepointItemCheckin = AddAppCommand(menuSharepointItem, "Checkin");
            menuSharepointItemUndoCheckout = AddAppCommand(menuSharepointItem, "Undo Checkout");
            menuSharepointItemStoreDocument = AddAppCommand(menuSharepointItem, "Store Document");
            menuSharepointItemProperties = AddAppCommand(menuSharepointItem, "Properties");

            SharePoint_UpdateAppToolBarAndMenuItems();
        }

        private SFCommandBarButton AddAppCommand(SFCommandBarPopup popup, string caption)
        {
            return (SFCommandBarButton)popup.CommandBar.Controls.Add(1, spinfireProApp.GetUniqueCommandBarID(), caption, popup.CommandBar.Controls.Count + 1);
        }

        /// <summary>
        /// The host's command clicks, and its workspace being saved or closed: the file opened
        /// from the server is then offered to be stored back.
        /// </summary>
        private void SignToAppEvents()
        {
            spinfireProApp.CommandBarExecute += new CommandBarExecuteEventHandler(this.SFPro_CommandBarExecute);
            spinfireProApp.WorkspaceSaved += new WorkspaceEventHandler(this.SaveSpinFireProfessionalWorkspace);
            spinfireProApp.WorkspaceClosing += new WorkspaceEventHandler(this.CloseSpinFireProfessionalWorkspace);
        }

        #endregion
    }
}
