// The stand-in host's own model format (".3d" files, XML) and its loader. A scene is an assembly tree
// whose parts are triangle meshes; see models/*.3d and the README. Not a format of the real viewer.
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using Pellenix.XView3D;

namespace ViewerHost
{
    public class Scene
    {
        public const string ImporterName = "3D";
        public const string Extension = ".3d";

        int nextId = 1;
        readonly System.Collections.Generic.Dictionary<sf_node, XmlElement> elements = new System.Collections.Generic.Dictionary<sf_node, XmlElement>();
        readonly System.Collections.Generic.Dictionary<sf_node, double[]> loadedAt = new System.Collections.Generic.Dictionary<sf_node, double[]>();

        public sf_node Root { get; private set; }
        /// <summary>Unit code: 0 um, 1 mm, 2 cm, 3 m, 4 km, 10 uin, 11 mil, 12 in, 13 ft, 14 mi.</summary>
        public int Unit { get; private set; } = 1;
        /// <summary>The file's document element, for the parts of the view that read more of it.</summary>
        public XmlElement Xml { get; private set; }
        public string FileName { get; private set; }

        public static Scene Empty(string name)
        {
            Scene s = new Scene();
            s.Root = new sf_node(name, SF_NodeType.typeAssembly, s.nextId++, System.Guid.NewGuid().ToString("B"), 0);
            return s;
        }

        public static bool IsSceneFile(string fileName)
        {
            using (StreamReader r = new StreamReader(fileName))
            {
                char[] head = new char[512];
                int n = r.Read(head, 0, head.Length);
                return new string(head, 0, n).Contains("<scene");
            }
        }

        public static Scene Load(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            Scene s = new Scene { Xml = doc.DocumentElement, FileName = fileName };
            if (s.Xml.HasAttribute("unit"))
                s.Unit = int.Parse(s.Xml.GetAttribute("unit"), CultureInfo.InvariantCulture);
            XmlElement top = s.Xml.SelectSingleNode("assembly|part") as XmlElement;
            if (top == null)
                throw new FormatException(fileName + ": a scene needs one top assembly");
            s.Root = s.ReadNode(top);
            return s;
        }

        sf_node ReadNode(XmlElement e)
        {
            SF_NodeType type = e.Name == "assembly" ? SF_NodeType.typeAssembly : SF_NodeType.typePart;
            string guid = e.HasAttribute("id") ? e.GetAttribute("id") : System.Guid.NewGuid().ToString("B");
            sf_node node = new sf_node(e.GetAttribute("name"), type, nextId++, guid, 0);
            elements.Add(node, e);
            if (e.GetAttribute("hidden") == "true")
                node.Hide(true);
            if (e.HasAttribute("color"))
            {
                double[] c = Numbers(e.GetAttribute("color"));
                node.SetExtColor((float)c[0], (float)c[1], (float)c[2]);
            }
            double[] at = e.HasAttribute("at") ? Numbers(e.GetAttribute("at")) : new double[3];
            loadedAt.Add(node, at);
            int element = 0;
            foreach (XmlNode child in e.ChildNodes)
            {
                XmlElement c = child as XmlElement;
                if (c == null)
                    continue;
                if (c.Name == "assembly" || c.Name == "part")
                    node.AddChild(ReadNode(c));
                else if (c.Name == "surface")
                {
                    element++;
                    string name = c.HasAttribute("name") ? c.GetAttribute("name") : node.Name + " surface " + element;
                    sf_node surface = new sf_node(name, SF_NodeType.typeSurface, nextId++, guid, element);
                    foreach (XmlNode g in c.ChildNodes)
                        if (g is XmlElement ge && ReadMesh(ge, at) is SceneMesh m)
                        {
                            surface.Meshes.Add(m);
                            node.Meshes.Add(m);
                        }
                    node.AddChild(surface);
                }
                else if (ReadMesh(c, at) is SceneMesh mesh)
                    node.Meshes.Add(mesh);
            }
            return node;
        }

        /// <summary>Writes the model as it is now: each node's <c>at</c> takes its current place (loaded place plus
        /// committed move); a node that never moved and had no <c>at</c> stays without one.</summary>
        public void Save(string fileName)
        {
            foreach (System.Collections.Generic.KeyValuePair<sf_node, XmlElement> n in elements)
            {
                double[] at = loadedAt[n.Key], move = n.Key.OwnOffset;
                if (move[0] != 0 || move[1] != 0 || move[2] != 0 || n.Value.HasAttribute("at"))
                    n.Value.SetAttribute("at", string.Format(CultureInfo.InvariantCulture, "{0:R} {1:R} {2:R}", at[0] + move[0], at[1] + move[1], at[2] + move[2]));
            }
            Xml.OwnerDocument.Save(fileName);
        }

        /// <summary>A &lt;box min max&gt; (12 triangles, outward counter-clockwise) or a
        /// &lt;mesh vertices triangles&gt;; null for other elements.</summary>
        static SceneMesh ReadMesh(XmlElement e, double[] at)
        {
            SceneMesh m = new SceneMesh();
            if (e.Name == "box")
            {
                double[] lo = Numbers(e.GetAttribute("min")), hi = Numbers(e.GetAttribute("max"));
                for (int i = 0; i < 8; i++)
                {
                    m.Vertices.Add((i & 1) == 0 ? lo[0] : hi[0]);
                    m.Vertices.Add((i & 2) == 0 ? lo[1] : hi[1]);
                    m.Vertices.Add((i & 4) == 0 ? lo[2] : hi[2]);
                }
                // Corner i has x from bit 0, y from bit 1, z from bit 2.
                m.Triangles.AddRange(new uint[] {
                    0, 2, 3, 0, 3, 1,   // z min, normal -z
                    4, 5, 7, 4, 7, 6,   // z max, normal +z
                    0, 1, 5, 0, 5, 4,   // y min, normal -y
                    2, 6, 7, 2, 7, 3,   // y max, normal +y
                    0, 4, 6, 0, 6, 2,   // x min, normal -x
                    1, 3, 7, 1, 7, 5 }); // x max, normal +x
            }
            else if (e.Name == "mesh")
            {
                m.Vertices.AddRange(Numbers(e.GetAttribute("vertices")));
                foreach (double i in Numbers(e.GetAttribute("triangles")))
                    m.Triangles.Add((uint)i);
            }
            else
                return null;
            for (int i = 0; i < m.Vertices.Count; i++)
                m.Vertices[i] += at[i % 3];
            return m;
        }

        public static double[] Numbers(string text)
        {
            string[] parts = text.Split(new[] { ' ', '\t', '\r', '\n', ',' }, StringSplitOptions.RemoveEmptyEntries);
            return Array.ConvertAll(parts, p => double.Parse(p, CultureInfo.InvariantCulture));
        }
    }
}
