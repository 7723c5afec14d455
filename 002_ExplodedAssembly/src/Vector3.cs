using System;
using Pellenix.XView3D;

namespace ExplodedAssembly
{
    /// <summary>
    /// A point or direction in single precision. Callers fill the three fields one by one, so the
    /// struct holds no other field.
    /// </summary>
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Vector3(double x, double y, double z)
        {
            this.x = (float)x;
            this.y = (float)y;
            this.z = (float)z;
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(double s, Vector3 v)
        {
            return new Vector3(s * v.x, s * v.y, s * v.z);
        }

        public static Vector3 operator *(Vector3 v, double s)
        {
            return s * v;
        }

        public float LengthSquared
        {
            get { return x * x + y * y + z * z; }
        }

        public float Length
        {
            get { return (float)Math.Sqrt(LengthSquared); }
        }

        /// <summary>
        /// The vector scaled to length 1; a zero vector stays zero.
        /// </summary>
        public Vector3 ToNormalized()
        {
            float length = Length;
            if (length == 0)
            {
                return this;
            }
            return new Vector3(x / length, y / length, z / length);
        }

        public float Dot(Vector3 v)
        {
            return x * v.x + y * v.y + z * v.z;
        }

        public Vector3 Cross(Vector3 v)
        {
            return new Vector3(y * v.z - z * v.y, z * v.x - x * v.z, x * v.y - y * v.x);
        }

        /// <summary>
        /// A new vector moved by the given amounts.
        /// </summary>
        public Vector3 Offset(float x, float y, float z)
        {
            return new Vector3(this.x + x, this.y + y, this.z + z);
        }

        public float SquaredDistance(Vector3 v)
        {
            return (this - v).LengthSquared;
        }

        /// <summary>
        /// True when p, taken in the triangle's plane, lies inside abc or on its border: p is on
        /// the same side of each edge as the opposite corner.
        /// </summary>
        public static bool PointInTriangle(Vector3 p, Vector3 a, Vector3 b, Vector3 c)
        {
            return SameSide(p, a, b, c) && SameSide(p, b, a, c) && SameSide(p, c, a, b);
        }

        private static bool SameSide(Vector3 p1, Vector3 p2, Vector3 a, Vector3 b)
        {
            Vector3 edge = b - a;
            return edge.Cross(p1 - a).Dot(edge.Cross(p2 - a)) >= 0;
        }

        /// <summary>
        /// The point of the segment ab nearest to p.
        /// </summary>
        public static Vector3 ClosestPointOnLineSegment(Vector3 a, Vector3 b, Vector3 p)
        {
            Vector3 ab = b - a;
            float lengthSquared = ab.LengthSquared;
            if (lengthSquared == 0)
            {
                return a;
            }
            float t = Math.Max(0, Math.Min(1, (p - a).Dot(ab) / lengthSquared));
            return a.Offset(t * ab.x, t * ab.y, t * ab.z);
        }

        public SF_Point toSFPoint()
        {
            return new SF_PointClass(x, y, z);
        }
    }

    /// <summary>
    /// The plane through three points; its normal follows the right-hand rule from p1 to p2 to p3.
    /// </summary>
    public class Plane
    {
        private Vector3 planePoint;
        private Vector3 normal;

        public Plane(Vector3 p1, Vector3 p2, Vector3 p3)
        {
            planePoint = p1;
            normal = (p2 - p1).Cross(p3 - p1).ToNormalized();
        }

        public Vector3 Normal
        {
            get { return normal; }
        }

        /// <summary>
        /// Signed distance: positive on the side the normal points to.
        /// </summary>
        public float GetDistance(Vector3 p)
        {
            return normal.Dot(p - planePoint);
        }
    }

    /// <summary>
    /// The line through two points.
    /// </summary>
    public class Line
    {
        public Vector3 linePoint1;
        public Vector3 linePoint2;

        public Line(Vector3 linePoint1, Vector3 linePoint2)
        {
            this.linePoint1 = linePoint1;
            this.linePoint2 = linePoint2;
        }
    }

    /// <summary>
    /// Axis-aligned box around the merged points; a new box is empty.
    /// </summary>
    public class BoundingBox
    {
        private Vector3 min;
        private Vector3 max;
        private bool isEmpty = true;

        public void Merge(Vector3 p)
        {
            if (isEmpty)
            {
                min = p;
                max = p;
                isEmpty = false;
                return;
            }
            min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
            max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
        }

        public Vector3 Center
        {
            get { return new Vector3((min.x + max.x) / 2, (min.y + max.y) / 2, (min.z + max.z) / 2); }
        }

        public Vector3 Size
        {
            get { return max - min; }
        }
    }
}
