using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SpinFireSharePointPlugin;
using Xunit;

namespace Tests
{
    /// <summary>007: the SharePoint browser, the host's "DesignShare" tab, on a copy of the SharePoint
    /// stand-in's sample store (site Team; library Docs: gearbox.3d, folder A with bracket.3d,
    /// housing.3d checked out by "reviewer" and notes.txt; list Tasks, not a library).</summary>
    public class SharePointTests
    {
        /// <summary>A copy of the sample store; its server URL.</summary>
        internal static string NewStore()
        {
            // The sample store is read from beside the host's assembly. Each call copies it into a
            // new folder, so one test's deletes and additions never reach another test.
            string source = Path.Combine(Path.GetDirectoryName(typeof(ViewerHost.Program).Assembly.Location), "SharePointStore");
            string store = Path.Combine(Ui.NewFolder(), "store");
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                // Keeps each file's path relative to the source, e.g.
                // ".../SharePointStore/sites/team/Docs/gearbox.3d" lands at store +
                // "/sites/team/Docs/gearbox.3d".
                string target = store + file.Substring(source.Length);
                // File.Copy needs the target folder to exist. GetFiles lists only files, so
                // folders are recreated from each file's path, and an empty source folder is not
                // copied.
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            // The trailing slash lets callers append a relative path, as Local does. This URL is
            // also the server node's text in the tree.
            return "file://" + store + "/";
        }

        internal static string Local(string serverUrl, string path) { return new Uri(serverUrl + path).LocalPath; }

        /// <summary>Starts the host with a profile of these servers (user "designer"), and runs the
        /// test on the DesignShare tab's panel.</summary>
        internal static void WithBrowser(string[] servers, Action<DesignSharePageContent> test)
        {
            // Every server gets user "designer" and IsChecked true. The XML is built by
            // concatenation, so each URL goes in exactly as given.
            string profile = "<SharePoint_Profile><ServerList>" + string.Concat(servers.Select(s =>
                "<Server><ServerURL>" + s + "</ServerURL><Domain/><UserName>designer</UserName><Password>design</Password>" +
                "<IsHidePassword>true</IsHidePassword><IsChecked>true</IsChecked></Server>")) + "</ServerList></SharePoint_Profile>";
            // The profile is written before the host starts, so the panel can read it when it
            // loads.
            File.WriteAllText(Path.Combine(Application.UserAppDataPath, "SFP_WSS_Profile.Xml"), profile);
            Ui.WithHost(new string[0], host =>
            {
                // Single fails the test if the tab is missing or appears twice.
                TabPage page = host.Tabs.TabPages.Cast<TabPage>().Single(p => p.Text == "DesignShare");
                host.Tabs.SelectedTab = page;
                DesignSharePageContent panel = (DesignSharePageContent)page.Controls[0];
                // Waits for the first refresh to fill the tree before the test looks at it.
                Settle(panel);
                test(panel);
            });
        }

