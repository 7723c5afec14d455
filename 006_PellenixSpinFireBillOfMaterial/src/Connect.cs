using Extensibility;
using System;
using System.IO;
using System.Runtime.InteropServices;
using Pellenix.SpinFire.BillOfMaterial.Components;
using Pellenix.XView3D;

namespace Pellenix.SpinFire.BillOfMaterial
{
    /// <summary>The object for implementing the Add-In: a command bar button that opens the parts
    /// list of the active document's assembly.</summary>
    /// <seealso class='IDTExtensibility2' />
    [GuidAttribute("C535C65D-4D17-48A6-9FFB-1CE429733779"), ComVisible(true), ProgId("Pellenix.SpinFire.BillOfMaterial.Connect")]
    public class Connect : IDTExtensibility2
    {
        private Pellenix.SpinFirePro.Application spinfireProApp;
        private Int64 buttonID;

        public Connect()
        { }

        /// <summary>Implements the OnConnection method of the IDTExtensibility2 interface.
        /// Receives notification that the Add-In is being loaded.</summary>
        public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
        {
            spinfireProApp = application as Pellenix.SpinFirePro.Application;
        }

        /// <summary>Implements the OnDisconnection method of the IDTExtensibility2 interface.</summary>
        public void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom)
        {
            spinfireProApp = null;
        }

        /// <summary>Implements the OnAddInsUpdate method of the IDTExtensibility2 interface.</summary>
        public void OnAddInsUpdate(ref Array custom)
        {
        }

        /// <summary>Implements the OnStartupComplete method of the IDTExtensibility2 interface:
        /// adds the button to the "Standard" command bar and listens for its clicks.</summary>
        public void OnStartupComplete(ref Array custom)
        {
            buttonID = spinfireProApp.GetUniqueCommandBarID();

            // The "Standard" command bar has ID 1 in every SpinFirePro application.
            Pellenix.SpinFirePro.SFCommandBar toolbar = (Pellenix.SpinFirePro.SFCommandBar)spinfireProApp.CommandBars[1];
            toolbar.Controls.Add(1, buttonID, "Bill of Materials...", toolbar.Controls.Count + 1);

            spinfireProApp.CommandBarExecute += spinFireProApp_CommandBarExecute;
        }

        public void OnBeginShutdown(ref Array custom)
        { }

        private void spinFireProApp_CommandBarExecute(int ctrlID)
        {
            if (ctrlID != buttonID)
                return;

            // Nothing to list while no model is open.
            Pellenix.SpinFirePro.SFDocument document = spinfireProApp.ActiveDocument;
            if (document == null)
                return;

            ReportForm reportForm = new ReportForm(StartupPath.CombineWithModulePath("SFP_BoM_TemplateCollection.xml"));
            long index = 0;
            reportForm.TreeStorage.Nodes.Add(CreateTreeNode(document.XView.SceneGetRootNode(), 0, false, ref index));
            reportForm.DocumentName = Path.GetFileNameWithoutExtension(document.FileName);

            reportForm.ShowDialog();
            reportForm.Dispose();
        }

        /// <summary>
        /// The tree node of a scene node and of the assemblies and parts below it (surfaces are not
        /// items of the list). Parts of the same name are one part definition, so they merge into one
        /// row; a node is hidden when it or an assembly above it is hidden in the 3D view.
        /// </summary>
        private static ThreeStateTreeNode CreateTreeNode(ISF_Node sceneNode, int level, bool parentHidden, ref long index)
        {
            bool isPart = sceneNode.NodeType == SF_NodeType.SF_Nodetype_Part;

            ItemInfo itemInfo = new ItemInfo(sceneNode.Name);
            itemInfo.AddAttribute("Name", sceneNode.Name);
            itemInfo.IsPartItem = isPart;
            itemInfo.IsHidden = parentHidden || sceneNode.Hidden;
            itemInfo.Level = level;
            itemInfo.Index = index++;

            ThreeStateTreeNode treeNode = new ThreeStateTreeNode(sceneNode.Name);
            treeNode.Tag = itemInfo;
            treeNode.ImageIndex = treeNode.SelectedImageIndex = (int)(isPart ? ListImagesId.sfPartinstace : ListImagesId.sfAssembly);

            for (int i = 1; i <= sceneNode.ChildrenCount; i++)
            {
                ISF_Node child = sceneNode.get_ChildItem(i) as ISF_Node;
                if (child != null && child.NodeType != SF_NodeType.SF_Nodetype_Surface)
                    treeNode.Nodes.Add(CreateTreeNode(child, level + 1, itemInfo.IsHidden, ref index));
            }
            return treeNode;
        }
    }
}
