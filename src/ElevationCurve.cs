using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;

namespace LaserScanning
{
    /// <summary>
    /// Traces the elevation curves at the heights Ordinata + k * LaserDataEquidistance from a GRID
    /// or a TIN. The surface is cut into triangles (each GRID cell into two), every triangle gives
    /// at most one straight piece per height, and the pieces of one height are joined into
    /// polylines by their shared end points.
    /// </summary>
    public class ElevationCurve
    {
        public class dElevationPoint
        {
            public double x, y;
        }

        /// <summary>
        /// One polyline at one height. ShapeFile fills the bounding box, record number, parts and
        /// shape points when it writes the curve.
        /// </summary>
        public class dElevationCurve
        {
            public List<dElevationPoint> points = new List<dElevationPoint>();
            public double zValue;
            public double Xmin, Xmax, Ymin, Ymax;
            public int recnumber;
            public int numberOfParts;
            public int numberOfPoints;
            public Collection<int> shapeParts;
            public Collection<DoublePoint> shapePoints;
        }

        /// <summary>
        /// Generalizing drops the points that lie closer than this (metres) to the thinned line.
        /// </summary>
        private const double GeneralizeTolerance = 0.25;

        private ManualResetEvent m_EventStop;
        private ManualResetEvent m_EventStopped;
        private frmMain m_form;
        private ElevationCurveSettings m_Settings;
        /// <summary>
        /// The pieces of each height step k, each piece as its two end points.
        /// </summary>
        private Dictionary<int, List<dElevationPoint[]>> m_Pieces = new Dictionary<int, List<dElevationPoint[]>>();

        public List<dElevationCurve> ElevationCurves = new List<dElevationCurve>();
        /// <summary>
        /// The lowest x and y of all curve points; the OCAD file stores the points relative to them.
        /// </summary>
        public double Xmin, Ymin;

        public ElevationCurve(ManualResetEvent eventStop, ManualResetEvent eventStopped, frmMain form, ElevationCurveSettings settings)
        {
            m_EventStop = eventStop;
            m_EventStopped = eventStopped;
            m_form = form;
            m_Settings = settings;
        }

        /// <summary>
        /// Traces the curves through the GRID nodes. A cell is cut into two triangles along the
        /// diagonal from [col,row] to [col+1,row+1]; triangles with a node without height are left out.
        /// </summary>
        public void CreateElevationCurves(LaserGRID laserGRID)
        {
            LaserPoint[,] grid = laserGRID.GRID_LaserPoints;
            for (int col = 0; col < laserGRID.NumberOfColumns - 1; col++)
            {
                for (int row = 0; row < laserGRID.NumberOfRows - 1; row++)
                {
                    addTriangle(grid[col, row], grid[col + 1, row], grid[col + 1, row + 1]);
                    addTriangle(grid[col, row], grid[col + 1, row + 1], grid[col, row + 1]);
                }
                if (col % 100 == 0)
                    addString(GeneralClient.GetLedText(GeneralClient.Application, "ElevationCurve", "CreateCurves", GeneralClient.UserLanguage) + (100 * col / laserGRID.NumberOfColumns).ToString() + "%");
                if (m_EventStop.WaitOne(0, true))
                {
                    m_EventStopped.Set();
                    return;
                }
            }
            createCurves();
        }

        /// <summary>
        /// Traces the curves through the triangles of the TIN.
        /// </summary>
        public void CreateElevationCurves(Delaunay delaunay)
        {
            Collection<LaserPoint> points = delaunay.m_Points;
            for (int i = 0; i < delaunay.m_Triangles.Count; i++)
            {
                Triangle triangle = delaunay.m_Triangles[i];
                addTriangle(points[triangle.IndexV1], points[triangle.IndexV2], points[triangle.IndexV3]);
                if (i % 10000 == 0)
                {
                    addString(GeneralClient.GetLedText(GeneralClient.Application, "ElevationCurve", "CreateCurves", GeneralClient.UserLanguage) + (100 * (long)i / delaunay.m_Triangles.Count).ToString() + "%");
                    if (m_EventStop.WaitOne(0, true))
                    {
                        m_EventStopped.Set();
                        return;
                    }
                }
            }
            createCurves();
        }

        private void addString(string text)
        {
            m_form.Invoke(m_form.m_DelegateAddString, new object[] { text });
        }

        private double height(int k)
        {
            return (double)m_Settings.Ordinata + k * (double)m_Settings.LaserDataEquidistance;
        }

        /// <summary>
        /// A point without height (-9999), or with IsClean a water point (class 9), gives no curve.
        /// </summary>
        private bool hasHeight(LaserPoint point)
        {
            return point.Z != LaserData.Z_NO_VALUE && !(m_Settings.IsClean && point.ClassificationPointClass == (int)LaserPoint.PointClass.Water);
        }

