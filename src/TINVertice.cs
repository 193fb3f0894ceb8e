/*
 * Holds one point with double X and Y and a float Z; the three-argument constructor sets all of
 * them, while the empty one leaves them at zero.
 */
namespace LaserScanning
{
    public class TINVertice
    {
        private double x;
        private double y;
        /// <summary>
        /// Z is single precision, so it keeps fewer digits than X and Y.
        /// </summary>
        private float z;

        public TINVertice()
        {

        }

        public TINVertice(double xValue, double yValue, float zValue)
        {
            this.x = xValue;
            this.y = yValue;
            this.z = zValue;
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

        public float Z
        {
            get { return z; }
            set { z = value; }
        }
    }
}
