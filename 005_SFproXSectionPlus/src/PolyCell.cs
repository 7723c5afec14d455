/*
 * Holds the segment end points that fall in one grid cell and keeps each point's m_cell pointing
 * back at the cell holding it, so a point can be removed from its cell without searching the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SFproXSectionPlus
{
    class PolyCell
    {
        public List<SegmentPoint> m_cellPoints = new List<SegmentPoint>();

        public void add(SegmentPoint p)
        {
            m_cellPoints.Add(p);
            p.m_cell = this;
        }

        public SegmentPoint removePointAt(int idx)
        {
            SegmentPoint retVal = m_cellPoints[idx];
            retVal.m_cell = null;
            m_cellPoints.RemoveAt(idx);
            return retVal;
        }

        public bool remove(SegmentPoint p)
        {
            if (!m_cellPoints.Remove(p))
                return false;

            p.m_cell = null;
            return true;
        }

        /// <summary>
        /// Linear scan for the point strictly closer than minDist2; on a miss, index is -1,
        /// currentMinDis2 equals minDist2 and null is returned. Ties keep the earlier point, and an
        /// exact hit at distance 0 ends the scan.
        /// </summary>
        public SegmentPoint getClosestPoint(SegmentPoint p, double minDist2, out int index, out double currentMinDis2)
        {
            int idx = 0;
            index = -1;
            currentMinDis2 = minDist2;
            if (this.m_cellPoints.Count == 0)
                return null;

            foreach (SegmentPoint sp in this.m_cellPoints)
            {
                double cDist2 = sp.dist2From(p);
                if (cDist2 < currentMinDis2)
                {
                    currentMinDis2 = cDist2;
                    index = idx;
                    if (currentMinDis2 == 0)
                        break;
                }
                idx++;
            }

            if (index >= 0 && index < m_cellPoints.Count)
                return m_cellPoints[index];
            else
                return null;
        }
    }
}