        /// <summary>Lets the panel's list refresh (a 1 s timer) run.</summary>
        internal static void Settle(DesignSharePageContent panel)
        {
            // Reads the panel's private timer by reflection. The loop then pumps messages every 20
            // ms until the timer is no longer enabled or ten seconds pass. A timeout returns
            // without error, so a stuck refresh shows up later as a failed assertion.
            System.Windows.Forms.Timer refresh = (System.Windows.Forms.Timer)typeof(DesignSharePageContent).GetField("myRefreshTimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
            for (DateTime end = DateTime.Now.AddSeconds(10); refresh.Enabled && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
        }

        internal static ListView List(DesignSharePageContent panel) { return Ui.Find<ListView>(panel, l => l.Name == "m_splitList"); }

        /// <summary>The list's rows as "name|type|size|modified".</summary>
        internal static string[] Rows(DesignSharePageContent panel)
        {
            // Joins every subitem's text, so an empty column leaves two bars side by side, as in
            // "A|< FOLDER >||...".
            return List(panel).Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
        }

        /// <summary>The visible tree node at the path of texts, expanding the nodes on the way.</summary>
        internal static TreeNode Expand(DesignSharePageContent panel, params string[] path)
        {
            // The path starts at the root nodes, so its first text is a server URL.
            TreeNodeCollection nodes = panel.m_splitTree.Nodes;
            TreeNode node = null;
            foreach (string text in path)
            {
                // Each text must match exactly one child. The node is expanded and settled first,
                // so its children are loaded before the loop descends into them.
                node = nodes.Cast<TreeNode>().Single(n => n.Text == text);
                node.Expand();
                Settle(panel);
                nodes = node.Nodes;
            }
            return node;
        }

        internal static void Select(DesignSharePageContent panel, TreeNode node)
        {
            // Setting SelectedNode runs the panel's selection handling, as a user's click would.
            panel.m_splitTree.SelectedNode = node;
            Settle(panel);
        }

        internal static void DoubleClick(DesignSharePageContent panel, string row)
        {
            ListView list = List(panel);
            list.SelectedItems.Clear();
            list.Items.Cast<ListViewItem>().Single(i => i.Text == row).Selected = true;
            // Clearing the selection first leaves the named row as the only selected item.
            // OnDoubleClick is invoked by reflection to raise DoubleClick without mouse input.
            typeof(ListView).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
            Settle(panel);
        }

        internal static void ClickToolbar(DesignSharePageContent panel, string toolTip)
        {
            ToolBar toolbar = Ui.Find<ToolBar>(panel);
            // Takes the first button whose tooltip matches.
            ToolBarButton button = toolbar.Buttons.Cast<ToolBarButton>().First(b => b.ToolTipText == toolTip);
            // OnButtonClick raises the toolbar's ButtonClick with the chosen button, as a real
            // click would.
            typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(toolbar, new object[] { new ToolBarButtonClickEventArgs(button) });
            Settle(panel);
        }

        internal static string[] Names(TreeNode node) { return node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray(); }

        [Fact]
        public void TheTabBrowsesTheServerItsSiteLibraryAndFolders()
        {
            string server = NewStore();
            WithBrowser(new[] { server }, panel =>
            {
                TreeNode serverNode = panel.m_splitTree.Nodes.Cast<TreeNode>().Single();
                Assert.Equal(server, serverNode.Text);
                // The server answered, so its node shows the online image.
                Assert.Equal((int)TreeImageId.ServerOnlineId, serverNode.ImageIndex);
                TreeNode docs = Expand(panel, server, "Team", "Docs");
                // Team has only Docs as a child: the Tasks list is not a library, so it gets no
                // node.
                Assert.Equal(new[] { "Docs" }, Names(docs.Parent));
                Assert.Equal(new[] { "A" }, Names(docs));

                Select(panel, docs);
                string[] rows = Rows(panel);
                // ".." comes first, then folders, then files.
                Assert.Equal(new[] { "..", "A", "gearbox.3d" }, rows.Select(r => r.Split('|')[0]));
                Assert.StartsWith("A|< FOLDER >||", rows[1]);
                // The size is shown in KB, and the modified time as yyyy-MM-dd HH:mm:ss.
                Assert.Matches(@"^gearbox\.3d\|\.3d\|2 KB\|\d{4}-\d\d-\d\d \d\d:\d\d:\d\d$", rows[2]);

                // Only .3d files are listed by default; the file held by another user shows locked.
                DoubleClick(panel, "A");
                // Double-clicking a folder row moves the tree selection into that folder.
                Assert.Equal("A", panel.m_splitTree.SelectedNode.Text);
                Assert.Equal(new[] { "..", "bracket.3d", "housing.3d" }, Rows(panel).Select(r => r.Split('|')[0]));
                Assert.Equal(new[] { (int)TreeImageId.FileId, (int)TreeImageId.FileLockedId },
                    List(panel).Items.Cast<ListViewItem>().Skip(1).Select(i => i.ImageIndex));

                DoubleClick(panel, "..");
                // ".." selects the parent node itself, the same object and not a rebuilt copy.
                Assert.Same(docs, panel.m_splitTree.SelectedNode);
            });
        }

        [Fact]
        public void AServerThatDoesNotAnswerShowsOfflineAndTheLogListsEachCall()
        {
            string server = NewStore(), missing = "file:///nowhere/store/";
            WithBrowser(new[] { server, missing }, panel =>
            {
                // OrderBy on a bool puts false first, so the answering server comes first whatever
                // order the tree uses.
                TreeNode[] servers = panel.m_splitTree.Nodes.Cast<TreeNode>().OrderBy(n => n.Text == missing).ToArray();
                Assert.Equal(new[] { (int)TreeImageId.ServerOnlineId, (int)TreeImageId.ServerOfflineId }, servers.Select(n => n.ImageIndex));
                // A server that fails to answer gets no child nodes.
                Assert.Empty(servers[1].Nodes);

                // Log rows: result icon (0 failure, 1 success), time, call, URL, extended info.
                ListViewItem[] log = panel.logsListView.Items.Cast<ListViewItem>().ToArray();
                // Log rows are matched through their URL column.
                ListViewItem failure = log.Single(i => i.SubItems[3].Text == missing);
                Assert.Equal(0, failure.ImageIndex);
                Assert.Equal("get sites collection", failure.SubItems[2].Text);
                Assert.NotEqual("", failure.SubItems[4].Text);
                Assert.Contains(log, i => i.ImageIndex == 1 && i.SubItems[2].Text == "get sites collection" && i.SubItems[3].Text == server);
                // After loading, the failure row is the one selected in the log.
                Assert.Same(failure, panel.logsListView.SelectedItems.Cast<ListViewItem>().Single());
            });
        }

        /// <summary>A refresh merges what the server has now into both trees: new items join, gone
        /// ones leave, the others keep their nodes.</summary>
        [Fact]
        public void RefreshMergesTheServerIntoBothTrees()
        {
            string server = NewStore();
            WithBrowser(new[] { server }, panel =>
            {
                TreeNode docs = Expand(panel, server, "Team", "Docs");
                TreeNode team = docs.Parent;
                // The store is changed on disk under the open browser: folder A is removed, and B
                // with a nested C is added.
                Directory.Delete(Local(server, "sites/team/Docs/A"), true);
                Directory.CreateDirectory(Local(server, "sites/team/Docs/B/C"));
                Select(panel, team);
                ClickToolbar(panel, "Refresh");

                // Assert.Same proves the kept Docs node was merged, not replaced.
                Assert.Same(docs, team.Nodes.Cast<TreeNode>().Single());
                Assert.Equal(new[] { "B" }, Names(docs));
                // C appears under B even though the test never expanded B.
                Assert.Equal(new[] { "C" }, Names(docs.Nodes[0]));
                Select(panel, docs);
                Assert.Equal(new[] { "..", "B", "gearbox.3d" }, Rows(panel).Select(r => r.Split('|')[0]));
            });
        }
    }
}
