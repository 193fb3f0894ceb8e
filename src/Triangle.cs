using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace LaserScanning
{
    // SKELETON: members the callers use; to be written for real.
    public class Triangle
    {
        public int IndexV1, IndexV2, IndexV3;
        public int GetIntensityValue(Collection<LaserPoint> points, double x, double y) { return 0; }
        public double GetSlopeValue(Collection<LaserPoint> points) { return 0; }
        public double[] CalculateTriangleNormal(Collection<LaserPoint> points) { return new double[3]; }
    }
}
