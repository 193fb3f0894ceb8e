/*
 * Carries one shape record as plain settable properties, with nothing computed or checked here.
 * The counts, the bounding box and the collections are set independently of each other, so
 * whatever fills the record must keep them in step.
 */
using System.Collections.ObjectModel;
using System.Data;

namespace LaserScanning
{
    /// <summary>
    /// One record of a .shp file: its header, bounding box, parts, points and the matching
    /// .dbf row. ContentLength is in 16-bit words, as in the file.
    /// </summary>
    public class ShapeFileRecord
    {
        private int recordNumber;
        private int contentLength;
        private int shapeType;
        private double xMin;
        private double yMin;
        private double xMax;
        private double yMax;
        /// <summary>
        /// Not tied to Parts.Count; code that sets it must also fill Parts, or the two disagree.
        /// </summary>
        private int numberOfParts;
        /// <summary>
        /// Likewise separate from Points.Count: NumberOfPoints may say 5 while Points is still
        /// empty.
        /// </summary>
        private int numberOfPoints;
        /// <summary>
        /// Starts as an empty collection rather than null, so Add works on a new record; the setter
        /// can replace it with any collection, null included.
        /// </summary>
        private Collection<int> parts = new Collection<int>();
        private Collection<DoublePoint> points = new Collection<DoublePoint>();
        /// <summary>
        /// Stays null until a .dbf row is assigned.
        /// </summary>
        private DataRow attributes;

        public ShapeFileRecord()
        {
        }

        public int RecordNumber
        {
            get { return recordNumber; }
            set { recordNumber = value; }
        }

        public int ContentLength
        {
            get { return contentLength; }
            set { contentLength = value; }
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

        public int NumberOfParts
        {
            get { return numberOfParts; }
            set { numberOfParts = value; }
        }

        public int NumberOfPoints
        {
            get { return numberOfPoints; }
            set { numberOfPoints = value; }
        }

        public Collection<int> Parts
        {
            get { return parts; }
            set { parts = value; }
        }

        public Collection<DoublePoint> Points
        {
            get { return points; }
            set { points = value; }
        }

        public DataRow Attributes
        {
            get { return attributes; }
            set { attributes = value; }
        }
    }
}
