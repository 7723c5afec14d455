/*
 * Ordered list of points built by PolyConnector, with a bounding box widened by every add. From
 * the points it derives a float array for drawing, closure through cleanup, and a cached area and
 * length.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SFproXSectionPlus
{
    class PolyLine
    {
        public List<PolyPoint> m_points = new List<PolyPoint>();
        public BoundBox2D m_limits = new BoundBox2D();

        /// <summary>
        /// Built on the first read of Points and reused afterwards; add leaves it as it is.
        /// Coordinates narrow to float for System.Drawing.
        /// </summary>
        protected PointF[] m_pointArray;
        public PointF[] Points 
        { 
            get 
            {
                if (m_pointArray != null)
                    return m_pointArray;

                m_pointArray = new PointF[m_points.Count];
                int idx = 0;
                foreach (PolyPoint p in m_points)
                {
                    m_pointArray[idx++] = new PointF((float)p.m_x, (float)p.m_y);
                }
                return m_pointArray;
            } 
        }

        /// <summary>
        /// -1 means not yet computed, since a real length or area is never negative; each is
        /// computed once and then cached.
        /// </summary>
        protected double m_length = -1;
        protected double m_area = -1;
        protected bool m_isClosed = false;
        public bool isClosed
        {
            get
            {
                return this.m_isClosed;
            }
        }
        /// <summary>
        /// Set to false by area when the points run clockwise, that is when the signed area is
        /// negative.
        /// </summary>
        protected bool m_counterClockwise = true;

        public PolyLine(double x, double y)
        {
            PolyPoint pp = new PolyPoint(x, y);
            m_limits.add(x, y);
            this.m_points.Add(pp);
        }

        public void add(double x, double y)
        {
            PolyPoint pp = new PolyPoint(x, y);
            m_limits.add(x, y);
            this.m_points.Add(pp);
        }

        public int Count
        {
            get
            {
                return this.m_points.Count;
            }
        }

        public bool contains(PolyLine other)
        {
            return this.m_limits.contains(other.m_limits);
        }

        /// <summary>
        /// collects the double points and checks whether the polyline is closed
        /// </summary>
        public void cleanup()
        {
            // Walks the points, skipping any that repeat the previous distinct point, and keeps
            // the last distinct one in pPrec; the polyline is closed when that point lies within
            // s_tollerance2 of the first. Example: (0,0), (1,0), (1,1), (0,0.001) gives dist2 =
            // 0.000001, so it is closed. A single point counts as closed.
            List<PolyPoint> lDeleteList = new List<PolyPoint>();
            PolyPoint last = null;
            PolyPoint pFirst = null;
            PolyPoint pPrec = null;
            foreach (PolyPoint p in this.m_points)
            {
                if (last == null)
                {
                    pFirst = new PolyPoint(p.m_x, p.m_y);
                    pPrec = new PolyPoint(p.m_x, p.m_y);
                    last = p;
                }
                else
                {
                    if (p.m_x == last.m_x && p.m_y == last.m_y)
                    {
                        lDeleteList.Add(p);
                        continue;
                    }
                    else
                    {
                        last = p;
                    }

                    pPrec.m_x = p.m_x;
                    pPrec.m_y = p.m_y;
                }

            }

            double dist2 = (pFirst.m_x - pPrec.m_x) * (pFirst.m_x - pPrec.m_x) + (pFirst.m_y - pPrec.m_y) * (pFirst.m_y - pPrec.m_y);
            if (dist2 < PolyConnector.s_tollerance2)
                this.m_isClosed = true;
        }

        /// <summary>
        /// Shoelace formula over consecutive pairs plus a wrap from the last point back to the
        /// first, halved. Example: (0,0), (1,0), (1,1), (0,1) sums 0 + 1 + 1 + 0 = 2, giving area
        /// 1. When the last point repeats the first, the wrap term is zero.
        /// </summary>
        public double area()
        {
            if (this.m_area >= 0)
                return m_area;

            int idx = 0;
            double area = 0;
            PolyPoint pPrec = m_points[0];
            foreach (PolyPoint p in this.m_points)
            {
                if (idx == 0)
                {
                    System.Diagnostics.Debug.Assert(p == m_points[0]);
                    idx++;
                    continue;
                }
                area += pPrec.m_x * p.m_y - p.m_x * pPrec.m_y;
                pPrec = p;
                idx++;
            }
            PolyPoint pLast = m_points[0];
            area += pPrec.m_x * pLast.m_y - pLast.m_x * pPrec.m_y;
            if (area < 0)
            {
                area = -area;
                this.m_counterClockwise = false;
            }
            this.m_area = area / 2.0;
            return this.m_area;
        }

        /// <summary>
        /// Sums straight distances between consecutive points; no closing span is added, so a
        /// closed polyline counts its full perimeter only because its last point meets the first.
        /// </summary>
        public double length()
        {
            if (this.m_length >= 0)
                return m_length;

            double length = 0;
            PolyPoint pPrec = null;
            foreach (PolyPoint p in this.m_points)
            {
                if (pPrec == null)
                {
                    pPrec = p;
                    continue;
                }
                length += Math.Sqrt((p.m_x - pPrec.m_x) * (p.m_x - pPrec.m_x) + (p.m_y - pPrec.m_y) * (p.m_y - pPrec.m_y));
                pPrec = p;
            }
            this.m_length = length;
            return this.m_length;
        }
    }
}
