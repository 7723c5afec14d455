/*
 * Joins loose segments into polylines by matching end points that meet within a squared tolerance.
 * add buckets every segment end into a uniform grid of PolyCell objects. connect then takes each
 * remaining point as a seed, crosses its segment to the far end and uses findClosest to pick up
 * the touching end of the next segment, removing every point it uses from its cell. m_nPoints
 * counts the points left in the grid and ends the work at zero.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SFproXSectionPlus
{
    class PolyConnector
    {
        /// <summary>
        /// Squared distance below which two end points count as the same, about 0.0032 as a plain
        /// length; PolyLine.cleanup uses it too when deciding closure.
        /// </summary>
        public static double s_tollerance2 = 0.00001;

        protected PolyCell[,] m_grid = null;
        double m_min_x;
        double m_min_y;
        double m_max_x;
        double m_max_y;
        int m_stepX;
        int m_stepY;
        /// <summary>
        /// Points still held in the grid: add raises it by two per segment, and every removal
        /// during connect lowers it by one.
        /// </summary>
        int m_nPoints;

        double m_cellXDim;
        double m_cellYDim;

        enum CellAdjacent
        {
            None = -1,
            Same = 0,
            North = 0x001,
            NorthEast = 0x002,
            East = 0x003,
            SouthEast = 0x004,
            South = 0x005,
            SouthWest = 0x006,
            West = 0x007,
            NorthWest = 0x008
        }

        /// <summary>
        /// Pads the box by 0.1 on every side so a point on the maximum edge still falls in the last
        /// cell. Example: x from 0 to 10 with 4 columns gives a cell width of 10.2 / 4 = 2.55, and
        /// x = 10 maps to floor(10.1 / 2.55) = 3.
        /// </summary>
        public PolyConnector(BoundBox2D limit, int grid_x, int grid_y)
        {
            m_grid = new PolyCell[grid_x, grid_y];
            m_min_x = limit.minX - 0.1;
            m_min_y = limit.minY - 0.1;
            m_max_x = limit.maxX + 0.1;
            m_max_y = limit.maxY + 0.1;

            m_stepX = grid_x;
            m_stepY = grid_y;

            m_cellXDim = (m_max_x - m_min_x) / grid_x;
            m_cellYDim = (m_max_y - m_min_y) / grid_y;

            m_nPoints = 0;
        }

        public PolyConnector(double min_x, double min_y, double max_x, double max_y, int grid_x, int grid_y)
        {
            m_grid = new PolyCell[grid_x, grid_y];
            m_min_x = min_x - 0.1;
            m_min_y = min_y - 0.1;
            m_max_x = max_x + 0.1;
            m_max_y = max_y + 0.1;

            m_stepX = grid_x;
            m_stepY = grid_y;

            m_cellXDim = (m_max_x - m_min_x) / grid_x;
            m_cellYDim = (m_max_y - m_min_y) / grid_y;

            m_nPoints = 0;
        }

        /// <summary>
        /// returns the closest segment point to the given point upto limitDist2. If noone is found it returns null
        /// </summary>
        /// <param name="p"></param>
        /// <param name="limitDist2"></param>
        /// <returns></returns>
        protected SegmentPoint findClosest(SegmentPoint p, double limitDist2, out double smallerDist2)
        {
            SegmentPoint lRetVal = null;
            SegmentPoint sp = null;
            // Cell of p; inside the padded box the quotient is non-negative, so truncation gives
            // the same index as the Math.Floor used in add.
            int idx = (int)((p.m_x - this.m_min_x) / m_cellXDim);
            int idy = (int)((p.m_y - this.m_min_y) / m_cellYDim);

            int dummy;
            smallerDist2 = limitDist2;
            // If p's own cell is empty, smallerDist2 stays at limitDist2 and the neighbours are
            // searched against the original limit.
            if (m_grid[idx, idy] != null)
                sp = m_grid[idx, idy].getClosestPoint(p, limitDist2,out dummy, out smallerDist2);

            if (sp != null)
            {
                lRetVal = sp;
                limitDist2 = smallerDist2;

                if (limitDist2 == 0)
                    return lRetVal;
            }


            // Here north means larger y: curr_y_north is the lower y edge and curr_y_south the
            // upper one, which is why closeNorth measures to curr_y_south and goes with row idy +
            // 1.
            double curr_x_west = this.m_min_x + m_cellXDim * idx;
            double curr_x_east = curr_x_west + m_cellXDim;
            double curr_y_north = this.m_min_y + m_cellYDim * idy;
            double curr_y_south = curr_y_north + m_cellYDim;

            // A neighbour can hold a closer point only if its shared edge is nearer than the best
            // so far; e.g. with a limit of 0.00001, a point 0.001 inside the west edge gives
            // closeWest = 0.000001, so the west cell is searched. Only the eight adjacent cells
            // are tried.
            double closeWest = (p.m_x - curr_x_west) * (p.m_x - curr_x_west);
            double closeEast = (p.m_x - curr_x_east) * (p.m_x - curr_x_east);
            double closeNorth = (p.m_y - curr_y_south) * (p.m_y - curr_y_south);
            double closeSouth = (p.m_y - curr_y_north) * (p.m_y - curr_y_north);

            // Each neighbour search takes the current best as its limit, so a later cell replaces
            // lRetVal only with a strictly closer point.
            if (idx > 0 && closeWest < limitDist2 && m_grid[idx - 1, idy] != null)
            {
                sp = m_grid[idx - 1, idy].getClosestPoint(p, limitDist2, out dummy, out smallerDist2);

                if (sp != null)
                {
                    limitDist2 = smallerDist2;
                    lRetVal = sp;
                }
            }

            if (idx + 1 < m_stepX && closeEast < limitDist2 && m_grid[idx + 1, idy] != null)
            {
                sp = m_grid[idx + 1, idy].getClosestPoint(p, limitDist2, out dummy, out smallerDist2);

                if (sp != null)
                {
                    limitDist2 = smallerDist2;
                    lRetVal = sp;
                }
            }

            if (idy + 1 < m_stepY && closeNorth < limitDist2 && m_grid[idx, idy + 1] != null)
            {
                sp = m_grid[idx, idy + 1].getClosestPoint(p, limitDist2, out dummy, out smallerDist2);

                if (sp != null)
                {
                    limitDist2 = smallerDist2;
                    lRetVal = sp;
                }
            }

            if (idy > 0 && closeSouth < limitDist2 && m_grid[idx, idy - 1] != null)
            {
                sp = m_grid[idx, idy - 1].getClosestPoint(p, limitDist2, out dummy, out smallerDist2);

                if (sp != null)
                {
                    limitDist2 = smallerDist2;
                    lRetVal = sp;
                }
            }

            // A corner cell needs p near both edges that meet there.
            if (idx > 0 && idy + 1 < m_stepY && closeWest < limitDist2 && closeNorth < limitDist2 && m_grid[idx - 1, idy + 1] != null)
            {
                sp = m_grid[idx - 1, idy + 1].getClosestPoint(p, limitDist2, out dummy, out smallerDist2);

                if (sp != null)
                {
                    limitDist2 = smallerDist2;
                    lRetVal = sp;
                }
            }


            if (idx + 1 < m_stepX && idy + 1 < m_stepY && closeEast < limitDist2 && closeNorth < limitDist2 && m_grid[idx + 1, idy + 1] != null)
            {
                sp = m_grid[idx + 1, idy + 1].getClosestPoint(p, limitDist2, out dummy, out smallerDist2);

                if (sp != null)
                {
                    limitDist2 = smallerDist2;
                    lRetVal = sp;
                }
            }


            if (idx > 0 && idy > 0 && closeWest < limitDist2 && closeSouth < limitDist2 && m_grid[idx - 1, idy - 1] != null)
            {
                sp = m_grid[idx - 1, idy - 1].getClosestPoint(p, limitDist2, out dummy, out smallerDist2);

                if (sp != null)
                {
                    limitDist2 = smallerDist2;
                    lRetVal = sp;
                }
            }


            if (idx + 1 < m_stepX && idy > 0 && closeEast < limitDist2 && closeSouth < limitDist2 && m_grid[idx + 1, idy - 1] != null)
            {
                sp = m_grid[idx + 1, idy - 1].getClosestPoint(p, limitDist2, out dummy, out smallerDist2);

                if (sp != null)
                {
                    limitDist2 = smallerDist2;
                    lRetVal = sp;
                }
            }

            return lRetVal;
        }

        /// <summary>
        /// Walks a chain: from p it crosses p's segment to the other end, moves that end from its
        /// cell into the polyline, then asks followPoint for a touching end of another segment and
        /// repeats. It stops when no touching point remains or when the far end's cell reports it
        /// absent.
        /// </summary>
        protected void followSegment(SegmentPoint p, PolyLine poly)
        {
            while (p != null)
            {
                Segment s = p.m_owner;
                SegmentPoint temp = s.m_p1 == p ? s.m_p2 : s.m_p1;
                if (!temp.m_cell.remove(temp))
                    return;

                // Only the far end is appended; the point that led here lies within tolerance of
                // the previous polyline point, so adding it too would repeat a position.
                poly.add(temp.m_x, temp.m_y);
                m_nPoints--;
                p = followPoint(temp, poly);
            }
        }

        /// <summary>
        /// Finds the closest remaining point within s_tollerance2 of p, takes it out of the grid
        /// and returns it as the start of the next segment; null ends the chain.
        /// </summary>
        protected SegmentPoint followPoint(SegmentPoint p, PolyLine poly)
        {
            double smallerDist2 = PolyConnector.s_tollerance2;
            SegmentPoint temp = findClosest(p, PolyConnector.s_tollerance2,out smallerDist2);
            if (temp != null)
            {
                if (smallerDist2 < PolyConnector.s_tollerance2)
                {
                    temp.m_cell.remove(temp);
                    m_nPoints--;
                    return temp;
                }
            }
            return null;
        }

        public void add(Segment s)
        {
            // Checked conversion makes a coordinate far outside the box throw OverflowException
            // instead of wrapping; one just outside the padded box gives an index outside the grid
            // array.
            int ix = checked((int)Math.Floor((s.m_p1.m_x - m_min_x) / m_cellXDim));
            int iy = checked((int)Math.Floor((s.m_p1.m_y - m_min_y) / m_cellYDim));
            // Cells are created on first use, so empty areas stay null, and findClosest and
            // connect test for that.
            if (m_grid[ix, iy] == null)
                m_grid[ix, iy] = new PolyCell();

            m_grid[ix, iy].add(s.m_p1);
            m_nPoints++;

            ix = checked((int)Math.Floor((s.m_p2.m_x - m_min_x) / m_cellXDim));
            iy = checked((int)Math.Floor((s.m_p2.m_y - m_min_y) / m_cellYDim));
            if (m_grid[ix, iy] == null)
                m_grid[ix, iy] = new PolyCell();

            m_grid[ix, iy].add(s.m_p2);
            m_nPoints++;
        }

        /// <summary>
        /// Scans the grid column by column; each non-empty cell yields a seed, which is removed and
        /// grown into a polyline in both directions. The outer loop repeats whole scans until
        /// m_nPoints reaches zero, and when outCntrl is given the remaining count is appended to
        /// its text once per column.
        /// </summary>
        public List<PolyLine> connect(TextBox outCntrl)
        {
            List<PolyLine> retVal = new List<PolyLine>();
            while (m_nPoints > 0)
            {
                if (outCntrl != null)
                    outCntrl.Text += Environment.NewLine;

                for (int ix = 0; ix < m_stepX; ix++)
                {
                    if (outCntrl != null)
                        outCntrl.Text += String.Format("{0} ...",m_nPoints);
                    for (int iy = 0; iy < m_stepY; iy++)
                    {
                        if (m_grid[ix, iy] == null)
                            continue;
                        if (m_grid[ix, iy].m_cellPoints.Count == 0)
                            continue;

                        // Because the seed leaves the grid first, a chain that loops back to the
                        // seed's position does not find the seed again.
                        SegmentPoint start = m_grid[ix, iy].removePointAt(0);
                        if (start == null)
                            continue;

                        m_nPoints--;

                        //start a new polyline
                        PolyLine newPoly = new PolyLine(start.m_x, start.m_y);
                        followSegment(start, newPoly);
                        // The chain is followed forward first. When more is joined to the start
                        // point, the points so far are reversed so that the start is last, and
                        // the backward part of an open chain seeded mid-way continues from it.
                        SegmentPoint restart = followPoint(start, newPoly);
                        if (restart != null)
                        {
                            newPoly.m_points.Reverse();
                            followSegment(restart, newPoly);
                        }

                        // Sets isClosed when the two ends meet within tolerance, which later
                        // decides filling and area.
                        newPoly.cleanup();

                        // only add polyline if has a shape
                        if (newPoly.Count > 1)
                            retVal.Add(newPoly);

                        if (m_nPoints == 0)
                            break;

                    }
                    if (m_nPoints == 0)
                        break;
                }
            }
            return retVal;
        }
    }
}
