/*
 * Holds one part's segments and, on first use, joins them into polylines with PolyConnector, then
 * nests those polylines by bounding-box containment. Each top-level container in m_polyHierarchy
 * holds the polylines inside it, recursively, and draw, area and length walk that tree.
 * computePoints must run before computeContainementHierarchy, since the latter iterates
 * m_polylines.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SFproXSectionPlus
{
    class XSecPartData
    {
        protected string m_name = String.Empty;
        public string Name { get { return m_name; } }

        protected List<Segment> m_segments = new List<Segment>();
        public int Count { get { return m_segments.Count; } }

        protected BoundBox2D m_limits = new BoundBox2D();
        public BoundBox2D Limit { get { return m_limits; } }

        /// <summary>
        /// Null until computePoints runs; Polylines, draw, area and length all trigger it.
        /// </summary>
        protected List<PolyLine> m_polylines = null;
        public List<PolyLine> Polylines
        {
            get
            {
                if (m_polylines == null)
                    computePoints();

                return m_polylines;
            }
        }

        public XSecPartData(string name, List<Segment> segments, BoundBox2D limits)
        {
            m_name = name;
            m_segments = segments;
            m_limits = limits;
        }

        /// <summary>
        /// Each polyline is first offered to every top-level container, which nests it as deep as
        /// it fits. If none takes it, it becomes top-level and adopts the top-level containers
        /// whose boxes it contains. Example: a hole processed before its outline starts at top
        /// level and moves under the outline when the outline arrives.
        /// </summary>
        public void computeContainementHierarchy()
        {
            foreach (PolyLine polyToAdd in m_polylines)
            {
                PolyLineContainer polyCont = new PolyLineContainer(polyToAdd);
                bool added = false;
                foreach (PolyLineContainer container in m_polyHierarchy)
                {
                    if (container.add(polyCont))
                    {
                        added = true;
                        break;
                    }
                }
                if (!added)
                {
                    List<PolyLineContainer> lst = new List<PolyLineContainer>();
                    foreach (PolyLineContainer container in m_polyHierarchy)
                    {
                        if (polyCont == container)
                            continue;
                        if (polyCont.m_polyline.contains(container.m_polyline))
                            lst.Add(container);
                    }
                    foreach (PolyLineContainer container in lst)
                    {
                        m_polyHierarchy.Remove(container);
                        polyCont.m_containedPolylines.Add(container);
                    }
                    m_polyHierarchy.Add(polyCont);
                }
            }
        }

        /// <summary>
        /// this class contains the polyline and a list of polylines it contains
        /// </summary>
        protected class PolyLineContainer
        {
            public PolyLine m_polyline;
            public List<PolyLineContainer> m_containedPolylines = new List<PolyLineContainer>();

            public PolyLineContainer(PolyLine pl)
            {
                this.m_polyline = pl;
            }

            /// <summary>
            /// Net area: own enclosed area minus each child's net area, so nesting alternates solid
            /// and hollow. Example: an outline of 100 holding a hole of 20 holding an island of 5
            /// gives 100 - (20 - 5) = 85. Any open polyline in the subtree makes the result -1.
            /// </summary>
            public double area()
            {
                if (!this.m_polyline.isClosed)
                    return -1;

                double area = this.m_polyline.area();
                foreach (PolyLineContainer plc in m_containedPolylines)
                {
                    double a = plc.area();
                    if (a >= 0)
                        area -= a;
                    else
                        return -1;
                }
                return area;
            }
            /// <summary>
            /// Total length of this polyline and every nested one, open or closed.
            /// </summary>
            public double length()
            {
                double retVal = this.m_polyline.length();
                foreach (PolyLineContainer plc in m_containedPolylines)
                {
                    retVal += plc.length();
                }
                return retVal;
            }

            /// <summary>
            /// Returns false when pl's box lies outside this one. Otherwise pl goes down to the
            /// first child that accepts it; if none does, it becomes a direct child and takes over
            /// the siblings whose boxes it contains, so each polyline ends under the deepest
            /// container holding it.
            /// </summary>
            public bool add(PolyLineContainer pl)
            {
                bool added = false;
                if (!m_polyline.contains(pl.m_polyline))
                    return added;

                foreach (PolyLineContainer plc in m_containedPolylines)
                {
                    added = plc.add(pl);
                    if (added)
                        break;
                }

                if (added)
                    return true;

                this.m_containedPolylines.Add(pl);
                added = true;
                List<PolyLineContainer> lst = new List<PolyLineContainer>();
                foreach (PolyLineContainer container in m_containedPolylines)
                {
                    if (pl == container)
                        continue;
                    if (pl.m_polyline.contains(container.m_polyline))
                        lst.Add(container);
                }
                foreach (PolyLineContainer container in lst)
                {
                    this.m_containedPolylines.Remove(container);
                    pl.m_containedPolylines.Add(container);
                }
                return added;
            }

            /// <summary>
            /// Open polylines are stroked with profilePen; closed ones are filled and outlined.
            /// Children get fillBrush and emptyBrush swapped, so each nesting level alternates
            /// between the two, and a null brush leaves that level unfilled.
            /// </summary>
            public void draw(Graphics gr, Pen linePen, Brush fillBrush, Brush emptyBrush, Pen profilePen)
            {
                if (!m_polyline.isClosed)
                    gr.DrawLines(profilePen, m_polyline.Points);
                else
                {
                    if (fillBrush != null)
                        gr.FillPolygon(fillBrush, m_polyline.Points);
                    gr.DrawPolygon(linePen, m_polyline.Points);
                }

                foreach (PolyLineContainer plc in m_containedPolylines)
                {
                    plc.draw(gr, linePen, emptyBrush,fillBrush, profilePen);
                }
            }
        }

        /// <summary>
        /// Roots of the containment tree, filled by computeContainementHierarchy.
        /// </summary>
        protected List<PolyLineContainer> m_polyHierarchy = new List<PolyLineContainer>();

        public void draw(Graphics gr, Pen linePen, Brush fillBrush, Brush emptyBrush, Pen profilePen)
        {
            if (m_polylines == null)
                computePoints();

            foreach (PolyLineContainer polyCont in m_polyHierarchy)
            {
                polyCont.draw(gr, linePen, fillBrush, emptyBrush, profilePen);
            }
        }

        /// <summary>
        /// Sum of the top-level net areas, or -1 as soon as any tree holds an open polyline.
        /// </summary>
        public double area()
        {
            if (m_polylines == null)
                computePoints();

            double totalArea = 0;
            foreach (PolyLineContainer pol in m_polyHierarchy)
            {
                double a = pol.area();
                if (a >= 0)
                    totalArea += a;
                else
                    return -1;
            }
            return totalArea;
        }

        public double length()
        {
            if (m_polylines == null)
                computePoints();

            double totalLength = 0;
            foreach (PolyLineContainer pol in m_polyHierarchy)
            {
                totalLength += pol.length();
            }
            return totalLength;
        }
        /// <summary>
        /// The grid has floor(sqrt(n)) cells per side for n segments, e.g. 50 segments give a 7 x 7
        /// grid of 49 cells, about one segment per cell, laid over the part's own bounds. connect
        /// gets null, so no progress text is written.
        /// </summary>
        protected void computePoints()
        {
            double gridDim = this.m_segments.Count;
            int gridSize = (int)Math.Sqrt(gridDim);
            PolyConnector polyConnector = new PolyConnector(this.m_limits, gridSize, gridSize);
            foreach (Segment s in m_segments)
            {
                polyConnector.add(s);
            }

            m_polylines = polyConnector.connect(null);
            computeContainementHierarchy();
        }
    }
}