        /// <summary>
        /// Adds the piece of each curve height that crosses the triangle. A corner at or above the
        /// height counts as above; the piece joins the two edges of the corner that is alone on its side.
        /// </summary>
        private void addTriangle(LaserPoint a, LaserPoint b, LaserPoint c)
        {
            if (!hasHeight(a) || !hasHeight(b) || !hasHeight(c))
                return;
            double zMin = Math.Min(a.Z, Math.Min(b.Z, c.Z));
            double zMax = Math.Max(a.Z, Math.Max(b.Z, c.Z));
            for (int k = (int)Math.Ceiling((zMin - m_Settings.Ordinata) / m_Settings.LaserDataEquidistance); height(k) <= zMax; k++)
            {
                double z = height(k);
                bool aAbove = a.Z >= z, bAbove = b.Z >= z, cAbove = c.Z >= z;
                if (aAbove == bAbove && bAbove == cAbove)
                    continue;
                LaserPoint alone = c, other1 = a, other2 = b;
                if (aAbove == cAbove) { alone = b; other1 = a; other2 = c; }
                else if (bAbove == cAbove) { alone = a; other1 = b; other2 = c; }
                dElevationPoint p1 = crossing(alone, other1, z);
                dElevationPoint p2 = crossing(alone, other2, z);
                if (p1.x == p2.x && p1.y == p2.y)
                    continue;
                if (!m_Pieces.ContainsKey(k))
                    m_Pieces[k] = new List<dElevationPoint[]>();
                m_Pieces[k].Add(new dElevationPoint[] { p1, p2 });
            }
        }

        /// <summary>
        /// Where the height z crosses the edge. The edge is always reckoned from its lower end, so
        /// the two triangles that share it give exactly the same point.
        /// </summary>
        private dElevationPoint crossing(LaserPoint p, LaserPoint q, double z)
        {
            LaserPoint low = p.Z < q.Z ? p : q;
            LaserPoint high = p.Z < q.Z ? q : p;
            if (high.Z == z)
                return new dElevationPoint { x = high.X, y = high.Y };
            double t = (z - low.Z) / (high.Z - low.Z);
            return new dElevationPoint { x = low.X + t * (high.X - low.X), y = low.Y + t * (high.Y - low.Y) };
        }

        /// <summary>
        /// Joins the pieces of every height into curves, then corrects and generalizes them as the
        /// settings say.
        /// </summary>
        private void createCurves()
        {
            addString(GeneralClient.GetLedText(GeneralClient.Application, "ElevationCurve", "JoinCurves", GeneralClient.UserLanguage));
            List<int> steps = new List<int>(m_Pieces.Keys);
            steps.Sort();
            foreach (int k in steps)
            {
                List<List<dElevationPoint>> lines = joinPieces(m_Pieces[k]);
                if (m_Settings.IsCorrectCurves)
                    closeGaps(lines);
                foreach (List<dElevationPoint> line in lines)
                {
                    if (m_Settings.IsCorrectCurves && length(line) < m_Settings.MinCurveLength)
                        continue;
                    dElevationCurve curve = new dElevationCurve();
                    curve.zValue = height(k);
                    curve.points = m_Settings.IsGeneralize ? generalize(line) : line;
                    ElevationCurves.Add(curve);
                }
                if (m_EventStop.WaitOne(0, true))
                {
                    m_EventStopped.Set();
                    return;
                }
            }
            m_Pieces.Clear();

            bool first = true;
            foreach (dElevationCurve curve in ElevationCurves)
            {
                foreach (dElevationPoint point in curve.points)
                {
                    if (first || point.x < Xmin) Xmin = point.x;
                    if (first || point.y < Ymin) Ymin = point.y;
                    first = false;
                }
            }
            addString(GeneralClient.GetLedText(GeneralClient.Application, "ElevationCurve", "Ready", GeneralClient.UserLanguage) + ElevationCurves.Count.ToString());
        }

        private static Tuple<double, double> place(dElevationPoint point)
        {
            return Tuple.Create(point.x, point.y);
        }

        /// <summary>
        /// Joins pieces that share an end point into polylines. A closed curve ends on its own
        /// first point.
        /// </summary>
        private List<List<dElevationPoint>> joinPieces(List<dElevationPoint[]> pieces)
        {
            Dictionary<Tuple<double, double>, List<int>> ends = new Dictionary<Tuple<double, double>, List<int>>();
            for (int i = 0; i < pieces.Count; i++)
            {
                foreach (dElevationPoint point in pieces[i])
                {
                    List<int> atPlace;
                    if (!ends.TryGetValue(place(point), out atPlace))
                        ends[place(point)] = atPlace = new List<int>();
                    atPlace.Add(i);
                }
            }
            bool[] used = new bool[pieces.Count];
            List<List<dElevationPoint>> lines = new List<List<dElevationPoint>>();
            for (int i = 0; i < pieces.Count; i++)
            {
                if (used[i])
                    continue;
                used[i] = true;
                List<dElevationPoint> line = new List<dElevationPoint>(pieces[i]);
                extend(line, pieces, ends, used);
                line.Reverse();
                extend(line, pieces, ends, used);
                lines.Add(line);
            }
            return lines;
        }

