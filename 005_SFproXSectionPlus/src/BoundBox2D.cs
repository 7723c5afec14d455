/*
 * Tracks the smallest axis-aligned rectangle that holds every point passed to add, and tests
 * whether another such rectangle lies inside it.
 */
namespace SFproXSectionPlus
{
    class BoundBox2D
    {
        /// <summary>
        /// Minimums start at double.MaxValue and maximums at double.MinValue, so the first add sets
        /// all four bounds; before that the box is inverted.
        /// </summary>
        protected double m_minX = double.MaxValue;
        public double minX
        {
            get
            {
                return m_minX;
            }
        }
        protected double m_maxX = double.MinValue;
        public double minY
        {
            get
            {
                return m_minY;
            }
        }
        protected double m_minY = double.MaxValue;
        public double maxX
        {
            get
            {
                return m_maxX;
            }
        }
        protected double m_maxY = double.MinValue;
        public double maxY
        {
            get
            {
                return m_maxY;
            }
        }

        public void add(double x, double y)
        {
            if (x < m_minX)
                m_minX = x;
            if (x > m_maxX)
                m_maxX = x;
            if (y < m_minY)
                m_minY = y;
            if (y > m_maxY)
                m_maxY = y;
        }

        /// <summary>
        /// Equal edges count as inside, so a box contains itself; a box that never had a point
        /// added passes all four tests.
        /// </summary>
        public bool contains(BoundBox2D other)
        {
            if (this.m_minX > other.m_minX)
                return false;
            if (this.m_maxX < other.m_maxX)
                return false;
            if (this.m_minY > other.m_minY)
                return false;
            if (this.m_maxY < other.m_maxY)
                return false;
            return true;
        }
    }
}
