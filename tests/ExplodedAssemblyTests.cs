/*
 * Drives the "Exploded Assembly..." dialog inside a running host and checks where the six sample
 * parts end up. WithDialog opens the host and the dialog, runs one test and closes any dialogs
 * left over. The tests set the dialog's combos and number through Choose, press its buttons and
 * compare each part's bounding-box centre with expected coordinates. Several cases raise protected
 * mouse handlers by reflection so the dialog reacts as it would to a user. A few tests use the
 * undo history class, the tree's check states, message boxes and dialog reopening directly.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ExplodedAssembly;
using Pellenix.XView3D;
using ViewerHost;
using Xunit;
using ThreeStateTreeNode = Pellenix.SpinFire.BillOfMaterial.Components.ThreeStateTreeNode;

namespace Tests
{
    /// <summary>002: "Exploded Assembly..." on the host's toolbar, on the sample model (parts of half-size
    /// 10: A Bracket (50,0,0), B Bracket (-50,0,0), C Nut (0,0,60), D Nut (0,0,-60), E Hub (0,0,0),
    /// F Pin (0,40,0)).</summary>
    public class ExplodedAssemblyTests
    {
        /// <summary>
        /// The ids of parts A to F. At inserts one of them twice into a fixed node-id pattern to
        /// find the part in the scene.
        /// </summary>
        const string A = "3", B = "4", C = "5", D = "6", E = "7", F = "8";

        /// <summary>
        /// A null model opens the sample model. The finally block closes every remaining dialog,
        /// even after a failed assertion, so no dialog outlives its test. The forms are copied with
        /// ToArray first because closing a form changes Application.OpenForms.
        /// </summary>
        static void WithDialog(string model, Action<HostForm, FormExplodedAssembly> test)
        {
            Ui.WithHost(new[] { model ?? Ui.Model("sample.3d") }, host =>
            {
                try
                {
                    test(host, Open(host));
                }
                finally
                {
                    foreach (Form f in Application.OpenForms.OfType<FormExplodedAssembly>().ToArray())
                        f.Close();
                }
            });
        }

        static FormExplodedAssembly Open(HostForm host)
        {
            // DoEvents lets the shown dialog register in OpenForms before it is looked up. Single
            // fails unless exactly one dialog is open.
            host.FindCommand("Exploded Assembly...").PerformClick();
            Application.DoEvents();
            return Application.OpenForms.OfType<FormExplodedAssembly>().Single();
        }

        static T Get<T>(Form form, string name) where T : Control
        {
            return Ui.Find<T>(form, c => c.Name == name);
        }

        /// <summary>
        /// Indexes follow each combo's item order. For example, type 1 shows as "Radial", option 2
        /// as "Fixed Distance", and axis 2 is "Z Axis".
        /// </summary>
        static void Choose(Form form, int type, int option, int value, int axis)
        {
            Get<ComboBox>(form, "cbExlodeType").SelectedIndex = type;
            Get<ComboBox>(form, "cbExplodeOptions").SelectedIndex = option;
            Get<NumericUpDown>(form, "numUserInput").Value = value;
            Get<ComboBox>(form, "cbDirection").SelectedIndex = axis;
        }

        static void Press(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        /// <summary>The centre of part n of the sample model, as the host has it now.</summary>
        static double[] At(HostForm host, string n)
        {
            ISF_Node node = host.App.XView.SceneGetSFNodeFromID("{0000000" + n + "-0000-4000-8000-00000000000" + n + "}", 0);
            SF_Point min = (SF_Point)node.MinPoint, max = (SF_Point)node.MaxPoint;
            // The midpoint of the bounding box, so a part's centre follows whatever the explode
            // does to it.
            return new[] { (min.x + max.x) / 2, (min.y + max.y) / 2, (min.z + max.z) / 2 };
        }

        static void AssertAt(HostForm host, string n, double x, double y, double z)
        {
            double[] p = At(host, n);
            // Each coordinate must lie within 0.001 of the expected value. On failure, the message
            // shows both points.
            Assert.True(Math.Abs(p[0] - x) < 1e-3 && Math.Abs(p[1] - y) < 1e-3 && Math.Abs(p[2] - z) < 1e-3,
                "part " + n + " at (" + string.Join(", ", p) + "), expected (" + x + ", " + y + ", " + z + ")");
        }

        /// <summary>
        /// expected holds x, y, z triples in the order A, B, C, D, E, F, so part i uses indexes 3i
        /// to 3i+2.
        /// </summary>
        static void AssertAll(HostForm host, double[] expected)
        {
            string[] parts = { A, B, C, D, E, F };
            for (int i = 0; i < parts.Length; i++)
                AssertAt(host, parts[i], expected[3 * i], expected[3 * i + 1], expected[3 * i + 2]);
        }

        static TreeNode Node(Form form, string text)
        {
            return Find(Ui.Find<ExplodedAssembly.ThreeStateTreeView>(form).Nodes, text);
        }

        /// <summary>
        /// A depth-first search that returns the first node with that text. With two "Nut" nodes,
        /// only the first can be reached by name.
        /// </summary>
        static TreeNode Find(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode n in nodes)
            {
                TreeNode found = n.Text == text ? n : Find(n.Nodes, text);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>A plain left click on a node of the dialog's tree.</summary>
        static void Click(Form form, TreeNode node)
        {
            MultiSelectTreeView tree = Ui.Find<ExplodedAssembly.ThreeStateTreeView>(form);
            System.Drawing.Rectangle r = node.Bounds;
            // Raises the tree's protected OnMouseClick at the node's centre, so the tree's own
            // click handling runs instead of the test setting the selection.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0) });
        }

        static void Pick(HostForm host, string name)
        {
            host.ChooseNode(host.TreeNodeOf(name));
        }

        [Fact]
        public void OpensOnTheActiveModelWithItsPartsAndFrames()
        {
            WithDialog(null, (host, form) =>
            {
                TreeNode root = Ui.Find<ExplodedAssembly.ThreeStateTreeView>(form).Nodes[0];
                Assert.Equal("Gearbox", root.Text);
                // The root lists its children in tree order; both nuts appear as "Nut".
                Assert.Equal(new[] { "Housing", "Nut", "Nut", "Hub", "Pin" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("Bracket upper half", Node(form, "Bracket").Nodes[1].Text);
                // The entity count starts at 6, one for each part of the sample model.
                Assert.Equal("6", Get<TextBox>(form, "edEntityCount").Text);
                Assert.Equal(new[] { "Global", "Top" }, Get<ComboBox>(form, "cbReferenceFrames").Items.Cast<object>().Select(o => o.ToString()));
                Assert.Equal("Z Axis", Get<ComboBox>(form, "cbDirection").Text);
            });
        }

        /// <summary>Each explode type with each option, all parts, global frame: layers by distance from
        /// the plane, axis or point; multiplier, equal space and fixed distance (mm).</summary>
        [Theory]
        [InlineData(0, 0, 1, 2, new double[] { 50, 0, 0, -50, 0, 0, 0, 0, 120, 0, 0, -120, 0, 0, 0, 0, 40, 0 })]
        [InlineData(0, 1, 1, 0, new double[] { 100, 0, 0, -100, 0, 0, 0, 0, 60, 0, 0, -60, 0, 0, 0, 0, 40, 0 })]
        [InlineData(0, 2, 25, 2, new double[] { 50, 0, -35, -50, 0, -35, 0, 0, -10, 0, 0, -60, 0, 0, -35, 0, 40, -35 })]
        [InlineData(1, 0, 1, 2, new double[] { 100, 0, 0, -100, 0, 0, 0, 0, 60, 0, 0, -60, 0, 0, 0, 0, 80, 0 })]
        [InlineData(1, 1, 1, 2, new double[] { 100, 0, 0, -100, 0, 0, 0, 0, 60, 0, 0, -60, 0, 0, 0, 0, 50, 0 })]
        [InlineData(1, 2, 25, 2, new double[] { 50, 0, 0, -50, 0, 0, 0, 0, 60, 0, 0, -60, 0, 0, 0, 0, 25, 0 })]
        [InlineData(2, 0, 2, 2, new double[] { 150, 0, 0, -150, 0, 0, 0, 0, 180, 0, 0, -180, 0, 0, 0, 0, 120, 0 })]
        [InlineData(2, 1, 1, 2, new double[] { 80, 0, 0, -80, 0, 0, 0, 0, 120, 0, 0, -120, 0, 0, 0, 0, 40, 0 })]
        [InlineData(2, 2, 25, 2, new double[] { 50, 0, 0, -50, 0, 0, 0, 0, 75, 0, 0, -75, 0, 0, 0, 0, 25, 0 })]
        public void ApplyMovesTheLayers(int type, int option, int value, int axis, double[] expected)
        {
            WithDialog(null, (host, form) =>
            {
                Choose(form, type, option, value, axis);
                Press(form, "btnApply");
                AssertAll(host, expected);
            });
        }

        /// <summary>The fixed distance is in the model's unit: F (layer 2 of a spherical explode) ends
        /// at 3 cm, in mm.</summary>
        [Fact]
        public void FixedDistanceIsConvertedFromTheModelUnit()
        {
            string model = Path.Combine(Ui.NewFolder(), "units.3d");
            File.WriteAllText(model, File.ReadAllText(Ui.Model("sample.3d")).Replace("unit=\"1\"", "unit=\"2\""));
            WithDialog(model, (host, form) =>
            {
                Choose(form, 2, 2, 3, 2);
                Press(form, "btnApply");
                AssertAt(host, F, 0, 30, 0);
                AssertAt(host, A, 60, 0, 0);
            });
        }

        /// <summary>ViewUndoCell shows the explode that Undo would take back, and steps nothing.</summary>
        [Fact]
        public void ViewUndoCellPeeksAtTheNextUndo()
        {
            ExplodeUndoRedoProcessor history = new ExplodeUndoRedoProcessor();
            ExplodeArray first = new ExplodeArray(), second = new ExplodeArray();
            history.Push(first);
            Assert.Same(first, history.ViewUndoCell());
            // A second Push puts the newer explode on top, so peeking shows second. The Undo that
            // follows returns that same cell.
            history.Push(second);
            Assert.Same(second, history.ViewUndoCell());
            Assert.Same(second, history.Undo());
        }

        [Fact]
        public void UndoAndRedoRestoreAndRepeatTheExplode()
        {
            WithDialog(null, (host, form) =>
            {
                // All 18 coordinates are captured before any explode to compare after both undos.
                double[] before = new[] { A, B, C, D, E, F }.SelectMany(n => At(host, n)).ToArray();
                Choose(form, 2, 0, 2, 2);
                Press(form, "btnApply");
                Choose(form, 0, 0, 1, 2);
                Press(form, "btnApply");
                Press(form, "btnUndoExplode");
                Press(form, "btnUndoExplode");
                Assert.Equal(before, new[] { A, B, C, D, E, F }.SelectMany(n => At(host, n)));
                // Once both explodes are undone, the Undo button is disabled.
                Assert.False(Get<Button>(form, "btnUndoExplode").Enabled);
                Press(form, "btnRedoExplode");
                // The first redo repeats the spherical explode with multiplier 2, where each value
                // is its starting value plus twice its distance.
                AssertAll(host, new double[] { 150, 0, 0, -150, 0, 0, 0, 0, 180, 0, 0, -180, 0, 0, 0, 0, 120, 0 });
                Press(form, "btnRedoExplode");
                // The second redo repeats the planar multiplier-1 explode on top: C at 180 is 180
                // above the XY plane, so it ends at 360. Nothing is left to redo afterwards.
                AssertAt(host, C, 0, 0, 360);
                Assert.False(Get<Button>(form, "btnRedoExplode").Enabled);
            });
        }

        /// <summary>The frame chosen in the dialog becomes the viewer's active frame and the explode
        /// measures from it.</summary>
        [Fact]
        public void ReferenceFrameAndAxis()
        {
            WithDialog(null, (host, form) =>
            {
                ComboBox frames = Get<ComboBox>(form, "cbReferenceFrames");
                // Raises the combo's protected OnMouseDown, as a user's press would, before the
                // selection changes.
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(frames, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
                frames.SelectedIndex = 1;
                Assert.Equal("Top", host.App.XView.ReferenceFrames.GetActive().UserID);
                Choose(form, 0, 0, 1, 2);
                Press(form, "btnApply");
                // The numbers read as measuring from the XY plane of Top at z = 60. C on that
                // plane stays at 60, D 120 below moves to -180, and parts at z = 0 move 60 down.
                AssertAll(host, new double[] { 50, 0, -60, -50, 0, -60, 0, 0, 60, 0, 0, -180, 0, 0, -60, 0, 40, -60 });
            });
        }

        /// <summary>"Select Direction": a plane through the picked part's first three vertices (Pin: normal +z);
        /// "Define Axis": from the first picked point to the second (Hub to Pin: +y); "Define Origin":
        /// the picked point. The temporary frame is activated and chosen, Apply uses it and removes it.</summary>
        [Theory]
        [InlineData(0, "Pin", null, -3.333, 43.333, -10, 0, 0, 1, C, 0, 0, 130)]
        [InlineData(1, "Hub", "Pin", -3.333, 3.333, -10, 0, 1, 0, A, 103.333, 0, 10)]
        [InlineData(2, "Hub", null, -3.333, 3.333, -10, 0, 0, 1, E, 3.333, -3.333, 10)]
        public void TemporaryFrameByPicking(int type, string first, string second, double ox, double oy, double oz,
            double zx, double zy, double zz, string part, double x, double y, double z)
        {
            WithDialog(null, (host, form) =>
            {
                Choose(form, type, 0, 1, 2);
                // The button's caption is saved so it can be checked as restored after the picks.
                string text = Get<Button>(form, "btnDefine").Text;
                Press(form, "btnDefine");
                Pick(host, first);
                if (second != null)
                {
                    // After the first of two axis picks, only the model's two frames exist; the
                    // temporary frame is not added yet.
                    Assert.Equal(2, host.App.XView.ReferenceFrames.Count);
                    Pick(host, second);
                }
                SF_ReferenceFrame temp = host.App.XView.ReferenceFrames.GetActive();
                Assert.Equal("Temp Reference", temp.UserID);
                Assert.Equal("Temp Reference", Get<ComboBox>(form, "cbReferenceFrames").Text);
                Assert.Equal(text, Get<Button>(form, "btnDefine").Text);
                SF_Point o = temp.GetOrigin(null);
                SF_Vector v = temp.GetZAxis(null);
                // The origin and Z axis are rounded to three places before comparing, since the
                // picked values are not exact.
                Assert.Equal(new[] { ox, oy, oz, zx, zy, zz }, new[] { o.x, o.y, o.z, v.x, v.y, v.z }.Select(d => Math.Round(d, 3)));

                Press(form, "btnApply");
                // Rows 1 to 3 as traced. Planar from Pin's plane at z = -10: C at z = 60 is 70
                // away, so it ends at 130. Radial about +y: A is offset (53.333, 0, 10) from the
                // axis, so it ends at (103.333, 0, 10). Spherical from the picked point: E at the
                // origin doubles its offset.
                AssertAt(host, part, x, y, z);
                // Apply removes the temporary frame from the viewer and sets the combo back to
                // "Global".
                Assert.Null(host.App.XView.ReferenceFrames.GetFromID(temp.id));
                Assert.Equal("Global", Get<ComboBox>(form, "cbReferenceFrames").Text);
            });
        }

        /// <summary>Selected parts: a click selects, the selection goes back and forward, a pick in the
        /// viewer adds the part, the menu expands surfaces; only the selected units move.</summary>
        [Fact]
        public void SelectedPartsAndSelectionHistory()
        {
            WithDialog(null, (host, form) =>
            {
                Get<RadioButton>(form, "rbtnSelectParts").PerformClick();
                ExplodedAssembly.ThreeStateTreeView tree = Ui.Find<ExplodedAssembly.ThreeStateTreeView>(form);
                TextBox count = Get<TextBox>(form, "edEntityCount");
                // With "selected parts" chosen, nothing is selected yet, so the count is 0 and
                // Apply is disabled.
                Assert.Equal("0", count.Text);
                Assert.False(Get<Button>(form, "btnApply").Enabled);

                int clicks = 0;
                tree.MouseClick += (s, e) => clicks++;
                Click(form, Node(form, "Housing"));
                Assert.Equal("1", count.Text);
                // The handler added above counts MouseClick events, confirming the simulated click
                // raised exactly one.
                Assert.Equal(1, clicks);
                ArrayList selection = tree.SelectedNodes;
                selection.Add(Node(form, "Hub"));
                // SelectedNodes is assigned back so the tree takes up the added node and the count
                // becomes 2.
                tree.SelectedNodes = selection;
                Assert.Equal("2", count.Text);
                Press(form, "btnEntityBack");
                Assert.Equal(new[] { "Housing" }, tree.SelectedNodes.Cast<TreeNode>().Select(n => n.Text));
                // Back returns to the single-node selection, and with no earlier step it disables
                // itself.
                Assert.False(Get<Button>(form, "btnEntityBack").Enabled);
                Press(form, "btnEntityForward");
                Assert.Equal("2", count.Text);

                Press(form, "btn3DPickup");
                Pick(host, "Pin");
                // After "btn3DPickup", picking Pin in the viewer adds it to the selection.
                Assert.Equal("3", count.Text);
                Assert.True(Get<Button>(form, "btnApply").Enabled);
                // The define button shows the caption for explode type 0, the default here.
                Assert.Equal("Select Direction", Get<Button>(form, "btnDefine").Text);

                tree.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Expand Surfaces").PerformClick();
                Assert.True(Node(form, "Pin").IsExpanded);

                Choose(form, 2, 0, 1, 2);
                Press(form, "btnApply");
                // Spherical with multiplier 1 on Housing, Hub and Pin. Pin moves from 40 to 80 on
                // y, while Hub on the origin and the unselected nuts keep their places.
                AssertAll(host, new double[] { 50, 0, 0, -50, 0, 0, 0, 0, 60, 0, 0, -60, 0, 0, 0, 0, 80, 0 });
            });
        }

        /// <summary>A parent is checked only when every child is: a mixed child keeps it mixed.</summary>
        [Fact]
        public void AParentWithAMixedChildStaysMixed()
        {
            WithDialog(null, (host, form) =>
            {
                ExplodedAssembly.ThreeStateTreeView tree = Ui.Find<ExplodedAssembly.ThreeStateTreeView>(form);
                TreeNode root = tree.Nodes[0];
                // Bracket lies inside Housing. Toggling it, then every root child except Housing,
                // leaves Housing with one toggled child among untoggled ones.
                tree.Toggle(Node(form, "Bracket"), TreeViewAction.Unknown);
                foreach (TreeNode n in root.Nodes)
                    if (n.Text != "Housing")
                        tree.Toggle(n, TreeViewAction.Unknown);
                Assert.Equal(CheckState.Indeterminate, ((ThreeStateTreeNode)Node(form, "Housing")).CheckState);
                Assert.Equal(CheckState.Indeterminate, ((ThreeStateTreeNode)root).CheckState);
            });
        }

        [Fact]
        public void NothingMovesWhenEverySelectedPartLiesOnTheOrigin()
        {
            WithDialog(null, (host, form) =>
            {
                Get<RadioButton>(form, "rbtnSelectParts").PerformClick();
                Ui.Find<ExplodedAssembly.ThreeStateTreeView>(form).SelectedNodes = new ArrayList { Node(form, "Hub") };
                string shown = null;
                // The handler is registered before the press so it can read and close the message
                // box that Apply shows.
                Ui.WhenShown("Exploded Assembly Plug-in", f => { shown = Ui.MessageText(f); f.Close(); });
                Press(form, "btnApply");
                Assert.Contains("Nothing has been moved.", shown);
                AssertAt(host, E, 0, 0, 0);
                // Nothing was moved, so no explode is pushed and Undo stays disabled.
                Assert.False(Get<Button>(form, "btnUndoExplode").Enabled);
            });
        }

        /// <summary>Help without its file shows an error box; About opens.</summary>
        [Fact]
        public void HelpAndAbout()
        {
            WithDialog(null, (host, form) =>
            {
                // The dialog's single drop-down button: item 0 opens Help and item 1 opens About.
                ToolStripDropDownButton help = Ui.Find<ToolStrip>(form).Items.OfType<ToolStripDropDownButton>().Single();
                string shown = null;
                Ui.WhenShown("Error opening Help file", f => { shown = Ui.MessageText(f); f.Close(); });
                help.DropDownItems[0].PerformClick();
                Assert.Contains("Exploded Assembly.chm", shown);
                bool about = false;
                Ui.WhenShown("AboutDlg", f => { about = true; f.Close(); });
                help.DropDownItems[1].PerformClick();
                Assert.True(about);
            });
        }

        /// <summary>Another add-in's dialog closing (it raises the same close hub) leaves the open
        /// dialog the one the button brings back.</summary>
        [Fact]
        public void AnotherDialogClosingKeepsTheOpenOne()
        {
            WithDialog(null, (host, form) =>
            {
                // The other add-in's dialog is opened and closed while the exploded-assembly
                // dialog stays open.
                host.FindCommand("Minimum Distance...").PerformClick();
                Application.DoEvents();
                Application.OpenForms.OfType<ShortestDistance.ShortestDistanceDlg>().Single().Close();
                // Pressing the command again returns the same still-open instance rather than a
                // new one.
                Assert.Same(form, Open(host));
            });
        }

        /// <summary>Cancel closes the dialog; the next opening takes the stored position and the
        /// choices made before.</summary>
        [Fact]
        public void TheNextOpeningKeepsPositionAndChoices()
        {
            WithDialog(null, (host, form) =>
            {
                // Radial, Fixed Distance, value 7, Z axis; these are the choices to find again
                // after reopening.
                Choose(form, 1, 2, 7, 2);
                form.Location = new System.Drawing.Point(123, 45);
                Press(form, "btnCancel");
                Assert.Empty(Application.OpenForms.OfType<FormExplodedAssembly>());
                FormExplodedAssembly next = Open(host);
                // Cancel closed the first dialog, so the command builds a new one. It takes its
                // position and choices from the closed one.
                Assert.NotSame(form, next);
                Assert.Equal(new System.Drawing.Point(123, 45), next.Location);
                Assert.Equal("Radial", Get<ComboBox>(next, "cbExlodeType").Text);
                Assert.Equal("Fixed Distance", Get<ComboBox>(next, "cbExplodeOptions").Text);
                Assert.Equal(7, Get<NumericUpDown>(next, "numUserInput").Value);
            });
        }
    }
}
