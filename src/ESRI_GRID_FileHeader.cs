/*
 * Plain holder for the header values of an ESRI ASCII grid. Each property reads or writes its own
 * field without checks, so nothing ties NumCols, NumRows or CellSize to any cell data.
 */
namespace LaserScanning
{
    /// <summary>
    /// Holds the six header values of an ESRI ASCII grid. IsLLCorner tells whether the lower-left
    /// position was given as the corner of the cell or as its centre.
    /// </summary>
    public class ESRI_GRID_FileHeader
    {
        private int numCols;
        private int numRows;
        private bool isLLCorner;
        /// <summary>
        /// Both the corner pair and the centre pair are kept, and nothing here derives one from the
        /// other. In the grid format the centre lies half a cell inside the corner, e.g. corner
        /// 1000 with cell size 2 gives centre 1001.
        /// </summary>
        private double xll_Corner;
        private double yll_Corner;
        private double xll_Center;
        private double yll_Center;
        private double cellSize;
        /// <summary>
        /// Cells holding this value have no data.
        /// </summary>
        private double nodataValue;

        public ESRI_GRID_FileHeader()
        {
        }

        public int NumCols
        {
            get { return numCols; }
            set { numCols = value; }
        }

        public int NumRows
        {
            get { return numRows; }
            set { numRows = value; }
        }

        public bool IsLLCorner
        {
            get { return isLLCorner; }
            set { isLLCorner = value; }
        }

        public double XLL_Corner
        {
            get { return xll_Corner; }
            set { xll_Corner = value; }
        }

        public double YLL_Corner
        {
            get { return yll_Corner; }
            set { yll_Corner = value; }
        }

        public double XLL_Center
        {
            get { return xll_Center; }
            set { xll_Center = value; }
        }

        public double YLL_Center
        {
            get { return yll_Center; }
            set { yll_Center = value; }
        }

        public double CellSize
        {
            get { return cellSize; }
            set { cellSize = value; }
        }

        public double NodataValue
        {
            get { return nodataValue; }
            set { nodataValue = value; }
        }
    }
}
