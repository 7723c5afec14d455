using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SpinFireProAutomationLib;
using Extensibility;
using Pellenix.XView3D;
using ThreeStateTreeNode = Pellenix.SpinFire.BillOfMaterial.Components.ThreeStateTreeNode;

namespace ExplodedAssembly
{
    //Exploded public interface
    public enum ExplodedType {typeLinear, typeRadial, typeSphere};
    public enum ExplodedOptions {optionDistanceMultiplayer,optionEqualSpace,optionFixedDistance};

    /// <summary>
    /// Declaration order gives the values 0 to 5, which tree icon lookups rely on; insert new ids
    /// only at the end.
    /// </summary>
    public enum ListImagesId {sfAssembly, sfPartinstace, sfSurface, sfPolyline, sfPointset,sfError};
    public enum SelectPartType {typeAllParts,typeSelectParts};

    /// <summary>
    /// The dialog's choices, kept by the add-in between openings. Each option keeps its own value.
    /// </summary>
    public class ExplodedSettings
    {
        public ExplodedType typeExploded = ExplodedType.typeLinear;
        public ExplodedOptions optionsExploded = ExplodedOptions.optionDistanceMultiplayer;
        public decimal multiplierDistance = 1;
        public decimal multiplierEqualSpace = 1;
        public decimal fixedDistance = 10;
        public SelectPartType typeSelParts = SelectPartType.typeAllParts;
    };
    /// <summary>
    /// Numeric values are fixed and jump from 4 to 10 between metric and imperial units, so casts
    /// from stored or external integers must use these exact numbers.
    /// </summary>
    public enum SFUnitsType {typeMICRON = 0,
                              typeMILLIMETERS = 1, 
                              typeCENTIMETERS = 2, 
                              typeMETERS = 3, 
                              typeKILOMETERS = 4, 
                              typeMICROINCHES = 10, 
                              typeMILS = 11, 
                              typeINCHES = 12, 
                              typeFEET = 13, 
                              typeMILES = 14};

    internal enum Action {ExplodingProcess,
                          PickupFrom3D,
                          ChangeSelection,
                          CreateCustomPlane,
                          CreateCustomLinePoint1,
                          CreateCustomLinePoint2,
                          CreateCustomPoint,
                          ReferenceFrameActivate,
                          ReferenceFrameRemove,
                          ReferenceFrameChanged,
                          None};

    /// <summary>
    /// canBeExist is 0 and the only state in which the workspace is usable; the other values name
    /// the first failed check.
    /// </summary>
    internal enum WorkspaceState : short {canBeExist,
                                          ActiveDocumentIsNull,
                                          ActiveDocumentTypeIsNot_sfXViewDocumentType,
                                          xViewIsNull};

    //event Log in server
    public enum pluginEventType { error,success };
    //for process event from engine
    //update Progress bar
    public interface IUpdateEvents
    {
        void UpdateProgress(int minPos, int maxPos, int currPos, string labelText);
    };
    //close from on end
    public interface ICloseFormEvent
    {
        void CloseFormProgress();
    };

    public interface ILogsEvents
	{
		void NextEventLog(pluginEventType eventType, string eventBody, string extInfo);								
    };

    //delegat for event form end working process
    public delegate void EngineCloseFormEventHandler();
    //delegat for update progress value
    public delegate void EngineUpdateProgressEventHandler(int minPos, int maxPos, int currPos, string labelText);
    public delegate void EngineLogEventHandler(pluginEventType eventType, string eventBody, string extInfo);


    /// <summary>
    /// Static hub that passes success and error log messages from the engine to every subscriber.
    /// </summary>
    public static class LogEvents
	{
		private static EngineLogEventHandler handlers;

		public static event EngineLogEventHandler logEvent
		{
			// Synchronized locks on the type for static accessors, serializing add and remove;
			// Advise, Unadvise and GenerateEvent take no lock.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { handlers += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { handlers -= value; }			
		}

