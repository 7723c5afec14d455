/*
 * Exercises the browser panel's toolbar menus end to end by driving its real Windows Forms dialogs
 * from inside each test. Each test builds copies of the sample store, opens the panel through
 * WithBrowser, and clicks menu items with ClickMenu. Modal dialogs are answered in advance, either
 * by Answer, which polls open forms on a timer, or by Ui.WhenShown. That setup must therefore come
 * before the click that opens the dialog. Results are then checked on the panel's tree and list,
 * and on the profile that LoadProfile reads back through SettingsProfileProcessor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SpinFireSharePointPlugin;
using Xunit;
using static Tests.SharePointTests;
using ButtonId = SpinFireSharePointPlugin.DesignSharePageContent.ToolBarButtonId;

namespace Tests
{
    /// <summary>007: managing the SharePoint browser (connections, exclude list, view filter,
    /// organize, properties, help) on copies of the sample store (see SharePointTests).</summary>
    public class SharePointManageTests
    {
        /// <summary>
        /// Reflection flags for reaching non-public instance members: the protected OnPopup,
        /// OnKeyPress and OnNodeMouseClick, private fields and the panel's private menu handlers.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>Opens a drop-down of the panel's toolbar (the menu as it pops up) and clicks an item.</summary>
        static void ClickMenu(DesignSharePageContent panel, ButtonId button, string item)
        {
            ToolBar toolbar = Ui.Find<ToolBar>(panel);
            // Separator1 is not used as an index: it stands for the last toolbar button, the
            // filter drop-down. Every other id is cast straight to its button index.
            ContextMenu menu = (ContextMenu)toolbar.Buttons[button == ButtonId.Separator1 ? toolbar.Buttons.Count - 1 : (int)button].DropDownMenu;
            // Calling the protected OnPopup raises the Popup event, so any Popup handler runs and
            // the items match the panel's current state, as when the menu really opens.
            typeof(ContextMenu).GetMethod("OnPopup", Private).Invoke(menu, new object[] { EventArgs.Empty });
            // Single throws if no item, or more than one, has exactly this text, so a renamed menu
            // item fails here.
            menu.MenuItems.Cast<MenuItem>().Single(i => i.Text == item).PerformClick();
            Settle(panel);
        }

        /// <summary>The view filter's drop-down (the last toolbar button).</summary>
        const ButtonId Filter = ButtonId.Separator1;

        /// <summary>
        /// WinForms marks mnemonics with '&amp;', so "&amp;OK" is stripped to "OK" before
        /// comparing. Click relies on a null result when no button matches.
        /// </summary>
        static Button Find(Form form, string button) { return Ui.Find<Button>(form, b => b.Text.Replace("&", "") == button); }

        /// <summary>
        /// When the button is missing, the exception names the form's type and caption and the
        /// texts of its top-level controls, showing which form was actually caught.
        /// </summary>
        static void Click(Form form, string button) { (Find(form, button) ?? throw new Exception(form.GetType().Name + " '" + form.Text + "' " + string.Join(",", form.Controls.Cast<Control>().Select(c => c.Text)) + " has no " + button)).PerformClick(); }

        /// <summary>Answers the next form whose type name or caption holds <paramref name="match"/>, once
        /// <paramref name="ready"/> holds: reads it, then presses the button. Disposing the timer
        /// withdraws the answer.</summary>
        static System.Windows.Forms.Timer Answer(string match, string button, Action<Form> read = null, Func<Form, bool> ready = null)
        {
            // A WinForms timer ticks on the UI thread every 100 ms, so the handler can touch forms
            // directly and runs while a modal dialog's message loop is pumping.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                // Takes the first visible form whose type name or caption contains match. The
                // substring test is case sensitive.
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && (x.GetType().Name.Contains(match) || x.Text.Contains(match)));
                // Only misses are counted: ticks 1 to 99 return and poll again. On the 100th miss,
                // about 10 s in, the handler falls through with f null and gives up silently.
                if (f == null && ++ticks < 100)
                    return;
                // Disposing first makes the answer fire at most once, and stops further ticks
                // re-entering while the wait below pumps messages.
                timer.Dispose();
                // Pumps messages for up to 10 s until ready holds and the button exists. If the
                // deadline passes, read and Click still run, and Click then throws for the missing
                // button.
                for (DateTime end = DateTime.Now.AddSeconds(10); f != null && !((ready == null || ready(f)) && Find(f, button) != null) && DateTime.Now < end; Thread.Sleep(20))
                    Application.DoEvents();
                // f is null only after the 100 misses above.
                if (f == null)
                    return;
                read?.Invoke(f);
                Click(f, button);
            };
            timer.Start();
            // Returned so a caller can Dispose it and withdraw the answer before it fires.
            return timer;
        }

        /// <summary>Fills the server settings dialog that opens next and presses OK; then answers the
        /// server check, noting its verdict.</summary>
        static System.Windows.Forms.Timer EditServer(string url, string user, string password, bool hide, List<string> notes)
        {
            // The timer for the settings dialog is dropped. Only the check dialog's timer is
            // returned, so disposing the result withdraws just the check answer.
            Answer("ServerSettingsDialog", "OK", f =>
            {
                Ui.Find<TextBox>(f, t => t.Name == "m_edURL").Text = url;
                Ui.Find<TextBox>(f, t => t.Name == "m_edUserName").Text = user;
                Ui.Find<TextBox>(f, t => t.Name == "m_edPassword").Text = password;
                // Ticks the dialog's only checkbox found, the hide-password box. The assert proves
                // the tick switches the password field's masking.
                Ui.Find<CheckBox>(f).Checked = hide;
                Assert.Equal(hide, Ui.Find<TextBox>(f, t => t.Name == "m_edPassword").UseSystemPasswordChar);
            });
            // The check counts as finished when the button named buttonCancel reads "OK". Its
            // caption, which carries the verdict, is then added to notes.
            return Answer("CheckServerDlg", "OK", f => notes.Add(f.Text), f => Ui.Find<Button>(f, b => b.Name == "buttonCancel").Text == "OK");
        }

        /// <summary>
        /// The three lists come back in a fixed order, servers, filters, excludes, which the tests
        /// index as 0, 1 and 2.
        /// </summary>
        static ArrayList[] LoadProfile()
        {
            ArrayList servers = new ArrayList(), filters = new ArrayList(), excludes = new ArrayList();
            SettingsProfileProcessor.LoadProfile(ref servers, ref filters, ref excludes);
            return new[] { servers, filters, excludes };
        }

        /// <summary>
        /// The tree's top-level nodes are the server nodes.
        /// </summary>
        static string[] Servers(DesignSharePageContent panel) { return panel.m_splitTree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray(); }

        /// <summary>
        /// Each row string holds fields joined by '|'; the first field is the row's name.
        /// </summary>
        static string[] RowNames(DesignSharePageContent panel) { return Rows(panel).Select(r => r.Split('|')[0]).ToArray(); }

        [Fact]
        public void ConnectionsAreAddedEditedAndRemovedThenStoredAndTheTreeFollows()
        {
            string server = NewStore(), second = NewStore();
            WithBrowser(new[] { server }, panel =>
            {
                List<string> checks = new List<string>();
                // Registered before the menu click because the list dialog is modal: the ClickMenu
                // call below returns only after Close, so the asserts after it see the final
                // state.
                Ui.WhenShown("ServerSettingsListDialog", list =>
                {
                    CheckedListBox rows = Ui.Find<CheckedListBox>(list);
                    // Both answers are set up before Add, which opens the settings dialog and then
                    // the check.
                    EditServer(second, "designer", "design", true, checks);
                    Click(list, "Add");
                    Assert.Equal(new[] { server, second }, rows.Items.Cast<string>());
                    // The added server becomes the selection, so the Edit below acts on it.
                    Assert.Equal(1, rows.SelectedIndex);

                    EditServer(second, "reviewer", "review", false, checks);
                    Click(list, "Edit");
                    Assert.Equal("reviewer", Ui.Find<TextBox>(list, t => t.Name == "m_edUserName").Text);

                    // Selecting the first row makes Remove drop the original server.
                    rows.SelectedIndex = 0;
                    Click(list, "Remove");
                    Assert.Equal(new[] { second }, rows.Items.Cast<string>());
                    Click(list, "Close");
                });
                ClickMenu(panel, ButtonId.ManageId, "Manage SharePoint connections");

                // One check ran for Add and one for Edit, and both passed.
                Assert.Equal(new[] { "Server is accessible", "Server is accessible" }, checks);
                Assert.Equal(new[] { second }, Servers(panel));
                Assert.Equal(new[] { "Team" }, Names(panel.m_splitTree.Nodes[0]));
                // Single also proves exactly one server was stored. It carries the edited values
                // with hiding off and ticked.
                SharePointServerSettings stored = (SharePointServerSettings)LoadProfile()[0].Cast<object>().Single();
                Assert.Equal(new object[] { second, "reviewer", "review", false, true },
                    new object[] { stored.serverURL, stored.userName, stored.password, stored.isHidePassword, stored.isChecked });
            });
        }

        /// <summary>A malformed URL is refused before any check, a server that refuses the user after
        /// it, a URL already listed last; the list stays as it was.</summary>
        [Fact]
        public void AMalformedURLAFailedCheckAndADuplicateAreRefused()
        {
            string server = NewStore();
            WithBrowser(new[] { server }, panel =>
            {
                List<string> notes = new List<string>();
                Ui.WhenShown("ServerSettingsListDialog", list =>
                {
                    // A malformed URL is refused before any check, so the check answer is disposed
                    // after Add. Otherwise it would linger and answer the next check dialog as
                    // well.
                    System.Windows.Forms.Timer check = EditServer("not a url", "designer", "design", true, notes);
                    Answer("MessageBoxForm", "OK", f => notes.Add(Ui.MessageText(f)));
                    Click(list, "Add");
                    check.Dispose();
                    // The wrong password lets the check run and fail, so nothing is added.
                    EditServer(server, "designer", "wrong", true, notes);
                    Click(list, "Add");
                    EditServer(server, "designer", "design", true, notes);
                    // The duplicate passes the check first; the notes order shows the duplicate
                    // message comes after "Server is accessible".
                    Answer("MessageBoxForm", "OK", f => notes.Add(Ui.MessageText(f)));
                    Click(list, "Add");
                    Assert.Equal(new[] { server }, Ui.Find<CheckedListBox>(list).Items.Cast<string>());
                    Click(list, "Close");
                });
                ClickMenu(panel, ButtonId.ManageId, "Manage SharePoint connections");

                Assert.Equal(new[] { "Server URL is invalid\r\n\r\nnot a url", "Server is unaccessible", "Server is accessible",
                    "Server URL already exist in list\r\n\r\n" + server }, notes);
                Assert.Equal(new[] { server }, Servers(panel));
            });
        }

        /// <summary>A check cancelled while the server is busy with another call (which holds the
        /// stand-in's store) runs on after Try Again, and its result shows once the server answers.</summary>
        [Fact]
        public void TryAgainAfterACancelledCheckShowsTheResult()
        {
            string server = NewStore(), second = NewStore();
            // Gets the static lock object in SharePointServices.SharePoint. Holding it makes the
            // check thread block inside the server call.
            object busy = typeof(SharePointServices.SharePoint).GetField("storeLock", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            WithBrowser(new[] { server }, panel =>
            {
                List<string> notes = new List<string>();
                Ui.WhenShown("ServerSettingsListDialog", list =>
                {
                    // The check answer is withdrawn at once so the handler below drives the check
                    // dialog itself, while the settings dialog is still filled and confirmed.
                    EditServer(second, "designer", "design", true, notes).Dispose();
                    Ui.WhenShown("CheckServerDlg", check =>
                    {
                        Thread thread = (Thread)typeof(CheckServerDlg).GetField("checkServThread", Private).GetValue(check);
                        // Spins without pumping messages until the check thread is blocked in
                        // WaitSleepJoin on the held lock, for up to 10 s. Cancel then hits a check
                        // that is really in progress.
                        for (DateTime end = DateTime.Now.AddSeconds(10); (thread.ThreadState & ThreadState.WaitSleepJoin) == 0 && DateTime.Now < end; Thread.Sleep(20)) { }
                        // Cancelling the blocked check sets the caption to "Server is
                        // unaccessible", the first note asserted.
                        Click(check, "Cancel");
                        notes.Add(check.Text);
                        Click(check, "Try Again");
                        // Releasing the lock lets the retried check reach the server. Monitor.Exit
                        // succeeds only on the thread that entered, so this handler must run on
                        // the thread that took the lock before Add.
                        Monitor.Exit(busy);
                        // After Try Again the dialog may still show Cancel, or may already show
                        // OK.
                        Button button = Find(check, "Cancel") ?? Find(check, "OK");
                        // Pumps messages until the retried check finishes and the button reads OK,
                        // or 10 s pass.
                        for (DateTime end = DateTime.Now.AddSeconds(10); button.Text != "OK" && DateTime.Now < end; Thread.Sleep(20))
                            Application.DoEvents();
                        notes.Add(check.Text);
                        // OK closes the dialog; a check that hangs needs Cancel, then OK twice.
                        for (int i = 0; i < 3 && check.DialogResult == DialogResult.None; i++)
                            button.PerformClick();
                    });
                    // Taken before Add, so the check thread that Add starts blocks on it.
                    Monitor.Enter(busy);
                    Click(list, "Add");
                    Click(list, "Close");
                });
                ClickMenu(panel, ButtonId.ManageId, "Manage SharePoint connections");

                Assert.Equal(new[] { "Server is unaccessible", "Server is accessible" }, notes);
                Assert.Contains(second, Servers(panel));
            });
        }

        /// <summary>Exclusion matches the whole URL: the sibling AB stays.</summary>
        [Fact]
        public void AnExcludedFolderLeavesTheTreeAndComesBackWhenRemovedFromTheList()
        {
            string server = NewStore();
            // The sibling AB shares A's prefix. Its survival proves exclusion compares whole URLs.
            Directory.CreateDirectory(Local(server, "sites/team/Docs/AB"));
            WithBrowser(new[] { server }, panel =>
            {
                Select(panel, Expand(panel, server, "Team", "Docs", "A"));
                ClickMenu(panel, ButtonId.ManageId, "Exclude Folder");
                // After the exclusion the selection moves up to the parent folder.
                TreeNode docs = panel.m_splitTree.SelectedNode;
                Assert.Equal("Docs", docs.Text);
                Assert.Equal(new[] { "AB" }, Names(docs));
                // The parent row "..", AB and the file remain; A is gone from both tree and list.
                Assert.Equal(new[] { "..", "AB", "gearbox.3d" }, RowNames(panel));
                ExcludeListSettings stored = (ExcludeListSettings)LoadProfile()[2].Cast<object>().Single();
                // Stored as a folder entry with the folder's full URL under the server.
                Assert.Equal(new object[] { (int)TreeItemId.FolderId, server + "sites/team/Docs/A" }, new object[] { stored.excludeType, stored.excludeURL });

                Ui.WhenShown("ExcludeListDlg", dlg =>
                {
                    ListViewItem row = Ui.Find<ListView>(dlg).Items.Cast<ListViewItem>().Single();
                    Assert.Equal(server + "sites/team/Docs/A", row.Text);
                    // Deselecting and reselecting raises the list view's selection-change events,
                    // so the dialog's handlers see the row as newly selected.
                    row.Selected = false;
                    row.Selected = true;
                    // Answers the confirmation that Remove raises with Yes.
                    Answer("MessageBoxForm", "Yes");
                    Click(dlg, "Remove");
                    Click(dlg, "Close");
                });
                ClickMenu(panel, ButtonId.ManageId, "Manage Exclude list");
                // After the exclude list changes, the file list holds no rows until a node is
                // selected again.
                Assert.Empty(Rows(panel));
                Assert.Equal(new[] { "A", "AB" }, Names(Expand(panel, server, "Team", "Docs")));
                Assert.Empty(LoadProfile()[2]);
            });
        }

        [Fact]
        public void AnExcludedServerLeavesTheTreeAndCleaningTheListBringsItBack()
        {
            string server = NewStore();
            WithBrowser(new[] { server }, panel =>
            {
                // Selecting the server node makes the Exclude Server entry act on it.
                Select(panel, panel.m_splitTree.Nodes[0]);
                ClickMenu(panel, ButtonId.ManageId, "Exclude Server");
                Assert.Empty(Servers(panel));
                // No answer is registered here, so cleaning the list raises no modal dialog.
                ClickMenu(panel, ButtonId.ManageId, "Clean Exclude list");
                Assert.Equal(new[] { server }, Servers(panel));
                Assert.Equal(new[] { "Team" }, Names(Expand(panel, server)));
                Assert.Empty(LoadProfile()[2]);
            });
        }

        /// <summary>The default filter: "All Files" off, ".3d" on.</summary>
        [Fact]
        public void TheViewFilterTicksFileTypesOnAndOffAndIsStored()
        {
            string server = NewStore();
            WithBrowser(new[] { server }, panel =>
            {
                Select(panel, Expand(panel, server, "Team", "Docs", "A"));
                // With the default filter, only the .3d files and the parent row show.
                Assert.Equal(new[] { "..", "bracket.3d", "housing.3d" }, RowNames(panel));
                // Clicking a ticked filter item unticks it, leaving only the parent row.
                ClickMenu(panel, Filter, ".3d");
                Assert.Equal(new[] { ".." }, RowNames(panel));
                // Ticking "All Files" while ".3d" stays off shows the non-.3d file but not the .3d
                // ones.
                ClickMenu(panel, Filter, "All Files");
                Assert.Equal(new[] { "..", "notes.txt" }, RowNames(panel));
                // Flags are stored in menu order, "All Files" then ".3d", as they were last set.
                Assert.Equal(new[] { true, false }, LoadProfile()[1].Cast<SharePointFileFilterSettings>().Select(f => f.isChecked));
            });
        }

        [Fact]
        public void SelectAllSelectsEveryRowButTheParent()
        {
            string server = NewStore();
            WithBrowser(new[] { server }, panel =>
            {
                Select(panel, Expand(panel, server, "Team", "Docs", "A"));
                ClickMenu(panel, ButtonId.OrganizeId, "Select all");
                // The parent row ".." is left out of the selection.
                Assert.Equal(new[] { "bracket.3d", "housing.3d" }, List(panel).SelectedItems.Cast<ListViewItem>().Select(i => i.Text));
            });
        }

        [Fact]
        public void SearchSelectsTheRowsWhoseNamesHoldTheText()
        {
            string server = NewStore();
            WithBrowser(new[] { server }, panel =>
            {
                Select(panel, Expand(panel, server, "Team", "Docs", "A"));
                ClickMenu(panel, ButtonId.OrganizeId, "Search");
                TextBox search = Ui.Find<TextBox>(panel, t => t.Name == "searchTextBody");
                Assert.True(search.Visible);
                // Matching is case insensitive, and the selection follows the text as it is set.
                search.Text = "HOUS";
                Assert.Equal(new[] { "housing.3d" }, List(panel).SelectedItems.Cast<ListViewItem>().Select(i => i.Text));
                // Delivering Enter through the protected OnKeyPress hides the search box and keeps
                // the selection.
                typeof(Control).GetMethod("OnKeyPress", Private).Invoke(search, new object[] { new KeyPressEventArgs('\r') });
                Assert.False(search.Visible);
                Assert.Equal(new[] { "housing.3d" }, List(panel).SelectedItems.Cast<ListViewItem>().Select(i => i.Text));
            });
        }

        /// <summary>The Organize button repeats the menu's last choice.</summary>
        [Fact]
        public void TheCommunicationLogHidesAndShows()
        {
            WithBrowser(new[] { NewStore() }, panel =>
            {
                // This menu choice hides the communication log; the toolbar button then repeats
                // that choice and shows it again.
                ClickMenu(panel, ButtonId.OrganizeId, "Communicate Logs");
                Assert.False(panel.logsListView.Visible);
                ClickToolbar(panel, "Communicate Logs");
                Assert.True(panel.logsListView.Visible);
            });
        }

        /// <summary>The rows of the properties dialog that the action opens, after its caption.</summary>
        static string[] Properties(DesignSharePageContent panel, Action open)
        {
            string[] rows = null;
            // Registered before open because the dialog is modal. Closing it lets open return;
            // rows stay null if no dialog appeared.
            Ui.WhenShown("FilePropertiesDlg", f =>
            {
                // The first entry is the caption; each further entry pairs the row's first two
                // columns as name=value.
                rows = new[] { f.Text }.Concat(Ui.Find<ListView>(f).Items.Cast<ListViewItem>().Select(i => i.Text + "=" + i.SubItems[1].Text)).ToArray();
                f.Close();
            });
            open();
            return rows;
        }

        /// <summary>Runs a tree pop-up menu's handler on a node, as a right click's menu does.</summary>
        static void TreePopup(DesignSharePageContent panel, TreeNode node, string handler)
        {
            // Raises the tree's NodeMouseClick for the node before the handler, so the handler
            // sees that node as the clicked one.
            typeof(TreeView).GetMethod("OnNodeMouseClick", Private).Invoke(panel.m_splitTree, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0) });
            // The handler is called as an event handler with a null sender and empty arguments.
            typeof(DesignSharePageContent).GetMethod(handler, Private).Invoke(panel, new object[] { null, EventArgs.Empty });
        }

        static void SelectRow(DesignSharePageContent panel, string name)
        {
            // Clearing first leaves only the named row selected. Single throws if the name is
            // missing or repeated.
            List(panel).SelectedItems.Clear();
            List(panel).Items.Cast<ListViewItem>().Single(i => i.Text == name).Selected = true;
        }

        [Fact]
        public void PropertiesShowEachKindOfItem()
        {
            string server = NewStore();
            WithBrowser(new[] { server }, panel =>
            {
                string team = server + "sites/team/";
                TreeNode a = Expand(panel, server, "Team", "Docs", "A");
                // The server's domain is empty, and its stored user name is shown.
                Assert.Equal(new[] { "Server Properties", "Name=" + server, "Type=< SERVER >", "URL=" + server, "User Name=designer", "Domain=" },
                    Properties(panel, () => TreePopup(panel, panel.m_splitTree.Nodes[0], "Tree_ServerPopup_Properties")));
                // Take(5) compares only the leading rows; the library dialog lists more.
                Assert.Equal(new[] { "Library Properties", "Name=Docs", "Type=< REPOSITORY >", "URL=" + team + "Docs", "Description=Design documents" },
                    Properties(panel, () => TreePopup(panel, a.Parent, "Tree_RepositPopup_Properties")).Take(5));

                Select(panel, panel.m_splitTree.Nodes[0]);
                SelectRow(panel, "Team");
                Assert.Equal(new[] { "Site Properties", "Name=Team", "Type=< SITE >", "URL=" + team },
                    Properties(panel, () => ClickToolbar(panel, "Properties")));

                Select(panel, a.Parent);
                SelectRow(panel, "A");
                Assert.Equal("Folder Properties|Name=A|Type=< FOLDER >|URL=" + team + "Docs/A",
                    string.Join("|", Properties(panel, () => ClickToolbar(panel, "Properties")).Take(4)));

                Select(panel, a);
                SelectRow(panel, "housing.3d");
                string[] file = Properties(panel, () => ClickToolbar(panel, "Properties"));
                Assert.Equal(new[] { "File Properties", "Name=housing.3d", "Type=.3d", "URL=" + team + "Docs/A/housing.3d" }, file.Take(4));
                // The size is shown in bytes; file[5] is not checked.
                Assert.Matches(@"^Size=\d+ B$", file[4]);
                Assert.Equal("Check Out=Checked out to reviewer", file[6]);

                // The file opened in the host, from the host's SharePoint menu.
                Select(panel, a.Parent);
                DoubleClick(panel, "gearbox.3d");
                // The file opened in the host shows size in KB, an empty Modified row and no
                // checkout.
                Assert.Equal(new[] { "File Properties", "Name=gearbox.3d", "Type=.3d", "URL=" + team + "Docs/gearbox.3d", "Size=2 KB", "Modified=", "Check Out=Not checked out" },
                    Properties(panel, () => ((ViewerHost.HostForm)panel.TopLevelControl).FindCommand("Properties").PerformClick()));
            });
        }

        [Fact]
        public void HelpSaysThereIsNoHelpFileAndAboutOpens()
        {
            WithBrowser(new[] { NewStore() }, panel =>
            {
                string error = null, about = null;
                // Set up before the Help click, capturing the caption and message together.
                Answer("MessageBoxForm", "OK", f => error = f.Text + ": " + Ui.MessageText(f));
                ClickMenu(panel, ButtonId.HelpId, "Help");
                Assert.StartsWith("Error opening Help file: Unable to retrieve help file", error);
                Assert.EndsWith("DesignShare.chm", error);

                // The About text is gathered from every top-level control's text, then the dialog
                // is closed.
                Ui.WhenShown("AboutDlg", f => { about = string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)); f.Close(); });
                ClickMenu(panel, ButtonId.HelpId, "About");
                Assert.Contains("SpinFireSharePointPlugin", about);
            });
        }

        /// <summary>The profile's rules: a password shows only for "false", a server is ticked only for
        /// "true", filter flags are "1"/"0", and without a filter the defaults ("All Files" off,
        /// ".3d" on) come in; what is stored reads back the same, its passwords protected (a plain
        /// one, as written here, reads as it is).</summary>
        [Fact]
        public void TheProfileReadsAndWritesServersFiltersAndExcludes()
        {
            // The profile lives in the user's application data folder; this test overwrites it
            // directly.
            string file = Path.Combine(Application.UserAppDataPath, "SFP_WSS_Profile.Xml");
            // The first server uses "no"/"yes" flags and has no hide or check value that counts;
            // the second has only a URL and flags. No filter list is written, and one exclude
            // entry is.
            File.WriteAllText(file,
                "<SharePoint_Profile><ServerList><Server><ServerURL>file:///a/</ServerURL><Domain>D</Domain><UserName>u</UserName>" +
                "<Password>p</Password><IsHidePassword>no</IsHidePassword><IsChecked>yes</IsChecked></Server>" +
                "<Server><ServerURL>file:///b/</ServerURL><IsHidePassword>false</IsHidePassword><IsChecked>true</IsChecked></Server></ServerList>" +
                "<ExcludeList><link type=\"3\" date=\"d\" url=\"file:///a/s/L\"/></ExcludeList></SharePoint_Profile>");
            ArrayList[] profile = LoadProfile();
            Func<ArrayList[], string> show = p => string.Join(";", p[0].Cast<SharePointServerSettings>().Select(s =>
                    string.Join(",", s.serverURL, s.domain, s.userName, s.password, s.isHidePassword, s.isChecked))
                .Concat(p[1].Cast<SharePointFileFilterSettings>().Select(f => f.originalFilter + "," + f.isChecked + "," + f.canDelete))
                .Concat(p[2].Cast<ExcludeListSettings>().Select(x => x.excludeType + "," + x.excludeURL + "," + x.excludeDate)));
            // "no" hides the password and "yes" leaves the server unticked. The second server's
            // missing fields read as placeholders. With no filters, the defaults come in with
            // canDelete false, and the exclude reads back as type 3.
            string expected = "file:///a/,D,u,p,True,False;file:///b/,<Web Service Domain Name>,<Web Service User Name>,<Web Service Password>,False,True;" +
                "All Files,False,False;.3d,True,False;3,file:///a/s/L,d";
            Assert.Equal(expected, show(profile));

            // Storing and reloading gives the same string. The plain password is not written back
            // as plain text.
            SettingsProfileProcessor.StoreProfile(profile[0], profile[1], profile[2]);
            Assert.Equal(expected, show(LoadProfile()));
            Assert.DoesNotContain("<Password>p</Password>", File.ReadAllText(file));

            // A profile that cannot be written (another program holds it) says so.
            string error = null;
            // FileShare.None stops any other open of the file while this stream lives, so storing
            // cannot write it.
            using (new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.None))
                Ui.Run(() =>
                {
                    // The error message box is caught, read and closed so StoreProfile can return.
                    Ui.WhenShown("MessageBoxForm", f => { error = Ui.MessageText(f); f.Close(); });
                    SettingsProfileProcessor.StoreProfile(profile[0], profile[1], profile[2]);
                });
            Assert.StartsWith("The settings could not be stored", error);
        }
    }
}
