/*
 * Triangulates the laser points kept by the GRID/TIN settings and answers which triangle holds a
 * given point. CreateTIN turns the kept points into indices of m_Points. initTriangulation then
 * sets up shifted coordinates and an enclosing triangle, sortForInsertion orders the indices, and
 * insertPoint adds them one by one by walking to the containing triangle and refilling the cavity
 * around it. The working lists m_X, m_Y, m_V, m_N and m_Mark are shared by these steps. Once all
 * points are in, the real triangles go to m_Triangles and createBuckets indexes them for
 * GetTriangle; ElevationCurve reads m_Points and m_Triangles.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;

namespace LaserScanning
{
    /// <summary>
    /// Delaunaytriangulering (Bowyer-Watson) av de laserpunkter som klarar GRID/TIN-inställningarna.
    /// m_Points är LaserDatans egen punktlista och trianglarnas hörn är index i den.
    /// </summary>
    public class Delaunay
    {
        public Collection<LaserPoint> m_Points;
        /// <summary>
        /// Corner indices into m_Points, counterclockwise, holding only triangles with no corner of
        /// the enclosing triangle.
        /// </summary>
        public List<Triangle> m_Triangles = new List<Triangle>();

        /// <summary>
        /// Polled during the insertion loop; when it is set the work stops and m_EventStopped is
        /// set in answer.
        /// </summary>
        private ManualResetEvent m_EventStop;
        private ManualResetEvent m_EventStopped;
        private frmMain m_form;
        private LaserGRIDTINSettings m_LaserGRIDTINSettings;

        // Under trianguleringen: koordinater relativt (m_OriginX, m_OriginY), index som i m_Points,
        // de tre hörnen i den omslutande triangeln sist. Triangel t har hörnen
        // m_V[3t..3t+2] moturs och m_N[3t+k] är grannen över kanten mitt emot hörn k.
        private double[] m_X, m_Y;
        /// <summary>
        /// Subtracting the lowest x and y keeps the numbers in orient and inCircle small.
        /// </summary>
        private double m_OriginX, m_OriginY;
        private List<int> m_V = new List<int>();
        private List<int> m_N = new List<int>();
        /// <summary>
        /// Per triangle, the index of the point whose cavity last took it in, or -1; stamping with
        /// the point index means marks never need resetting between insertions.
        /// </summary>
        private List<int> m_Mark = new List<int>();
        private int m_LastTriangle;

        // Rutnät över trianglarnas omslutande rektanglar, för GetTriangle.
        private List<int>[,] m_Buckets;
        private double m_BucketMinX, m_BucketMinY, m_BucketSize;

        public Delaunay(ManualResetEvent eventStop, ManualResetEvent eventStopped, frmMain form, LaserGRIDTINSettings laserGRIDTINSettings)
        {
            m_EventStop = eventStop;
            m_EventStopped = eventStopped;
            m_form = form;
            m_LaserGRIDTINSettings = laserGRIDTINSettings;
        }

        /// <summary>
        /// Triangulerar de bortsorterade punkterna; punkter med samma x och y som en redan tagen
        /// punkt hoppas över.
        /// </summary>
        public void CreateTIN(LaserData laserData)
        {
            m_Points = laserData.LaserPoints;
            m_Triangles.Clear();
            LaserGRID laserGRID = new LaserGRID(m_EventStop, m_EventStopped, m_form, m_LaserGRIDTINSettings);
            Collection<LaserPoint> laserPoints = laserGRID.sortOutLaserPoints(laserData, m_LaserGRIDTINSettings);

            // Lets the kept points be named by their index in m_Points; a kept point missing here
            // makes the lookup below throw KeyNotFoundException.
            Dictionary<LaserPoint, int> indexOf = new Dictionary<LaserPoint, int>(m_Points.Count);
            for (int i = 0; i < m_Points.Count; i++)
                indexOf[m_Points[i]] = i;
            int[] order = new int[laserPoints.Count];
            for (int i = 0; i < laserPoints.Count; i++)
                order[i] = indexOf[laserPoints[i]];
            indexOf = null;
            // Fewer than three points make no triangle, so m_Triangles stays empty.
            if (order.Length < 3)
                return;

            initTriangulation(order);
            // Must follow initTriangulation, because the sort keys are read from m_X and m_Y.
            sortForInsertion(order);

            string ledText = GeneralClient.GetLedText(GeneralClient.Application, "Delaunay", "CreateTIN", GeneralClient.UserLanguage);
            for (int i = 0; i < order.Length; i++)
            {
                insertPoint(order[i]);
                // Progress goes to the form every 10000 points, e.g. after 30000 of 120000 it
                // shows 25%.
                if ((i + 1) % 10000 == 0)
                {
                    m_form.Invoke(m_form.m_DelegateAddString, new object[] { ledText + (100 * (i + 1) / order.Length).ToString() + "%" });
                    Thread.Sleep(1);
                }
                // Polled without waiting at every 1000th point, the first included; on stop,
                // m_Triangles stays empty.
                if (i % 1000 == 0 && m_EventStop.WaitOne(0, true))
                {
                    m_EventStopped.Set();
                    return;
                }
            }

            int n = m_Points.Count;
            for (int t = 0; t < m_V.Count / 3; t++)
            {
                // Indices n to n+2 are the enclosing corners, so triangles touching them are left
                // out.
                if (m_V[3 * t] < 0 || m_V[3 * t] >= n || m_V[3 * t + 1] >= n || m_V[3 * t + 2] >= n)
                    continue;
                m_Triangles.Add(new Triangle() { IndexV1 = m_V[3 * t], IndexV2 = m_V[3 * t + 1], IndexV3 = m_V[3 * t + 2] });
            }
            m_X = m_Y = null;
            m_V.Clear(); m_N.Clear(); m_Mark.Clear();
            createBuckets();

            ledText = GeneralClient.GetLedText(GeneralClient.Application, "Delaunay", "CreateTIN_Ready", GeneralClient.UserLanguage) + m_Triangles.Count.ToString();
            m_form.Invoke(m_form.m_DelegateAddString, new object[] { ledText });
        }

        /// <summary>
        /// Triangeln som punkten (x, y) ligger i (kanterna inräknade), eller null utanför TIN:en.
        /// </summary>
        public Triangle GetTriangle(double x, double y)
        {
            if (m_Buckets == null)
                return null;
            int col = (int)Math.Floor((x - m_BucketMinX) / m_BucketSize);
            int row = (int)Math.Floor((y - m_BucketMinY) / m_BucketSize);
            if (col < 0 || row < 0 || col >= m_Buckets.GetLength(0) || row >= m_Buckets.GetLength(1))
                return null;
            // The cell lists every triangle whose bounding box covers it, so any triangle holding
            // (x, y) is among them; a point on a shared edge gets whichever passes first.
            foreach (int t in m_Buckets[col, row])
            {
                Triangle triangle = m_Triangles[t];
                LaserPoint p1 = m_Points[triangle.IndexV1], p2 = m_Points[triangle.IndexV2], p3 = m_Points[triangle.IndexV3];
                // The tolerance is 1e-9 of twice the signed area, so it grows with the triangle.
                // Since corners are counterclockwise, an inside point gives three non-negative
                // products; e.g. (0,0), (1,0), (0,1) and the point (0.5, 0.5) give 0.5, 0 and 0.5.
                double scale = 1e-9 * ((p2.X - p1.X) * (p3.Y - p1.Y) - (p3.X - p1.X) * (p2.Y - p1.Y));
                if ((p2.X - p1.X) * (y - p1.Y) - (p2.Y - p1.Y) * (x - p1.X) >= -scale &&
                    (p3.X - p2.X) * (y - p2.Y) - (p3.Y - p2.Y) * (x - p2.X) >= -scale &&
                    (p1.X - p3.X) * (y - p3.Y) - (p1.Y - p3.Y) * (x - p3.X) >= -scale)
                    return triangle;
            }
            return null;
        }

        private void createBuckets()
        {
            m_Buckets = null;
            if (m_Triangles.Count == 0)
                return;
            double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
            foreach (Triangle triangle in m_Triangles)
            {
                foreach (int i in new int[] { triangle.IndexV1, triangle.IndexV2, triangle.IndexV3 })
                {
                    minX = Math.Min(minX, m_Points[i].X); maxX = Math.Max(maxX, m_Points[i].X);
                    minY = Math.Min(minY, m_Points[i].Y); maxY = Math.Max(maxY, m_Points[i].Y);
                }
            }
            m_BucketMinX = minX;
            m_BucketMinY = minY;
            // The cell side is the side of a square with the average area per triangle; e.g. a 100
            // by 50 box with 5000 triangles gives 1, so 101 columns and 51 rows. The 1e-6 floor
            // keeps a zero width or height from giving size zero.
            m_BucketSize = Math.Max(Math.Sqrt((maxX - minX) * (maxY - minY) / m_Triangles.Count), 1e-6);
            int cols = (int)Math.Floor((maxX - minX) / m_BucketSize) + 1;
            int rows = (int)Math.Floor((maxY - minY) / m_BucketSize) + 1;
            m_Buckets = new List<int>[cols, rows];
            for (int c = 0; c < cols; c++)
                for (int r = 0; r < rows; r++)
                    m_Buckets[c, r] = new List<int>();
            for (int t = 0; t < m_Triangles.Count; t++)
            {
                Triangle triangle = m_Triangles[t];
                LaserPoint p1 = m_Points[triangle.IndexV1], p2 = m_Points[triangle.IndexV2], p3 = m_Points[triangle.IndexV3];
                int c0 = (int)Math.Floor((Math.Min(p1.X, Math.Min(p2.X, p3.X)) - minX) / m_BucketSize);
                int c1 = (int)Math.Floor((Math.Max(p1.X, Math.Max(p2.X, p3.X)) - minX) / m_BucketSize);
                int r0 = (int)Math.Floor((Math.Min(p1.Y, Math.Min(p2.Y, p3.Y)) - minY) / m_BucketSize);
                int r1 = (int)Math.Floor((Math.Max(p1.Y, Math.Max(p2.Y, p3.Y)) - minY) / m_BucketSize);
                // Cells covered only by the bounding box are included too; GetTriangle's exact
                // test rejects those.
                for (int c = c0; c <= c1; c++)
                    for (int r = r0; r <= r1; r++)
                        m_Buckets[c, r].Add(t);
            }
        }

        /// <summary>
        /// Sätter upp de relativa koordinaterna och en stor triangel som omsluter alla punkter.
        /// </summary>
        private void initTriangulation(int[] order)
        {
            int n = m_Points.Count;
            double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
            foreach (int i in order)
            {
                minX = Math.Min(minX, m_Points[i].X); maxX = Math.Max(maxX, m_Points[i].X);
                minY = Math.Min(minY, m_Points[i].Y); maxY = Math.Max(maxY, m_Points[i].Y);
            }
            m_OriginX = minX;
            m_OriginY = minY;
            // Sized by m_Points so it shares its indices; entries of points not kept stay zero and
            // are not read.
            m_X = new double[n + 3];
            m_Y = new double[n + 3];
            foreach (int i in order)
            {
                m_X[i] = m_Points[i].X - m_OriginX;
                m_Y[i] = m_Points[i].Y - m_OriginY;
            }
            // The enclosing triangle spans 20 times the larger box side, at least 1, around the
            // box centre; e.g. a 100 by 50 box gives corners (-1950, -75), (2050, -75), (50,
            // 2025), counterclockwise.
            double size = Math.Max(Math.Max(maxX - minX, maxY - minY), 1);
            double midX = (maxX - minX) / 2, midY = (maxY - minY) / 2;
            m_X[n] = midX - 20 * size; m_Y[n] = midY - size;
            m_X[n + 1] = midX + 20 * size; m_Y[n + 1] = midY - size;
            m_X[n + 2] = midX; m_Y[n + 2] = midY + 20 * size;
            m_V.Clear(); m_N.Clear(); m_Mark.Clear();
            m_V.AddRange(new int[] { n, n + 1, n + 2 });
            m_N.AddRange(new int[] { -1, -1, -1 });
            m_Mark.Add(-1);
            m_LastTriangle = 0;
        }

        /// <summary>
        /// Sorterar punkterna i band i y-led, fram och tillbaka i x-led, så att varje ny punkt
        /// ligger nära den förra och sökningen efter dess triangel blir kort.
        /// </summary>
        private void sortForInsertion(int[] order)
        {
            double maxY = 0;
            foreach (int i in order)
                maxY = Math.Max(maxY, m_Y[i]);
            // About sqrt(N/4) bands, e.g. 10000 points give 50. The added 1e-9 keeps the topmost
            // point in the last band and avoids dividing by zero when all y are equal.
            int numberOfBands = Math.Max(1, (int)Math.Sqrt(order.Length / 4.0));
            double bandHeight = maxY / numberOfBands + 1e-9;
            double[] keys = new double[order.Length];
            double maxX = 0;
            foreach (int i in order)
                maxX = Math.Max(maxX, m_X[i]);
            for (int k = 0; k < order.Length; k++)
            {
                int band = (int)(m_Y[order[k]] / bandHeight);
                double x = m_X[order[k]];
                // Each band takes a key range 2*(maxX+1) wide, wider than any x, and odd bands run
                // right to left; e.g. maxX 99, band 3, x 10 gives 3*200 + 89 = 689.
                keys[k] = band * (maxX + 1) * 2 + ((band % 2 == 0) ? x : maxX - x);
            }
            Array.Sort(keys, order);
        }

        private double orient(int a, int b, double px, double py)
        {
            return (m_X[b] - m_X[a]) * (py - m_Y[a]) - (m_Y[b] - m_Y[a]) * (px - m_X[a]);
        }

        /// <summary>
        /// Större än 0 när (px, py) ligger inom omskrivna cirkeln till triangel t.
        /// </summary>
        private double inCircle(int t, double px, double py)
        {
            int a = m_V[3 * t], b = m_V[3 * t + 1], c = m_V[3 * t + 2];
            double adx = m_X[a] - px, ady = m_Y[a] - py;
            double bdx = m_X[b] - px, bdy = m_Y[b] - py;
            double cdx = m_X[c] - px, cdy = m_Y[c] - py;
            return (adx * adx + ady * ady) * (bdx * cdy - cdx * bdy)
                 - (bdx * bdx + bdy * bdy) * (adx * cdy - cdx * ady)
                 + (cdx * cdx + cdy * cdy) * (adx * bdy - bdx * ady);
        }

        /// <summary>
        /// Lägger in punkt p: tar bort trianglarna vars omskrivna cirkel innehåller p och fyller
        /// hålet med trianglar från hålets kanter till p.
        /// </summary>
        private void insertPoint(int p)
        {
            double px = m_X[p], py = m_Y[p];
            // Gå från den senaste triangeln mot punkten.
            int t = m_LastTriangle;
            int steps = 0;
            while (true)
            {
                int next = -1;
                for (int k0 = 0; k0 < 3; k0++)
                {
                    int k = (k0 + steps) % 3;
                    // The edge opposite corner k runs from corner k+1 to k+2, and a negative
                    // orient puts the point beyond it. Starting each step at a different edge
                    // varies which way the walk turns when the point is beyond two edges.
                    if (orient(m_V[3 * t + (k + 1) % 3], m_V[3 * t + (k + 2) % 3], px, py) < 0)
                    {
                        next = m_N[3 * t + k];
                        break;
                    }
                }
                // Stops when no edge has the point beyond it, so t holds it inside or on an edge,
                // or when the edge to cross has no neighbour.
                if (next < 0)
                    break;
                t = next;
                steps++;
            }
            for (int k = 0; k < 3; k++)
            {
                // A point with the same x and y as a corner already placed is left out of every
                // triangle.
                if (m_X[m_V[3 * t + k]] == px && m_Y[m_V[3 * t + k]] == py)
                    return;
            }

            // Hålet: trianglar nåbara från t vars omskrivna cirkel innehåller p.
            List<int> bad = new List<int>();
            Stack<int> stack = new Stack<int>();
            m_Mark[t] = p;
            bad.Add(t);
            stack.Push(t);
            while (stack.Count > 0)
            {
                int s = stack.Pop();
                for (int k = 0; k < 3; k++)
                {
                    int nb = m_N[3 * s + k];
                    if (nb >= 0 && m_Mark[nb] != p && inCircle(nb, px, py) > 0)
                    {
                        m_Mark[nb] = p;
                        bad.Add(nb);
                        stack.Push(nb);
                    }
                }
            }

            // Hålets kanter (a, b) moturs, med grannen utanför.
            List<int[]> edges = new List<int[]>();
            foreach (int s in bad)
            {
                for (int k = 0; k < 3; k++)
                {
                    int nb = m_N[3 * s + k];
                    // An edge is on the boundary when no cavity triangle lies across it, and (a,
                    // b) then runs counterclockwise around the hole. Each entry also keeps the
                    // outside neighbour and the removed triangle s.
                    if (nb < 0 || m_Mark[nb] != p)
                        edges.Add(new int[] { m_V[3 * s + (k + 1) % 3], m_V[3 * s + (k + 2) % 3], nb, s });
                }
            }

            Dictionary<int, int> startingAt = new Dictionary<int, int>();
            int[] newTriangles = new int[edges.Count];
            for (int e = 0; e < edges.Count; e++)
            {
                int nt;
                // The first bad.Count new triangles reuse the slots of the removed ones; any
                // further ones are appended.
                if (e < bad.Count)
                    nt = bad[e];
                else
                {
                    nt = m_V.Count / 3;
                    m_V.AddRange(new int[3]);
                    m_N.AddRange(new int[3]);
                    m_Mark.Add(-1);
                }
                int a = edges[e][0], b = edges[e][1], nb = edges[e][2];
                // (a, b, p) is counterclockwise because p lies left of a to b; the edge opposite p
                // is the old boundary edge shared with nb.
                m_V[3 * nt] = a; m_V[3 * nt + 1] = b; m_V[3 * nt + 2] = p;
                m_N[3 * nt + 2] = nb;
                if (nb >= 0)
                {
                    // In nb the shared edge runs from b to a, so corner k+1 is b. Matching b as
                    // well matters because s may already be the slot of a new triangle that nb
                    // points to across another edge.
                    for (int k = 0; k < 3; k++)
                        if (m_N[3 * nb + k] == edges[e][3] && m_V[3 * nb + (k + 1) % 3] == b)
                            m_N[3 * nb + k] = nt;
                }
                m_Mark[nt] = -1;
                // Each boundary corner starts one boundary edge, so this finds the new triangle
                // that follows around p.
                startingAt[a] = nt;
                newTriangles[e] = nt;
            }
            foreach (int nt in newTriangles)
            {
                // Kanten (b, p) mitt emot a delas med triangeln som börjar i b, kanten (p, a) mitt
                // emot b med triangeln som slutar i a.
                int other = startingAt[m_V[3 * nt + 1]];
                m_N[3 * nt] = other;
                m_N[3 * other + 1] = nt;
            }
            m_LastTriangle = newTriangles[0];
        }
    }
}
