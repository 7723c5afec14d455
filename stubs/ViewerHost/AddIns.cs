// How the stand-in host finds, registers and runs the add-ins beside it (the viewer's add-in
// manager and regasm /codebase registration, in plain form). Not the real viewer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Extensibility;
using Microsoft.Win32;

namespace ViewerHost
{
    public class AddIns
    {
        readonly List<IDTExtensibility2> loaded = new List<IDTExtensibility2>();

        /// <summary>The add-in objects, in load order.</summary>
        public IList<IDTExtensibility2> Loaded { get { return loaded; } }
        /// <summary>What failed while loading (file or class, and the error).</summary>
        public readonly List<string> Errors = new List<string>();

        /// <summary>Every public IDTExtensibility2 class of the assemblies in the folder that
        /// reference the host: registered, created and connected to the application.</summary>
        public void Load(string folder, object application)
        {
            string self = typeof(AddIns).Assembly.GetName().Name;
            foreach (string file in Directory.GetFiles(folder, "*.dll").OrderBy(f => f, StringComparer.Ordinal))
            {
                Type[] types;
                try
                {
                    Assembly a = Assembly.LoadFrom(file);
                    if (!a.GetReferencedAssemblies().Any(n => n.Name == self))
                        continue;
                    types = a.GetTypes();
                }
                catch (Exception e)
                {
                    Errors.Add(Path.GetFileName(file) + ": " + e.Message);
                    continue;
                }
                foreach (Type t in types.Where(t => t.IsPublic && t.IsClass && !t.IsAbstract && typeof(IDTExtensibility2).IsAssignableFrom(t)))
                {
                    try
                    {
                        Register(t, file);
                        IDTExtensibility2 addIn = (IDTExtensibility2)Activator.CreateInstance(t);
                        Array custom = new object[0];
                        addIn.OnConnection(application, ext_ConnectMode.ext_cm_Startup, addIn, ref custom);
                        loaded.Add(addIn);
                    }
                    catch (Exception e)
                    {
                        Errors.Add(t.FullName + ": " + (e.InnerException ?? e).Message);
                    }
                }
            }
            foreach (IDTExtensibility2 addIn in loaded.ToArray())
                Call(addIn, a => { Array c = new object[0]; a.OnStartupComplete(ref c); });
        }

        /// <summary>As regasm /codebase: HKCR\CLSID\{guid}\InprocServer32, value CodeBase.</summary>
        static void Register(Type t, string file)
        {
            GuidAttribute guid = (GuidAttribute)Attribute.GetCustomAttribute(t, typeof(GuidAttribute));
            // A class without a Guid attribute is skipped in this stub, while regasm registers
            // such a class under a GUID generated from the type.
            if (guid == null)
                return;
            string clsid = new Guid(guid.Value).ToString("B").ToUpperInvariant();
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"CLSID\" + clsid + @"\InprocServer32"))
            {
                // Only the default value, Class and CodeBase are written here; regasm /codebase
                // also writes Assembly, RuntimeVersion and ThreadingModel under this key.
                key.SetValue("", "mscoree.dll");
                key.SetValue("Class", t.FullName);
                key.SetValue("CodeBase", "file:///" + Path.GetFullPath(file).Replace('\\', '/'));
            }
        }

        public void Shutdown()
        {
            foreach (IDTExtensibility2 addIn in loaded)
                Call(addIn, a => { Array c = new object[0]; a.OnBeginShutdown(ref c); });
        }

        public void Disconnect()
        {
            foreach (IDTExtensibility2 addIn in loaded)
                Call(addIn, a => { Array c = new object[0]; a.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref c); });
            loaded.Clear();
        }

        void Call(IDTExtensibility2 addIn, Action<IDTExtensibility2> call)
        {
            try
            {
                call(addIn);
            }
            catch (Exception e)
            {
                Errors.Add(addIn.GetType().FullName + ": " + e.Message);
                Console.Error.WriteLine(addIn.GetType().FullName + ": " + e);
            }
        }
    }
}
