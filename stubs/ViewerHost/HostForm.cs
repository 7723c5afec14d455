// The stand-in host's window: the command bars as menu bar and toolbar, the model tree in place of
// the 3D view (each part with its position), the opened documents, and a tab per component.
// Not the real viewer.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Pellenix.SpinFirePro;
using Pellenix.XView3D;

namespace ViewerHost
{
    public partial class HostForm : Form
    {
        public readonly ApplicationClass App = new ApplicationClass();
        public readonly AddIns AddIns = new AddIns();
        public readonly MenuStrip MenuBar = new MenuStrip();
        public readonly ToolStrip Toolbar = new ToolStrip();
        public readonly TabControl Tabs = new TabControl { Dock = DockStyle.Fill };
        public readonly TreeView ModelTree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
        public readonly ListBox DocumentList = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        readonly SplitContainer modelSplit = new SplitContainer { Dock = DockStyle.Fill, FixedPanel = FixedPanel.Panel2 };
        readonly StatusStrip status = new StatusStrip();
        readonly ToolStripStatusLabel statusText = new ToolStripStatusLabel();

        public HostForm()
        {
            Text = "ViewerHost - stand-in 3D viewer";
            ClientSize = new Size(1000, 700);
            StartPosition = FormStartPosition.CenterScreen;
            App.MainWindow = this;

            TabPage modelPage = new TabPage("Model");
            modelSplit.Panel1.Controls.Add(ModelTree);
            modelSplit.Panel2.Controls.Add(DocumentList);
            modelPage.Controls.Add(modelSplit);
            Tabs.TabPages.Add(modelPage);
            status.Items.Add(statusText);

            Controls.Add(Tabs);
            Controls.Add(Toolbar);
            Controls.Add(MenuBar);
            Controls.Add(status);
            MainMenuStrip = MenuBar;

            App.CommandBars.Changed += (s, e) => BuildCommandBars();
            App.DocumentsChanged += (s, e) => ShowDocuments();
            App.XView.SceneChanged += (s, e) => ShowScene();
            ((SFComponents)App.Components).Added += ShowComponent;
            App.ModelComponent.Activated += (s, e) => Tabs.SelectedIndex = 0;
            ModelTree.NodeMouseClick += (s, e) => ChooseNode(e.Node);
            ModelTree.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) ChooseNode(ModelTree.SelectedNode); };
            BuildCommandBars();
            ShowScene();
            AddMarkupView();
        }

        public void LoadAddIns(string folder)
        {
            AddIns.Load(folder, App);
            foreach (string error in AddIns.Errors)
                Console.Error.WriteLine("add-in: " + error);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            modelSplit.SplitterDistance = modelSplit.Width / 2;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.Cancel)
                return;
            AddIns.Shutdown();
            App.Shutdown();
            AddIns.Disconnect();
        }

        #region Command bars

        /// <summary>Command bar 1 ("Standard"): its popups become the menu bar, its buttons the
        /// toolbar; the buttons of other bars join the toolbar.</summary>
        void BuildCommandBars()
        {
            MenuBar.Items.Clear();
            Toolbar.Items.Clear();
            for (int i = 1; i <= App.CommandBars.Count; i++)
            {
                SFCommandBar bar = (SFCommandBar)App.CommandBars[i];
                foreach (SFCommandBarControl c in bar.Controls)
                {
                    if (!c.Visible)
                        continue;
                    if (c is SFCommandBarPopup popup && i == 1)
                        MenuBar.Items.Add(MenuItemOf(popup));
                    else if (c is SFCommandBarPopup other)
                        Toolbar.Items.Add(new ToolStripDropDownButton(other.Caption, null, MenuItemOf(other).DropDownItems.Cast<ToolStripItem>().ToArray()));
                    else
                        Toolbar.Items.Add(new ToolStripButton(c.Caption, null, (s, e) => Command(c.ID)) { Enabled = c.enabled, Tag = c });
                }
            }
            HostMenus();
        }

        /// <summary>The host's own menus (beside the command bars).</summary>
        partial void HostMenus();

        ToolStripMenuItem MenuItemOf(SFCommandBarPopup popup)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(popup.Caption) { Enabled = popup.enabled, Tag = popup };
            foreach (SFCommandBarControl c in popup.CommandBar.Controls)
            {
                if (!c.Visible)
                    continue;
                if (c is SFCommandBarPopup sub)
                    item.DropDownItems.Add(MenuItemOf(sub));
                else
                    item.DropDownItems.Add(new ToolStripMenuItem(c.Caption, null, (s, e) => Command(c.ID)) { Enabled = c.enabled, Tag = c });
            }
            return item;
        }

        /// <summary>The menu or toolbar item of a command-bar control, found by its caption.</summary>
        public ToolStripItem FindCommand(string caption)
        {
            IEnumerable<ToolStripItem> all = MenuBar.Items.Cast<ToolStripItem>().Concat(Toolbar.Items.Cast<ToolStripItem>());
            Stack<ToolStripItem> todo = new Stack<ToolStripItem>(all);
            while (todo.Count > 0)
            {
                ToolStripItem item = todo.Pop();
                if (item.Text == caption)
                    return item;
                if (item is ToolStripDropDownItem dd)
                    foreach (ToolStripItem sub in dd.DropDownItems)
                        todo.Push(sub);
            }
            return null;
        }

        /// <summary>A click on a command-bar control: the add-ins hear of it first; the host runs its
        /// own commands unless one of them handled it.</summary>
        void Command(int id)
        {
            if (App.Execute(id))
                return;
            if (id == ApplicationClass.OpenCommandID)
            {
                using (OpenFileDialog dlg = new OpenFileDialog { Filter = "Scene files (*.3d)|*.3d|All files (*.*)|*.*" })
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                        OpenModel(dlg.FileName);
            }
            else if (id == ApplicationClass.SaveCommandID)
                SaveModel();
            else if (id == ApplicationClass.CloseCommandID)
                App.DoCommand("CloseWorkspace", "", false);
            else if (id == ApplicationClass.ExitCommandID)
                Close();
        }

        #endregion

        #region Documents and model

        /// <summary>Opens a file through the importer that accepts its extension.</summary>
        public void OpenModel(string fileName)
        {
            string importer = Pellenix.IM2.ImportManager2Class.Extensions.Keys
                .FirstOrDefault(k => Pellenix.IM2.ImportManager2Class.Accepts(k, fileName)) ?? Scene.ImporterName;
            try
            {
                App.Open(fileName, importer);
            }
            catch (Exception e) when (Visible)
            {
                MessageBox.Show(this, e.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        void ShowDocuments()
        {
            DocumentList.Items.Clear();
            foreach (SFDocument d in App.Documents)
                DocumentList.Items.Add(Path.GetFileName(d.FileName) + "  [importer " + d.ImporterName + "]  " + d.FileName);
            statusText.Text = App.ActiveDocument != null ? "Active document: " + App.ActiveDocument.FileName : "";
        }

        /// <summary>The model tree: one tree node per scene node, each part with its position.</summary>
        void ShowScene()
        {
            sf_node root = App.XView.SceneGetRootNode();
            if (ModelTree.Nodes.Count == 1 && ModelTree.Nodes[0].Tag == root)
            {
                Retitle(ModelTree.Nodes[0]);
                return;
            }
            ModelTree.BeginUpdate();
            ModelTree.Nodes.Clear();
            ModelTree.Nodes.Add(TreeNodeOf(root));
            ModelTree.ExpandAll();
            ModelTree.EndUpdate();
        }

        TreeNode TreeNodeOf(sf_node node)
        {
            TreeNode t = new TreeNode { Tag = node };
            foreach (sf_node c in node.Children)
                t.Nodes.Add(TreeNodeOf(c));
            Retitle(t);
            return t;
        }

        void Retitle(TreeNode t)
        {
            sf_node node = (sf_node)t.Tag;
            string text = node.Name;
            if (node.NodeType == SF_NodeType.typePart)
                text += "  at " + node.BoxCentre;
            if (node.Hidden)
                text += "  [hidden]";
            if (t.Text != text)
                t.Text = text;
            foreach (TreeNode c in t.Nodes)
                Retitle(c);
        }

        /// <summary>Choosing a node in the model tree stands in for clicking it in the 3D view: while
        /// picking is on, the view highlights and picks it.</summary>
        public void ChooseNode(TreeNode t)
        {
            if (t == null)
                return;
            ModelTree.SelectedNode = t;
            App.XView.PickNode((sf_node)t.Tag);
        }

        /// <summary>The model tree node of a scene node.</summary>
        public TreeNode TreeNodeOf(string name)
        {
            Stack<TreeNode> todo = new Stack<TreeNode>(ModelTree.Nodes.Cast<TreeNode>());
            while (todo.Count > 0)
            {
                TreeNode t = todo.Pop();
                if (((sf_node)t.Tag).Name == name)
                    return t;
                foreach (TreeNode c in t.Nodes)
                    todo.Push(c);
            }
            return null;
        }

        #endregion
    }
}
