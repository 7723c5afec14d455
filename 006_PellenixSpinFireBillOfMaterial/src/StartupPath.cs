using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;

namespace Pellenix.SpinFire.BillOfMaterial
{	
	/// <summary>
	/// Resolves folders for the plugin files, with the host application's folder as fallback.
	/// </summary>
	public static class StartupPath
	{
        /// <summary> assembly path </summary>
        public static string ApplicationPath
        {
            get
            {
                return Application.StartupPath;
            }
        }
        /// <summary> assembly path </summary>
        public static string EntryAssemblyPath
        {
            get
            {
                return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            }
        }

        public static string ModuleFilePath
        { 
            get
            {
                // Reads the registered CodeBase of the COM class; null when the class is not
                // registered, so that ModulePath falls back to the application folder.
                RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"CLSID\{C535C65D-4D17-48A6-9FFB-1CE429733779}\InprocServer32");
                if (key == null) return null;
                string fullPath = (string)key.GetValue("CodeBase");
                key.Close();

                string fileProtocol = "file:///";

                if ( fileProtocol == fullPath.Substring(0, fileProtocol.Length))
                {
                    fullPath = fullPath.Remove(0, fileProtocol.Length);
                }

                return fullPath;
            }
        }

        public static string ModulePath
        {
            get
            {
                string pluginPath = Path.GetDirectoryName(ModuleFilePath);
                // Falls back to the application folder when the plugin is not registered or the
                // registered folder is not on disk.
                if (!Directory.Exists(pluginPath))
                {
                    return ApplicationPath;
                }
                return pluginPath;
            }
        }

        public static string CombineWithModulePath(string filename)
        {
            return Path.Combine(ModulePath, filename);
        }

        /// <summary>
        /// The per-user application data folder of the host application.
        /// </summary>
        public static string CombineWithUserAppDataPath(string filename)
        {
            return Path.Combine(Application.UserAppDataPath, filename);
        }

	}
}
