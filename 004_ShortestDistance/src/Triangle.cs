using ExplodedAssembly;

namespace ShortestDistance
{
	/// <summary>A mesh triangle by its three corners.</summary>
	public struct Triangle
	{
		public Vector3 p1;
		public Vector3 p2;
		public Vector3 p3;
	}

	/// <summary>The vertex coordinates (x, y, z flat) and triangle vertex indexes of a node's mesh.</summary>
	public class GetTriangleValues
	{
		public double[] vertexCoordinates;
		public uint[] triangleVertexIndexes;
	}
}
