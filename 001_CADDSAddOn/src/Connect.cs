using Extensibility;
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Windows.Forms;
using System.IO;

namespace CADDSAddOn
{
	/// <summary>The object for implementing an Add-In.</summary>
	/// <seealso class='IDTExtensibility2' />
	[GuidAttribute("33942E27-D222-476B-A939-B72CA8D8D1AE"), ProgId("CADDSAddOn.Connect")]
	public partial class Connect : IDTExtensibility2
	{
		private Pellenix.SpinFirePro.Application spinfireProApp;
		private Pellenix.SpinFirePro.ISFCommandBarButton button;
		private Int64 button1ID;
		private object applicationObject;
		private object addInInstance;
		
		public Connect()
		{ }
		
		/// <summary>Implements the OnConnection method of the IDTExtensibility2 interface.
		/// Receives notification that the Add-In is being loaded.</summary>
		/// <param term='application'>Root object of the SpinFire Pro application.
		/// This instance will be a Pellenix.SpinFirePro.Application COM RCW.</param>
		/// <param term='connectMode'>Describes how the Add-In is being loaded.</param>
		/// <param term='addInInst'>Object representing this Add-In.</param>
		/// <param term='custom'>Unused, reserved for future use.</param>
		public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
		{
			// This is null if the host is not a SpinFire Pro application, and CreateButton would
			// then fail at startup.
			spinfireProApp = application as Pellenix.SpinFirePro.Application;
			applicationObject = application;
			addInInstance = addInInst;
		}
		
		/// <summary>Implements the OnDisconnection method of the IDTExtensibility2 interface.
		/// Receives notification when the Add-In is being unloaded.</summary>
		/// <param term='disconnectMode'>Describes how the Add-In is being unloaded.</param>
		/// <param term='custom'>Unused, reserved for future use.</param>
		public void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom)
		{
			spinfireProApp = null;
		}
		
		/// <summary>Implements the OnAddInsUpdate method of the IDTExtensibility2 interface.
		/// Receives notification when the collection of Add-Ins has changed.</summary>
		/// <param term='custom'>Unused, reserved for future use.</param>		
		public void OnAddInsUpdate(ref Array custom)
		{
		}
		
		/// <summary>Implements the OnStartupComplete method of the IDTExtensibility2 interface.
		/// Receives notification that the SpinFire Pro application is loaded.</summary>
		/// <param term='custom'>Unused, reserved for future use.</param>		
		public void OnStartupComplete(ref Array custom)
		{
			// The button ID has to exist before any execute event can be matched against it.
			CreateButton();
			HookEvents();
		}
		
		private void CreateButton()
		{
			Pellenix.SpinFirePro.SFCommandBar toolbar;
			Pellenix.SpinFirePro.ISFCommandBarPopup popup;
	
			// Gets a unique command bar identifier for our button
			button1ID = spinfireProApp.GetUniqueCommandBarID();
	
			// Get the "Standard" toolbar since all SpinFirePro 
			// applications include it.
			// The ID is 1
			toolbar = (Pellenix.SpinFirePro.SFCommandBar)spinfireProApp.CommandBars[1];
	
			// Find the 'File' popup in the toolbar so we can add our button beside
			// the 'Import' button
			popup = (Pellenix.SpinFirePro.ISFCommandBarPopup)toolbar.
				FindControl(2, (int)Pellenix.SpinFirePro.CMDID.CMENU_File, true, true);
			
			// Add the CADDS Open button to the 'File' menu.
			button = (Pellenix.SpinFirePro.ISFCommandBarButton)popup.CommandBar.Controls.
				Add(1, button1ID, "CADDS Open...", 2);
		}

		private void HookEvents()
		{
			spinfireProApp.CommandBarExecute += spinFireProApp_CommandBarExecute;
		}
		
		/// <summary>
		/// Opens a CADDS file in the viewer when this add-in's button is clicked.
		/// </summary>
		private void spinFireProApp_CommandBarExecute(int ctrlID)
		{
			if (ctrlID == button1ID)
			{
				// Check whether the SpinFire version currently installed supports old or new import.
				RegistryKey sfKey = Registry.LocalMachine.OpenSubKey(@"Software\Pellenix\InstallApps\SpinFire Reader", false);
				// The build is stored as a string, so it is converted before the version checks. A
				// missing key or value, or text that is not a number, makes this handler fail before
				// any dialog is shown.
				string strValue = (string)sfKey.GetValue("build");
				sfKey.Close();
				Int32 val = Convert.ToInt32(strValue);

				// Open a CADDS file dialog.
				OpenFileDialog dlg = new OpenFileDialog();
				dlg.Filter = "CADDS Files (*_PD)|*_PD|All Files  (*.*)|*.*";
				dlg.Title = "Select a CADDS file to open in SpinFire Professional";
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					string fileName = dlg.FileName;
					string shortFileName = Path.GetFileName(fileName);
					// Builds below 1213 take the renamed temporary copy and builds from 1213 on take
					// the importer extension registration.
					if (val < 1213)
					{
						// Copy to temp folder and add _pd extension 
						string szTempPath = Path.GetTempPath();
						// With "part_PD" picked, the copy becomes "part_PD._pd" in the temp
						// folder, and the old importer is given that extension. Overwrite is on,
						// so picking the same file again replaces the earlier copy.
						string szFileName = szTempPath + shortFileName + "._pd";
						File.Copy(fileName, szFileName, true);
						spinfireProApp.Open(szFileName, "CADDS");
					}
					if (val >= 1213)
					{
						Pellenix.IM2.IIM2 importmanager2;
						importmanager2 = new Pellenix.IM2.ImportManager2Class();
						// CADDS
						importmanager2.AddImporterExtension("CADDS", ".*");
						try
						{
							spinfireProApp.Open(fileName, "CADDS");
						}
						finally
						{
							// The wildcard extension registration lasts only for this one Open
							// call, so it is removed right after, also when Open throws.
							importmanager2.RemoveImporterExtension("CADDS", ".*");
						}
					}
				}
			}
		}
		
		public void OnBeginShutdown(ref Array custom)
		{ }
	}
}
