/*
 * Holds the eight main header values of a shape file as plain settable properties. The class
 * itself reads, writes and checks nothing, so whatever fills it must keep the values consistent.
 * ToString turns all eight into one line of text.
 */
using System.Globalization;

namespace LaserScanning
{
    /// <summary>
    /// Holds the main header values of a .shp file. Lengths are in 16-bit words, as in the file.
    /// </summary>
    public class ShapeFileHeader
    {
        private int fileCode;
        private int fileLength;
        private int version;
        private int shapeType;
        private double xMin;
        private double yMin;
        private double xMax;
        private double yMax;

        /// <summary>
        /// Every field keeps its default of zero until the matching property is set.
        /// </summary>
        public ShapeFileHeader()
        {
        }

        public int FileCode
        {
            get { return fileCode; }
            set { fileCode = value; }
        }

        public int FileLength
        {
            get { return fileLength; }
            set { fileLength = value; }
        }

        public int Version
        {
            get { return version; }
            set { version = value; }
        }

        public int ShapeType
        {
            get { return shapeType; }
            set { shapeType = value; }
        }

        public double XMin
        {
            get { return xMin; }
            set { xMin = value; }
        }

        public double YMin
        {
            get { return yMin; }
            set { yMin = value; }
        }

        public double XMax
        {
            get { return xMax; }
            set { xMax = value; }
        }

        public double YMax
        {
            get { return yMax; }
            set { yMax = value; }
        }

        public override string ToString()
        {
            // InvariantCulture makes the doubles print with a period as the decimal sign on any
            // machine, so the same header always gives the same text, for example XMin=1234.5.
            return string.Format(CultureInfo.InvariantCulture, "FileCode={0}, FileLength={1}, Version={2}, ShapeType={3}, XMin={4}, YMin={5}, XMax={6}, YMax={7}",
                fileCode, fileLength, version, shapeType, xMin, yMin, xMax, yMax);
        }
    }
}
