using System;
using System.Collections.ObjectModel;

namespace LaserScanning
{
    /// <summary>
    /// En triangel i TIN:en. Hörnen är index i Delaunay.m_Points (LaserDatans punktlista) och
    /// ligger moturs.
    /// </summary>
    public class Triangle
    {
        public int IndexV1, IndexV2, IndexV3;

        /// <summary>
        /// Intensiteten i punkten (x, y) interpolerad linjärt mellan triangelns tre hörn.
        /// </summary>
        public int GetIntensityValue(Collection<LaserPoint> points, double x, double y)
        {
            LaserPoint p1 = points[IndexV1], p2 = points[IndexV2], p3 = points[IndexV3];
            double area = (p2.X - p1.X) * (p3.Y - p1.Y) - (p3.X - p1.X) * (p2.Y - p1.Y);
            double w1 = ((p2.X - x) * (p3.Y - y) - (p3.X - x) * (p2.Y - y)) / area;
            double w2 = ((p3.X - x) * (p1.Y - y) - (p1.X - x) * (p3.Y - y)) / area;
            double w3 = 1 - w1 - w2;
            return (int)Math.Round(w1 * p1.Intensity + w2 * p2.Intensity + w3 * p3.Intensity);
        }

        /// <summary>
        /// Triangelns lutning i radianer: vinkeln mellan normalen och lodlinjen, 0 för en plan
        /// triangel (som LaserGRID.GetSlopeValue).
        /// </summary>
        public double GetSlopeValue(Collection<LaserPoint> points)
        {
            double[] normal = CalculateTriangleNormal(points);
            return Math.Atan2(Math.Sqrt(normal[0] * normal[0] + normal[1] * normal[1]), normal[2]);
        }

        /// <summary>
        /// Triangelns normal (x, y, z), ej normerad, vänd uppåt, som LaserGRID:s normaler.
        /// </summary>
        public double[] CalculateTriangleNormal(Collection<LaserPoint> points)
        {
            return LaserGRID.calcNormalVector(points[IndexV1], points[IndexV2], points[IndexV3]);
        }
    }
}
