/*
 * Tests of the parts list dialog that an add-in opens from the host's toolbar, driven through the
 * real forms. WithReport starts the host on a model, registers a handler for the report form,
 * clicks the toolbar command and runs a test's assertions inside that handler; it keeps any
 * failure and closes the form, which writes the profile, then rethrows the failure after the host
 * returns. Tests about restoring or breaking the profile depend on an earlier WithReport in the
 * same test having written it. Helpers call the controls' non-public handlers by reflection to
 * imitate tree and column clicks. Printing goes through a PDF print queue whose file is read back
 * as text.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Pellenix.SpinFire.BillOfMaterial;
using Pellenix.SpinFire.BillOfMaterial.Components;
using Xunit;

namespace Tests
{
    /// <summary>006: "Bill of Materials..." on the host's toolbar and its parts list dialog.</summary>
    public class BillOfMaterialTests
    {
        /// <summary>
        /// The test assembly's folder; the extra models the tests open are under its data/bom
        /// subfolder.
        /// </summary>
        static readonly string Bin = Path.GetDirectoryName(typeof(BillOfMaterialTests).Assembly.Location);
        static readonly string Profile = Path.Combine(Bin, "SFP_BoM_Profile.xml");
        static readonly string Templates = Path.Combine(Bin, "SFP_BoM_TemplateCollection.xml");

        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each one; File.Delete
        /// raises no error when the file is absent.
        /// </summary>
        public BillOfMaterialTests()
        {
            // The profile and the templates live beside the add-in; each test starts without them.
            File.Delete(Profile);
            File.Delete(Templates);
        }

        #region helpers

        /// <summary>Starts the host on a model, clicks the add-in's button and runs the test on the
        /// report dialog, closing it after (which stores the profile).</summary>
        static void WithReport(string model, Action<Form> test)
        {
            // The assertions run inside the dialog's shown handler, so a failure is caught there
            // and kept here. The finally block can then still close the form, and the failure is
            // rethrown once the host has returned.
            Exception error = null;
            bool shown = false;
            // A null model opens the default sample.3d.
            Ui.WithHost(new[] { model ?? Ui.Model("sample.3d") }, host =>
            {
                // The handler is registered before the click that opens the dialog, so it is in
                // place when the form appears.
                Ui.WhenShown("ReportForm", f =>
                {
                    shown = true;
                    try { test(f); }
                    catch (Exception e) { error = e; }
                    finally { f.Close(); }
                });
                host.FindCommand("Bill of Materials...").PerformClick();
            });
            // False when the report form never appeared, for example when the add-in stopped with
            // a message box instead.
            Assert.True(shown, "no parts list dialog opened");
            // The new exception shows the assertion's message and keeps the original as its inner
            // exception.
            if (error != null)
                throw new Exception(error.Message, error);
        }

        /// <summary>The list rows, columns joined by '|'.</summary>
        static string[] Rows(Form f)
        {
            // An item Number 1, Name Bracket, Quantity 2 gives "1|Bracket|2". An assembly row with
            // empty Number and Quantity gives "|   Housing|", and the indentation is part of the
            // Name text.
            return Ui.Find<ListView>(f).Items.Cast<ListViewItem>()
                .Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
        }

        /// <summary>
        /// Looks a control up by its Control.Name, the designer field name such as "_buttonSave".
        /// </summary>
        static T Control<T>(Form f, string name) where T : Control
        {
            return Ui.Find<T>(f, c => c.Name == name);
        }

        /// <summary>A left click on a node of the assembly tree, as the tree view handles it.</summary>
        static void ClickTreeNode(Form f, string text)
        {
            // Calls OnMouseClick with the centre of the node's bounds, so the tree hit-tests from
            // coordinates as for a real click. First throws when no node has the text. With
            // duplicates, such as the two Brackets, the first in depth-first order is taken.
            XmlSerializedTreeView tree = Ui.Find<XmlSerializedTreeView>(f);
            TreeNode node = Nodes(tree.Nodes).First(n => n.Text == text);
            Rectangle b = node.Bounds;
            Invoke(tree, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, b.X + b.Width / 2, b.Y + b.Height / 2, 0));
        }

        static TreeNode[] Nodes(TreeNodeCollection nodes)
        {
            // Pre-order flattening: each node comes before its descendants, which is the order
            // CheckStates lists them in.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes))).ToArray();
        }

        /// <summary>Each tree node's text and check state.</summary>
        static string CheckStates(Form f)
        {
            // Every node is cast to ThreeStateTreeNode; the result reads like "Gearbox
            // Indeterminate, Housing Checked, ...".
            return string.Join(", ", Nodes(Ui.Find<XmlSerializedTreeView>(f).Nodes).Select(n => n.Text + " " + ((ThreeStateTreeNode)n).CheckState));
        }

        static void ClickColumn(Form f, string name)
        {
            ListView list = Ui.Find<ListView>(f);
            // Columns[name] finds the header by its key (Name), and the event takes that header's
            // index.
            Invoke(list, "OnColumnClick", new ColumnClickEventArgs(list.Columns[name].Index));
        }

        static void Invoke(object target, string method, params object[] args)
        {
            // The overload is chosen by the exact runtime types of the arguments, so no argument
            // may be null. Non-public flags are needed to reach protected handlers such as
            // OnMouseClick.
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null,
                args.Select(a => a.GetType()).ToArray(), null).Invoke(target, args);
        }

        /// <summary>Item <paramref name="index"/> of a toolbar button's drop-down menu (0 File, 1
        /// Template, 2 Help).</summary>
        static MenuItem ToolbarMenu(Form f, int button, int index)
        {
            // Menu items are indexed from 0 in the drop-down's order.
            return Ui.Find<ToolBar>(f).Buttons[button].DropDownMenu.MenuItems[index];
        }

        /// <summary>Prints through the Print button and its dialog; the text of the PDF that the
        /// cups-pdf queue writes into the job owner's ~/PDF.</summary>
        static string Print(Form f)
        {
            // The home directory is the sixth field of the user's /etc/passwd line. First throws
            // when the user has no line there.
            string home = File.ReadLines("/etc/passwd").Select(l => l.Split(':')).First(p => p[0] == Environment.UserName)[5];
            string folder = Path.Combine(home, "PDF");
            // Moved one second back so a PDF stamped within the same second still passes the
            // LastWriteTime check.
            DateTime start = DateTime.Now.AddSeconds(-1);
            // The "&" is stripped because it marks the button's mnemonic in its text.
            Ui.WhenShown("Print", d => Ui.Find<Button>(d, b => b.Text.Replace("&", "") == "OK").PerformClick());
            Control<Button>(f, "_buttonPrint").PerformClick();
            // cups-pdf writes the file while the job runs: it is read once the queue is empty.
            for (int i = 0; i < 600; i++, Thread.Sleep(100))
            {
                // Any PDF in the folder written since start qualifies.
                FileInfo pdf = Directory.Exists(folder) ? new DirectoryInfo(folder).GetFiles("*.pdf").FirstOrDefault(p => p.LastWriteTime >= start) : null;
                // lpstat -o lists the jobs still queued, so empty output means the queue is done.
                if (pdf == null || Run("lpstat", "-o") != "")
                    continue;
                // -layout keeps the table's columns on one line, and "-" sends the text to
                // standard output. The file is deleted after reading so a later Print cannot match
                // it.
                string text = Run("pdftotext", "-layout \"" + pdf.FullName + "\" -");
                pdf.Delete();
                return text;
            }
            // Reached after 600 tries 100 ms apart, about a minute. The sleep is in the loop's
            // step, so the first check runs at once.
            throw new TimeoutException("no PDF in " + folder);
        }

        static string Run(string program, string arguments)
        {
            Process p = Process.Start(new ProcessStartInfo(program, arguments) { RedirectStandardOutput = true, UseShellExecute = false });
            // Standard output is read to its end before waiting, so a full pipe cannot stall the
            // child process. Only standard output is returned.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }

        #endregion

        #region jobs

        [Fact]
        public void OpensThePartsListOfTheActiveAssembly()
        {
            WithReport(null, f =>
            {
                // The dialog's title names the model file without its extension.
                Assert.Equal("Parts List - sample", f.Text);
                // Single level by default: one numbered row per distinct part, with its count
                // across the assembly.
                Assert.Equal(new[] { "1|Bracket|2", "2|Nut|2", "3|Hub|1", "4|Pin|1" }, Rows(f));
                // Parts are checked unless hidden; the assemblies derive their state from them.
                Assert.Equal("Gearbox Indeterminate, Housing Checked, Bracket Checked, Bracket Checked, Nut Checked, Nut Checked, Hub Checked, Pin Unchecked", CheckStates(f));
            });
            // A mixed sub-assembly beside a checked part leaves its assembly mixed.
            WithReport(Path.Combine(Bin, "data", "bom", "checks.3d"), f =>
                Assert.Equal("Frame Indeterminate, Mid Indeterminate, Sub Indeterminate, A Checked, B Unchecked, C Checked", CheckStates(f)));
        }

        [Fact]
        public void ListFollowsLevelsHiddenFilterAndSelection()
        {
            WithReport(null, f =>
            {
                // Multi-level: assemblies unnumbered, equal siblings inside the sub-assembly merged.
                Control<RadioButton>(f, "_multiLevelRadioButton").Checked = true;
                Assert.Equal(new[] { "|   Housing|", "1|      Bracket|2", "2|   Nut|2", "3|   Hub|1", "4|   Pin|1" }, Rows(f));
                // Pin, the hidden part, drops out of the list.
                Control<CheckBox>(f, "_doNotShowHiddenItemsCheckBox").Checked = true;
                Assert.Equal(new[] { "|   Housing|", "1|      Bracket|2", "2|   Nut|2", "3|   Hub|1" }, Rows(f));
                // The hidden filter still applies after returning to single level.
                Control<RadioButton>(f, "_singleLevelRadioButton").Checked = true;
                Assert.Equal(new[] { "1|Bracket|2", "2|Nut|2", "3|Hub|1" }, Rows(f));
                // Only the selected branch is listed.
                ClickTreeNode(f, "Housing");
                Assert.Equal(new[] { "1|Bracket|2" }, Rows(f));
                // Selecting the root lists the whole assembly again, still without the hidden
                // part.
                ClickTreeNode(f, "Gearbox");
                Assert.Equal(3, Rows(f).Length);
            });
        }

        [Fact]
        public void SortsByEachColumn()
        {
            WithReport(null, f =>
            {
                // A first click sorts the column ascending, and a second click on the same column
                // reverses it.
                ClickColumn(f, "Name");
                Assert.Equal(new[] { "1|Bracket|2", "3|Hub|1", "2|Nut|2", "4|Pin|1" }, Rows(f));
                ClickColumn(f, "Name");
                Assert.Equal(new[] { "4|Pin|1", "2|Nut|2", "3|Hub|1", "1|Bracket|2" }, Rows(f));
                // Equal quantities keep the Number order.
                ClickColumn(f, "Quantity");
                Assert.Equal(new[] { "3|Hub|1", "4|Pin|1", "1|Bracket|2", "2|Nut|2" }, Rows(f));
                // After sorting by Quantity, the first click on Number gives ascending order and
                // the second gives descending.
                ClickColumn(f, "Number");
                ClickColumn(f, "Number");
                Assert.Equal(new[] { "4|Pin|1", "3|Hub|1", "2|Nut|2", "1|Bracket|2" }, Rows(f));
            });
        }

        [Fact]
        public void AssemblyButtonShowsAndHidesTheTree()
        {
            WithReport(null, f =>
            {
                Button button = Control<Button>(f, "_assemblyButton");
                ListView list = Ui.Find<ListView>(f);
                // At x = 400 the form has room to widen to the left. The list must stay at the
                // same screen point while the tree opens beside it.
                f.Location = new Point(400, 40);
                Rectangle small = f.Bounds;
                Point listOnScreen = list.PointToScreen(Point.Empty);
                XmlSerializedTreeView tree = Ui.Find<XmlSerializedTreeView>(f);
                // While closed, the tree is parked at negative x, outside the form's client area.
                Assert.True(tree.Right <= 0, "the closed tree is out of sight");

                button.PerformClick();
                Assert.True(f.Width > small.Width && tree.Left >= 0 && tree.Right <= list.Left);
                Assert.Equal(listOnScreen, list.PointToScreen(Point.Empty));

                // Closing the tree restores the exact bounds and hides it.
                button.PerformClick();
                Assert.Equal(small, f.Bounds);
                Assert.False(tree.Visible);
            });
        }

        [Fact]
        public void SavesTheListAsCsvAndXml()
        {
            string dir = Ui.NewFolder();
            WithReport(null, f =>
            {
                Control<RadioButton>(f, "_multiLevelRadioButton").Checked = true;
                // The answer is registered before the click, so the save dialog that the click
                // opens gets this path.
                Ui.AnswerFileDialog(Path.Combine(dir, "bom.csv"));
                Control<Button>(f, "_buttonSave").PerformClick();
                // The CSV uses CRLF line endings and leaves Number and Quantity empty for
                // assemblies. It indents eight spaces per level, so Housing has 8 and Bracket 16,
                // where the list uses three per level.
                Assert.Equal("Number,Name,Quantity\r\n,        Housing,\r\n1,                Bracket,2\r\n2,        Nut,2\r\n3,        Hub,1\r\n4,        Pin,1\r\n",
                    File.ReadAllText(Path.Combine(dir, "bom.csv")));

                Ui.AnswerFileDialog(Path.Combine(dir, "bom.xml"));
                // File menu item 1 saves the same rows as XML.
                ToolbarMenu(f, 0, 1).PerformClick();
                System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
                xml.Load(Path.Combine(dir, "bom.xml"));
                // The itemList element's attribute values name the columns in order.
                Assert.Equal("Number Name Quantity", string.Join(" ", xml.SelectSingleNode("/BillOfMaterial/itemList").Attributes.Cast<System.Xml.XmlAttribute>().Select(a => a.Value)));
                Assert.Equal(new[] { "|   Housing|", "1|      Bracket|2", "2|   Nut|2", "3|   Hub|1", "4|   Pin|1" },
                    xml.SelectNodes("//item").Cast<System.Xml.XmlElement>().Select(i => i.GetAttribute("Number") + "|" + i.GetAttribute("Name") + "|" + i.GetAttribute("Quantity")));

                // Other formats are refused.
                string box = null;
                // m.Text is the message box's title, not its body.
                Ui.WhenShown("MessageBox", m => { box = m.Text; m.Close(); });
                Ui.AnswerFileDialog(Path.Combine(dir, "bom.txt"));
                Control<Button>(f, "_buttonSave").PerformClick();
                Assert.Equal("Incorrect File Save Format", box);
                // A refused format writes no file.
                Assert.False(File.Exists(Path.Combine(dir, "bom.txt")));
            });
            // A name holding a comma or a quote stays one value.
            WithReport(Path.Combine(Bin, "data", "bom", "names.3d"), f =>
            {
                Control<RadioButton>(f, "_singleLevelRadioButton").Checked = true;
                Ui.AnswerFileDialog(Path.Combine(dir, "names.csv"));
                Control<Button>(f, "_buttonSave").PerformClick();
                // Values holding a comma or quote are quoted and inner quotes doubled, so Pipe
                // 3/4" becomes "Pipe 3/4""".
                Assert.Equal("Number,Name,Quantity\r\n1,\"Bolt, M8\",1\r\n2,\"Pipe 3/4\"\"\",1\r\n", File.ReadAllText(Path.Combine(dir, "names.csv")));
            });
        }

        [Fact]
        public void PrintsThePartsListToPdf()
        {
            WithReport(null, f =>
            {
                string text = Print(f);
                Assert.Contains("sample", text);
                // \s+ lets the match survive however pdftotext spaces the columns and lines.
                Assert.Matches(@"Number\s+Name\s+Quantity\s+1\s+Bracket\s+2\s+2\s+Nut\s+2\s+3\s+Hub\s+1\s+4\s+Pin\s+1", text);
                Assert.Contains("Page 1 of 1", text);
                // The report prints today's date in the en-US short date pattern (month/day/year).
                Assert.Contains(DateTime.Now.ToString("d", new System.Globalization.CultureInfo("en-US")), text);
            });
        }

        [Fact]
        public void PreviewShowsEveryPage()
        {
            // long.3d lists 60 parts, enough for a second page.
            WithReport(Path.Combine(Bin, "data", "bom", "long.3d"), f =>
            {
                // Pages drawn for the preview, the last with no more to follow.
                int pages = 0;
                bool more = true;
                // The dialog's PrintDocument is private, so it is read by reflection to count the
                // pages it draws.
                PrintDocument document = (PrintDocument)typeof(ReportForm).GetField("_printDocument", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                // Only preview pages are counted. HasMorePages of the last drawn page tells
                // whether more were to follow.
                document.PrintPage += (s, e) => { if (document.PrintController.IsPreview) { pages++; more = e.HasMorePages; } };
                Ui.WhenShown("PrintPreview", d =>
                {
                    // Pumps messages for at most 100 × 50 ms, about five seconds, until the last
                    // page is drawn.
                    for (int i = 0; i < 100 && more; i++, Thread.Sleep(50))
                        Application.DoEvents();
                    d.Close();
                });
                Control<Button>(f, "_buttonPrintPreview").PerformClick();
                Assert.Equal(2, pages);
                Assert.False(more);
            });
        }

        [Fact]
        public void PrintsWithTheChosenTemplate()
        {
            // Copied in before the dialog opens, so the Template menu is built from this
            // collection.
            File.Copy(Path.Combine(Bin, "data", "bom", "templates.xml"), Templates);
            string model = Path.Combine(Bin, "data", "bom", "long.3d");
            WithReport(model, f =>
            {
                // The menu holds the template names, then a separator ("-"), then the manage item.
                Assert.Equal(new[] { "default", "sheets", "-", "&Manage…" }, Ui.Find<ToolBar>(f).Buttons[1].DropDownMenu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
                Assert.Contains("Page 2 of 2", Print(f));
            });
            // A new dialog counts its pages from the first row again.
            WithReport(model, f =>
            {
                // Template menu item 1 chooses the "sheets" template, whose footer reads "Sheet n
                // of m".
                ToolbarMenu(f, 1, 1).PerformClick();
                string text = Print(f);
                Assert.Contains("Sheet 1 of 2", text);
                Assert.Contains("Sheet 2 of 2", text);
                // The 60th part on the second sheet shows the rows were laid out from the first
                // row.
                Assert.Contains("Part 60", text);
            });
        }

        [Fact]
        public void HelpWithoutItsFileShowsAnErrorAndAboutShowsTheAddIn()
        {
            WithReport(null, f =>
            {
                string box = null;
                // MessageText reads the message body, where m.Text would give only the title.
                Ui.WhenShown("MessageBox", m => { box = Ui.MessageText(m); m.Close(); });
                // Help menu item 0 opens the help file, which is absent here.
                ToolbarMenu(f, 2, 0).PerformClick();
                Assert.Contains("BoM.chm", box);

                string about = null;
                Ui.WhenShown("AboutDlg", a => { about = string.Join(" ", a.Controls.Cast<Control>().Select(c => c.Text)); a.Close(); });
                // Help menu item 2 opens the About box.
                ToolbarMenu(f, 2, 2).PerformClick();
                Assert.Contains("SpinFireBillOfMaterialPlugin", about);
            });
        }

        [Fact]
        public void ClosingStoresTheProfileAndTheNextOpeningRestoresIt()
        {
            string[] rows = null;
            Rectangle bounds = Rectangle.Empty;
            // Changes the tree, level, selection, sort and position, then records the rows and
            // bounds that closing stores in the profile.
            WithReport(null, f =>
            {
                Control<Button>(f, "_assemblyButton").PerformClick();
                Control<RadioButton>(f, "_multiLevelRadioButton").Checked = true;
                ClickTreeNode(f, "Housing");
                ClickColumn(f, "Name");
                ClickColumn(f, "Name");
                f.Location = new Point(40, 30);
                rows = Rows(f);
                bounds = f.Bounds;
            });
            WithReport(null, f =>
            {
                // The second opening must reproduce the multi-level Housing selection sorted by
                // Name, descending.
                Assert.Equal(rows, Rows(f));
                Assert.Equal(bounds, f.Bounds);
                Assert.True(Control<RadioButton>(f, "_multiLevelRadioButton").Checked);
                Assert.True(Ui.Find<XmlSerializedTreeView>(f).Visible);
            });
        }

        #endregion

        #region rules

        [Fact]
        public void ProfileOfAnotherModelBrokenOrWithoutSortColumnFallsBackToDefaults()
        {
            // The default order: by Number, ascending.
            string[] byNumber = { "1|Bracket|2", "2|Nut|2", "3|Hub|1", "4|Pin|1" };
            // A selection saved for another assembly selects nothing there: the whole assembly is listed.
            WithReport(null, f => ClickTreeNode(f, "Housing"));
            // All 60 rows of long.3d are listed, because the stored Housing selection matches
            // nothing there.
            WithReport(Path.Combine(Bin, "data", "bom", "long.3d"), f => Assert.Equal(60, Rows(f).Length));

            // A broken profile is replaced by the default one.
            File.WriteAllText(Profile, "<BillOfMaterial_Profile><SessionParameters><ColumnToSort>");
            WithReport(null, f => Assert.Equal(byNumber, Rows(f)));
            // Load throws unless the broken profile was rewritten as well-formed XML.
            new System.Xml.XmlDocument().Load(Profile);

            // No sort column stored: sorted by Number, ascending.
            File.WriteAllText(Profile, File.ReadAllText(Profile).Replace("<ColumnToSort>Number</ColumnToSort>", "<ColumnToSort />").Replace("Ascending", "Descending"));
            // Descending was written too, yet the order is ascending because no sort column is
            // stored.
            WithReport(null, f => Assert.Equal(byNumber, Rows(f)));
        }

        [Fact]
        public void ProfileThatCannotBeWrittenStopsTheDialog()
        {
            // A directory at the profile's path keeps the add-in from writing the profile as a
            // file.
            Directory.CreateDirectory(Profile);
            try
            {
                string box = null;
                Ui.WithHost(new[] { Ui.Model("sample.3d") }, host =>
                {
                    Ui.WhenShown("MessageBox", m => { box = m.Text; m.Close(); });
                    host.FindCommand("Bill of Materials...").PerformClick();
                });
                // m.Text is the message box's title.
                Assert.Equal("Error", box);
            }
            finally
            {
                // Removed even when the test fails: with a directory at that path, File.Delete in
                // the next test's constructor would throw.
                Directory.Delete(Profile);
            }
        }

        [Fact]
        public void TreeKeepsItsSelectionOnAClickBelowTheNodesAndWhenTheListIsAssignedBack()
        {
            WithReport(null, f =>
            {
                XmlSerializedTreeView tree = Ui.Find<XmlSerializedTreeView>(f);
                ClickTreeNode(f, "Housing");
                Rectangle last = Nodes(tree.Nodes).Last().Bounds;
                // Clicks one node-height below the last node, where no node is, and the Housing
                // selection must remain.
                Invoke(tree, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, last.X, last.Bottom + last.Height, 0));
                Assert.Equal(new[] { "1|Bracket|2" }, Rows(f));

                // SelectedNodes hands out an ArrayList. Adding Hub to it and assigning it back
                // must give both nodes.
                System.Collections.ArrayList selection = tree.SelectedNodes;
                selection.Add(Nodes(tree.Nodes).First(n => n.Text == "Hub"));
                tree.SelectedNodes = selection;
                Assert.Equal(new[] { "Housing", "Hub" }, tree.SelectedNodes.Cast<TreeNode>().Select(n => n.Text));
            });
        }

        [Fact]
        public void RowTallerThanAPageTakesAPageOfItsOwn()
        {
            Ui.Run(() =>
            {
                // A name that wraps to more lines than a page holds, then a short one.
                ListView list = new ListView();
                list.Columns.Add(new ColumnHeader { Text = "Name", Tag = new HeaderInfo(0, 1) { Name = "Name" } });
                // A name of 2000 words wraps to more lines than an 800-pixel page holds. It is
                // followed by a short name.
                foreach (string name in new[] { string.Join(" ", Enumerable.Repeat("Bracket", 2000)), "Nut" })
                {
                    ItemInfo info = new ItemInfo(name);
                    info.AddAttribute("Name", name);
                    list.Items.Add(new ListViewItem(name) { Tag = info });
                }
                // The formulas place the table at the page's origin and size it to the page.
                TableBlock table = new TableBlock("table", list) { XStringValue = "0", YStringValue = "0", WidthStringValue = "pageWidth", HeightStringValue = "pageHeight" };
                using (Bitmap bitmap = new Bitmap(1, 1))
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    // Runs on a task with a 30-second limit, so a page count that never ends fails
                    // the test instead of hanging it.
                    Task<int> pages = Task.Run(() => table.CalculatePagesForTable(g, new Rectangle(0, 0, 600, 800)));
                    Assert.True(pages.Wait(TimeSpan.FromSeconds(30)), "the page count does not end");
                    // Two pages: the tall row alone on the first page and Nut on the second.
                    Assert.Equal(2, pages.Result);
                }
            });
        }

        [Fact]
        public void SorterComparesEqualTextsAsEqual()
        {
            // With no second key, equal texts compare equal both ways, as does a node with itself.
            ItemNodeSorter sorter = new ItemNodeSorter { PrimarySortType = "alphabetical", Order = SortOrder.Ascending };
            TreeNode nut = new TreeNode("Nut") { Tag = new InvisItemInfo() }, otherNut = new TreeNode("Nut") { Tag = new InvisItemInfo() };
            // Same text with no second key compares 0 in either order.
            Assert.Equal(0, sorter.Compare(nut, otherNut));
            Assert.Equal(0, sorter.Compare(nut, nut));
        }

        [Theory]
        [InlineData("800", 800)]
        [InlineData("-(800 - 300) / 2 + 3 * 2", -244)]
        [InlineData("pageWidth", 0)]
        [InlineData("(800 - 3", 0)]
        public void TemplateFormulasEvaluateToIntegers(string formula, int value)
        {
            // -(800 - 300) / 2 + 3 * 2 = -250 + 6 = -244. The unknown name pageWidth and the
            // unbalanced "(800 - 3" both give 0 instead of an error.
            Assert.Equal(value, Calculator.EvaluateIgnoreErrors(formula));
        }

        #endregion
    }
}
