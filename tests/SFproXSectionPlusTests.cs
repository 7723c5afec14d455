/*
 * Drives the XSection Plus dialog on a sectioned test model and checks its results: the button's
 * enabling, the part rows, the totals, unit and culture formatting, and the drawn section. The
 * last tests write a small section XML file and read it with XSecPlusManager to check how segments
 * join into contours and how areas and lengths are derived. WithDialog is the shared path. It
 * opens the host, turns the section on, and registers a handler for the dialog before the click
 * that opens it. The handler drives the dialog, then closes it, and any failure is rethrown once
 * the host returns.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using SFproXSectionPlus;
using Xunit;

namespace Tests
{
    /// <summary>005: "XSection Plus" on the host's toolbar, on the section of models/xsection.3d
    /// (plate 10 x 10 with a 5 x 6 hole, disc r 5 in 64 sides, open U-shaped sheet).</summary>
    public class SFproXSectionPlusTests
    {
        /// <summary>Starts the host on the model, turns the section on, clicks the button and drives
        /// the dialog it opens.</summary>
        static void WithDialog(Action<Form> drive)
        {
            // A failure inside the handler is held here so that the finally block can still close
            // the dialog. It is rethrown afterwards through ExceptionDispatchInfo, which keeps the
            // original stack trace.
            Exception error = null;
            bool shown = false;
            Ui.WithHost(new[] { Ui.Model("xsection.3d") }, host =>
            {
                host.FindCommand("Cross-section").PerformClick();
                // The handler is registered before the XSection Plus click because the dialog
                // appears during that click.
                Ui.WhenShown("XSectionPlusDlg", f =>
                {
                    shown = true;
                    try { drive(f); } catch (Exception e) { error = e; } finally { f.Close(); }
                });
                host.FindCommand("XSection Plus").PerformClick();
            });
            // If shown is false the dialog never opened, and the test fails here instead of
            // passing without checking anything.
            Assert.True(shown);
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        static ListView Parts(Form f) { return Ui.Find<ListView>(f); }
        static string Text(Form f, string name) { return Ui.Find<Label>(f, l => l.Name == name).Text; }
        /// <summary>
        /// Reads sub-item i of every row in list order; sub-item 0 is the row's own text.
        /// </summary>
        static string[] Column(Form f, int i) { return Parts(f).Items.Cast<ListViewItem>().Select(r => r.SubItems[i].Text).ToArray(); }

        static void CheckAll(Form f)
        {
            foreach (ListViewItem row in Parts(f).Items)
                row.Checked = true;
        }

        /// <summary>Paints the section canvas into a bitmap and returns the box of its blue pixels.</summary>
        static Rectangle BlueBox(Form f)
        {
            PictureBox canvas = Ui.Find<PictureBox>(f);
            using (Bitmap bmp = new Bitmap(canvas.Width, canvas.Height))
            {
                // OnPaint is protected, so it is invoked through reflection to render the canvas
                // into the bitmap rather than to the screen.
                using (Graphics g = Graphics.FromImage(bmp))
                    typeof(PictureBox).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(canvas, new object[] { new PaintEventArgs(g, canvas.ClientRectangle) });
                // x1 = -1 marks "no blue pixel found", which makes the method return
                // Rectangle.Empty.
                int x0 = int.MaxValue, x1 = -1;
                for (int y = 0; y < bmp.Height; y++)
                    for (int x = 0; x < bmp.Width; x++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        // A pixel counts as blue when it is strongly blue and low in red and
                        // green, which excludes grey and anti-aliased dark pixels.
                        if (c.B > 200 && c.R < 60 && c.G < 60)
                        {
                            x0 = Math.Min(x0, x);
                            x1 = Math.Max(x1, x);
                        }
                    }
                // Only the horizontal extent is measured; the returned box always has Y 0 and
                // height 1.
                return x1 < 0 ? Rectangle.Empty : new Rectangle(x0, 0, x1 - x0 + 1, 1);
            }
        }

        [Fact]
        public void ButtonFollowsTheSection()
        {
            Ui.WithHost(new[] { Ui.Model("xsection.3d") }, host =>
            {
                Assert.False(host.FindCommand("XSection Plus").Enabled);
                host.FindCommand("Cross-section").PerformClick();
                Assert.True(host.FindCommand("XSection Plus").Enabled);
                host.FindCommand("Cross-section").PerformClick();
                Assert.False(host.FindCommand("XSection Plus").Enabled);
            });
        }

        [Fact]
        public void ListsEverySectionedPartWithItsArea()
        {
            WithDialog(f =>
            {
                // Paints the canvas once before the texts are read.
                BlueBox(f);
                Assert.Equal("Found cross section data from 3 parts", Text(f, "m_resultOutTxt"));
                Assert.Equal(new[] { "Plate", "Disc", "Sheet" }, Column(f, 0));
                // Plate: 10 x 10 minus the 5 x 6 hole gives 100 - 30 = 70. Disc: 64 triangles of
                // radius 5 give 0.5 * 64 * 25 * sin(2π/64) ≈ 78.41. The open sheet has no area, so
                // it shows N/A.
                Assert.Equal(new[] { "70.00 millimeters²", "78.41 millimeters²", "N/A" }, Column(f, 1));
                // Column 3 counts contours: the plate's outline plus its hole, and one each for
                // the disc and the sheet.
                Assert.Equal(new[] { "2", "1", "1" }, Column(f, 3));
            });
        }

        [Fact]
        public void CheckedPartsGiveTotalsWithoutOpenContours()
        {
            WithDialog(f =>
            {
                CheckAll(f);
                // Area is 70 + 78.41 with the sheet left out. Length is the plate's 40 + 22 = 62
                // plus the disc's 640 * sin(π/64) ≈ 31.40, giving 93.40.
                Assert.Equal("148.41 MILLIMETERS²", Text(f, "m_areaTxt"));
                Assert.Equal("93.40 MILLIMETERS", Text(f, "m_lengthText"));
            });
        }

        [Fact]
        public void UnitChangeConvertsRowsAndTotals()
        {
            WithDialog(f =>
            {
                Parts(f).Items[0].Checked = true;
                // The combo index is the enum value itself, so the combo's items are expected in
                // the enum's order.
                Ui.Find<ComboBox>(f).SelectedIndex = (int)UnitMeasurement.MICRON;
                // 70 mm² times 1000² gives 70,000,000 µm². The plate's 62 mm of length becomes
                // 62000.
                Assert.Equal("70000000.00 micron²", Column(f, 1)[0]);
                Assert.Equal("70000000.00 micron²", Text(f, "m_areaTxt"));
                Assert.Equal("62000.00 MICRON", Text(f, "m_lengthText"));
            });
            // 1609344 is the number of millimeters in a mile, so the multiplier is a linear factor
            // from millimeters.
            Assert.Equal(1609344, XSecPlusManager.AreaUnitMultiplier(UnitMeasurement.MILES));
        }

        [Fact]
        public void AreasAreTheSameUnderACommaDecimalCulture()
        {
            CultureInfo before = null;
            // The culture is changed on the UI thread through Ui.Run because the dialog formats
            // its numbers there. The finally block restores it so later tests are not affected.
            Ui.Run(() => { before = Thread.CurrentThread.CurrentCulture; Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE"); });
            try
            {
                WithDialog(f => Assert.Equal(new[] { "70,00 millimeters²", "78,41 millimeters²", "N/A" }, Column(f, 1)));
            }
            finally
            {
                Ui.Run(() => Thread.CurrentThread.CurrentCulture = before);
            }
        }

        [Fact]
        public void SelectionAndAutoZoomRedrawTheSection()
        {
            WithDialog(f =>
            {
                // With no row selected, no part is drawn blue.
                Assert.Equal(Rectangle.Empty, BlueBox(f));
                Parts(f).Items[1].Selected = true;
                // Selecting the Disc row draws it blue; its width is measured first at the
                // whole-section scale.
                int whole = BlueBox(f).Width;
                // The dialog's only check box is auto zoom; turning it on should enlarge the
                // selected disc several times over.
                Ui.Find<CheckBox>(f).Checked = true;
                int zoomed = BlueBox(f).Width;
                Assert.InRange(whole, 40, 100);
                Assert.InRange(zoomed, 150, 300);
            });
        }

        // The rules the areas rest on, through the file the dialog reads.

        static XSecPartData Part(params double[][] segments)
        {
            // Builds a minimal SpinFire xSec file with a single part P. Each segment is written as
            // its numbers joined by spaces: x0 y0 x1 y1.
            string file = Path.Combine(Ui.NewFolder(), "x.xml");
            File.WriteAllText(file, "<sf:xSec xmlns:sf=\"http://www.pellenix.com/namespaces/SpinFire\"><sf:xSecPart name=\"P\">"
                + string.Concat(segments.Select(s => "<sf:segment>" + string.Join(" ", s) + "</sf:segment>")) + "</sf:xSecPart></sf:xSec>");
            // Single also asserts that exactly one part was read.
            return new XSecPlusManager(file).PartDatas.Single();
        }

        /// <summary>The sides of a rectangle, each cut in two, every other one flipped.</summary>
        static double[][] Rectangle4(double x0, double y0, double x1, double y1, double gap = 0)
        {
            // Each side is split at its midpoint, giving eight segments in order around the
            // rectangle.
            double xm = (x0 + x1) / 2, ym = (y0 + y1) / 2;
            // The last segment ends at y0 + gap, so a nonzero gap leaves the contour open by that
            // much.
            double[][] s = {
                new[] { x0, y0, xm, y0 }, new[] { xm, y0, x1, y0 }, new[] { x1, y0, x1, ym }, new[] { x1, ym, x1, y1 },
                new[] { x1, y1, xm, y1 }, new[] { xm, y1, x0, y1 }, new[] { x0, y1, x0, ym }, new[] { x0, ym, x0, y0 + gap } };
            // Reversing every even segment means the join must accept segments running in either
            // direction.
            for (int i = 0; i < s.Length; i += 2)
                s[i] = new[] { s[i][2], s[i][3], s[i][0], s[i][1] };
            return s;
        }

        static double[][] Shuffled(params double[][][] parts)
        {
            // The fixed seed keeps the shuffled order the same on every run.
            Random r = new Random(5);
            return parts.SelectMany(p => p).OrderBy(s => r.Next()).ToArray();
        }

        [Fact]
        public void ShuffledSegmentsJoinIntoContoursAndHolesAreSubtracted()
        {
            // The outer square and the 5 x 6 hole give 100 - 30 = 70 for the area and 40 + 22 = 62
            // for the length.
            XSecPartData plate = Part(Shuffled(Rectangle4(0, 0, 10, 10), Rectangle4(2.5, 2, 7.5, 8)));
            Assert.Equal(2, plate.Polylines.Count);
            Assert.All(plate.Polylines, p => Assert.True(p.isClosed));
            Assert.Equal(70, plate.area(), 9);
            Assert.Equal(62, plate.length(), 9);

            // The 2 x 1 island inside the hole is added back: 70 + 2 = 72 for the area and 62 + 6
            // = 68 for the length.
            XSecPartData island = Part(Shuffled(Rectangle4(0, 0, 10, 10), Rectangle4(2.5, 2, 7.5, 8), Rectangle4(4, 4, 6, 5)));
            Assert.Equal(72, island.area(), 9);
            Assert.Equal(68, island.length(), 9);
        }

        [Fact]
        public void OpenContoursHaveNoArea()
        {
            // A gap of 0.002 is still closed and gives about 1. A gap of 0.01 stays open, and
            // area() returns -1 to mark an open contour.
            Assert.Equal(1, Part(Rectangle4(0, 0, 1, 1, 0.002)).area(), 2);
            Assert.Equal(-1, Part(Rectangle4(0, 0, 1, 1, 0.01)).area());
            // One stray segment beside a closed square also makes the whole part's area -1.
            Assert.Equal(-1, Part(Rectangle4(0, 0, 10, 10).Concat(new[] { new double[] { 3, 3, 4, 4 } }).ToArray()).area());

            // An L whose corner is taken first: the chain runs from one end through the corner to the other.
            XSecPartData l = Part(new double[] { 0, 0, 0, 10 }, new double[] { 0, 0, 10, 0 });
            // The two legs of the L give 10 + 10 = 20 for the length.
            Assert.Equal(20, l.length(), 9);
            Assert.Equal(new PointF(0, 0), l.Polylines.Single().Points[1]);
        }
    }
}
