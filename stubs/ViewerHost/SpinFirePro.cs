// Stand-in of the viewer's automation library (Pellenix.SpinFirePro): the application object handed
// to the add-ins, its command bars and its documents, with only the members the add-ins call.
// Not the real library.
using System;
using System.Collections.Generic;
using System.IO;

namespace Pellenix.SpinFirePro
{
    public delegate void CommandBarExecuteEventHandler(int ctrlID);
    public delegate void CommandBarBeforeExecuteEventHandler(int ctrlID, ref bool handled);

    public enum CMDID { CMENU_File = 57600 }

    public enum sfDocumentType { sfUnknownDocumentType = 0, sfXViewDocumentType = 1 }

    public partial interface ISFApplication
    {
        int GetUniqueCommandBarID();
        SFCommandBars CommandBars { get; }
        void Open(string fileName, string importerName);
        /// <summary>The document shown in the 3D view; null when none is open.</summary>
        SFDocument ActiveDocument { get; }
    }

    public partial interface Application : ISFApplication
    {
        event CommandBarExecuteEventHandler CommandBarExecute;
        event CommandBarBeforeExecuteEventHandler CommandBarBeforeExecute;
    }

    /// <summary>The host's application object.</summary>
    public partial class ApplicationClass : Application
    {
        int nextCommandBarID = 1000;
        readonly Pellenix.XView3D.XView xview = new Pellenix.XView3D.XView();

        public event CommandBarExecuteEventHandler CommandBarExecute;
        public event CommandBarBeforeExecuteEventHandler CommandBarBeforeExecute;
        /// <summary>Raised for the host window when a document opens or the command bars change.</summary>
        public event EventHandler DocumentsChanged;

        public ApplicationClass()
        {
            CommandBars = new SFCommandBars();
            SFCommandBar standard = CommandBars.Add("Standard");
            SFCommandBarPopup file = (SFCommandBarPopup)standard.Controls.Add(2, (int)CMDID.CMENU_File, "File", 1);
            file.CommandBar.Controls.Add(1, OpenCommandID, "Open...", 1);
            file.CommandBar.Controls.Add(1, SaveCommandID, "Save", 2);
            file.CommandBar.Controls.Add(1, CloseCommandID, "Close", 3);
            file.CommandBar.Controls.Add(1, ExitCommandID, "Exit", 4);
            Documents = new SFDocuments();
            // At start the view shows an untitled empty document (not in Documents).
            ActiveDocument = new SFDocument("Untitled", ViewerHost.Scene.ImporterName, sfDocumentType.sfXViewDocumentType, xview);
            WatchEdits();
        }

        partial void WatchEdits();

        public const int OpenCommandID = 57601;
        public const int SaveCommandID = 57603;
        public const int CloseCommandID = 57602;
        public const int ExitCommandID = 57665;

        public int GetUniqueCommandBarID()
        {
            return nextCommandBarID++;
        }

        public SFCommandBars CommandBars { get; }
        public SFDocuments Documents { get; }
        public SFDocument ActiveDocument { get; private set; }

        /// <summary>The one 3D view of the host; every model is shown in it.</summary>
        public Pellenix.XView3D.XView XView { get { return xview; } }

        public void Open(string fileName, string importerName)
        {
            if (!Pellenix.IM2.ImportManager2Class.Accepts(importerName, fileName))
                throw new ArgumentException("The importer \"" + importerName + "\" does not accept " + Path.GetFileName(fileName));
            if (!File.Exists(fileName))
                throw new FileNotFoundException("File not found", fileName);
            SFDocument doc = new SFDocument(fileName, importerName, sfDocumentType.sfXViewDocumentType, xview);
            // Files in the host's own scene format load as the scene; other files open as a document
            // whose model the stand-in cannot read (an empty assembly named after the file).
            xview.LoadScene(ViewerHost.Scene.IsSceneFile(fileName) ? ViewerHost.Scene.Load(fileName) : ViewerHost.Scene.Empty(Path.GetFileName(fileName)));
            Documents.Add(doc);
            ActiveDocument = doc;
            DocumentsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>A click on a command-bar control: before-execute, then execute, as the viewer does.</summary>
        public bool Execute(int ctrlID)
        {
            bool handled = false;
            CommandBarBeforeExecute?.Invoke(ctrlID, ref handled);
            CommandBarExecute?.Invoke(ctrlID);
            return handled;
        }

        /// <summary>After OnDisconnection no add-in gets an event.</summary>
        public void Shutdown()
        {
            CommandBarExecute = null;
            CommandBarBeforeExecute = null;
        }
    }

    public class SFDocument
    {
        public SFDocument(string fileName, string importerName, sfDocumentType type, Pellenix.XView3D.XView xview)
        {
            FileName = fileName;
            ImporterName = importerName;
            DocumentType = type;
            XView = xview;
        }

