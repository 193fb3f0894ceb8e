using System;

namespace LaserScanning
{
    /// <summary>
    /// The extent of an image in map coordinates. Pixel (0,0) is the upper-left pixel, with its
    /// centre at XMIN + size/2, YMAX - size/2, as the world file written by
    /// Image.CreateAndSaveGeoFile says; rows go down.
    /// </summary>
    public class GeoRef
    {
        private double m_XMin;
        private double m_YMin;
        private double m_XMax;
        private double m_YMax;

        public GeoRef(double xMin, double yMin, double xMax, double yMax)
        {
            m_XMin = xMin;
            m_YMin = yMin;
            m_XMax = xMax;
            m_YMax = yMax;
        }

        public double getXWIDTH
        {
            get { return m_XMax - m_XMin; }
        }

        public double getYHEIGHT
        {
            get { return m_YMax - m_YMin; }
        }

        public double getXMIN
        {
            get { return m_XMin; }
        }

        public double getYMAX
        {
            get { return m_YMax; }
        }

        /// <summary>
        /// The image is never rotated.
        /// </summary>
        public double XRotation
        {
            get { return 0; }
        }

        public double YRotation
        {
            get { return 0; }
        }

        /// <summary>
        /// The pixel that holds the point. The image has Math.Round(width / size) columns and
        /// Math.Round(height / size) rows (Image.CalcImageWidthAndHeightInPixels), so a point on
        /// the right or lower edge, or in a part of a pixel that the rounding cut off, is put in
        /// the last column or row.
        /// </summary>
        public void GetMapPixel(ref int pixelX, ref int pixelY, double x, double y, float pixelSize)
        {
            int width = (int)Math.Round(getXWIDTH / pixelSize);
            int height = (int)Math.Round(getYHEIGHT / pixelSize);
            pixelX = (int)Math.Floor((x - m_XMin) / pixelSize);
            pixelY = (int)Math.Floor((m_YMax - y) / pixelSize);
            pixelX = Math.Max(0, Math.Min(width - 1, pixelX));
            pixelY = Math.Max(0, Math.Min(height - 1, pixelY));
        }

        /// <summary>
        /// The centre of the pixel.
        /// </summary>
        public void GetWorldCoordinate(ref double x, ref double y, int pixelX, int pixelY, float pixelSize)
        {
            x = m_XMin + (pixelX + 0.5) * pixelSize;
            y = m_YMax - (pixelY + 0.5) * pixelSize;
        }
    }
}