		public static void Advise(ILogsEvents itfImpl)
		{
			// Delegates built from the same object and method compare equal, so Unadvise with the
			// same instance removes exactly this subscription.
			handlers += new EngineLogEventHandler(itfImpl.NextEventLog);
		}

		public static void Unadvise(ILogsEvents itfImpl)
		{
			handlers -= new EngineLogEventHandler(itfImpl.NextEventLog);
		}

		public static void GenerateEvent(pluginEventType eventType, string eventBody, string extInfo)
		{
			// Throws NullReferenceException when nothing is subscribed, so callers check
			// haveSigners() first.
			handlers(eventType, eventBody, extInfo);
		}
		
		/// <summary>
		/// True while at least one handler is attached through logEvent or Advise.
		/// </summary>
		public static bool haveSigners()
		{
			bool returnValue;
			if(handlers==null)
			{
				returnValue = false;
			}
			else
			{
				returnValue = true;
			}
			return returnValue;
		}
	};	

    /// <summary>
    /// Static hub that tells the subscribers that the dialog has closed.
    /// </summary>
    public static class CloseFormEvent
    {
        private static EngineCloseFormEventHandler handlers;

        public static void Advise(ICloseFormEvent itfImpl)
        {
            handlers += new EngineCloseFormEventHandler(itfImpl.CloseFormProgress);
        }

        public static void Unadvise(ICloseFormEvent itfImpl)
        {
            handlers -= new EngineCloseFormEventHandler(itfImpl.CloseFormProgress);
        }

        public static void GenerateEvent()
        {
            // Unlike LogEvents, nothing happens when nothing is subscribed.
            if (handlers != null)
            {
                handlers();
            }
        }
    };

    /// <summary>The object for implementing an Add-In.</summary>
    /// <seealso class='IDTExtensibility2' />
    [GuidAttribute("6D0C5CA5-8853-470D-B3B8-9B148EE807BF"), ProgId("ExplodedAssembly.Connect")]
    public class Connect : IDTExtensibility2, ICloseFormEvent
    {
        private Pellenix.SpinFirePro.Application spinfireProApp;
        private Int64 buttonID;
        /// <summary>
        /// Kept between openings of the dialog, which writes the user's choices back into it.
        /// </summary>
        private ExplodedSettings explodedSettings = new ExplodedSettings();
        private FormExplodedAssembly formExplodedAssembly;

        public Connect()
        { }

        public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
        {
            spinfireProApp = application as Pellenix.SpinFirePro.Application;
        }

        public void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom)
        {
            spinfireProApp = null;
        }

        public void OnAddInsUpdate(ref Array custom)
        {
        }

        public void OnStartupComplete(ref Array custom)
        {
            // Gets a unique command bar identifier for our button and adds the button to the
            // "Standard" toolbar (ID 1), which all SpinFirePro applications include.
            buttonID = spinfireProApp.GetUniqueCommandBarID();
            Pellenix.SpinFirePro.SFCommandBar toolbar = (Pellenix.SpinFirePro.SFCommandBar)spinfireProApp.CommandBars[1];
            toolbar.Controls.Add(1, buttonID, "Exploded Assembly...", 2);
            spinfireProApp.CommandBarExecute += spinfireProApp_CommandBarExecute;
            CloseFormEvent.Advise(this);
        }

        public void OnBeginShutdown(ref Array custom)
        {
            CloseFormEvent.Unadvise(this);
            spinfireProApp.CommandBarExecute -= spinfireProApp_CommandBarExecute;
        }

        /// <summary>
        /// Every dialog that closes raises the one CloseFormEvent hub (Minimum Distance too), so the
        /// dialog is forgotten only when it is the one that closed and has left the open forms.
        /// </summary>
        public void CloseFormProgress()
        {
            if (formExplodedAssembly != null && !Application.OpenForms.Cast<Form>().Contains(formExplodedAssembly))
            {
                formExplodedAssembly = null;
            }
        }

