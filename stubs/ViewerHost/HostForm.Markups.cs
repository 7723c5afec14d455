// The stand-in host's window, continued: in place of the 3D view's drawing, the markups inserted into
// the scene (each with its distance) under the document list, and each node of the model tree in its
// colour. Not the real viewer.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Pellenix.XView3D;

namespace ViewerHost
{
    public partial class HostForm
    {
        public readonly ListBox MarkupList = new ListBox { Dock = DockStyle.Bottom, Height = 120, IntegralHeight = false };

        void AddMarkupView()
        {
            modelSplit.Panel2.Controls.Add(MarkupList);
            App.XView.SceneChanged += (s, e) => { ShowMarkups(); ShowColours(ModelTree.Nodes); };
            ShowMarkups();
            ShowColours(ModelTree.Nodes);
        }

        void ShowMarkups()
        {
            MarkupList.BeginUpdate();
            MarkupList.Items.Clear();
            foreach (object m in App.XView.Markups)
                if (m is DistanceMarkup d && !d.Deleted)
                    MarkupList.Items.Add(string.Format(CultureInfo.InvariantCulture, "Distance {0:0.####}  {1} - {2}  label at {3}  \"{4}\"",
                        d.ComputeDistance(), Text3(d.FirstPoint), Text3(d.SecondPoint), Text3(d.Position), d.GetXText()));
            MarkupList.EndUpdate();
        }

        static string Text3(double[] p)
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.####}, {1:0.####}, {2:0.####})", p[0], p[1], p[2]);
        }

        /// <summary>Each part and surface of the tree on its colour in the view.</summary>
        static void ShowColours(TreeNodeCollection nodes)
        {
            foreach (TreeNode t in nodes)
            {
                sf_node node = (sf_node)t.Tag;
                if (node.NodeType == SF_NodeType.typeSurface)
                    node = node.PartView;   // the surface as the view hands it out by its permanent id
                Color c = node.NodeType == SF_NodeType.typeAssembly ? Color.Empty
                    : Color.FromArgb((int)(255 * node.ExtColorRed), (int)(255 * node.ExtColorGreen), (int)(255 * node.ExtColorBlue));
                if (t.BackColor != c)
                    t.BackColor = c;
                ShowColours(t.Nodes);
            }
        }
    }
}
