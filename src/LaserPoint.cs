/*
 * Models one laser scan point: x, y and z coordinates, a base ground height, intensity, return
 * number, number of returns, a point class code, and a flag for height-complemented points. Its
 * constructors fill different subsets of these fields and leave the rest at their defaults.
 * MeanLaserPoint builds a new point halfway between two points.
 */
namespace LaserScanning
{
    public class LaserPoint
    {
        private double x;
        private double y;
        private double z;
        private double basegroundZ;
        private int intensity;
        private int returnNumber;
        private int numberOfReturns;
        private int classificationPointClass;
        /// <summary>
        /// Every constructor leaves this false; only the property setter changes it.
        /// </summary>
        private bool isHeightComplementedPoint = false;

        public LaserPoint( ) {}

        public LaserPoint (double x, double y)
        {
            this.x = x;
            this.y = y;
        }
        public LaserPoint(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
        /// <summary>
        /// Sets return data and class to 0, the same as their default values, so the point is
        /// NeverClassified.
        /// </summary>
        public LaserPoint(double x, double y, double z, int intensity)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.intensity = intensity;
            this.returnNumber = 0;
            this.numberOfReturns = 0;
            this.classificationPointClass = 0;
        }
        /// <summary>
        /// Stores the enum as its integer code, so the class is kept as an int whatever form it was
        /// passed in.
        /// </summary>
        public LaserPoint(double x, double y, double z, int intensity, int returnnumber, int numberofreturns, PointClass pointclass){
            this.x = x;
            this.y = y;
            this.z = z;
            this.intensity = intensity;
            this.returnNumber = returnnumber;
            this.numberOfReturns = numberofreturns;
            this.classificationPointClass = (int)pointclass;
        }
        /// <summary>
        /// The class code is stored through the property, so any int is accepted without checking
        /// it against PointClass.
        /// </summary>
        public LaserPoint(double x, double y, double z, int intensity, int returnnumber, int numberofreturns, int  pointclass)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.intensity = intensity;
            this.returnNumber = returnnumber;
            this.numberOfReturns = numberofreturns;
            this.ClassificationPointClass= pointclass;
        }
        /// <summary>
        /// Copies only the coordinates X and Y from p; Z, intensity, return data, class, base
        /// ground height and the flag keep their default values.
        /// </summary>
        public LaserPoint(LaserPoint p) {
            this.x = p.X;
            this.y = p.Y;
        }

        #region Properties
        public double X
        {
            get { return this.x; }
            set { this.x = value; }
        }
        public double Y
        {
            get { return this.y; }
            set { this.y = value; }
        }
        public double Z
        {
            get { return this.z; }
            set { this.z = value; }
        }
        public double BaseGroundZ
        {
            get { return basegroundZ; }
            set { basegroundZ = value; }
        }
        public int Intensity
        {
            get { return this.intensity; }
            set { this.intensity = value; }
        }
        public int ReturnNumber
        {
            get { return this.returnNumber; }
            set { this.returnNumber = value; }
        }
        public int NumberOfReturns
        {
            get { return this.numberOfReturns; }
            set { this.numberOfReturns = value; }
        }
        public int ClassificationPointClass
        {
            get { return this.classificationPointClass; }
            set { this.classificationPointClass = value; }
        }
        public bool IsHeightComplementedPoint
        {
            get { return isHeightComplementedPoint; }
            set { isHeightComplementedPoint = value; }
        }
        #endregion



        /// <summary>
        /// Averages this point with secondPoint by passing this as the first point.
        /// </summary>
        public LaserPoint MeanLaserPoint(LaserPoint secondPoint) {

            return MeanLaserPoint(this,secondPoint);
        }

        /// <summary>
        /// Does not read the instance it is called on; the result depends only on the two
        /// arguments.
        /// </summary>
        public LaserPoint MeanLaserPoint(LaserPoint firstPoint, LaserPoint secondPoint)
        {
            // Coordinates are averaged as doubles, while intensity and return values use integer
            // division, so 10 and 13 give 11. The class is taken from firstPoint only. Intensity
            // passes through a ushort cast. BaseGroundZ and the height-complemented flag keep
            // their defaults.
            LaserPoint meanPoint = new LaserPoint()
            {
                ClassificationPointClass = firstPoint.ClassificationPointClass,
                Intensity = (ushort)((firstPoint.Intensity + secondPoint.Intensity) / 2),
                NumberOfReturns = (firstPoint.NumberOfReturns + secondPoint.NumberOfReturns) / 2,
                ReturnNumber = (firstPoint.ReturnNumber + secondPoint.ReturnNumber) / 2,
                X = (firstPoint.X + secondPoint.X) /2,
                Y = (firstPoint.Y + secondPoint.Y) /2,
                Z = (firstPoint.Z + secondPoint.Z) / 2
            };
            return meanPoint;
        }

        public enum PointClass
        {
        NeverClassified=0,
        Unclassified=1,
        Ground=2,
        LowVegetation=3,
        MediumVegetation=4,
        HighVegetation=5,
        Building=6,
        LowPoint=7,
        ModelKeyPoint=8,
        Water=9,
        Reserved1=10,
        Reserved2=11,
        OverlapPoints=12,
        Reserved3=13
        }

    }
}
