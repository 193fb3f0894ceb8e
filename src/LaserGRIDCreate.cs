using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;

namespace LaserScanning
{
    public partial class LaserGRID
    {
        /// <summary>
        /// Sätter markhöjden (BaseGroundZ) i varje punkt i GRIDen från markpunkterna och
        /// kompletterar sedan punkter utan höjd från GRID-punkterna runt omkring.
        /// </summary>
        private void createBaseGroundGRID(Collection<LaserPoint> laserPoints)
        {
            List<LaserPoint>[,] squaresInGRID = sortLaserPointsInSquares(laserPoints);
            string ledText = GeneralClient.GetLedText(GeneralClient.Application, "LaserGRID", "CreateBaseGround", GeneralClient.UserLanguage);
            for (int col = 0; col < m_NumberOfColumns; col++)
            {
                for (int row = 0; row < m_NumberOfRows; row++)
                {
                    LaserPoint laserPointInGRID = m_GRID_LaserPoints[col, row];
                    interpolateBaseGroundGRID(col, row, squaresInGRID, ref laserPointInGRID);
                }
                if (!reportProgressOrStop(ledText, col))
                    return;
            }

            ledText = GeneralClient.GetLedText(GeneralClient.Application, "LaserGRID", "ComplementBaseGround", GeneralClient.UserLanguage);
            m_LongestDistanceForHeightComplemented = 0;
            for (int col = 0; col < m_NumberOfColumns; col++)
            {
                for (int row = 0; row < m_NumberOfRows; row++)
                {
                    if (m_GRID_LaserPoints[col, row].BaseGroundZ == LaserData.Z_NO_VALUE)
                        complementGRIDPoint(col, row, true);
                }
                if (!reportProgressOrStop(ledText, col))
                    return;
            }
        }

        /// <summary>
        /// Sätter höjden i varje punkt i GRIDen från de bortsorterade laserpunkterna och
        /// kompletterar sedan punkter utan höjd från GRID-punkterna runt omkring.
        /// </summary>
        private void createMyGRID(Collection<LaserPoint> laserPoints)
        {
            List<LaserPoint>[,] squaresInGRID = sortLaserPointsInSquares(laserPoints);
            string ledText = GeneralClient.GetLedText(GeneralClient.Application, "LaserGRID", "CreateMyGRID", GeneralClient.UserLanguage);
            for (int col = 0; col < m_NumberOfColumns; col++)
            {
                for (int row = 0; row < m_NumberOfRows; row++)
                {
                    LaserPoint laserPointInGRID = m_GRID_LaserPoints[col, row];
                    // The flag may be left from complementing the base-ground grid; from here on
                    // it tells whether the height Z was complemented.
                    laserPointInGRID.IsHeightComplementedPoint = false;
                    interpolateGRID(col, row, squaresInGRID, ref laserPointInGRID);
                }
                if (!reportProgressOrStop(ledText, col))
                    return;
            }

            ledText = GeneralClient.GetLedText(GeneralClient.Application, "LaserGRID", "ComplementMyGRID", GeneralClient.UserLanguage);
            m_LongestDistanceForHeightComplemented = 0;
            for (int col = 0; col < m_NumberOfColumns; col++)
            {
                for (int row = 0; row < m_NumberOfRows; row++)
                {
                    if (m_GRID_LaserPoints[col, row].Z == LaserData.Z_NO_VALUE)
                        complementGRIDPoint(col, row, false);
                }
                if (!reportProgressOrStop(ledText, col))
                    return;
            }
        }

        /// <summary>
        /// Lägger varje laserpunkt i den ruta [kolumn, rad] som den ligger i. Ruta [col, row]
        /// ligger mellan GRID-punkterna col och col+1, row och row+1. Koordinaterna avrundas till
        /// centimeter som i bortsorteringen, så punkter som klarat den får alltid en ruta.
        /// </summary>
        private List<LaserPoint>[,] sortLaserPointsInSquares(Collection<LaserPoint> laserPoints)
        {
            List<LaserPoint>[,] squaresInGRID = new List<LaserPoint>[m_NumberOfColumns, m_NumberOfRows];
            for (int col = 0; col < m_NumberOfColumns; col++)
                for (int row = 0; row < m_NumberOfRows; row++)
                    squaresInGRID[col, row] = new List<LaserPoint>();

            foreach (LaserPoint point in laserPoints)
            {
                int col = (int)Math.Floor((Math.Round(point.X, 2) - m_LaserGRIDSettings.MinX) / m_LaserGRIDSettings.GRID_Size);
                int row = (int)Math.Floor((Math.Round(point.Y, 2) - m_LaserGRIDSettings.MinY) / m_LaserGRIDSettings.GRID_Size);
                squaresInGRID[col, row].Add(point);
            }
            return squaresInGRID;
        }

