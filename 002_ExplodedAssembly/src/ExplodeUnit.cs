using System;
using System.Collections;
using Pellenix.XView3D;

namespace ExplodedAssembly
{
    /// <summary>
    /// The centre of a unit's box and its distance from the explode origin (signed for linear
    /// explodes).
    /// </summary>
    public class Centroid
    {
        public Vector3 centroidPoint;
        public float distanceToOrigin;

        public Centroid(Vector3 centroidPoint, float distanceToOrigin)
        {
            this.centroidPoint = centroidPoint;
            this.distanceToOrigin = distanceToOrigin;
        }
    }

    /// <summary>
    /// Tree nodes that move together. unitArray is the list given, and nodes are appended to it.
    /// </summary>
    public class ExplodeUnit
    {
        public ArrayList unitArray;
        public Centroid centroid;

        public ExplodeUnit(ArrayList nodes)
        {
            unitArray = nodes;
        }
    }

    /// <summary>
    /// Orders explode units by distance to the origin, nearest first.
    /// </summary>
    public class UnitSorterClass : IComparer
    {
        public int Compare(object x, object y)
        {
            return ((ExplodeUnit)x).centroid.distanceToOrigin.CompareTo(((ExplodeUnit)y).centroid.distanceToOrigin);
        }
    }

    /// <summary>
    /// One part moved by an explode and its move, which undo negates.
    /// </summary>
    public class UndoUnit
    {
        public ISF_Node originalNode;
        public Vector3 moveVector;

        public UndoUnit(ISF_Node originalNode, Vector3 moveVector)
        {
            this.originalNode = originalNode;
            this.moveVector = moveVector;
        }
    }
}
