// Stand-in of the viewer's 3D view automation (Pellenix.XView3D): compare sets and the closest points
// between them, computed on the scene's meshes. Not the real library.
using System;
using System.Collections.Generic;

namespace Pellenix.XView3D
{
    public partial interface IXView
    {
        void CompareSetClear();
        void CompareSetAdd(int setId, ISF_Node node);
        void CompareFindClosestPoints(int setId1, int setId2, out SF_Point p1, out SF_Point p2, out int result);
    }

    public partial class XView
    {
        readonly Dictionary<int, List<ISF_Node>> compareSets = new Dictionary<int, List<ISF_Node>>();

        public void CompareSetClear()
        {
            compareSets.Clear();
        }

        public void CompareSetAdd(int setId, ISF_Node node)
        {
            if (!compareSets.ContainsKey(setId))
                compareSets[setId] = new List<ISF_Node>();
            compareSets[setId].Add(node);
        }

        /// <summary>The closest pair of mesh vertices between the two sets (assemblies stand for their
        /// parts): p1 a vertex of set 1, p2 of set 2, each exactly as GetTriangles gives it. Result 2
        /// when the meshes of the sets intersect, else 0; p1 and p2 are null when a set has no mesh.</summary>
        public void CompareFindClosestPoints(int setId1, int setId2, out SF_Point p1, out SF_Point p2, out int result)
        {
            List<Mesh> set1 = CompareSetMeshes(setId1), set2 = CompareSetMeshes(setId2);
            p1 = p2 = null;
            result = 0;
            double best = double.MaxValue;
            foreach (Mesh a in set1)
                foreach (Mesh b in set2)
                {
                    if (a.Crosses(b) || b.Crosses(a))
                        result = 2;
                    for (int i = 0; i < a.V.Length; i += 3)
                        for (int j = 0; j < b.V.Length; j += 3)
                        {
                            double dx = a.V[i] - b.V[j], dy = a.V[i + 1] - b.V[j + 1], dz = a.V[i + 2] - b.V[j + 2];
                            double d = dx * dx + dy * dy + dz * dz;
                            if (d < best)
                            {
                                best = d;
                                p1 = new SF_PointClass(a.V[i], a.V[i + 1], a.V[i + 2]);
                                p2 = new SF_PointClass(b.V[j], b.V[j + 1], b.V[j + 2]);
                            }
                        }
                }
        }

        List<Mesh> CompareSetMeshes(int setId)
        {
            List<Mesh> meshes = new List<Mesh>();
            List<ISF_Node> nodes;
            if (!compareSets.TryGetValue(setId, out nodes))
                return meshes;
            foreach (ISF_Node node in nodes)
            {
                IEnumerable<sf_node> parts = node.NodeType == SF_NodeType.typeAssembly
                    ? ((sf_node)node).Descendants() : new[] { (sf_node)node };
                foreach (sf_node part in parts)
                    if (part.NodeType == SF_NodeType.typePart)
                        meshes.Add(new Mesh(part));
            }
            return meshes;
        }

        /// <summary>A part's triangles in world coordinates.</summary>
        class Mesh
        {
            public readonly double[] V;
            public readonly uint[] T;

            public Mesh(sf_node part)
            {
                part.GetTriangles(out V, out T, out double[] normals, out uint[] a4, out uint[] a5, out uint count);
            }

            /// <summary>True when an edge of this mesh passes through a triangle of the other: its ends
            /// strictly on both sides of the triangle's plane, the crossing strictly inside the triangle.
            /// Meshes that only touch do not cross.</summary>
            public bool Crosses(Mesh other)
            {
                for (int k = 0; k + 2 < T.Length; k += 3)
                    for (int e = 0; e < 3; e++)
                    {
                        double[] p = Vertex(V, T[k + e]), q = Vertex(V, T[k + (e + 1) % 3]);
                        for (int m = 0; m + 2 < other.T.Length; m += 3)
                            if (EdgeCrossesTriangle(p, q, Vertex(other.V, other.T[m]), Vertex(other.V, other.T[m + 1]), Vertex(other.V, other.T[m + 2])))
                                return true;
                    }
                return false;
            }

            static double[] Vertex(double[] v, uint index)
            {
                return new[] { v[3 * index], v[3 * index + 1], v[3 * index + 2] };
            }

            static bool EdgeCrossesTriangle(double[] p, double[] q, double[] a, double[] b, double[] c)
            {
                double[] n = Cross(Sub(b, a), Sub(c, a));
                double dp = Dot(n, Sub(p, a)), dq = Dot(n, Sub(q, a));
                if (!(dp * dq < 0))
                    return false;
                double t = dp / (dp - dq);
                double[] x = { p[0] + t * (q[0] - p[0]), p[1] + t * (q[1] - p[1]), p[2] + t * (q[2] - p[2]) };
                // Strictly inside the triangle: a crossing on its border is where meshes touch.
                return Dot(n, Cross(Sub(b, a), Sub(x, a))) > 0 && Dot(n, Cross(Sub(c, b), Sub(x, b))) > 0
                    && Dot(n, Cross(Sub(a, c), Sub(x, c))) > 0;
            }

            static double[] Sub(double[] u, double[] w) { return new[] { u[0] - w[0], u[1] - w[1], u[2] - w[2] }; }
            static double Dot(double[] u, double[] w) { return u[0] * w[0] + u[1] * w[1] + u[2] * w[2]; }
            static double[] Cross(double[] u, double[] w) { return new[] { u[1] * w[2] - u[2] * w[1], u[2] * w[0] - u[0] * w[2], u[0] * w[1] - u[1] * w[0] }; }
        }
    }
}