        /// <summary>
        /// Söker GRID-punkter med värde på växande avstånd (1 till ComplementMaxGRIDCellDistance
        /// celler). Punkten kompletteras på det första avstånd där minst
        /// ComplementMinNumberDirections riktningar har värden, dock högst så många riktningar som
        /// är möjliga på det avståndet. Höjden vägs med inverterat kvadratiskt avstånd från den
        /// närmaste punkten i var och en av de fyra riktningarna.
        /// </summary>
        private void complementGRIDPoint(int col, int row, bool baseGround)
        {
            LaserPoint GRIDPoint = m_GRID_LaserPoints[col, row];
            for (int cellDist = 1; cellDist <= m_LaserGRIDSettings.ComplementMaxGRIDCellDistance; cellDist++)
            {
                int numberOfDirections = 0;
                List<LaserPoint> laserPoints;
                if (baseGround)
                    laserPoints = getBaseGroundGRIDPointsAroundTheGRIDPoint(col, row, cellDist, ref numberOfDirections);
                else
                    laserPoints = getGRIDPointsAroundTheGRIDPoint(col, row, cellDist, ref numberOfDirections);

                if (numberOfDirections < Math.Min(m_LaserGRIDSettings.ComplementMinNumberDirections, numberOfPossibleDirections(col, row, cellDist)))
                    continue;

                LaserPoint[] nearest = nearestPointInEachDirection(GRIDPoint, laserPoints);
                if (baseGround)
                    GRIDPoint.BaseGroundZ = calcBaseGroundHeight(GRIDPoint.X, GRIDPoint.Y, nearest[0], nearest[1], nearest[2], nearest[3]);
                else
                    GRIDPoint.Z = calcHeight(GRIDPoint.X, GRIDPoint.Y, nearest[0], nearest[1], nearest[2], nearest[3]);
                GRIDPoint.IsHeightComplementedPoint = true;
                if (cellDist * m_LaserGRIDSettings.GRID_Size > m_LongestDistanceForHeightComplemented)
                    m_LongestDistanceForHeightComplemented = cellDist * m_LaserGRIDSettings.GRID_Size;
                return;
            }
        }

        /// <summary>
        /// Den närmaste punkten väster, norr, öster och söder om GRID-punkten (i den riktning där
        /// avståndet i x eller y är störst). En riktning utan punkt får en punkt med
        /// HeightNoDataValue, som calcHeight och calcBaseGroundHeight hoppar över.
        /// </summary>
        private LaserPoint[] nearestPointInEachDirection(LaserPoint GRIDPoint, List<LaserPoint> laserPoints)
        {
            LaserPoint[] nearest = new LaserPoint[4];
            double[] nearestDistance = new double[4];
            foreach (LaserPoint point in laserPoints)
            {
                double dx = point.X - GRIDPoint.X;
                double dy = point.Y - GRIDPoint.Y;
                int direction;
                if (Math.Abs(dx) >= Math.Abs(dy))
                    direction = dx < 0 ? 0 : 2;
                else
                    direction = dy > 0 ? 1 : 3;
                double distance = dx * dx + dy * dy;
                if (nearest[direction] == null || distance < nearestDistance[direction])
                {
                    nearest[direction] = point;
                    nearestDistance[direction] = distance;
                }
            }
            for (int i = 0; i < 4; i++)
            {
                if (nearest[i] == null)
                    nearest[i] = new LaserPoint() { Z = m_LaserGRIDSettings.HeightNoDataValue, BaseGroundZ = m_LaserGRIDSettings.HeightNoDataValue };
            }
            return nearest;
        }

        /// <summary>
        /// Skriver förloppet var 10000:e GRID-punkt och ser efter om användaren vill stoppa.
        /// Returnerar false om arbetet skall avbrytas.
        /// </summary>
        private bool reportProgressOrStop(string ledText, int col)
        {
            int done = (col + 1) * m_NumberOfRows;
            if (done / 10000 != (done - m_NumberOfRows) / 10000 || col == m_NumberOfColumns - 1)
            {
                m_form.Invoke(m_form.m_DelegateAddString, new object[] { ledText + (100 * (col + 1) / m_NumberOfColumns).ToString() + "%" });
                Thread.Sleep(1);
            }
            if (m_EventStop.WaitOne(0, true))
            {
                m_EventStopped.Set();
                return false;
            }
            return true;
        }
    }
}
