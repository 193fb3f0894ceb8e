/*
 * Mutable pair of X and Y coordinates: the parameterless constructor leaves both zero, and each
 * property just reads or writes its field.
 */
namespace LaserScanning
{
    /// <summary>
    /// One X/Y point of a Shapefile record.
    /// </summary>
    public class DoublePoint
    {
        private double x;
        private double y;

        public DoublePoint()
        {
        }

        public DoublePoint(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public double X
        {
            get { return x; }
            set { x = value; }
        }

        public double Y
        {
            get { return y; }
            set { y = value; }
        }
    }
}
