/*
 * Tests the Minimum Distance dialog, opened from the host's toolbar, on a model of boxes.
 * WithDialog starts the host with the model on its command line, clicks the command and passes the
 * visible dialog to the test. Pick works as the user does: the set's Select button starts picking,
 * ChooseNode picks tree nodes, and a second click ends picking. Create counts the markups before
 * clicking Create and returns the one that was added. Modal closes any modal box from a timer and
 * reports it, so messages can be checked without blocking the UI thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Pellenix.XView3D;
using ShortestDistance;
using ViewerHost;
using Xunit;

namespace Tests
{
    /// <summary>004: "Minimum Distance..." on the host's toolbar, on tests/data/distance/boxes.3d.</summary>
    public class ShortestDistanceTests
    {
        /// <summary>
        /// Goes up one folder from the host's assembly folder to tests/data/distance/boxes.3d.
        /// </summary>
        static readonly string model = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location),
            "..", "tests", "data", "distance", "boxes.3d"));

        static void WithDialog(Action<HostForm, Form> test)
        {
            Ui.WithHost(new[] { model }, host => test(host, Open(host)));
        }

        static Form Open(HostForm host)
        {
            host.FindCommand("Minimum Distance...").PerformClick();
            // Only a visible dialog counts, and Single fails the test unless there is exactly one.
            return Application.OpenForms.OfType<ShortestDistanceDlg>().Single(f => f.Visible);
        }

        static T Get<T>(Form dlg, string name) where T : Control
        {
            return Ui.Find<T>(dlg, c => c.Name == name);
        }

        static void Click(Form dlg, string name)
        {
            Get<Button>(dlg, name).PerformClick();
        }

        static ToolStripItem Tool(Form dlg, string name)
        {
            ToolStrip strip = Get<ToolStrip>(dlg, "toolStrip");
            // Searches the top-level items and one level of drop-down items, so menu entries such
            // as Help and About are found by name.
            return strip.Items.Cast<ToolStripItem>().Concat(strip.Items.OfType<ToolStripDropDownItem>().SelectMany(d => d.DropDownItems.Cast<ToolStripItem>()))
                .Single(i => i.Name == name);
        }

        /// <summary>Picks the named model tree nodes into set 1 or 2, as the user does.</summary>
        static void Pick(HostForm host, Form dlg, int set, params string[] names)
        {
            Click(dlg, "btnSelect_set" + set);
            foreach (string name in names)
                host.ChooseNode(host.TreeNodeOf(name));
            Click(dlg, "btnSelect_set" + set);
        }

        static string[] Items(Form dlg, int set)
        {
            return Get<ListView>(dlg, "listCompareSet" + set).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        static sf_node Node(HostForm host, string name)
        {
            return (sf_node)host.TreeNodeOf(name).Tag;
        }

        /// <summary>Runs the action, closing the modal box it opens; returns that box (null if none).</summary>
        static Form Modal(Action action)
        {
            Form box = null;
            // A Windows Forms timer ticks on the UI thread. Its ticks still run while the modal
            // box pumps messages, so the tick can close the box and let action() return. Each tick
            // records the visible modal form it finds, which may be null.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
                    box?.Close();
                };
                timer.Start();
                action();
            }
            return box;
        }

        /// <summary>Clicks Create: the markup it inserts and the caption of the box it shows.</summary>
        static DistanceMarkup Create(HostForm host, Form dlg, out string box)
        {
            // Counting first lets Skip take only the markups added by Create. SingleOrDefault
            // gives null when nothing was added.
            int before = host.App.XView.Markups.Count;
            box = Modal(() => Click(dlg, "btnAnalyze"))?.Text;
            return host.App.XView.Markups.Skip(before).Cast<DistanceMarkup>().SingleOrDefault();
        }

        static DistanceMarkup Create(HostForm host, Form dlg)
        {
            DistanceMarkup markup = Create(host, dlg, out string box);
            // This overload is for cases that must show no box.
            Assert.Null(box);
            return markup;
        }

        class Near : System.Collections.Generic.IEqualityComparer<double>
        {
            /// <summary>
            /// Values within 1e-4 count as equal. GetHashCode returns 0 for every value, so hashing
            /// never separates values and the comparison always falls to Equals.
            /// </summary>
            public bool Equals(double a, double b) { return Math.Abs(a - b) < 1e-4; }
            public int GetHashCode(double a) { return 0; }
        }

        [Fact]
        public void CreateMarksTheTrueMinimumDistanceBetweenTheSets()
        {
            WithDialog((host, dlg) =>
            {
                // Both sets start in parts mode, and Create is disabled before anything is picked.
                Assert.True(Get<RadioButton>(dlg, "rbtnSelectParts_Set1").Checked);
                Assert.True(Get<RadioButton>(dlg, "rbtnSelectParts_Set2").Checked);
                Assert.False(Get<Button>(dlg, "btnAnalyze").Enabled);

                // Picking A twice into set 1 still leaves a single item.
                Pick(host, dlg, 1, "A", "A");
                Pick(host, dlg, 2, "A", "B");
                Assert.Single(Items(dlg, 1));
                Assert.Equal(new[] { "B" }, Items(dlg, 2).Select(t => t.Split(' ')[0]));
                // Picking A into set 1 colours it (1, 1, 0).
                Assert.Equal(new[] { 1f, 1f, 0f }, new[] { Node(host, "A").ExtColorRed, Node(host, "A").ExtColorGreen, Node(host, "A").ExtColorBlue });

                DistanceMarkup markup = Create(host, dlg);
                // A's point is at x = 1 and B's at x = 2, so the distance is 1.
                Assert.Equal(1.0, markup.ComputeDistance(), 4);
                Assert.Equal(1.0, markup.FirstPoint[0], 4);
                Assert.Equal(2.0, markup.SecondPoint[0], 4);
                Assert.EndsWith("Result with improved accuracy", markup.GetXText());
                Assert.Equal("Normal", markup.Kind);
                Assert.True(markup.IsStayFront);
                // The label sits beside the middle of the line, across the view (the line runs across it
                // too), below it by 10 % of the model box's diagonal.
                double[] mid = { 1.5, (markup.FirstPoint[1] + markup.SecondPoint[1]) / 2, (markup.FirstPoint[2] + markup.SecondPoint[2]) / 2 };
                // The model box is 6 by 4.5 by 1.5, so its diagonal is sqrt(58.5), about 7.649.
                // The label is therefore about 0.765 below the midpoint in z, at x = 1.5.
                Assert.Equal(new[] { mid[0], mid[1], mid[2] - 0.1 * Math.Sqrt(6 * 6 + 4.5 * 4.5 + 1.5 * 1.5) }, markup.Position, new Near());
                Assert.StartsWith("Distance 1 ", (string)host.MarkupList.Items[0]);
                // Create is disabled again after the markup is made.
                Assert.False(Get<Button>(dlg, "btnAnalyze").Enabled);
            });
        }

        [Fact]
        public void SurfacesAreMeasuredAndTheModesAreKeptForTheNextOpening()
        {
            WithDialog((host, dlg) =>
            {
                Get<RadioButton>(dlg, "rbtnSelectSurfaces_Set1").Checked = true;
                Get<RadioButton>(dlg, "rbtnSelectSurfaces_Set2").Checked = true;
                Pick(host, dlg, 1, "A upper");
                Pick(host, dlg, 2, "B");
                Assert.Equal(new[] { "A upper" }, Items(dlg, 1).Select(t => t.Substring(0, 7)));
                // Once set 1 holds a surface, its parts-mode choice is disabled.
                Assert.False(Get<RadioButton>(dlg, "rbtnSelectParts_Set1").Enabled);

                DistanceMarkup markup = Create(host, dlg);
                Assert.Equal(1.0, markup.ComputeDistance(), 4);
                // The first point lies on A's upper surface, at z of 0.5 or more.
                Assert.True(markup.FirstPoint[2] >= 0.5);

                // Select starts picking for set 1, and closing the dialog must end it.
                Click(dlg, "btnSelect_set1");
                dlg.Close();
                Assert.False(host.App.XView.IsPicking);
                Form again = Open(host);
                // The reopened dialog keeps both surface modes but starts with empty sets.
                Assert.True(Get<RadioButton>(again, "rbtnSelectSurfaces_Set1").Checked);
                Assert.True(Get<RadioButton>(again, "rbtnSelectSurfaces_Set2").Checked);
                Assert.Empty(Items(again, 1));
            });
        }

        [Fact]
        public void RemoveRestoresTheColour()
        {
            WithDialog((host, dlg) =>
            {
                Node(host, "B").SetExtColor(0.25f, 0.5f, 0.75f);
                Pick(host, dlg, 1, "A", "B");
                ListView list = Get<ListView>(dlg, "listCompareSet1");
                list.Items[1].Selected = true;
                Click(dlg, "btnRemove_set1");
                Assert.Single(Items(dlg, 1));
                Assert.Equal(new[] { 0.25f, 0.5f, 0.75f }, new[] { Node(host, "B").ExtColorRed, Node(host, "B").ExtColorGreen, Node(host, "B").ExtColorBlue });
                Assert.Equal(0f, Node(host, "A").ExtColorBlue);
            });
        }

        /// <summary>
        /// C touches A and D intersects A. Either case shows a box with the given caption and adds
        /// no markup.
        /// </summary>
        [Theory]
        [InlineData("C", "Connection is detected")]
        [InlineData("D", "Intersection is detected")]
        public void SetsThatTouchOrIntersectGiveAMessageAndNoMarkup(string other, string caption)
        {
            WithDialog((host, dlg) =>
            {
                Pick(host, dlg, 1, "A");
                Pick(host, dlg, 2, other);
                Assert.Null(Create(host, dlg, out string box));
                Assert.Equal(caption, box);
            });
        }

        [Fact]
        public void RefinementReachesAFaceWoundInward()
        {
            WithDialog((host, dlg) =>
            {
                Pick(host, dlg, 1, "F");
                Pick(host, dlg, 2, "B");
                DistanceMarkup markup = Create(host, dlg);
                Assert.Equal(1.0, markup.ComputeDistance(), 4);
                // F's nearest face is wound inward, yet refinement still finds distance 1 at x =
                // 4.
                Assert.Equal(4.0, markup.FirstPoint[0], 4);
            });
        }

        [Fact]
        public void PartsBelowADirectChildAreMeasuredApproximately()
        {
            WithDialog((host, dlg) =>
            {
                Pick(host, dlg, 1, "Nest");
                Pick(host, dlg, 2, "A");
                DistanceMarkup markup = Create(host, dlg);
                // The expected value is sqrt(0.5² + 2² + 0.25²) = sqrt(4.3125), about 2.0767.
                Assert.Equal(Math.Sqrt(0.25 + 4 + 0.0625), markup.ComputeDistance(), 4);
                Assert.EndsWith("Result with approximate accuracy", markup.GetXText());
            });
        }

        [Fact]
        public void CancelPickingHelpAndAbout()
        {
            WithDialog((host, dlg) =>
            {
                Click(dlg, "btnSelect_set2");
                Assert.True(host.App.XView.IsPicking);
                // While set 2 is picking, set 1's Select button is disabled.
                Assert.False(Get<Button>(dlg, "btnSelect_set1").Enabled);
                Tool(dlg, "toolStrip_btnCancel").PerformClick();
                Assert.False(host.App.XView.IsPicking);
                Assert.Equal("Select", Get<Button>(dlg, "btnSelect_set2").Text);
                // After Cancel, choosing B adds nothing to set 2.
                host.ChooseNode(host.TreeNodeOf("B"));
                Assert.Empty(Items(dlg, 2));

                // Help shows a box captioned "Error opening Help file", and About opens an
                // AboutDlg. Modal closes each one.
                Assert.Equal("Error opening Help file", Modal(() => Tool(dlg, "toolStrip_HelpMenuItem").PerformClick()).Text);
                Assert.Equal("AboutDlg", Modal(() => Tool(dlg, "toolStrip_AboutMenuItem").PerformClick()).GetType().Name);
            });
        }
    }
}
