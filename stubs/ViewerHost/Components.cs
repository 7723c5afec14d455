// Stand-in of the viewer's components and workspace automation (Pellenix.SpinFirePro): the components
// whose windows the viewer shows as tabs, the reader workspace of the opened documents and the commands
// run by name, with its saved and closing notifications; and of SF_MDoc, the viewer's model component.
// Only the members the add-ins call. Not the real library.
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

    /// <summary>A notification of the workspace (saved, closing).</summary>
    public delegate void WorkspaceEventHandler();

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

    public partial interface Application
    {
        /// <summary>The workspace's model was written to its file.</summary>
        event WorkspaceEventHandler WorkspaceSaved;
        /// <summary>The workspace is about to close its documents.</summary>
        event WorkspaceEventHandler WorkspaceClosing;
    }

    public delegate void ComponentAddedEventHandler(ISFComponent component);

    public class SFComponents : ISFComponents
    {
        readonly Dictionary<int, object> items = new Dictionary<int, object>();
        /// <summary>For the host window: a component was added (the window makes its tab).</summary>
        public event ComponentAddedEventHandler Added;

        /// <summary>The viewer's own model component is number 3.</summary>
        internal SFComponents(SF_MDoc.MDocComponentClass model)
        {
            items[(int)eCmpType.SFREADER_MODEL] = model;
        }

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
            app.ModelComponent.HasChanged = false;
        }

        /// <summary>Writes the active document's model back to its file, then tells the add-ins.</summary>
        public void Save(eSaveFlag flag)
        {
            if (app.ActiveDocument == null || app.XView.Scene.Xml == null)
                throw new InvalidOperationException("No model to save");
            app.XView.Scene.Save(app.ActiveDocument.FileName);
            app.ModelComponent.HasChanged = false;
            app.RaiseWorkspaceSaved();
        }
    }

    public partial class ApplicationClass
    {
        SFComponents components;
        SFReaderWorkspace workspace;

        public event WorkspaceEventHandler WorkspaceSaved;
        public event WorkspaceEventHandler WorkspaceClosing;

        public ISFComponents Components { get { return components ?? (components = new SFComponents(ModelComponent)); } }
        public ISFReaderWorkspace Workspace { get { return workspace ?? (workspace = new SFReaderWorkspace(this)); } }
        /// <summary>The viewer's model component (Components[3]).</summary>
        public SF_MDoc.MDocComponentClass ModelComponent { get; } = new SF_MDoc.MDocComponentClass();

        /// <summary>A move of a part edits the model.</summary>
        partial void WatchEdits()
        {
            xview.ModelEdited += (s, e) => ModelComponent.HasChanged = true;
        }

        internal void RaiseWorkspaceSaved()
        {
            WorkspaceSaved?.Invoke();
        }

        /// <summary>Runs a viewer command by name: "CloseWorkspace" tells the add-ins, then closes
        /// every document.</summary>
        public void DoCommand(string command, string parameters, bool flag)
        {
            if (command != "CloseWorkspace")
                throw new ArgumentException("Unknown command " + command);
            WorkspaceClosing?.Invoke();
            ModelComponent.HasChanged = false;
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

    /// <summary>The host's model component: whether the model was edited (a part moved) since it
    /// was opened or saved, and bringing the model view to the front.</summary>
    public class MDocComponentClass : ISFMDocComponent
    {
        /// <summary>For the host window: the model view is to come to the front.</summary>
        public event System.EventHandler Activated;

        public bool HasChanged { get; set; }

        public bool GetHasChanged()
        {
            return HasChanged;
        }

        public void SetActive()
        {
            Activated?.Invoke(this, System.EventArgs.Empty);
        }
    }
}
