namespace SFproXSectionPlus
{
    /// <summary>
    /// One point of a joined contour; cleanup rewrites the coordinates in place.
    /// </summary>
    class PolyPoint
    {
        public double m_x;
        public double m_y;

        public PolyPoint(double x, double y)
        {
            this.m_x = x;
            this.m_y = y;
        }
    }
}
