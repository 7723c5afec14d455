/*
 * Exercises the SharePoint browser panel's file operations against a fresh copy of the sample
 * store, each test inside WithBrowser. Dialogs are answered by registering a WhenShown handler
 * before the click that raises them. Private fields and menu handlers are reached through
 * reflection. Results are checked four ways: in the list and tree, in files on disk, in the
 * store's store.xml records of holders and check-in comments, and in the log list. The panel's
 * host form supplies the SharePoint menu, the open documents and the model, whose edits are
 * checked through its isFileModified and openWorkspace state.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using SpinFireSharePointPlugin;
using ViewerHost;
using Xunit;
using static Tests.SharePointTests;

namespace Tests
{
    /// <summary>007: the file operations of the SharePoint browser (toolbar, tree and list pop-up
    /// handlers, the host's SharePoint commands) on a copy of the sample store (see SharePointTests).</summary>
    public class SharePointFilesTests
    {
        /// <summary>
        /// These flags reach the non-public instance fields and methods of the panel and of
        /// WinForms controls.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        static T Field<T>(DesignSharePageContent panel, string name) { return (T)typeof(DesignSharePageContent).GetField(name, Private).GetValue(panel); }

        /// <summary>
        /// The panel sits inside the host form, so its top-level control is the HostForm.
        /// </summary>
        static HostForm Host(DesignSharePageContent panel) { return (HostForm)panel.TopLevelControl; }

        /// <summary>Answers the next dialog whose type name or caption holds <paramref name="match"/>:
        /// fills it in, then presses the button.</summary>
        static void Answer(string match, string button, Action<Form> fill = null)
        {
            // The fill step runs before the button is pressed. Button captions are compared with
            // '&' removed because mnemonic markers such as "&Yes" are part of the text.
            Ui.WhenShown(match, f =>
            {
                fill?.Invoke(f);
                Ui.Find<Button>(f, b => b.Text.Replace("&", "") == button).PerformClick();
            });
        }

        static void ChooseFolder(DesignSharePageContent panel, string path)
        {
            // The path is set on the panel's own dialog instance before it is shown, so pressing
            // OK leaves the panel reading this path back.
            Field<FolderBrowserDialog>(panel, "folderBrowserDlg").SelectedPath = path;
            Answer("Browse For Folder", "OK");
        }

        static void Comment(string text, bool keep)
        {
            Answer("CheckinCommentDialog", "OK", f =>
            {
                // The comment dialog has one text box for the comment and one check box, set here
                // to keep the file checked out.
                Ui.Find<TextBox>(f).Text = text;
                Ui.Find<CheckBox>(f).Checked = keep;
            });
        }

        static void SelectRows(DesignSharePageContent panel, params string[] rows)
        {
            // Every row is set, so rows not named are deselected; calling with no names clears the
            // selection.
            foreach (ListViewItem i in List(panel).Items)
                i.Selected = rows.Contains(i.Text);
            // Pumps messages so selection-change handlers, such as toolbar enabling, run before
            // the caller goes on.
            Application.DoEvents();
        }

        /// <summary>A click on the tree node, then the handler of one of its pop-up menu items.</summary>
        static void TreePopup(DesignSharePageContent panel, TreeNode node, string handler)
        {
            // The simulated left click makes the node the one the pop-up handler acts on. The
            // handler is then called with the panel as sender, and Settle waits for its work.
            typeof(TreeView).GetMethod("OnNodeMouseClick", Private).Invoke(panel.m_splitTree, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0) });
            typeof(DesignSharePageContent).GetMethod(handler, Private).Invoke(panel, new object[] { panel, EventArgs.Empty });
            Settle(panel);
        }

        /// <summary>Waits for the refresh that follows a rename.</summary>
        static void SettleRename(DesignSharePageContent panel)
        {
            System.Windows.Forms.Timer rename = Field<System.Windows.Forms.Timer>(panel, "myRenameTimer");
            // Polls for up to 10 seconds while the rename timer is enabled, pumping messages so
            // its Tick can fire and finish the rename.
            for (DateTime end = DateTime.Now.AddSeconds(10); rename.Enabled && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
            Settle(panel);
        }

        /// <summary>The store's record of a file of Docs: its holder, then its check-in comments.</summary>
        static string[] Record(string server, string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Local(server, "store.xml"));
            // Finds the record by its full path under sites/team/Docs; the path is placed inside
            // single quotes in the XPath.
            XmlElement e = (XmlElement)doc.SelectSingleNode("/store/file[@path='sites/team/Docs/" + path + "']");
            // A missing record gives one empty string, which reads the same as a record that has
            // no holder.
            if (e == null)
                return new[] { "" };
            // GetAttribute returns "" when the attribute is absent, so [0] is "" for a file nobody
            // holds. The check-in comments follow in document order.
            return new[] { e.GetAttribute("checkedOutBy") }.Concat(e.SelectNodes("checkin/@comment").Cast<XmlNode>().Select(c => c.Value)).ToArray();
        }

        /// <summary>Another session of the store: the file checked out by the user (none: given back).</summary>
        static void HoldFile(string server, string path, string user)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Local(server, "store.xml"));
            // A file with no record gets a new element so it can be marked as held.
            XmlElement e = (XmlElement)doc.SelectSingleNode("/store/file[@path='sites/team/Docs/" + path + "']") ?? (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement("file"));
            e.SetAttribute("path", "sites/team/Docs/" + path);
            if (user == null)
                e.RemoveAttribute("checkedOutBy");
            else
                e.SetAttribute("checkedOutBy", user);
            doc.Save(Local(server, "store.xml"));
        }

        static string[] LogRows(DesignSharePageContent panel)
        {
            // Each row is formatted as "image|sub-item 2|sub-item 4". The tests read sub-item 2 as
            // the operation and sub-item 4 as its message, and look for image index 0 on refused
            // operations.
            return panel.logsListView.Items.Cast<ListViewItem>().Select(i => i.ImageIndex + "|" + i.SubItems[2].Text + "|" + i.SubItems[4].Text).ToArray();
        }

        static string[] Files(string dir)
        {
            // Paths are returned relative to dir and sorted ordinally, so upper case comes before
            // lower case: "A/Sub/deep.3d" sorts before "A/bracket.3d", and "B/s.3d" before
            // "gearbox.3d".
            return Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Select(f => f.Substring(dir.Length + 1)).OrderBy(f => f, StringComparer.Ordinal).ToArray();
        }

        static TreeNode OpenDocs(DesignSharePageContent panel, string server, params string[] more)
        {
            TreeNode node = Expand(panel, new[] { server, "Team", "Docs" }.Concat(more).ToArray());
            Select(panel, node);
            return node;
        }

        /// <summary>The visible items of the host's SharePoint menu (none while it is hidden).</summary>
        static string[] HostCommands(HostForm host)
        {
            // The menu may be absent while hidden, which gives an empty array.
            ToolStripMenuItem menu = host.MenuBar.Items.OfType<ToolStripMenuItem>().FirstOrDefault(i => i.Text == "SharePoint");
            return menu == null ? new string[0] : menu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
        }

        static void HostCommand(DesignSharePageContent panel, string caption)
        {
            Host(panel).FindCommand(caption).PerformClick();
            Settle(panel);
        }

        /// <summary>Opens a file of the list in the host; the model is then edited: its Hub moves
        /// 5 up (the model component reports the change).</summary>
        static void OpenAndEdit(DesignSharePageContent panel, string row)
        {
            DoubleClick(panel, row);
            MoveHub(panel, 5);
        }

        static void MoveHub(DesignSharePageContent panel, double z)
        {
            // The Hub node is looked up by its fixed scene ID. It is moved relatively along z, and
            // the commit makes the model component report a change.
            Pellenix.XView3D.ISF_Node hub = Host(panel).App.XView.SceneGetSFNodeFromID("{00000007-0000-4000-8000-000000000007}", 0);
            hub.RelTranslate(0, 0, z, null);
            hub.CommitTransformation();
        }

        /// <summary>
        /// The server copy counts as edited when it holds the Hub's moved position "0 0 5".
        /// </summary>
        static bool Edited(string server, string path) { return File.ReadAllText(Local(server, "sites/team/Docs/" + path)).Contains("at=\"0 0 5\""); }

        [Fact]
        public void CreateFolderMakesItInTheSelectedFolderAndAnEmptyNameIsRefused()
        {
            string server = NewStore();
            WithBrowser(new[] { server }, panel =>
            {
                // Selecting row A makes the new folder go inside A rather than inside Docs.
                TreeNode docs = OpenDocs(panel, server);
                SelectRows(panel, "A");
                Answer("CreateFolderDialog", "OK", f => Ui.Find<TextBox>(f).Text = "New");
                ClickToolbar(panel, "Create Folder");
                Assert.True(Directory.Exists(Local(server, "sites/team/Docs/A/New")));
                // docs.Nodes[0] is A's tree node, which now lists New.
                Assert.Equal(new[] { "New" }, Names(docs.Nodes[0]));

                // The library's pop-up sends no empty name; the server refuses one from the list.
                Answer("CreateFolderDialog", "OK");
                // The library pop-up with an empty name must add no create-folder log row, so only
                // the first success's row is counted.
                TreePopup(panel, docs, "Tree_RepositPopup_CreateFolder");
                Assert.Single(LogRows(panel), r => r.Contains("create folder"));
                SelectRows(panel, "A");
                Answer("CreateFolderDialog", "OK");
                ClickToolbar(panel, "Create Folder");
                // The same empty name from the list reaches the server, which logs a refusal with
                // image 0. A keeps New as its only subfolder.
                Assert.Contains(LogRows(panel), r => r.StartsWith("0|create folder|"));
                Assert.Equal(new[] { "New" }, Directory.GetDirectories(Local(server, "sites/team/Docs/A")).Select(Path.GetFileName));
            });
        }

        [Fact]
        public void RenameRenamesAFileInTheListAndAFolderInTheTree()
        {
            string server = NewStore();
            Directory.CreateDirectory(Local(server, "sites/team/Docs/Sub"));
            File.WriteAllText(Local(server, "sites/team/Docs/Sub/s.3d"), "s");
            // Sub/s.3d is held by designer so the test can check that the hold moves when Sub is
            // renamed.
            HoldFile(server, "Sub/s.3d", "designer");
            WithBrowser(new[] { server }, panel =>
            {
                OpenDocs(panel, server, "A");
                SelectRows(panel, "bracket.3d");
                ClickToolbar(panel, "Rename File");
                ListView list = List(panel);
                // OnAfterLabelEdit is invoked directly to commit the edited label as if it had
                // been typed.
                typeof(ListView).GetMethod("OnAfterLabelEdit", Private).Invoke(list, new object[] { new LabelEditEventArgs(list.SelectedIndices[0], "pin.3d") });
                SettleRename(panel);
                Assert.Equal(new[] { "..", "housing.3d", "pin.3d" }, Rows(panel).Select(r => r.Split('|')[0]));

                // The selected node is A, so its parent's children include the sibling folder Sub.
                TreeNode sub = panel.m_splitTree.SelectedNode.Parent.Nodes.Cast<TreeNode>().Single(n => n.Text == "Sub");
                TreePopup(panel, sub, "Tree_FolderPopup_Rename");
                typeof(TreeView).GetMethod("OnAfterLabelEdit", Private).Invoke(panel.m_splitTree, new object[] { new NodeLabelEditEventArgs(sub, "B") });
                SettleRename(panel);
                Assert.Equal(new[] { "A/housing.3d", "A/notes.txt", "A/pin.3d", "B/s.3d", "gearbox.3d" }, Files(Local(server, "sites/team/Docs")));
                Assert.Equal(new[] { "A", "B" }, Names(sub.Parent));
                // The check-out follows the renamed folder.
                Assert.Equal("designer", Record(server, "B/s.3d")[0]);
            });
        }

        [Fact]
        public void DeleteRemovesTheSelectedFilesAndFoldersOnlyAfterYes()
        {
            string server = NewStore();
            Directory.CreateDirectory(Local(server, "sites/team/Docs/Old/Sub"));
            File.WriteAllText(Local(server, "sites/team/Docs/Old/Sub/x.3d"), "x");
            WithBrowser(new[] { server }, panel =>
            {
                OpenDocs(panel, server);
                SelectRows(panel, "Old", "gearbox.3d");
                // Answering No must leave both the folder and the file in place.
                Answer("Delete File(s)/Folder(s)", "No");
                ClickToolbar(panel, "Delete Folder(s)");
                Assert.Equal(new[] { "..", "A", "Old", "gearbox.3d" }, Rows(panel).Select(r => r.Split('|')[0]));

                Answer("Delete File(s)/Folder(s)", "Yes");
                ClickToolbar(panel, "Delete Folder(s)");
                Assert.Equal(new[] { "..", "A" }, Rows(panel).Select(r => r.Split('|')[0]));
                // Yes removes Old along with its nested Sub and x.3d, and gearbox.3d too, leaving
                // only A.
                Assert.Equal(new[] { "A" }, Directory.GetFileSystemEntries(Local(server, "sites/team/Docs")).Select(Path.GetFileName));
            });
        }

        [Fact]
        public void UploadSendsFilesAndAFolderTreeIntoTheSelectedFolder()
        {
            string server = NewStore(), src = Ui.NewFolder();
            Directory.CreateDirectory(Path.Combine(src, "sub", "deep"));
            // The 25000 varied bytes are compared byte for byte, so any truncated or altered
            // transfer shows up.
            byte[] big = Enumerable.Range(0, 25000).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(Path.Combine(src, "big.3d"), big);
            File.WriteAllText(Path.Combine(src, "two.txt"), "two");
            File.WriteAllText(Path.Combine(src, "sub", "deep", "three.3d"), "three");
            WithBrowser(new[] { server }, panel =>
            {
                OpenDocs(panel, server);
                SelectRows(panel, "A");
                // Both names are quoted and separated by a space, the form a multi-select file
                // dialog returns.
                Ui.AnswerFileDialog("\"" + Path.Combine(src, "big.3d") + "\" \"" + Path.Combine(src, "two.txt") + "\"");
                ClickToolbar(panel, "Upload Files");
                Assert.Equal(big, File.ReadAllBytes(Local(server, "sites/team/Docs/A/big.3d")));
                Assert.Equal("two", File.ReadAllText(Local(server, "sites/team/Docs/A/two.txt")));

                SelectRows(panel, "A");
                ChooseFolder(panel, src);
                ClickToolbar(panel, "Upload Folder");
                // The chosen folder's contents, not a folder named after it, are merged into A,
                // with sub/deep recreated. Existing files stay.
                Assert.Equal(new[] { "big.3d", "bracket.3d", "housing.3d", "notes.txt", "sub/deep/three.3d", "two.txt" }, Files(Local(server, "sites/team/Docs/A")));
                Assert.Equal("three", File.ReadAllText(Local(server, "sites/team/Docs/A/sub/deep/three.3d")));
            });
        }

        [Fact]
        public void DownloadFetchesFilesAndAWholeFolderTree()
        {
            string server = NewStore(), files = Ui.NewFolder(), tree = Ui.NewFolder();
            // Sub is created on disk only, so the tree has never loaded it.
            Directory.CreateDirectory(Local(server, "sites/team/Docs/A/Sub"));
            File.WriteAllText(Local(server, "sites/team/Docs/A/Sub/deep.3d"), "deep");
            WithBrowser(new[] { server }, panel =>
            {
                TreeNode docs = OpenDocs(panel, server);
                SelectRows(panel, "gearbox.3d");
                ChooseFolder(panel, files);
                ClickToolbar(panel, "Download File(s)");
                Assert.Equal(File.ReadAllBytes(Local(server, "sites/team/Docs/gearbox.3d")), File.ReadAllBytes(Path.Combine(files, "gearbox.3d")));

                // Sub's files were never loaded in the tree: the folder is loaded in full first.
                ChooseFolder(panel, tree);
                // docs.Nodes[0] is A; the download must include Sub's file even though the tree
                // never listed it.
                TreePopup(panel, docs.Nodes[0], "Tree_FolderPopup_DownloadFolder");
                Assert.Equal(new[] { "A/Sub/deep.3d", "A/bracket.3d", "A/housing.3d", "A/notes.txt" }, Files(tree));
                Assert.Equal("deep", File.ReadAllText(Path.Combine(tree, "A", "Sub", "deep.3d")));
            });
        }

        [Fact]
        public void CheckOutTakesAFreeFileUndoGivesItBackAndAFileHeldByAnotherIsRefused()
        {
            string server = NewStore();
            WithBrowser(new[] { server }, panel =>
            {
                OpenDocs(panel, server, "A");
                SelectRows(panel, "bracket.3d");
                ClickToolbar(panel, "CheckOut");
                Assert.Equal("designer", Record(server, "A/bracket.3d")[0]);
                // The row's icon switches to the checked-out image after the check-out.
                Assert.Equal((int)TreeImageId.FileCheckoutId, List(panel).Items.Cast<ListViewItem>().Single(i => i.Text == "bracket.3d").ImageIndex);

                ClickToolbar(panel, "Undo CheckOut");
                Assert.Equal("", Record(server, "A/bracket.3d")[0]);

                SelectRows(panel, "housing.3d");
                ClickToolbar(panel, "CheckOut");
                // housing.3d is already held by reviewer in the sample store, so the check-out is
                // refused, the holder is unchanged and a refusal is logged.
                Assert.Equal("reviewer", Record(server, "A/housing.3d")[0]);
                Assert.Contains("0|checkout file|already checked out by reviewer", LogRows(panel));
            });
        }

        [Fact]
        public void CheckInKeepsTheCommentAndTheFileStaysCheckedOutOnlyWhenAsked()
        {
            string server = NewStore();
            HoldFile(server, "A/bracket.3d", "designer");
            WithBrowser(new[] { server }, panel =>
            {
                OpenDocs(panel, server, "A");
                SelectRows(panel, "bracket.3d");
                // With keep on, designer stays the holder and the comment is recorded.
                Comment("first", true);
                ClickToolbar(panel, "CheckIn");
                Assert.Equal(new[] { "designer", "first" }, Record(server, "A/bracket.3d"));

                Comment("second", false);
                ClickToolbar(panel, "CheckIn");
                // With keep off, the holder is cleared and the second comment is appended after
                // the first.
                Assert.Equal(new[] { "", "first", "second" }, Record(server, "A/bracket.3d"));
            });
        }

        [Fact]
        public void OpenBringsTheFileIntoTheHostWhoseSharePointCommandsFollowItsCheckOut()
        {
            string server = NewStore();
            WithBrowser(new[] { server }, panel =>
            {
                HostForm host = Host(panel);
                OpenDocs(panel, server);
                Assert.Empty(HostCommands(host));
                DoubleClick(panel, "gearbox.3d");
                Pellenix.SpinFirePro.SFDocument doc = host.App.Documents.Cast<Pellenix.SpinFirePro.SFDocument>().Single();
                // The opened file is a temporary copy named with the "SharePoint_" prefix and
                // ending in "_gearbox.3d", with the same content as the server file.
                Assert.StartsWith(Path.Combine(Path.GetTempPath(), "SharePoint_"), doc.FileName);
                Assert.EndsWith("_gearbox.3d", doc.FileName);
                Assert.Equal(File.ReadAllText(Local(server, "sites/team/Docs/gearbox.3d")), File.ReadAllText(doc.FileName));
                Assert.Equal("Model", host.Tabs.SelectedTab.Text);
                // The menu appears only once a SharePoint file is open; while the file is free it
                // offers Checkout.
                Assert.Equal(new[] { "Checkout", "Store Document", "Properties" }, HostCommands(host));

                HostCommand(panel, "Checkout");
                Assert.Equal("designer", Record(server, "gearbox.3d")[0]);
                Assert.Equal(new[] { "Checkin", "Undo Checkout", "Store Document", "Properties" }, HostCommands(host));
                // The properties dialog is closed as soon as it shows.
                Ui.WhenShown("FilePropertiesDlg", f => f.Close());
                HostCommand(panel, "Properties");
                HostCommand(panel, "Undo Checkout");
                Assert.Equal("", Record(server, "gearbox.3d")[0]);

                // Held by another user: only its properties; closing the workspace hides the menu.
                HoldFile(server, "gearbox.3d", "reviewer");
                // Refresh picks up the holder change made directly in the store.
                ClickToolbar(panel, "Refresh");
                Assert.Equal(new[] { "Properties" }, HostCommands(host));
                // Closing the workspace empties the documents; the menu is hidden after the next
                // refresh.
                HostCommand(panel, "Close");
                Assert.Empty(host.App.Documents);
                ClickToolbar(panel, "Refresh");
                Assert.Empty(HostCommands(host));

                // A file held by another user is not opened; with no row selected, Open does nothing.
                Answer("Error File Open", "OK");
                DoubleClick(panel, "gearbox.3d");
                Assert.Empty(host.App.Documents);
                SelectRows(panel);
                // The list's Open handler is called directly with nothing selected.
                typeof(DesignSharePageContent).GetMethod("ListPopup_OpenEvent", Private).Invoke(panel, new object[] { panel, EventArgs.Empty });
                Assert.Empty(host.App.Documents);
            });
        }

        [Fact]
        public void CheckInFromTheHostSavesAndStoresTheEditedModelFirst()
        {
            string server = NewStore();
            HoldFile(server, "gearbox.3d", "designer");
            WithBrowser(new[] { server }, panel =>
            {
                OpenDocs(panel, server);
                OpenAndEdit(panel, "gearbox.3d");
                // Both dialogs are registered up front: first the offer to store the edited model,
                // then the check-in comment.
                Answer("Store SharePoint Files", "Yes");
                Comment("stored", false);
                HostCommand(panel, "Checkin");
                Assert.True(Edited(server, "gearbox.3d"));
                Assert.Equal(new[] { "", "stored" }, Record(server, "gearbox.3d"));
                // After the check-in, the model no longer reports unsaved changes.
                Assert.False(Host(panel).App.ModelComponent.GetHasChanged());
            });
        }

        /// <summary>A save or close of the host's workspace offers to store the file; the change
        /// stays to be stored until a store succeeds, and a saved move back is stored too.</summary>
        [Fact]
        public void StoreBackIsOfferedUntilTheChangeIsStored()
        {
            string server = NewStore();
            WithBrowser(new[] { server }, panel =>
            {
                OpenDocs(panel, server);
                OpenAndEdit(panel, "gearbox.3d");
                Answer("Store SharePoint Files", "No");
                // Declining the store leaves the server copy unedited.
                HostCommand(panel, "Save");
                Assert.False(Edited(server, "gearbox.3d"));

                // Another user takes the file: the store is refused, and offered again.
                HoldFile(server, "gearbox.3d", "reviewer");
                Answer("Store SharePoint Files", "Yes");
                HostCommand(panel, "Store Document");
                Assert.False(Edited(server, "gearbox.3d"));
                // isFileModified stays set while the change is still unstored.
                Assert.True(Field<bool>(panel, "isFileModified"));

                // The local copy is gone: the store fails, and is offered again.
                HoldFile(server, "gearbox.3d", null);
                ClickToolbar(panel, "Refresh");
                // Deletes the local copy recorded in the open workspace, so the next store has
                // nothing to send.
                File.Delete(Field<DownloadStruct[]>(panel, "openWorkspace")[0].destinationFilePath);
                Answer("Store SharePoint Files", "Yes");
                HostCommand(panel, "Store Document");
                Assert.False(Edited(server, "gearbox.3d"));
                Assert.True(Field<bool>(panel, "isFileModified"));

                Answer("Store SharePoint Files", "Yes");
                HostCommand(panel, "Save");
                Assert.True(Edited(server, "gearbox.3d"));
                // A successful store clears isFileModified.
                Assert.False(Field<bool>(panel, "isFileModified"));

                // The Hub moved back and saved: the file that the close stores has it at its loaded place.
                MoveHub(panel, -5);
                Answer("Store SharePoint Files", "No");
                HostCommand(panel, "Save");
                Answer("Store SharePoint Files", "Yes");
                // The Hub moved back and was saved unstored, so the store made at close carries
                // position 0 0 0.
                HostCommand(panel, "Close");
                Assert.False(Edited(server, "gearbox.3d"));
                Assert.Contains("at=\"0 0 0\"", File.ReadAllText(Local(server, "sites/team/Docs/gearbox.3d")));
                Assert.False(Field<bool>(panel, "isFileModified"));
                // Closing also drops the open workspace.
                Assert.Null(Field<DownloadStruct[]>(panel, "openWorkspace"));
            });
        }

        /// <summary>Which file actions the toolbar offers for the list selection.</summary>
        [Fact]
        public void TheToolbarOffersWhatTheSelectedFilesCheckOutStateAllows()
        {
            string server = NewStore();
            HoldFile(server, "A/bracket.3d", "designer");
            WithBrowser(new[] { server }, panel =>
            {
                OpenDocs(panel, server, "A");
                // Gathers the tooltips of the enabled buttons, in this fixed order, as one
                // comma-separated string.
                Func<string> offered = () => string.Join(", ", new[] { DesignSharePageContent.ToolBarButtonId.RenameId, DesignSharePageContent.ToolBarButtonId.DeleteId,
                    DesignSharePageContent.ToolBarButtonId.DownloadId, DesignSharePageContent.ToolBarButtonId.CheckoutId, DesignSharePageContent.ToolBarButtonId.CheckinId,
                    DesignSharePageContent.ToolBarButtonId.OpenId }.Select(id => Ui.Find<ToolBar>(panel).Buttons[(int)id]).Where(b => b.Enabled).Select(b => b.ToolTipText));
                // The ".." row, selected after the refresh, stands for the parent folder.
                Assert.Equal("..", List(panel).SelectedItems[0].Text);
                Assert.Equal("", offered());
                SelectRows(panel, "bracket.3d");
                // bracket.3d is held by the user, so every file action is offered, including Undo
                // CheckOut and CheckIn, but not CheckOut.
                Assert.Equal("Rename File, Delete File(s), Download File(s), Undo CheckOut, CheckIn, Open File", offered());
                SelectRows(panel, "housing.3d");
                // housing.3d is held by reviewer, so no check-out actions are offered.
                Assert.Equal("Rename File, Delete File(s), Download File(s), Open File", offered());
                SelectRows(panel, "bracket.3d", "housing.3d");
                // With two files selected, only Delete and Download remain.
                Assert.Equal("Delete File(s), Download File(s)", offered());
                SelectRows(panel, "..", "bracket.3d");
                // Any selection that includes ".." turns all file actions off.
                Assert.Equal("", offered());
            });
        }

        [Fact]
        public void AnUploadOverAFileHeldByAnotherUserIsRefusedAndEndsTheBatch()
        {
            string server = NewStore(), src = Ui.NewFolder();
            // housing.3d is held by reviewer in the sample store and comes first, so later.3d is
            // never sent.
            File.WriteAllText(Path.Combine(src, "housing.3d"), "mine");
            File.WriteAllText(Path.Combine(src, "later.3d"), "later");
            WithBrowser(new[] { server }, panel =>
            {
                OpenDocs(panel, server);
                SelectRows(panel, "A");
                string before = File.ReadAllText(Local(server, "sites/team/Docs/A/housing.3d"));
                Ui.AnswerFileDialog("\"" + Path.Combine(src, "housing.3d") + "\" \"" + Path.Combine(src, "later.3d") + "\"");
                ClickToolbar(panel, "Upload Files");
                Assert.Equal(before, File.ReadAllText(Local(server, "sites/team/Docs/A/housing.3d")));
                Assert.False(File.Exists(Local(server, "sites/team/Docs/A/later.3d")));
                // The refusal is logged with image 0 and names the holder.
                Assert.Contains(LogRows(panel), r => r.StartsWith("0|") && r.Contains("checked out by reviewer"));
            });
        }

        /// <summary>A download that fails leaves no file, and a file that cannot be downloaded is not
        /// opened.</summary>
        [Fact]
        public void AFailedDownloadLeavesNoFileAndOpensNothing()
        {
            string server = NewStore(), dir = Ui.NewFolder();
            WithBrowser(new[] { server }, panel =>
            {
                OpenDocs(panel, server);
                // The server file is removed after the list was loaded, so the row still exists
                // while its download fails.
                File.Delete(Local(server, "sites/team/Docs/gearbox.3d"));
                SelectRows(panel, "gearbox.3d");
                ChooseFolder(panel, dir);
                ClickToolbar(panel, "Download File(s)");
                Assert.Empty(Directory.GetFileSystemEntries(dir));
                Assert.Contains(LogRows(panel), r => r.StartsWith("0|download file|"));

                DoubleClick(panel, "gearbox.3d");
                Assert.Empty(Host(panel).App.Documents);
                // The open fails too, and no temporary copy is left at the workspace's destination
                // path.
                Assert.False(File.Exists(Field<DownloadStruct[]>(panel, "openWorkspace")[0].destinationFilePath));
            });
        }
    }
}
