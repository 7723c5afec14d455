// Stand-in of the viewer's scene node automation (Pellenix.XView3D.ISF_Node): assemblies, parts and
// their surfaces, with triangle meshes in world coordinates after committed moves. Not the real library.
using System;
using System.Collections.Generic;

namespace Pellenix.XView3D
{
    public enum SF_NodeType
    {
        SF_Nodetype_Assembly = 0, SF_Nodetype_Part = 1, SF_Nodetype_Surface = 2,
        typeAssembly = 0, typePart = 1, typeSurface = 2
    }

    public interface ISF_Node
    {
        string Name { get; }
        int id { get; }
        SF_NodeType NodeType { get; }
        int ChildrenCount { get; }
        /// <summary>1-based.</summary>
        object get_ChildItem(int index);
        object MinPoint { get; }
        object MaxPoint { get; }
        float ExtColorRed { get; }
        float ExtColorGreen { get; }
        float ExtColorBlue { get; }
        void SetExtColor(float red, float green, float blue);
        void Hide(bool hide);
        bool Hidden { get; }
        void GetPermanentID(out string instanceGuid, out int elementId);
        void RelTranslate(double dx, double dy, double dz, SF_ReferenceFrame frame);
        void CommitTransformation();
        void GetTriangles(out double[] vertexXYZ, out uint[] triVertexIdx, out double[] normals, out uint[] a4, out uint[] a5, out uint count);
    }

    /// <summary>One piece of a part's mesh: local vertices (x, y, z flat) and 0-based index triples.</summary>
    public class SceneMesh
    {
        public readonly List<double> Vertices = new List<double>();
        public readonly List<uint> Triangles = new List<uint>();
    }

    public class sf_node : ISF_Node
    {
        readonly List<sf_node> children = new List<sf_node>();
        readonly List<SceneMesh> meshes = new List<SceneMesh>();
        double offX, offY, offZ, pendX, pendY, pendZ;
        float red = 0.7f, green = 0.7f, blue = 0.7f;
        bool hidden;
        sf_node partView;

        public sf_node(string name, SF_NodeType type, int id, string guid, int elementId)
        {
            Name = name;
            NodeType = type;
            this.id = id;
            Guid = guid;
            ElementId = elementId;
        }

        public string Name { get; }
        public int id { get; }
        public SF_NodeType NodeType { get; }
        /// <summary>Permanent instance id (shared by a part and its surfaces).</summary>
        public string Guid { get; }
        /// <summary>0 for a part or assembly, k for surface k.</summary>
        public int ElementId { get; }
        public sf_node Parent { get; private set; }
        public IList<sf_node> Children { get { return children; } }
        public IList<SceneMesh> Meshes { get { return meshes; } }

        public void AddChild(sf_node child)
        {
            child.Parent = this;
            children.Add(child);
        }

        public int ChildrenCount { get { return children.Count; } }

        public object get_ChildItem(int index)
        {
            return children[index - 1];
        }

        /// <summary>This node and every node below it, depth first.</summary>
        public IEnumerable<sf_node> Descendants()
        {
            yield return this;
            foreach (sf_node c in children)
                foreach (sf_node d in c.Descendants())
                    yield return d;
        }

        /// <summary>The surface children of a part.</summary>
        public IEnumerable<sf_node> Surfaces
        {
            get { foreach (sf_node c in children) if (c.NodeType == SF_NodeType.typeSurface) yield return c; }
        }

        /// <summary>A surface handed out by permanent id: a part-type node with the surface's triangles.</summary>
        public sf_node PartView
        {
            get
            {
                if (partView == null)
                {
                    partView = new sf_node(Name, SF_NodeType.typePart, id, Guid, ElementId) { Parent = Parent };
                    partView.meshes.AddRange(meshes);
                }
                return partView;
            }
        }

        #region Position

        /// <summary>The committed translation of this node and its ancestors.</summary>
        public double[] WorldOffset
        {
            get
            {
                double[] o = Parent != null ? Parent.WorldOffset : new double[3];
                o[0] += offX; o[1] += offY; o[2] += offZ;
                return o;
            }
        }

        /// <summary>Accumulates a move (in global coordinates; the frame is not used by the stand-in).</summary>
        public void RelTranslate(double dx, double dy, double dz, SF_ReferenceFrame frame)
        {
            pendX += dx; pendY += dy; pendZ += dz;
        }

        public void CommitTransformation()
        {
            bool moved = pendX != 0 || pendY != 0 || pendZ != 0;
            offX += pendX; offY += pendY; offZ += pendZ;
            pendX = pendY = pendZ = 0;
            Root.View?.NodeMoved(moved);
        }

