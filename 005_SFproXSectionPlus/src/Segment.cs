/*
 * A segment owns its two end points and each point links back to it, which lets PolyConnector
 * cross from one end to the other.
 */
namespace SFproXSectionPlus
{
    class SegmentPoint
    {
        public double m_x;
        public double m_y;

        public Segment m_owner;
        public PolyCell m_cell;

        public SegmentPoint(double x, double y)
        {
            this.m_x = x;
            this.m_y = y;
        }

        /// <summary>
        /// Squared distance, compared against squared tolerances so no square root is taken.
        /// </summary>
        public double dist2From(SegmentPoint p)
        {
            return (p.m_x - this.m_x) * (p.m_x - this.m_x) + (p.m_y - this.m_y) * (p.m_y - this.m_y);
        }
    }
    class Segment
    {
        public SegmentPoint m_p1;
        public SegmentPoint m_p2;

        public Segment(double x1, double y1, double x2, double y2)
        {
            m_p1 = new SegmentPoint(x1, y1);
            m_p1.m_owner = this;
            m_p2 = new SegmentPoint(x2, y2);
            m_p2.m_owner = this;
        }
    }
}