        /// <summary>
        /// Opens the dialog on the active document's view, or brings the open one to the front.
        /// </summary>
        private void spinfireProApp_CommandBarExecute(int ctrlID)
        {
            if (ctrlID != buttonID)
            {
                return;
            }
            if (formExplodedAssembly != null)
            {
                formExplodedAssembly.Activate();
                return;
            }

            XView xview;
            WorkspaceState state = CheckWorkspaceState(out xview);
            if (state != WorkspaceState.canBeExist)
            {
                MsgBoxCentered msgBox = new MsgBoxCentered();
                msgBox.Show("Exploded Assembly needs an active 3D model view (" + state + ").", "Exploded Assembly Plug-in", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            formExplodedAssembly = new FormExplodedAssembly(xview, explodedSettings);
            FillAssemblyTree(formExplodedAssembly, xview);
            formExplodedAssembly.TopMost = true;
            formExplodedAssembly.Show(new wndWrapper((IntPtr)spinfireProApp.hWnd));
        }

        /// <summary>
        /// The checks in the order WorkspaceState names them: active document, its type, its view.
        /// </summary>
        private WorkspaceState CheckWorkspaceState(out XView xview)
        {
            xview = null;
            Pellenix.SpinFirePro.SFDocument document = spinfireProApp.ActiveDocument;
            if (document == null)
            {
                return WorkspaceState.ActiveDocumentIsNull;
            }
            if (document.DocumentType != Pellenix.SpinFirePro.sfDocumentType.sfXViewDocumentType)
            {
                return WorkspaceState.ActiveDocumentTypeIsNot_sfXViewDocumentType;
            }
            xview = document.XView;
            if (xview == null)
            {
                return WorkspaceState.xViewIsNull;
            }
            return WorkspaceState.canBeExist;
        }

        /// <summary>
        /// One tree node per scene node, surfaces as children of their part. multiSelectIndex
        /// numbers the nodes in pre-order for Shift ranges; the surface nodes start collapsed.
        /// </summary>
        private void FillAssemblyTree(FormExplodedAssembly form, XView xview)
        {
            UInt64 multiSelectIndex = 0;
            int partCount = 0;
            form.AssemblyTreeView.BeginUpdate();
            form.AssemblyTreeView.Nodes.Add(CreateTreeNode(xview.SceneGetRootNode(), ref multiSelectIndex, ref partCount));
            form.AssemblyTreeView.Nodes[0].Expand();
            form.AssemblyTreeView.EndUpdate();
            form.partInstCount = partCount;
            form.CollapseExpandSurfaceNodes(null, false);
        }

        private ThreeStateTreeNode CreateTreeNode(ISF_Node node, ref UInt64 multiSelectIndex, ref int partCount)
        {
            ThreeStateTreeNode treeNode = new ThreeStateTreeNode(node.Name);
            treeNode.Tag = new ItemInfo(node, multiSelectIndex++);
            ListImagesId imageId = ListImagesId.sfError;
            switch (node.NodeType)
            {
                case SF_NodeType.typeAssembly:
                    imageId = ListImagesId.sfAssembly;
                    break;
                case SF_NodeType.typePart:
                    imageId = ListImagesId.sfPartinstace;
                    ++partCount;
                    break;
                case SF_NodeType.typeSurface:
                    imageId = ListImagesId.sfSurface;
                    break;
            }
            treeNode.ImageIndex = (int)imageId;
            treeNode.SelectedImageIndex = (int)imageId;

            // The viewer's child collection is indexed from 1.
            for (int i = 1; i <= node.ChildrenCount; i++)
            {
                ISF_Node child = node.get_ChildItem(i) as ISF_Node;
                if (child != null)
                {
                    treeNode.Nodes.Add(CreateTreeNode(child, ref multiSelectIndex, ref partCount));
                }
            }
            return treeNode;
        }
    };
}
