/*
 * Builds a regular grid of heights from laser points and answers position queries against it.
 * CreateGRID filters the points to the settings' box and attribute limits, sizes the [column, row]
 * node array from the box and cell size, fills it with empty points and hands the filtered points
 * to createMyGRID. On the base-ground path it first runs createBaseGroundGRID on points filtered
 * to class 2 when classes exist. It then sums up object heights (Z minus BaseGroundZ) as a
 * minimum, a maximum and a per-metre histogram. The queries map x and y to a node with Floor of
 * the offset over GRID_Size and read heights, a four-node mean intensity, or slope and normal from
 * a cell's two triangles; CreateGRID must run first, and m_NumberOfColumns and m_NumberOfRows must
 * match the array, since the full-grid loops use them as bounds.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Globalization;

namespace LaserScanning
{
    public partial class LaserGRID
    {
        #region Class Members
        /// <summary>
        /// Bounding box, cell size, point filters and no-data value for the grid; CreateGRID, the
        /// filters and every query read their limits from it.
        /// </summary>
        private LaserGRIDTINSettings m_LaserGRIDSettings;
        /// <summary>
        /// The first index runs along X and the second along Y. After interpolation, node [c, r]
        /// sits at MinX + c·GRID_Size, MinY + r·GRID_Size. Its sizes must match m_NumberOfColumns
        /// and m_NumberOfRows, which the full-grid loops use as bounds.
        /// </summary>
        private LaserPoint[,] m_GRID_LaserPoints; // Innehåller punktvärden i GRID
        private int m_NumberOfRows; // Antalet rader i GRID
        private int m_NumberOfColumns; // Antalet kolumner i GRID
        private double m_GRIDHeightMax; // Högsta höjesen i GRIDen
        private double m_GRIDHeightMin;  // Minsta höjesen i GRIDen
        private double m_ObjectHeightMax; // Högsta objektshöjden i GRIDen
        private double m_ObjectHeightMin; // Minsta objektshöjden i GRIDen
        private double m_LongestDistanceForHeightComplemented;
        /// <summary>
        /// Filled only on the base-ground path of CreateGRID; on the other path it is left as it
        /// was.
        /// </summary>
        private int[] m_ObjectHeightNormalFordelning; // Visar normalfördelningen i objektshöjderna i GRIDen
        private ManualResetEvent m_EventStop;
        private ManualResetEvent m_EventStopped;
        /// <summary>
        /// Used only to post status text to the form on the form's own thread, through Invoke and
        /// m_DelegateAddString.
        /// </summary>
        private frmMain m_form;
        #endregion

        #region Properties
        /// <summary>
        /// Setting this does not resize GRID_LaserPoints; it only changes how far the full-grid
        /// loops run.
        /// </summary>
        public int NumberOfRows
        {
            get { return m_NumberOfRows; }
            set { m_NumberOfRows = value; }
        }

        public int NumberOfColumns
        {
            get { return m_NumberOfColumns; }
            set { m_NumberOfColumns = value; }
        }

        /// <summary>
        /// Set only on the base-ground path of CreateGRID, where ObjectHeightMin is never left
        /// below 0.
        /// </summary>
        public double ObjectHeightMax
        {
            get { return m_ObjectHeightMax; }
            set { m_ObjectHeightMax = value; }
        }

        public double ObjectHeightMin
        {
            get { return m_ObjectHeightMin; }
            set { m_ObjectHeightMin = value; }
        }

        /// <summary>
        /// Highest and lowest Z over cells with data, recomputed by every CreateGRID call.
        /// </summary>
        public double GRIDHeightMax
        {
            get { return m_GRIDHeightMax; }
            set { m_GRIDHeightMax = value; }
        }

        public double GRIDHeightMin
        {
            get { return m_GRIDHeightMin; }
            set { m_GRIDHeightMin = value; }
        }

        /// <summary>
        /// After CreateGRID returns this collection is empty, because each filtered set is cleared
        /// once it has been turned into the grid.
        /// </summary>
        public Collection<LaserPoint> LaserPoints
        {
            get { return m_LaserPoints; }
            set { m_LaserPoints = value; }
        }
        private Collection<LaserPoint> m_LaserPoints = new Collection<LaserPoint>();

        /// <summary>
        /// Replacing the array without also setting NumberOfColumns and NumberOfRows to its sizes
        /// makes the full-grid loops miss cells or index past the array.
        /// </summary>
        public LaserPoint[,] GRID_LaserPoints
        {
            get { return m_GRID_LaserPoints; }
            set { m_GRID_LaserPoints = value; }
        }

        public LaserGRIDTINSettings LaserGRIDSettings 
        {
            get { return m_LaserGRIDSettings; }
            set { m_LaserGRIDSettings = value; }
        }

        public double LongestDistanceForHeightComplementet
        {
            get { return m_LongestDistanceForHeightComplemented; }
            set { m_LongestDistanceForHeightComplemented = value; }
        }

        /// <summary>
        /// Index i counts cells whose object height rounds to i metres; a new array is made on each
        /// base-ground CreateGRID.
        /// </summary>
        public int[] ObjectHeightNormalFordelning
        {
            get { return m_ObjectHeightNormalFordelning; }
            set { m_ObjectHeightNormalFordelning = value; }
        }

        #endregion

        #region Public Constructors
        /// <summary>
        /// Konstruktor
        /// </summary>
        public LaserGRID(ManualResetEvent eventStop, ManualResetEvent eventStopped, frmMain form, LaserGRIDTINSettings laserGRIDSettings)
        {
            // No grid exists until CreateGRID runs, so the query methods must not be called before
            // then.
            m_EventStop = eventStop;
            m_EventStopped = eventStopped;
            m_form = form;
            m_LaserGRIDSettings = laserGRIDSettings;
        }
        #endregion

        #region Public Methods

        //////////////////////////////////////////////////////////////
        // Namn: CreateGRID
        // Typ: Offentlig
        //////////////////////////////////////////////////////////////
        /// <summary>
        /// Skapar GRIDen och räknar ut de höjder som skall sättas i den
        /// </summary>
        public void CreateGRID(LaserData laserData)
        {
            // The ground pass runs before the surface pass on the same array, and the
            // object-height steps at the end read both BaseGroundZ and Z from each cell.
            if (m_LaserGRIDSettings.CreateBaseGroundGRID)
            {
                // Keeps only points inside the box, and when the data carries classes, only those
                // of class 2.
                m_LaserPoints = sortOutBaseGroundLaserPoints(laserData, m_LaserGRIDSettings);
                // The node count per axis comes from the box and the cell size, and the array is
                // sized to match it.
                setNumberOfRowAndCol(m_LaserGRIDSettings.MaxX, m_LaserGRIDSettings.MinX, m_LaserGRIDSettings.MaxY, m_LaserGRIDSettings.MinY, m_LaserGRIDSettings.GRID_Size);
                m_GRID_LaserPoints = new LaserPoint[m_NumberOfColumns, m_NumberOfRows];

                // Each cell gets a new LaserPoint before either pass writes into it.
                PopulateGRID();

                // The user's ComplementMaxGRIDCellDistance is set aside and replaced by 11 for the
                // ground pass only. It is put back before the surface pass, which therefore sees
                // the user's value.
                int userComplementMaxGRIDCellDistance = m_LaserGRIDSettings.ComplementMaxGRIDCellDistance;
                m_LaserGRIDSettings.ComplementMaxGRIDCellDistance = 11;
                createBaseGroundGRID(m_LaserPoints);
                m_LaserGRIDSettings.ComplementMaxGRIDCellDistance = userComplementMaxGRIDCellDistance;

                // Clear empties only the filtered copy made by sortOutBaseGroundLaserPoints;
                // laserData.LaserPoints keeps its points for the second filter.
                m_LaserPoints.Clear();
                // The second filter also applies the Z, intensity, class and return-number limits,
                // so the surface can use a different point set than the ground.
                m_LaserPoints = sortOutLaserPoints(laserData, m_LaserGRIDSettings);
                createMyGRID(m_LaserPoints);
                m_LaserPoints.Clear();
                // Both min/max steps must run before the histogram array is made, because its
                // length comes from m_ObjectHeightMax.
                GetMaxMinGRIDHeight();
                GetMaxMinObjectHeight();

                // Bucket i is the height rounded to i metres from 0, so there is one bucket for
                // every whole metre from 0 to ceil(max); for example a max of 12.6 gives 14 buckets.
                m_ObjectHeightNormalFordelning = new Int32[Convert.ToInt32(Math.Ceiling(m_ObjectHeightMax)) + 1];

                // Counts go into the array just allocated, so each call starts from empty buckets.
                calcObjectHeightNormalFordelning();
            }
            else
            {
                // Without base ground only Z is interpolated. Object heights, their limits and the
                // histogram are not computed and keep any earlier values.
                setNumberOfRowAndCol(m_LaserGRIDSettings.MaxX, m_LaserGRIDSettings.MinX, m_LaserGRIDSettings.MaxY, m_LaserGRIDSettings.MinY, m_LaserGRIDSettings.GRID_Size);
                m_GRID_LaserPoints = new LaserPoint[m_NumberOfColumns, m_NumberOfRows];

                PopulateGRID();

                m_LaserPoints = sortOutLaserPoints(laserData, m_LaserGRIDSettings);
                createMyGRID(m_LaserPoints);
                m_LaserPoints.Clear();
                GetMaxMinGRIDHeight();
            }
        }

        /// <summary>
        /// Fills every [col, row] cell with a new LaserPoint, column by column. It must run after
        /// m_GRID_LaserPoints is allocated as m_NumberOfColumns by m_NumberOfRows.
        /// </summary>
        private void PopulateGRID()
        {
            for (int col = 0; col < m_NumberOfColumns; col++)
            {
                for (int row = 0; row < m_NumberOfRows; row++)
                {
                    m_GRID_LaserPoints[col, row] = new LaserPoint();
                }
            }
        }

        /// <summary>
        /// Gör en sektionering av alla laserpunkter och slänger bort de som har koordinater som ligger utanför 
        /// GRIDens bounding box och om man bara skall använda en viss klass av laserpunkter
        /// 
        /// </summary>
        /// <param name="laserData">Innehåller alla laserpunkter som påverkar GRIDen. Bortsorterade punkter slängs</param>
        /// <param name="laserGRIDSettings">Inställningarna som skall göras för GRIDen</param>
        private Collection<LaserPoint> sortOutBaseGroundLaserPoints(LaserData laserData, LaserGRIDTINSettings laserGRIDSettings)
        {
            // Invoke runs the form's delegate on the form's thread and waits for it, so the status
            // text is posted before filtering starts; the 1 ms Sleep briefly yields the worker
            // thread.
            string text = GeneralClient.GetLedText(GeneralClient.Application, "LaserGRID", "SortoutBaseGround", GeneralClient.UserLanguage);
            m_form.Invoke(m_form.m_DelegateAddString, new object[] { text });
            System.Threading.Thread.Sleep(1);
            Collection<LaserPoint> newLaserPoints = new Collection<LaserPoint>();
            foreach (LaserPoint point in laserData.LaserPoints)
            {
                // Coordinates are rounded to two decimals before the inclusive box test. So X =
                // 100.004 with MaxX 100 rounds to 100.00 and is kept, while 100.006 rounds to
                // 100.01 and is dropped.
                if (Math.Round(point.X, 2) < laserGRIDSettings.MinX || Math.Round(point.X, 2) > laserGRIDSettings.MaxX ||
                    Math.Round(point.Y, 2) < laserGRIDSettings.MinY || Math.Round(point.Y, 2) > laserGRIDSettings.MaxY)
                {
                    continue;
                }
                // Without classification data every in-box point is used for the ground; with it,
                // only class 2 passes.
                if (laserData.IsClassificationValuePresent)
                {
                    if (point.ClassificationPointClass == 2)
                    {
                    }
                    else
                    {
                        continue;
                    }
                }
                newLaserPoints.Add(point);
            }
            return newLaserPoints;
        }

        /// <summary>
        /// Builds a new collection of points that pass every enabled test in turn: box, Z range,
        /// intensity range, class and return number. A point failing any test is skipped, and the
        /// intensity, class and return tests apply only when laserData reports those values
        /// present.
        /// </summary>
        internal Collection<LaserPoint> sortOutLaserPoints(LaserData laserData, LaserGRIDTINSettings laserGRIDSettings)
        {
            string text = GeneralClient.GetLedText(GeneralClient.Application, "LaserGRID", "SortoutMy", GeneralClient.UserLanguage);
            m_form.Invoke(m_form.m_DelegateAddString, new object[] { text });
            System.Threading.Thread.Sleep(1);
            Collection<LaserPoint> newLaserPoints = new Collection<LaserPoint>();
            foreach (LaserPoint point in laserData.LaserPoints)
            {
                if (Math.Round(point.X,2) < laserGRIDSettings.MinX || Math.Round(point.X,2) > laserGRIDSettings.MaxX ||
                    Math.Round(point.Y,2) < laserGRIDSettings.MinY || Math.Round(point.Y,2) > laserGRIDSettings.MaxY)
                {
                    continue;
                }
                // Z is rounded to two decimals like X and Y, and MinZ and MaxZ are both inclusive.
                if (Math.Round(point.Z, 2) < laserGRIDSettings.MinZ || Math.Round(point.Z, 2) > laserGRIDSettings.MaxZ)
                {
                    continue;
                }
                if (laserData.IsIntensityValuePresent)
                {
                    if (point.Intensity < laserGRIDSettings.MinIntensity || point.Intensity > laserGRIDSettings.MaxIntensity)
                    {
                        continue;
                    }
                }
                if (laserData.IsClassificationValuePresent)
                {
                    // GRID_Classification is indexed by the class value itself, so it needs an
                    // entry for every class that occurs in the data.
                    if (!laserGRIDSettings.GRID_Classification[point.ClassificationPointClass])
                    {
                        continue;
                    }
                }
                if (laserData.IsReturnNumberValuePresent)
                {
                    // ReturnNumbers[0] keeps first returns, [1] keeps last returns (ReturnNumber
                    // equal to NumberOfReturns) and [2] keeps every return. For example, return 2
                    // of 3 passes only when [2] is set, while a single return (1 of 1) passes with
                    // either [0] or [1].
                    if ((point.ReturnNumber == 1 && laserGRIDSettings.ReturnNumbers[0]) ||
                        (point.ReturnNumber == point.NumberOfReturns && laserGRIDSettings.ReturnNumbers[1]) ||
                    laserGRIDSettings.ReturnNumbers[2])
                    {
                    }
                    else
                    {
                        continue;
                    }
                }
                newLaserPoints.Add(point);
            }
            return newLaserPoints;
        }

        /// <summary>
        /// Räknar ut hur många riktningar det finns att gå i för en punkt.
        /// </summary>
        /// <param name="col">kolumn</param>
        /// <param name="row">rad</param>
        private int numberOfPossibleDirections(int col, int row, int cellDist)
        {
            // Counts which of the four neighbours cellDist cells away lie inside the grid, giving
            // 0 to 4. For example, cell [0, 0] with cellDist 1 in a 5 by 5 grid has only the row +
            // 1 and col + 1 neighbours, so 2.
            int numberOfDirections = 0;
            if ((col - cellDist) >= 0)
                numberOfDirections++;
            if ((row + cellDist) < m_NumberOfRows)
                numberOfDirections++;
            if ((col + cellDist) < m_NumberOfColumns)
                numberOfDirections++;
            if ((row - cellDist) >= 0)
                numberOfDirections++;

            return numberOfDirections;
        }

        private void interpolateBaseGroundGRID(int col, int row, List<LaserPoint>[,] squaresInGRID, ref LaserPoint laserPointInGRID)
        {
            // The node's position is its grid coordinate, not a laser point's position: with MinX
            // 100, GRID_Size 2 and col 3, X is 106.
            laserPointInGRID.X = m_LaserGRIDSettings.MinX + col * m_LaserGRIDSettings.GRID_Size;
            laserPointInGRID.Y = m_LaserGRIDSettings.MinY + row * m_LaserGRIDSettings.GRID_Size;
            List<LaserPoint> laserPoints = new List<LaserPoint>();

            int countCellDist = 1;
            int numberOfDirections = 0;
            bool calcGRIDPointSucess = false;
            // With countCellDist 1 the points come from the 2 by 2 block of squares at columns
            // col-1 and col and rows row-1 and row.
            laserPoints = getLaserPointsAroundTheGRIDPoint(col, row, squaresInGRID, countCellDist, ref numberOfDirections);
            // Passing true makes the interpolation read the source points' Z while writing the
            // result into BaseGroundZ.
            calcGRIDPointSucess = calcBaseGroundGRIDPoint(laserPoints, ref laserPointInGRID, true);
            if (!calcGRIDPointSucess)
            {
                // A node with no points in the block gets Z_NO_VALUE as its ground height, which
                // the object-height steps test for.
                laserPointInGRID.BaseGroundZ = LaserData.Z_NO_VALUE;
                return;
            }
            else
            {
                return;
            }

        }

        private void interpolateGRID(int col, int row, List<LaserPoint>[,] squaresInGRID, ref LaserPoint laserPointInGRID)
        {
            // Same node placement and 2 by 2 square search as interpolateBaseGroundGRID, but the
            // result goes into Z and the point attributes.
            laserPointInGRID.X = m_LaserGRIDSettings.MinX + col * m_LaserGRIDSettings.GRID_Size;
            laserPointInGRID.Y = m_LaserGRIDSettings.MinY + row * m_LaserGRIDSettings.GRID_Size;
            List<LaserPoint> laserPoints = new List<LaserPoint>();

            int countCellDist = 1;
            int numberOfDirections = 0;
            bool calcGRIDPointSucess = false;
            laserPoints = getLaserPointsAroundTheGRIDPoint(col, row, squaresInGRID, countCellDist, ref numberOfDirections);
            calcGRIDPointSucess = calcGRIDPoint(laserPoints, ref laserPointInGRID);
            // On success Z and the attributes come from calcGRIDPoint. On failure every value gets
            // a no-data marker, with -9999 for the return and class fields.
            if (!calcGRIDPointSucess)
            {
                laserPointInGRID.Z = LaserData.Z_NO_VALUE;
                laserPointInGRID.Intensity = LaserData.INTENSITY_NO_VALUE;
                laserPointInGRID.NumberOfReturns = -9999;
                laserPointInGRID.ReturnNumber = -9999;
                laserPointInGRID.ClassificationPointClass = -9999;
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Hämtar alla laserpunkter som ligger i rutorna i laserIndex som ligger
        /// i rutorna kring en punkt i GRIDen.
        /// </summary>
        /// <param name="col">Kolumnen som punkten i GRIDen ligger</param>
        /// <param name="row">Raden som punkten i GRIDen ligger</param>
        /// <param name="squaresInGRID">Registret där varje ruta innehåller en lista med laserpunkterna som ligger i den rutan</param>
        /// <param name="countCellDist">Antalet celler som skall inkluderas i vardera riktningen(x och y)</param>
        /// <returns>En lista med alla punkter som ligger i de rutor som uppfyller kravet</returns>
        private List<LaserPoint> getLaserPointsAroundTheGRIDPoint(int col, int row, List<LaserPoint>[,] squaresInGRID, int countCellDist, ref int numberOfDirections)
        {
            List<LaserPoint> laserPoints = new List<LaserPoint>();
            int lastRow = squaresInGRID.GetUpperBound(1);
            int lastCol = squaresInGRID.GetUpperBound(0);
            bool north = false;
            bool east = false;
            bool south = false;
            bool west = false;
            // The upper limits are exclusive, so each axis covers countCellDist squares before the
            // node's index and countCellDist - 1 after it, 2·countCellDist in all. Squares outside
            // the array are skipped.
            for (int i = col - countCellDist; i < col + countCellDist; i++)
            {
                for (int j = row - countCellDist; j < row + countCellDist; j++)
                {
                    if (i >= 0 && i <= lastCol && j >= 0 && j <= lastRow)
                    {
                        if (squaresInGRID[i, j].Count > 0)
                        {
                            laserPoints.AddRange(squaresInGRID[i, j]);
                            // A side counts as found when a non-empty square lies on that edge of
                            // the block. West is the first column, east the last (col +
                            // countCellDist - 1), south the first row and north the last row.
                            if (i == col - countCellDist)
                                west = true;
                            if (j == row + countCellDist - 1)
                                if (squaresInGRID[i,j].Count > 0)
                                    north = true;
                            if (i == col + countCellDist - 1)
                                if (squaresInGRID[i,j].Count > 0)
                                    east = true;
                            if (j == row - countCellDist)
                                if (squaresInGRID[i, j].Count > 0)
                                    south = true;
                        }
                    }
                }
            }
            // numberOfDirections is added to, not reset, so the result is the caller's starting
            // value plus 0 to 4.
            if (west)
                numberOfDirections++;
            if (north)
                numberOfDirections++;
            if (east)
                numberOfDirections++;
            if (south)
                numberOfDirections++;
            return laserPoints;
        }

        /// <summary>
        /// Beräknar höjden i punkten i GRIDen utifrån höjden och avståndet för de punkter som anges i laserPoints
        /// </summary>
        /// <param name="laserPoints">listan med laserpunkter som berättar deras höjd och avstånd från punkten som skall interpoleras</param>
        /// <param name="GRIDPoint">punkten i GRIDen som skall interpoleras</param>
        private bool calcBaseGroundGRIDPoint(List<LaserPoint> laserPoints, ref LaserPoint GRIDPoint, bool useZnotBaseGroundZ)
        {
            bool pointFound = false;
            double x = GRIDPoint.X;
            double y = GRIDPoint.Y;
            double distanceFromGRIDPoint = 0;
            double nearestDistance = 0;
            int nrInLaserPoints = 0;
            int nearestEntryInList = 0;
            double length = 0;
            double heightSum = 0;
            if (laserPoints.Count > 0)
            {
                foreach (LaserPoint laserPoint in laserPoints)
                {
                    // Each point is weighted by 1/d² of its plane distance to the node, and the
                    // result is the weighted height sum over the weight sum. For example, heights
                    // 10 at distance 1 and 20 at distance 2 weigh 1 and 0.25, giving (10 + 5) /
                    // 1.25 = 12.
                    distanceFromGRIDPoint = Math.Sqrt(Math.Pow(laserPoint.X - x, 2) + Math.Pow(laserPoint.Y - y, 2));
                    if (nrInLaserPoints == 0)
                    {
                        nearestDistance = distanceFromGRIDPoint;
                        nearestEntryInList = nrInLaserPoints;
                    }
                    else if (nearestDistance > distanceFromGRIDPoint)
                    {
                        nearestDistance = distanceFromGRIDPoint;
                        nearestEntryInList = nrInLaserPoints;
                    }
                    // A point exactly on the node replaces the running sums with its own height
                    // and weight 1 and ends the loop. The node then takes that height exactly, and
                    // 1/0 is never computed.
                    if (distanceFromGRIDPoint == 0)
                    {
                        length = 1;
                        if (useZnotBaseGroundZ)
                            heightSum = laserPoint.Z;
                        else
                            heightSum = laserPoint.BaseGroundZ;
                        break;
                    }
                    length = length + 1 / Math.Pow(distanceFromGRIDPoint, 2);
                    if (useZnotBaseGroundZ)
                        heightSum = heightSum + (laserPoint.Z) * 1 / Math.Pow(distanceFromGRIDPoint, 2);
                    else
                        heightSum = heightSum + (laserPoint.BaseGroundZ) * 1 / Math.Pow(distanceFromGRIDPoint, 2);


                    nrInLaserPoints++;
                }
                // The result always goes into BaseGroundZ, whichever height the points supplied.
                GRIDPoint.BaseGroundZ = heightSum / length;

                pointFound = true;
            }
            else
            {
                // With no points the node is left as it was and false is returned, so the caller
                // marks it.
                pointFound = false;
            }
            return pointFound;
        }

        /// <summary>
        /// Beräknar höjden i punkten i GRIDen utifrån höjden och avståndet för de punkter som anges i laserPoints
        /// </summary>
        /// <param name="laserPoints">listan med laserpunkter som berättar deras höjd och avstånd från punkten som skall interpoleras</param>
        /// <param name="GRIDPoint">punkten i GRIDen som skall interpoleras</param>
        private bool calcGRIDPoint(List<LaserPoint> laserPoints, ref LaserPoint GRIDPoint)
        {
            bool pointFound = false;
            double x = GRIDPoint.X;
            double y = GRIDPoint.Y;
            double distanceFromGRIDPoint = 0;
            double nearestDistance = 0;
            int nrInLaserPoints = 0;
            int nearestEntryInList = 0;
            double length = 0;
            double heightSum = 0;
            if (laserPoints.Count > 0)
            {
                foreach (LaserPoint laserPoint in laserPoints)
                {
                    distanceFromGRIDPoint = Math.Sqrt(Math.Pow(laserPoint.X - x, 2) + Math.Pow(laserPoint.Y - y, 2));
                    // The nearest point is tracked with a strict comparison, so among equally near
                    // points the first in the list wins. A point at distance 0 always ends up as
                    // the nearest, because the loop stops there.
                    if (nrInLaserPoints == 0)
                    {
                        nearestDistance = distanceFromGRIDPoint;
                        nearestEntryInList = nrInLaserPoints;
                    }
                    else if (nearestDistance > distanceFromGRIDPoint)
                    {
                        nearestDistance = distanceFromGRIDPoint;
                        nearestEntryInList = nrInLaserPoints;
                    }
                    if (distanceFromGRIDPoint == 0)
                    {
                        length = 1;
                        heightSum = laserPoint.Z;
                        break;
                    }
                    length = length + 1 / Math.Pow(distanceFromGRIDPoint, 2);
                    heightSum = heightSum + (laserPoint.Z) * 1 / Math.Pow(distanceFromGRIDPoint, 2);
                    

                    nrInLaserPoints++;
                }
                

                GRIDPoint.Z = heightSum / length;
                // Intensity, return and class values are not averaged but copied from the nearest
                // point.
                GRIDPoint.Intensity = laserPoints[nearestEntryInList].Intensity;
                GRIDPoint.NumberOfReturns = laserPoints[nearestEntryInList].NumberOfReturns;
                GRIDPoint.ReturnNumber = laserPoints[nearestEntryInList].ReturnNumber;
                GRIDPoint.ClassificationPointClass = laserPoints[nearestEntryInList].ClassificationPointClass;
                pointFound = true;
            }
            else
            {
                pointFound = false;
            }
            return pointFound;
        }
        private List<LaserPoint> getBaseGroundGRIDPointsAroundTheGRIDPoint(int col, int row, int countCellDist, ref int numberOfDirections)
        {
            List<LaserPoint> laserPoints = new List<LaserPoint>();
            int lastRow = m_GRID_LaserPoints.GetUpperBound(1);
            int lastCol = m_GRID_LaserPoints.GetUpperBound(0);
            bool north = false;
            bool east = false;
            bool south = false;
            bool west = false;
            // Unlike the search over point squares, these limits are inclusive, so the window is
            // 2·countCellDist + 1 cells wide and includes the centre cell. For example,
            // countCellDist 2 visits a 5 by 5 block.
            for (int i = col - countCellDist; i <= col + countCellDist; i++)
            {
                for (int j = row - countCellDist; j <= row + countCellDist; j++)
                {
                    if (i >= 0 && i <= lastCol && j >= 0 && j <= lastRow)
                    {
                        // Only cells that have a ground height and are not flagged
                        // IsHeightComplementedPoint are collected as sources.
                        if (m_GRID_LaserPoints[i, j].BaseGroundZ != LaserData.Z_NO_VALUE)
                        {
                            if (!m_GRID_LaserPoints[i, j].IsHeightComplementedPoint)
                            {
                                laserPoints.Add(m_GRID_LaserPoints[i, j]);
                                // Each direction flag marks a window edge with at least one usable
                                // cell; numberOfDirections is incremented, not reset.
                                if (i == col - countCellDist)
                                    west = true;
                                if (j == row + countCellDist)
                                    north = true;
                                if (i == col + countCellDist)
                                    east = true;
                                if (j == row - countCellDist)
                                    south = true;
                            }
                        }
                    }
                }
            }
            if (west)
                numberOfDirections++;
            if (north)
                numberOfDirections++;
            if (east)
                numberOfDirections++;
            if (south)
                numberOfDirections++;
            return laserPoints;
        }

        /// <summary>
        /// Same inclusive window and rules as the ground version, but tested on Z. GRID_LaserPoints
        /// and m_GRID_LaserPoints refer to the same array.
        /// </summary>
        private List<LaserPoint> getGRIDPointsAroundTheGRIDPoint(int col, int row, int countCellDist, ref int numberOfDirections)
        {
            List<LaserPoint> laserPoints = new List<LaserPoint>();
            int lastRow = GRID_LaserPoints.GetUpperBound(1);
            int lastCol = GRID_LaserPoints.GetUpperBound(0);
            bool north = false;
            bool east = false;
            bool south = false;
            bool west = false;
            for (int i = col - countCellDist; i <= col + countCellDist; i++)
            {
                for (int j = row - countCellDist; j <= row + countCellDist; j++)
                {
                    if (i >= 0 && i <= lastCol && j >= 0 && j <= lastRow)
                    {

                        if (m_GRID_LaserPoints[i, j].Z != LaserData.Z_NO_VALUE)
                        {
                            if (!GRID_LaserPoints[i, j].IsHeightComplementedPoint)
                            {
                                laserPoints.Add(GRID_LaserPoints[i, j]);
                                if (i == col - countCellDist)
                                    west = true;
                                if (j == row + countCellDist)
                                    north = true;
                                if (i == col + countCellDist)
                                    east = true;
                                if (j == row - countCellDist)
                                    south = true;
                            }
                        }
                    }
                }
            }
            if (west)
                numberOfDirections++;
            if (north)
                numberOfDirections++;
            if (east)
                numberOfDirections++;
            if (south)
                numberOfDirections++;
            return laserPoints;
        }
        /// <summary>
        /// sätter hur manga rader och kolumner det beräknas finnas i m_GRID_LaserPoints
        /// </summary>
        /// <param name="xMax">Högsta x-värdet laserpunkterna innehåller som skall påverka GRIDen</param>
        /// <param name="xMin">Lägsta x-värdet laserpunkterna innehåller som skall påverka GRIDen</param>
        /// <param name="yMax">Högsta y-värdet laserpunkterna innehåller som skall påverka GRIDen</param>
        /// <param name="yMin">Lägsta y-värdet laserpunkterna innehåller som skall påverka GRIDen</param>
        /// <param name="GRID_Size">Storleken på GRIDen</param>
        private void setNumberOfRowAndCol(int xMax, int xMin, int yMax, int yMin, int GRID_Size)
        {
            // The extent is rounded up to a whole number of cells, and one is added so nodes sit
            // on both edges. For example, MinX 0, MaxX 25 and GRID_Size 10 leave remainder 5, so
            // xMax becomes 30 and there are 30 / 10 + 1 = 4 columns at 0, 10, 20 and 30, while an
            // exact 0 to 20 gives 3. GRID_Size must not be zero, since integer % and / throw on
            // it.
            double remainder = (xMax - xMin) % GRID_Size;
            if (remainder != 0)
                xMax = xMax + GRID_Size - ((int)remainder);
            m_NumberOfColumns = ((xMax - xMin) / GRID_Size) + 1;
            remainder = (yMax - yMin) % GRID_Size;
            if (remainder != 0)
                yMax = yMax + GRID_Size - ((int)remainder);

            m_NumberOfRows = ((yMax - yMin) / GRID_Size) + 1;
        }

        /// <summary>
        /// Finds the cell with Floor, as the other queries do, and returns its base-ground height.
        /// </summary>
        public double GetBaseGroundHeightValue(double xValue, double yValue)
        {
            double height = 0;
            // A point outside the box returns HeightNoDataValue. An inside point returns the
            // cell's stored BaseGroundZ unchanged, which is Z_NO_VALUE for a node with no ground
            // height. Nothing is interpolated: x 105.3 with MinX 100 and GRID_Size 2 gives col
            // Floor(2.65) = 2, the node at 104.
            if (xValue > m_LaserGRIDSettings.MaxX || xValue < m_LaserGRIDSettings.MinX || yValue > m_LaserGRIDSettings.MaxY || yValue < m_LaserGRIDSettings.MinY)
            {
                return m_LaserGRIDSettings.HeightNoDataValue;
            }
            else
            {
                int col, row;
                col = (int)Math.Floor((xValue - m_LaserGRIDSettings.MinX) / m_LaserGRIDSettings.GRID_Size);
                row = (int)Math.Floor((yValue - m_LaserGRIDSettings.MinY) / m_LaserGRIDSettings.GRID_Size);

                height = m_GRID_LaserPoints[col, row].BaseGroundZ;
                
                return height;
            }
        }
        /// <summary>
        /// Same lookup as GetBaseGroundHeightValue but returns Z of the node at or below the point
        /// in both x and y.
        /// </summary>
        public double GetHeightValue(double xValue, double yValue)
        {
            double height = 0;
            if (xValue > m_LaserGRIDSettings.MaxX || xValue < m_LaserGRIDSettings.MinX || yValue > m_LaserGRIDSettings.MaxY || yValue < m_LaserGRIDSettings.MinY)
            {
                return m_LaserGRIDSettings.HeightNoDataValue;
            }
            else
            {
                int col, row;
                col = (int)Math.Floor((xValue - m_LaserGRIDSettings.MinX) / m_LaserGRIDSettings.GRID_Size);
                row = (int)Math.Floor((yValue - m_LaserGRIDSettings.MinY) / m_LaserGRIDSettings.GRID_Size);

                height = m_GRID_LaserPoints[col, row].Z;
                return height;
            }
        }

        public int GetIntensityValue(double xValue, double yValue, int noDataValue)
        {
            int intensity = 0;
            if (xValue > m_LaserGRIDSettings.MaxX || xValue < m_LaserGRIDSettings.MinX || yValue > m_LaserGRIDSettings.MaxY || yValue < m_LaserGRIDSettings.MinY)
            {
                return noDataValue;
            }
            else
            {
                int col, row;
                // col and row are capped at two below the counts so the 2 by 2 block col..col+1,
                // row..row+1 always exists; the grid needs at least two columns and two rows.
                col = Math.Min((int)Math.Floor((xValue - m_LaserGRIDSettings.MinX) / m_LaserGRIDSettings.GRID_Size), m_NumberOfColumns - 2);
                row = Math.Min((int)Math.Floor((yValue - m_LaserGRIDSettings.MinY) / m_LaserGRIDSettings.GRID_Size), m_NumberOfRows - 2);

                int tempIntensity;
                // Nodes without intensity are left out of the mean, and integer division
                // truncates. Values 10, 11 and 12 with one missing node give 33 / 3 = 11, and 10
                // and 13 give 23 / 2 = 11. If all four are missing, noDataValue is returned.
                int count = 0;

                tempIntensity = m_GRID_LaserPoints[col, row].Intensity;
                if (tempIntensity != LaserData.INTENSITY_NO_VALUE)
                {
                    intensity = intensity + tempIntensity;
                    count++;
                }
                // A point on MaxX or MaxY is taken into the last cell, so col+1 and row+1 stay
                // inside the grid.
                tempIntensity = m_GRID_LaserPoints[col, row + 1].Intensity;
                if (tempIntensity != LaserData.INTENSITY_NO_VALUE)
                {
                    intensity = intensity + tempIntensity;
                    count++;
                }
                tempIntensity = m_GRID_LaserPoints[col + 1, row].Intensity;
                if (tempIntensity != LaserData.INTENSITY_NO_VALUE)
                {
                    intensity = intensity + tempIntensity;
                    count++;
                }
                tempIntensity = m_GRID_LaserPoints[col + 1, row + 1].Intensity;
                if (tempIntensity != LaserData.INTENSITY_NO_VALUE)
                {
                    intensity = intensity + tempIntensity;
                    count++;
                }
                if (count > 0)
                {
                    return (intensity / count);
                }
                else
                {
                    return noDataValue;
                }
            }
        }

        public double GetSlopeValue(double xValue, double yValue)
        {
            double slope = 0;
            if (xValue > m_LaserGRIDSettings.MaxX || xValue < m_LaserGRIDSettings.MinX || yValue > m_LaserGRIDSettings.MaxY || yValue < m_LaserGRIDSettings.MinY)
            {
                // Outside the box the slope is 0, the same value as flat ground.
                return slope;
            }
            else
            {
                int col, row;
                col = Math.Min((int)Math.Floor((xValue - m_LaserGRIDSettings.MinX) / m_LaserGRIDSettings.GRID_Size), m_NumberOfColumns - 2);
                row = Math.Min((int)Math.Floor((yValue - m_LaserGRIDSettings.MinY) / m_LaserGRIDSettings.GRID_Size), m_NumberOfRows - 2);

                double one, two;
                // The cell is split along the diagonal from [col, row] to [col+1, row+1] into two
                // triangles, and each triangle gives the elevation of its normal above the
                // horizontal.
                one = calcNormalAngle(calcNormalVector(m_GRID_LaserPoints[col, row], m_GRID_LaserPoints[col, row + 1],
                    m_GRID_LaserPoints[col + 1, row + 1]));
                two = calcNormalAngle(calcNormalVector(m_GRID_LaserPoints[col, row], m_GRID_LaserPoints[col + 1, row + 1],
                    m_GRID_LaserPoints[col + 1, row]));

                // Slope is π/2 minus the mean elevation, in radians, so flat ground gives 0. For a
                // plane rising 1 in Z per 1 in X, both normals are (-1, 0, 1) with elevation π/4,
                // so the slope is π/4, or 45 degrees.
                slope = ((Math.PI / 2) - ((one + two) / 2));
                return slope;
            }
        }
        private void GetMaxMinObjectHeight()
        {
            double objectHeight = 0;
            // The starting max and min come from the first cell with both heights; they stay 0
            // when there is no such cell.
            bool found = false;
            double xMax = 0;
            double xMin = 0;
            for (int i = 0; i < m_NumberOfColumns; i++)
            {
                for (int j = 0; j < m_NumberOfRows; j++)
                {
                    if (m_GRID_LaserPoints[i, j].BaseGroundZ < 0 || m_GRID_LaserPoints[i, j].Z < 0)
                    {
                    }
                    if (m_GRID_LaserPoints[i, j].BaseGroundZ != LaserData.Z_NO_VALUE && m_GRID_LaserPoints[i, j].Z != LaserData.Z_NO_VALUE)
                    {
                        // Object height is Z minus BaseGroundZ, taken only where both are set; for
                        // example Z 57.5 over ground 45 gives 12.5.
                        objectHeight = (m_GRID_LaserPoints[i, j].Z - m_GRID_LaserPoints[i, j].BaseGroundZ);
                        if (objectHeight > xMax || !found)
                            xMax = objectHeight;
                        if (objectHeight < xMin || !found)
                            xMin = objectHeight;
                        found = true;
                    }
                }
            }
            m_ObjectHeightMax = xMax;
            m_ObjectHeightMin = xMin;

            // A negative minimum, where Z lies below BaseGroundZ somewhere, is raised to 0; the
            // maximum is never clamped.
            if (xMin < 0)
                m_ObjectHeightMin = 0;
        }

        private void GetMaxMinGRIDHeight()
        {
            // Starts from cell [0, 0] even if it has no data. If every cell lacks Z, GRIDHeightMax
            // keeps the Z_NO_VALUE read from there.
            m_GRIDHeightMax = m_GRID_LaserPoints[0, 0].Z;
            m_GRIDHeightMin = m_GRID_LaserPoints[0, 0].Z;
            for (int i = 0; i < m_NumberOfColumns; i++)
            {
                for (int j = 0; j < m_NumberOfRows; j++)
                {
                    if (m_GRID_LaserPoints[i, j].Z != LaserData.Z_NO_VALUE)
                    {
                        if (m_GRIDHeightMax < m_GRID_LaserPoints[i, j].Z)
                            m_GRIDHeightMax = m_GRID_LaserPoints[i, j].Z;
                        if (m_GRIDHeightMin > m_GRID_LaserPoints[i, j].Z || m_GRIDHeightMin == LaserData.Z_NO_VALUE)
                            m_GRIDHeightMin = m_GRID_LaserPoints[i, j].Z;
                    }
                }
            }

            // Only happens when every cell is no data, because a -9999 start from cell [0,0] is
            // replaced by the first height found.
            if (m_GRIDHeightMin == LaserData.Z_NO_VALUE)
                m_GRIDHeightMin = 0;

        }

        private void calcObjectHeightNormalFordelning()
        {
            for (int i = 0; i < m_NumberOfColumns; i++)
            {
                for (int j = 0; j < m_NumberOfRows; j++)
                {
                    // Cells without a height or a ground height are skipped, as in
                    // GetMaxMinObjectHeight. A negative height is counted in bucket 0.
                    if (m_GRID_LaserPoints[i, j].BaseGroundZ == LaserData.Z_NO_VALUE || m_GRID_LaserPoints[i, j].Z == LaserData.Z_NO_VALUE)
                        continue;
                    // Math.Round rounds halves to even, so 2.5 goes to bucket 2, 3.5 to bucket 4
                    // and 3.4 to 3. A rounded height never exceeds Ceiling(ObjectHeightMax), the
                    // last index, so only heights that round below 0 reach the else branch.
                    int entry = (int)Math.Round(m_GRID_LaserPoints[i, j].Z - m_GRID_LaserPoints[i, j].BaseGroundZ);
                    if (entry >= m_ObjectHeightNormalFordelning.GetLowerBound(0) && entry <= m_ObjectHeightNormalFordelning.GetUpperBound(0))
                    {
                        m_ObjectHeightNormalFordelning[entry] = m_ObjectHeightNormalFordelning[entry] + 1;
                    }
                    else
                    {
                        m_ObjectHeightNormalFordelning[0] = m_ObjectHeightNormalFordelning[0] + 1;
                    }
                }
            }
        }
        #endregion

        #region Private Methods

        ////////////////////////////////////////////////////////////////
        // Namn: calcBaseGroundHeight
        // Typ: Privat
        // Arv: Inget
        // Syfte: Räknar ut markhöjden i en punkt med hjälp av det inverterade kvadratiska avståndet
        ///////////////////////////////////////////////////////////////
        /// <summary>
        /// Räknar ut markhöjden i en punkt med hjälp av det inverterade kvadratiska avståndet
        /// </summary>
        /// <param name="xValue">X-värdet för punkten i GRIDen som skall sättas</param>
        /// <param name="yValue">Y-värdet för punkten i GRIDen som skall sättas</param>
        private double calcBaseGroundHeight(double xValue, double yValue, LaserPoint point1, LaserPoint point2, LaserPoint point3, LaserPoint point4)
        {
            // Inverse-distance-squared mean of up to four points, leaving out any whose
            // BaseGroundZ equals HeightNoDataValue. If all four are left out, 0.0 / 0.0 makes the
            // result NaN.
            double sum = 0;
            double length = 0;
            double distance;
            if (point1.BaseGroundZ != m_LaserGRIDSettings.HeightNoDataValue)
            {
                distance = Math.Sqrt(Math.Pow((point1.X - xValue), 2) + Math.Pow((point1.Y - yValue), 2));
                length = length + 1 / Math.Pow(distance, 2);
                sum = sum + (point1.BaseGroundZ * 1 / Math.Pow(distance, 2));

            }
            if (point2.BaseGroundZ != m_LaserGRIDSettings.HeightNoDataValue)
            {
                distance = Math.Sqrt(Math.Pow((point2.X - xValue), 2) + Math.Pow((point2.Y - yValue), 2));
                length = length + 1 / Math.Pow(distance, 2);
                sum = sum + (point2.BaseGroundZ * 1 / Math.Pow(distance, 2));

            }
            if (point3.BaseGroundZ != m_LaserGRIDSettings.HeightNoDataValue)
            {
                distance = Math.Sqrt(Math.Pow((point3.X - xValue), 2) + Math.Pow((point3.Y - yValue), 2));
                length = length + 1 / Math.Pow(distance, 2);
                sum = sum + (point3.BaseGroundZ * 1 / Math.Pow(distance, 2));

            }
            if (point4.BaseGroundZ != m_LaserGRIDSettings.HeightNoDataValue)
            {
                distance = Math.Sqrt(Math.Pow((point4.X - xValue), 2) + Math.Pow((point4.Y - yValue), 2));
                length = length + 1 / Math.Pow(distance, 2);
                sum = sum + (point4.BaseGroundZ * 1 / Math.Pow(distance, 2));
            }
            return (sum / length);
        }

        ////////////////////////////////////////////////////////////////
        // Namn: calcHeight
        // Typ: Privat
        // Arv: Inget
        // Syfte: Räknar ut höjden i en punkt med hjälp av det inverterade kvadratiska avståndet
        ///////////////////////////////////////////////////////////////
        /// <summary>
        /// Räknar ut höjden i en punkt med hjälp av det inverterade kvadratiska avståndet
        /// </summary>
        /// <param name="xValue">X-värdet för punkten i GRIDen som skall sättas</param>
        /// <param name="yValue">Y-värdet för punkten i GRIDen som skall sättas</param>
        private double calcHeight(double xValue, double yValue, LaserPoint point1, LaserPoint point2, LaserPoint point3, LaserPoint point4)
        {
            // Same weighting as calcBaseGroundHeight but on Z. For example, heights 9 and 18 at
            // distances 1 and 3 weigh 1 and 1/9, giving (9 + 2) / (10/9) = 9.9.
            double sum = 0;
            double length = 0;
            double distance;
            if (point1.Z != m_LaserGRIDSettings.HeightNoDataValue)
            {
                distance = Math.Sqrt(Math.Pow((point1.X - xValue), 2) + Math.Pow((point1.Y - yValue), 2));
                length = length + 1 / Math.Pow(distance, 2);
                sum = sum + (point1.Z * 1 / Math.Pow(distance, 2));

            }
            if (point2.Z != m_LaserGRIDSettings.HeightNoDataValue)
            {
                distance = Math.Sqrt(Math.Pow((point2.X - xValue), 2) + Math.Pow((point2.Y - yValue), 2));
                length = length + 1 / Math.Pow(distance, 2);
                sum = sum + (point2.Z * 1 / Math.Pow(distance, 2));
                
            }
            if (point3.Z != m_LaserGRIDSettings.HeightNoDataValue)
            {
                distance = Math.Sqrt(Math.Pow((point3.X - xValue), 2) + Math.Pow((point3.Y - yValue), 2));
                length = length + 1/Math.Pow(distance,2);
                sum = sum + (point3.Z * 1 / Math.Pow(distance, 2));
               
            }
            if (point4.Z != m_LaserGRIDSettings.HeightNoDataValue)
            {
                distance = Math.Sqrt(Math.Pow((point4.X - xValue), 2) + Math.Pow((point4.Y - yValue), 2));
                length = length + 1 / Math.Pow(distance, 2);
                sum = sum + (point4.Z * 1 / Math.Pow(distance, 2));
            }
            return (sum / length);
        }
        
        /// <summary>
        /// A, B and C are the x, y and z parts of the cross product of the triangle's edges. The
        /// vector is turned when C is negative, so the normal always points upward and the slope
        /// does not depend on vertex order.
        /// </summary>
        internal static double[] calcNormalVector(LaserPoint point1, LaserPoint point2, LaserPoint point3)
        {
            double[] result = new double[3];

            // For (0,0,0), (0,1,0) and (1,1,1), which lie on the plane z = x, this gives A = 1, B
            // = 0 and C = -1, which the flip below turns into (-1, 0, 1).
            double A= point1.Y * (point2.Z - point3.Z) + point2.Y * (point3.Z - point1.Z) + point3.Y * (point1.Z - point2.Z);
            double B= point1.Z * (point2.X - point3.X) + point2.Z * (point3.X - point1.X) + point3.Z * (point1.X - point2.X);
            double C= point1.X * (point2.Y - point3.Y) + point2.X * (point3.Y - point1.Y) + point3.X * (point1.Y - point2.Y);

            // A zero C, as for a triangle that is a line in plan, keeps sign +1.
            double sign = C < 0 ? -1 : 1;
            result[0] = sign * A;
            result[1] = sign * B;
            result[2] = sign * C;

            return result;
        }

        private double calcNormalAngle(double[] normalVector)
        {
            double angle = 0;
            // Returns the normal's elevation above the horizontal plane, in radians. A normal with
            // no horizontal part points straight up, so π/2 is returned directly instead of
            // dividing by zero. Since calcNormalVector makes the Z part non-negative, results lie
            // from 0 to π/2; (-1, 0, 1) gives Atan(1/1) = π/4.
            if ((normalVector[0] == 0) && (normalVector[1] == 0))
            {
                angle = Math.PI / 2.0;
            }
            else
            {
                angle = Math.Atan(normalVector[2] / Math.Sqrt((normalVector[0] * normalVector[0] + normalVector[1] * normalVector[1])));
            }
           
            return (angle);
        }

        /// <summary>
        /// Outside the box the zero vector is returned. Inside, it averages the two triangle
        /// normals of the cell without normalizing, so its length grows with the cell size and
        /// height differences. Both normals point upward, so the average does not cancel out.
        /// </summary>
        public double[] GetGRIDNormal(double xValue, double yValue)
        {
            double[] result = new double[3];
            if (xValue > m_LaserGRIDSettings.MaxX || xValue < m_LaserGRIDSettings.MinX || yValue > m_LaserGRIDSettings.MaxY || yValue < m_LaserGRIDSettings.MinY)
            {
                return result;
            }
            else
            {
                int col, row;
                col = Math.Min((int)Math.Floor((xValue - m_LaserGRIDSettings.MinX) / m_LaserGRIDSettings.GRID_Size), m_NumberOfColumns - 2);
                row = Math.Min((int)Math.Floor((yValue - m_LaserGRIDSettings.MinY) / m_LaserGRIDSettings.GRID_Size), m_NumberOfRows - 2);

                double[] triangleOne, triangleTwo;
                triangleOne = calcNormalVector(m_GRID_LaserPoints[col, row], m_GRID_LaserPoints[col, row + 1],
                    m_GRID_LaserPoints[col + 1, row + 1]);
                triangleTwo = calcNormalVector(m_GRID_LaserPoints[col, row], m_GRID_LaserPoints[col + 1, row + 1],
                    m_GRID_LaserPoints[col + 1, row]);

                result[0] = (triangleOne[0] + triangleTwo[0]) / 2;
                result[1] = (triangleOne[1] + triangleTwo[1]) / 2;
                result[2] = (triangleOne[2] + triangleTwo[2]) / 2;
                
                return result;
            }
        }
        #endregion
    }
}
