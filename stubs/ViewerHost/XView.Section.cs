// Stand-in of the viewer's cross-section (Pellenix.XView3D): a section plane that the user turns on
// and off, and the section of the visible parts' meshes by it, saved as the viewer's cross-section
// XML. The plane comes from the model file (<section point="x y z" normal="x y z"/> in <scene>),
// else it is horizontal through the middle of the scene. Not the real library.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Pellenix.XView3D
{
    public delegate void MouseActionEventHandler(string actionName);
    public delegate void XSectionChangedEventHandler(int viewID);

    public partial interface IXView
    {
        void SceneSaveXSectionXML(string fileName);
    }

    public partial class XView
    {
        const string SpinFireNamespace = "http://www.pellenix.com/namespaces/SpinFire";

        /// <summary>A named mouse action of the view ("XSECTION_ENABLED", "XSECTION_DISABLED").</summary>
        public event MouseActionEventHandler MouseAction;
        /// <summary>The cross-section of a view (0, the only one) was turned on or off.</summary>
        public event XSectionChangedEventHandler XSectionChanged;

        /// <summary>True while the cross-section is on.</summary>
        public bool XSectionOn { get; private set; }

        /// <summary>Turns the cross-section on or off, as the viewer's section tool does.</summary>
        public void SetXSection(bool on)
        {
            if (on == XSectionOn)
                return;
            XSectionOn = on;
            XSectionChanged?.Invoke(0);
            MouseAction?.Invoke(on ? "XSECTION_ENABLED" : "XSECTION_DISABLED");
        }

        /// <summary>The section plane: a point and a unit normal, in model units.</summary>
        void XSectionPlane(out double[] point, out double[] normal)
        {
            XmlElement e = Scene?.Xml?.SelectSingleNode("section") as XmlElement;
            if (e != null)
            {
                point = ViewerHost.Scene.Numbers(e.GetAttribute("point"));
                normal = ViewerHost.Scene.Numbers(e.GetAttribute("normal"));
            }
            else
            {
                SF_PointClass c = root.BoxCentre;
                point = new[] { c.x, c.y, c.z };
                normal = new[] { 0.0, 0.0, 1.0 };
            }
            double len = Math.Sqrt(Dot(normal, normal));
            for (int i = 0; i < 3; i++)
                normal[i] /= len;
        }

        /// <summary>Writes the section of every visible part by the plane (none while the section is
        /// off): one sf:xSecPart per cut part, one sf:segment "x1 y1 x2 y2" per cut triangle, in
        /// millimetres on the plane's (u, v) axes.</summary>
        public void SceneSaveXSectionXML(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement top = doc.CreateElement("sf", "xSec", SpinFireNamespace);
            doc.AppendChild(top);
            if (XSectionOn)
            {
                XSectionPlane(out double[] point, out double[] n);
                // u and v span the plane; for a normal along z they are x and y.
                double[] u = Math.Abs(n[2]) > 0.9 ? Cross(new[] { 0.0, 1.0, 0.0 }, n) : Cross(new[] { 0.0, 0.0, 1.0 }, n);
                double ul = Math.Sqrt(Dot(u, u));
                for (int i = 0; i < 3; i++)
                    u[i] /= ul;
                double[] v = Cross(n, u);
                double mm = MillimetresPerUnit(unit);
                foreach (sf_node part in root.Descendants())
                {
                    if (part.NodeType != SF_NodeType.typePart || !Visible(part))
                        continue;
                    XmlElement partXml = null;
                    foreach (double[] s in Section(part, point, n))
                    {
                        if (partXml == null)
                        {
                            partXml = doc.CreateElement("sf", "xSecPart", SpinFireNamespace);
                            partXml.SetAttribute("name", part.Name);
                            top.AppendChild(partXml);
                        }
                        XmlElement segment = doc.CreateElement("sf", "segment", SpinFireNamespace);
                        segment.InnerText = string.Join(" ", Array.ConvertAll(new[] {
                            Dot(s, 0, u, point) * mm, Dot(s, 0, v, point) * mm,
                            Dot(s, 3, u, point) * mm, Dot(s, 3, v, point) * mm },
                            x => x.ToString("R", CultureInfo.InvariantCulture)));
                        partXml.AppendChild(segment);
                    }
                }
            }
            doc.Save(fileName);
        }

        static bool Visible(sf_node node)
        {
            for (; node != null; node = node.Parent)
                if (node.Hidden)
                    return false;
            return true;
        }

        /// <summary>The segments (x1 y1 z1 x2 y2 z2) where the part's triangles cross the plane. A
        /// vertex on the plane counts as above it; each edge's crossing is computed from its ends in
        /// a fixed order, so the triangles on either side of an edge give the same point.</summary>
        static IEnumerable<double[]> Section(sf_node part, double[] point, double[] n)
        {
            part.GetTriangles(out double[] xyz, out uint[] tri, out double[] normals, out uint[] a4, out uint[] a5, out uint count);
            for (int k = 0; k + 2 < tri.Length; k += 3)
            {
                List<double> cut = new List<double>();
                for (int e = 0; e < 3; e++)
                {
                    double[] a = Vertex(xyz, tri[k + e]), b = Vertex(xyz, tri[k + (e + 1) % 3]);
                    if (Before(b, a))
                    {
                        double[] t = a; a = b; b = t;
                    }
                    double da = Dot(a, 0, n, point), db = Dot(b, 0, n, point);
                    if ((da >= 0) == (db >= 0))
                        continue;
                    double f = da / (da - db);
                    for (int i = 0; i < 3; i++)
                        cut.Add(a[i] + f * (b[i] - a[i]));
                }
                if (cut.Count == 6 && (cut[0] != cut[3] || cut[1] != cut[4] || cut[2] != cut[5]))
                    yield return cut.ToArray();
            }
        }

        static double[] Vertex(double[] xyz, uint index)
        {
            return new[] { xyz[3 * index], xyz[3 * index + 1], xyz[3 * index + 2] };
        }

        static bool Before(double[] a, double[] b)
        {
            return a[0] != b[0] ? a[0] < b[0] : a[1] != b[1] ? a[1] < b[1] : a[2] < b[2];
        }

        static double Dot(double[] a, double[] b)
        {
            return a[0] * b[0] + a[1] * b[1] + a[2] * b[2];
        }

        /// <summary>(p[at..at+2] - origin) . axis</summary>
        static double Dot(double[] p, int at, double[] axis, double[] origin)
        {
            return (p[at] - origin[0]) * axis[0] + (p[at + 1] - origin[1]) * axis[1] + (p[at + 2] - origin[2]) * axis[2];
        }

        static double[] Cross(double[] a, double[] b)
        {
            return new[] { a[1] * b[2] - a[2] * b[1], a[2] * b[0] - a[0] * b[2], a[0] * b[1] - a[1] * b[0] };
        }

        /// <summary>Millimetres per model unit, by the unit codes of GetUnit.</summary>
        static double MillimetresPerUnit(int code)
        {
            switch (code)
            {
                case 0: return 0.001;
                case 2: return 10;
                case 3: return 1000;
                case 4: return 1000000;
                case 10: return 0.0000254;
                case 11: return 0.0254;
                case 12: return 25.4;
                case 13: return 304.8;
                case 14: return 1609344;
                default: return 1;
            }
        }
    }
}
