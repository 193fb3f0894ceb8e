/*
 * Plain holder for a TIN file header: a file mark, vertex and triangle counts, an integer data
 * start, and a coordinate reference text with its length, each behind a get/set property with no
 * checks.
 */
namespace LaserScanning
{
    public class TINFileHeader
    {
        private char[] fileMark;
        private int numVertices;
        private int numTriangles;
        private int dataStart;
        /// <summary>
        /// Set on its own, apart from the CRS array; nothing here keeps the two in step.
        /// </summary>
        private int crs_Length;
        private char[] crs;

        public TINFileHeader()
        {

        }

        public char[] FileMark
        {
            get { return fileMark; }
            set { fileMark = value; }
        }

        public int NumVertices
        {
            get { return numVertices; }
            set { numVertices = value; }
        }

        public int NumTriangles
        {
            get { return numTriangles; }
            set { numTriangles = value; }
        }

        public int DataStart
        {
            get { return dataStart; }
            set { dataStart = value; }
        }

        public int CRSLength
        {
            get { return crs_Length; }
            set { crs_Length = value; }
        }

        public char[] CRS
        {
            get { return crs; }
            set { crs = value; }
        }
    }
}
