// The stand-in host program: starts the window, records its install data as the viewer's installer
// would, and loads the add-ins found beside it. Not the real viewer.
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ViewerHost
{
    public static class Program
    {
        /// <summary>Usage: ViewerHost.exe [--build N] [model]</summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(Start(args));
        }

        /// <summary>Everything the program does before its message loop: the registry records, the
        /// window, the model given on the command line, and the add-ins.</summary>
        public static HostForm Start(string[] args)
        {
            string build = "1300", model = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--build" && i + 1 < args.Length)
                    build = args[++i];
                else
                    model = args[i];
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Pellenix\InstallApps\SpinFire Reader"))
                key.SetValue("build", build);

            HostForm form = new HostForm();
            if (model != null)
                form.OpenModel(Path.GetFullPath(model));
            form.LoadAddIns(Path.GetDirectoryName(typeof(Program).Assembly.Location));
            return form;
        }
    }
}
