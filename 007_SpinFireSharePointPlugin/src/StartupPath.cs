/*
 * Gives the folders the plug-in works from: the running application's folder, the entry assembly's
 * folder, and the module folder, read from the CodeBase value registered under HKEY_CLASSES_ROOT
 * for a fixed CLSID. When that registered folder doesn't exist, the module folder falls back to
 * the application folder, and CombineWithModulePath builds its paths on that result.
 */
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SpinFireSharePointPlugin
{
    /// <summary>
    /// Startup path store class.
    /// </summary>
    public static class StartupPath
    {
        /// <summary>
        /// application startup path.
        /// </summary>
        public static string ApplicationPath
        {
            get
            {
                return Application.StartupPath;
            }
        }

        /// <summary>
        /// The entry assembly startup path.
        /// </summary>
        public static string EntryAssemblyPath
        {
            get
            {
                return Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
            }
        }

        /// <summary>
        /// Module startup path.
        /// </summary>
        public static string ModulePath
        {
            get
            {
                string strModulePath = null;

                RegistryKey myreskey = Microsoft.Win32.Registry.ClassesRoot;
                // Each OpenSubKey returns null for a missing key, so without this registration the
                // next call throws instead of reaching the fallback below.
                myreskey = myreskey.OpenSubKey("CLSID");
                myreskey = myreskey.OpenSubKey("{75D90692-EED7-473B-97D6-9DFBAAC27A25}");
                myreskey = myreskey.OpenSubKey("InprocServer32");
                string strModuleFile = (string)myreskey.GetValue("CodeBase");
                strModulePath = Path.GetDirectoryName(strModuleFile);

                // Module File
                string prefix = "file:\\";
                // Drops the leading file URL scheme so the rest can be checked as a local folder;
                // a folder name shorter than the prefix makes Substring throw.
                if (prefix == strModulePath.Substring(0, prefix.Length))
                {
                    strModulePath = strModulePath.Remove(0, prefix.Length);
                }

                if (Directory.Exists(strModulePath) == false)
                {
                    return StartupPath.ApplicationPath;
                }

                return strModulePath;
            }
        }

        public static string CombineWithModulePath(string filename)
        {
            return Path.Combine(ModulePath, filename);
        }

        public static string CombineWithUserAppDataPath(string filename)
        {
            return Path.Combine(Application.UserAppDataPath, filename);
        }
    }
}
