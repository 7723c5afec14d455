/*
 * Removes a fixed set of files from the folder given by StartupPath.ModulePath when the product is
 * uninstalled. The base installer's own uninstall steps run first. Uninstall then collects the
 * file names through GetAddedFiles and deletes each one in turn, ignoring any failure.
 */
#region Using directives

using Pellenix.SpinFirePro.Interop;
using Pellenix.XView3D.Interop;

using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Drawing.Printing;
using System.Windows.Forms;

#endregion


namespace Pellenix.SpinFire.BillOfMaterial
{
    /// <summary>
    /// RunInstaller(true) lets installer tools such as InstallUtil find this class and call its
    /// Uninstall override.
    /// </summary>
    [RunInstaller(true)]
    public class InstallerClass : System.Configuration.Install.Installer
    {
        private System.ComponentModel.IContainer components = null;

        public InstallerClass()
        {
            // This call is required by the Designer.
            InitializeComponent();
        }

        public override void Uninstall(IDictionary savedState)
        {
            // Runs first, so the files below are deleted only if the base uninstall returns
            // without throwing.
            base.Uninstall(savedState);

            string appPath = StartupPath.ModulePath;

            ArrayList _addedFiles = new ArrayList();
            GetAddedFiles(_addedFiles);

            foreach (string addedFile in _addedFiles)
            {
                try
                {
                    // Each name is joined to the folder with a backslash. The empty catch skips a
                    // file that cannot be deleted without stopping the rest of the deletions.
                    File.Delete(appPath + '\\' + addedFile);
                }
                catch(Exception)
                {
                }
            }
        }

        /// <summary>
        /// Appends bare file names, relative to the module folder, to the caller's list; it does
        /// not clear the list first.
        /// </summary>
        void GetAddedFiles(ArrayList _addedFiles)
        {
            _addedFiles.Add("SFP_BoM_Profile.xml");
            _addedFiles.Add("SFP_BoM_TemplateCollection.xml");
            _addedFiles.Add("Pellenix.Workspace3D.Interop.dll");
            _addedFiles.Add("Pellenix.SpinFirePro.Interop.dll");
            _addedFiles.Add("Pellenix.XView3D.Interop.dll");
            _addedFiles.Add("SpinFireBillOfMaterialPlugin.dll");
            _addedFiles.Add("SpinFireBillOfMaterialPlugin.InstallState");
            _addedFiles.Add("Release Notes.txt");
            _addedFiles.Add("BoM.chm");
        }


        protected override void Dispose( bool disposing )
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

    }

}
