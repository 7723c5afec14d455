// Stand-in of the viewer's components and workspace automation (Pellenix.SpinFirePro): the components
// whose windows the viewer shows as tabs, the reader workspace of the opened documents and the commands
// run by name; and of SF_MDoc, the interface of the viewer's model component. Only the members the
// add-ins call. Not the real library.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pellenix.SpinFirePro
{
    public struct tagPOINT
    {
        public int x;
        public int y;
    }

    /// <summary>A window message (the Win32 MSG).</summary>
    public struct tagMSG
    {
        public int hwnd;
        public uint message;
        public uint wParam;
        public int lParam;
        public uint time;
        public tagPOINT pt;
    }

    /// <summary>The viewer's own components, by number.</summary>
    public enum eCmpType { SFREADER_MODEL = 3 }

    public enum eSaveFlag { eModelOnly = 0 }

    /// <summary>A component whose window the viewer shows as a tab.</summary>
    public interface ISFComponent
    {
        void CreateComponentWindow(int hwndParent, out int hwndComponent);
        string GetName();
        string GetResourceDll();
        void ActivateWindow(bool activate);
        void TranslateAcceleratorW(ref tagMSG lpMsg, out bool translated);
    }

    public interface ISFComponents
    {
        /// <summary>A component by its number (an int or an eCmpType).</summary>
        object this[object index] { get; }
        object get_item(object index);
        void Add(ISFComponent component);
    }

    public interface ISFReaderWorkspace
    {
        void Open(string fileName, int flags);
        void Save(eSaveFlag flag);
        SFDocuments Documents { get; }
    }

    public partial interface ISFApplication
    {
        ISFComponents Components { get; }
        ISFReaderWorkspace Workspace { get; }
        void DoCommand(string command, string parameters, bool flag);
    }

    public delegate void ComponentAddedEventHandler(ISFComponent component);

    public class SFComponents : ISFComponents
    {
        readonly Dictionary<int, object> items = new Dictionary<int, object>();
        /// <summary>For the host window: a component was added (the window makes its tab).</summary>
        public event ComponentAddedEventHandler Added;

        public object this[object index] { get { return get_item(index); } }

        public object get_item(object index)
        {
            if (!items.TryGetValue(Convert.ToInt32(index), out object component))
                throw new ArgumentException("No component " + index);
            return component;
        }

        /// <summary>Added components take the numbers after the viewer's own.</summary>
        public void Add(ISFComponent component)
        {
            items[Math.Max((int)eCmpType.SFREADER_MODEL, items.Keys.DefaultIfEmpty(0).Max()) + 1] = component;
            Added?.Invoke(component);
        }
    }

    /// <summary>The documents opened in the viewer, as one workspace.</summary>
    public class SFReaderWorkspace : ISFReaderWorkspace
    {
        readonly ApplicationClass app;

        internal SFReaderWorkspace(ApplicationClass app) { this.app = app; }

        public SFDocuments Documents { get { return app.Documents; } }

        /// <summary>Opens a model file as the active document.</summary>
        public void Open(string fileName, int flags)
        {
            app.Open(fileName, ViewerHost.Scene.ImporterName);
        }

        /// <summary>Writes the active document's model back to its file.</summary>
        public void Save(eSaveFlag flag)
        {
            if (app.ActiveDocument == null || app.XView.Scene.Xml == null)
                throw new InvalidOperationException("No model to save");
            app.XView.Scene.Xml.OwnerDocument.Save(app.ActiveDocument.FileName);
        }
    }

    public partial class ApplicationClass
    {
        readonly SFComponents components = new SFComponents();
        SFReaderWorkspace workspace;

        public ISFComponents Components { get { return components; } }
        public ISFReaderWorkspace Workspace { get { return workspace ?? (workspace = new SFReaderWorkspace(this)); } }

        /// <summary>Runs a viewer command by name: "CloseWorkspace" closes every document.</summary>
        public void DoCommand(string command, string parameters, bool flag)
        {
            if (command != "CloseWorkspace")
                throw new ArgumentException("Unknown command " + command);
            Documents.Clear();
            ActiveDocument = null;
            xview.LoadScene(ViewerHost.Scene.Empty("Untitled"));
            DocumentsChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace SF_MDoc
{
    /// <summary>The viewer's model component (Components[eCmpType.SFREADER_MODEL]).</summary>
    public interface ISFMDocComponent
    {
        bool GetHasChanged();
        void SetActive();
    }
}
