using Extensibility;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Pellenix.SpinFirePro;
using Pellenix.XView3D;

namespace ShortestDistance
{
	/// <summary>The object for implementing an Add-In.</summary>
	/// <seealso class='IDTExtensibility2' />
	[GuidAttribute("45D986FF-B15D-44E1-82D2-7EDF9C24470A"), ProgId("ShortestDistance.Connect")]
	public class Connect : IDTExtensibility2
	{
		private Pellenix.SpinFirePro.Application spinfireProApp;
		private Int64 buttonID;
		private ShortestDistanceDlg shortestDistanceDlg;
		// Kept while the add-in is loaded, so the dialog opens with the selection modes last chosen.
		private AnalyzeSettings analyzeSettings = new AnalyzeSettings();

		public Connect()
		{ }

		/// <summary>Implements the OnConnection method of the IDTExtensibility2 interface.
		/// Receives notification that the Add-In is being loaded.</summary>
		public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
		{
			spinfireProApp = application as Pellenix.SpinFirePro.Application;
		}

		/// <summary>Implements the OnDisconnection method of the IDTExtensibility2 interface.
		/// Receives notification when the Add-In is being unloaded.</summary>
		public void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom)
		{
			spinfireProApp = null;
		}

		/// <summary>Implements the OnAddInsUpdate method of the IDTExtensibility2 interface.</summary>
		public void OnAddInsUpdate(ref Array custom)
		{
		}

		/// <summary>Implements the OnStartupComplete method of the IDTExtensibility2 interface.
		/// Adds the "Minimum Distance..." button to the "Standard" command bar (ID 1).</summary>
		public void OnStartupComplete(ref Array custom)
		{
			buttonID = spinfireProApp.GetUniqueCommandBarID();
			SFCommandBar toolbar = (SFCommandBar)spinfireProApp.CommandBars[1];
			toolbar.Controls.Add(1, buttonID, "Minimum Distance...", 2);
			spinfireProApp.CommandBarExecute += spinFireProApp_CommandBarExecute;
		}

		/// <summary>Implements the OnBeginShutdown method: the open dialog closes with the host.</summary>
		public void OnBeginShutdown(ref Array custom)
		{
			if (shortestDistanceDlg != null && !shortestDistanceDlg.IsDisposed)
			{
				shortestDistanceDlg.Close();
			}
		}

		/// <summary>
		/// The button opens the dialog modeless on the 3D view of the active document; while it is
		/// open, the button brings it to the front.
		/// </summary>
		private void spinFireProApp_CommandBarExecute(int ctrlID)
		{
			if (ctrlID != buttonID)
			{
				return;
			}
			if (shortestDistanceDlg != null && !shortestDistanceDlg.IsDisposed)
			{
				shortestDistanceDlg.Activate();
				return;
			}

			SFDocument document = spinfireProApp.ActiveDocument;
			if (document == null || document.DocumentType != sfDocumentType.sfXViewDocumentType || document.XView == null)
			{
				MessageBox.Show("Minimum Distance needs an open 3D model.", "Minimum Distance", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			shortestDistanceDlg = new ShortestDistanceDlg(document.XView, analyzeSettings);
			// The dialog places itself by hand (StartPosition Manual): at the top right of the
			// screen, clear of the model.
			Rectangle screen = Screen.PrimaryScreen.WorkingArea;
			shortestDistanceDlg.Location = new Point(screen.Right - shortestDistanceDlg.Width, screen.Top);
			shortestDistanceDlg.TopMost = true;
			shortestDistanceDlg.Show();
		}
	}
}