        public string FileName { get; }
        public string ImporterName { get; }
        public sfDocumentType DocumentType { get; }
        public Pellenix.XView3D.XView XView { get; }
    }

    public class SFDocuments : System.Collections.IEnumerable
    {
        readonly List<SFDocument> list = new List<SFDocument>();
        public int Count { get { return list.Count; } }
        /// <summary>1-based, like the viewer's collections.</summary>
        public SFDocument this[int index] { get { return list[index - 1]; } }
        internal void Add(SFDocument doc) { list.Add(doc); }
        internal void Clear() { list.Clear(); }
        public System.Collections.IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    #region Command bars

    public class SFCommandBars
    {
        readonly List<SFCommandBar> bars = new List<SFCommandBar>();
        /// <summary>Raised when a control is added, shown, hidden, enabled or disabled.</summary>
        public event EventHandler Changed;

        public int Count { get { return bars.Count; } }
        /// <summary>1-based: [1] is "Standard".</summary>
        public object this[int index] { get { return bars[index - 1]; } }

        internal SFCommandBar Add(string name)
        {
            SFCommandBar bar = new SFCommandBar(name, this);
            bars.Add(bar);
            return bar;
        }

        internal void RaiseChanged() { Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class SFCommandBar
    {
        internal SFCommandBar(string name, SFCommandBars owner)
        {
            Name = name;
            Owner = owner;
            Controls = new SFCommandBarControls(this);
        }

        public string Name { get; }
        internal SFCommandBars Owner { get; }
        public SFCommandBarControls Controls { get; }

        /// <summary>The first control of the given type (1 button, 2 popup) and id; recursive looks
        /// into popups too.</summary>
        public object FindControl(int type, int id, bool visible, bool recursive)
        {
            foreach (ISFCommandBarControl c in Controls)
            {
                if (((SFCommandBarControl)c).Type == type && c.ID == id && (!visible || c.Visible))
                    return c;
                if (recursive && c is SFCommandBarPopup popup)
                {
                    object found = popup.CommandBar.FindControl(type, id, visible, true);
                    if (found != null)
                        return found;
                }
            }
            return null;
        }
    }

    public class SFCommandBarControls : System.Collections.IEnumerable
    {
        readonly List<ISFCommandBarControl> list = new List<ISFCommandBarControl>();
        readonly SFCommandBar bar;

        internal SFCommandBarControls(SFCommandBar bar) { this.bar = bar; }

        public int Count { get { return list.Count; } }
        /// <summary>1-based.</summary>
        public ISFCommandBarControl this[int index] { get { return list[index - 1]; } }

        /// <summary>Adds a control of the type (1 button, 2 popup) before the 1-based position
        /// (at the end when past it).</summary>
        public object Add(int type, long id, string caption, int before)
        {
            SFCommandBarControl c = type == 2
                ? (SFCommandBarControl)new SFCommandBarPopup((int)id, caption, bar.Owner)
                : new SFCommandBarButton((int)id, caption, bar.Owner);
            int index = before < 1 || before > list.Count ? list.Count : before - 1;
            list.Insert(index, c);
            bar.Owner?.RaiseChanged();
            return c;
        }

        public System.Collections.IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public interface ISFCommandBarControl
    {
        int ID { get; }
        bool Visible { get; set; }
        bool enabled { get; set; }
    }

    public interface ISFCommandBarButton : ISFCommandBarControl { }

    public interface ISFCommandBarPopup : ISFCommandBarControl
    {
        SFCommandBar CommandBar { get; }
    }

    public abstract class SFCommandBarControl : ISFCommandBarControl
    {
        bool visible = true, isEnabled = true;
        readonly SFCommandBars owner;

        protected SFCommandBarControl(int type, int id, string caption, SFCommandBars owner)
        {
            Type = type;
            ID = id;
            Caption = caption;
            this.owner = owner;
        }

        public int Type { get; }
        public int ID { get; }
        public string Caption { get; }
        public bool Visible { get { return visible; } set { visible = value; owner?.RaiseChanged(); } }
        public bool enabled { get { return isEnabled; } set { isEnabled = value; owner?.RaiseChanged(); } }
    }

    public class SFCommandBarButton : SFCommandBarControl, ISFCommandBarButton
    {
        internal SFCommandBarButton(int id, string caption, SFCommandBars owner) : base(1, id, caption, owner) { }
    }

    public class SFCommandBarPopup : SFCommandBarControl, ISFCommandBarPopup
    {
        internal SFCommandBarPopup(int id, string caption, SFCommandBars owner) : base(2, id, caption, owner)
        {
            CommandBar = new SFCommandBar(caption, owner);
        }

        public SFCommandBar CommandBar { get; }
    }

    #endregion
}