        private void extend(List<dElevationPoint> line, List<dElevationPoint[]> pieces, Dictionary<Tuple<double, double>, List<int>> ends, bool[] used)
        {
            while (true)
            {
                Tuple<double, double> last = place(line[line.Count - 1]);
                int at = ends[last].FindIndex(i => !used[i]);
                if (at < 0)
                    return;
                int next = ends[last][at];
                used[next] = true;
                line.Add(place(pieces[next][0]).Equals(last) ? pieces[next][1] : pieces[next][0]);
            }
        }

        private static bool isClosed(List<dElevationPoint> line)
        {
            return line.Count > 2 && line[0].x == line[line.Count - 1].x && line[0].y == line[line.Count - 1].y;
        }

        private static double distance(dElevationPoint p, dElevationPoint q)
        {
            return Math.Sqrt((p.x - q.x) * (p.x - q.x) + (p.y - q.y) * (p.y - q.y));
        }

        private static double length(List<dElevationPoint> line)
        {
            double sum = 0;
            for (int i = 1; i < line.Count; i++)
                sum += distance(line[i - 1], line[i]);
            return sum;
        }

        /// <summary>
        /// Closes the gaps shorter than MinGlappDist between the ends of the open curves of one
        /// height: an end is joined to the nearest end, which may be the curve's own other end.
        /// </summary>
        private void closeGaps(List<List<dElevationPoint>> lines)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                List<dElevationPoint> line = lines[i];
                int turns = 0;
                while (turns < 2 && !isClosed(line))
                {
                    dElevationPoint end = line[line.Count - 1];
                    double nearest = m_Settings.MinGlappDist;
                    int partner = -1;
                    bool partnerReversed = false;
                    if (line.Count > 2 && distance(end, line[0]) < nearest)
                    {
                        nearest = distance(end, line[0]);
                        partner = i;
                    }
                    for (int j = 0; j < lines.Count; j++)
                    {
                        if (j == i || isClosed(lines[j]))
                            continue;
                        if (distance(end, lines[j][0]) < nearest)
                        {
                            nearest = distance(end, lines[j][0]);
                            partner = j;
                            partnerReversed = false;
                        }
                        if (distance(end, lines[j][lines[j].Count - 1]) < nearest)
                        {
                            nearest = distance(end, lines[j][lines[j].Count - 1]);
                            partner = j;
                            partnerReversed = true;
                        }
                    }
                    if (partner < 0)
                    {
                        // Nothing near this end: try the other end.
                        line.Reverse();
                        turns++;
                        continue;
                    }
                    if (partner == i)
                    {
                        line.Add(line[0]);
                    }
                    else
                    {
                        if (partnerReversed)
                            lines[partner].Reverse();
                        line.AddRange(lines[partner]);
                        lines.RemoveAt(partner);
                        if (partner < i)
                            i--;
                    }
                    turns = 0;
                }
            }
        }

        /// <summary>
        /// Thins the curve (Douglas-Peucker): keeps the end points and, between two kept points,
        /// the farthest point from their line while it lies farther than GeneralizeTolerance.
        /// </summary>
        private List<dElevationPoint> generalize(List<dElevationPoint> line)
        {
            bool[] keep = new bool[line.Count];
            keep[0] = keep[line.Count - 1] = true;
            thin(line, keep, 0, line.Count - 1);
            List<dElevationPoint> thinned = new List<dElevationPoint>();
            for (int i = 0; i < line.Count; i++)
                if (keep[i])
                    thinned.Add(line[i]);
            return thinned;
        }

        private void thin(List<dElevationPoint> line, bool[] keep, int first, int last)
        {
            int farthest = -1;
            double farthestDistance = GeneralizeTolerance;
            dElevationPoint p = line[first], q = line[last];
            double segmentLength = distance(p, q);
            for (int i = first + 1; i < last; i++)
            {
                // Distance to the line through p and q, or to p when the curve has come back to it.
                double d = segmentLength == 0 ? distance(line[i], p) :
                    Math.Abs((q.x - p.x) * (p.y - line[i].y) - (p.x - line[i].x) * (q.y - p.y)) / segmentLength;
                if (d > farthestDistance)
                {
                    farthestDistance = d;
                    farthest = i;
                }
            }
            if (farthest < 0)
                return;
            keep[farthest] = true;
            thin(line, keep, first, farthest);
            thin(line, keep, farthest, last);
        }
    }
}