        /// <summary>The committed translation of this node alone.</summary>
        internal double[] OwnOffset { get { return new[] { offX, offY, offZ }; } }

        sf_node Root { get { return Parent != null ? Parent.Root : this; } }

        /// <summary>The view that shows this scene (set on the root).</summary>
        internal XView View { get; set; }

        #endregion

        #region Geometry

        public void GetTriangles(out double[] vertexXYZ, out uint[] triVertexIdx, out double[] normals, out uint[] a4, out uint[] a5, out uint count)
        {
            List<double> v = new List<double>();
            List<uint> t = new List<uint>();
            double[] o = WorldOffset;
            foreach (SceneMesh m in meshes)
            {
                uint baseIndex = (uint)(v.Count / 3);
                for (int i = 0; i < m.Vertices.Count; i++)
                    v.Add(m.Vertices[i] + o[i % 3]);
                foreach (uint idx in m.Triangles)
                    t.Add(baseIndex + idx);
            }
            vertexXYZ = v.ToArray();
            triVertexIdx = t.ToArray();
            normals = new double[vertexXYZ.Length];
            for (int k = 0; k + 2 < triVertexIdx.Length; k += 3)
            {
                double[] n = TriangleNormal(vertexXYZ, triVertexIdx[k], triVertexIdx[k + 1], triVertexIdx[k + 2]);
                for (int j = 0; j < 3; j++)
                    Array.Copy(n, 0, normals, 3 * triVertexIdx[k + j], 3);
            }
            a4 = new uint[0];
            a5 = new uint[0];
            count = (uint)(triVertexIdx.Length / 3);
        }

        static double[] TriangleNormal(double[] v, uint a, uint b, uint c)
        {
            double ux = v[3 * b] - v[3 * a], uy = v[3 * b + 1] - v[3 * a + 1], uz = v[3 * b + 2] - v[3 * a + 2];
            double wx = v[3 * c] - v[3 * a], wy = v[3 * c + 1] - v[3 * a + 1], wz = v[3 * c + 2] - v[3 * a + 2];
            double nx = uy * wz - uz * wy, ny = uz * wx - ux * wz, nz = ux * wy - uy * wx;
            double len = Math.Sqrt(nx * nx + ny * ny + nz * nz);
            return len > 0 ? new[] { nx / len, ny / len, nz / len } : new double[3];
        }

        /// <summary>World vertices of this node and every node below it.</summary>
        public IEnumerable<double[]> WorldVertices()
        {
            foreach (sf_node n in Descendants())
            {
                if (n.NodeType == SF_NodeType.typeSurface)
                    continue;
                n.GetTriangles(out double[] v, out uint[] t, out double[] nn, out uint[] a4, out uint[] a5, out uint count);
                for (int i = 0; i + 2 < v.Length; i += 3)
                    yield return new[] { v[i], v[i + 1], v[i + 2] };
            }
        }

        double[] Box(bool max)
        {
            double[] b = null;
            foreach (double[] p in WorldVertices())
            {
                if (b == null)
                    b = (double[])p.Clone();
                for (int i = 0; i < 3; i++)
                    b[i] = max ? Math.Max(b[i], p[i]) : Math.Min(b[i], p[i]);
            }
            return b ?? WorldOffset;
        }

        public object MinPoint { get { double[] b = Box(false); return new SF_PointClass(b[0], b[1], b[2]); } }
        /// <summary>The centre of the world box (for the host: positions, camera, section).</summary>
        internal SF_PointClass BoxCentre
        {
            get
            {
                double[] lo = Box(false), hi = Box(true);
                return new SF_PointClass((lo[0] + hi[0]) / 2, (lo[1] + hi[1]) / 2, (lo[2] + hi[2]) / 2);
            }
        }
        public object MaxPoint { get { double[] b = Box(true); return new SF_PointClass(b[0], b[1], b[2]); } }

        #endregion

        #region Appearance and identity

        public float ExtColorRed { get { return red; } }
        public float ExtColorGreen { get { return green; } }
        public float ExtColorBlue { get { return blue; } }

        public void SetExtColor(float red, float green, float blue)
        {
            this.red = red; this.green = green; this.blue = blue;
            Root.View?.NodeMoved();
        }

        public void Hide(bool hide)
        {
            hidden = hide;
            Root.View?.NodeMoved();
        }

        public bool Hidden { get { return hidden; } }

        public void GetPermanentID(out string instanceGuid, out int elementId)
        {
            instanceGuid = Guid;
            elementId = ElementId;
        }

        #endregion
    }
}
