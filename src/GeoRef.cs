using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace LaserScanning
{
    // SKELETON: members the callers use; to be written for real.
    public class GeoRef
    {
        public GeoRef(double xMin, double yMin, double xMax, double yMax) { }
        public double getXWIDTH { get { return 0; } }
        public double getYHEIGHT { get { return 0; } }
        public double getXMIN { get { return 0; } }
        public double getYMAX { get { return 0; } }
        public double XRotation { get { return 0; } }
        public double YRotation { get { return 0; } }
        public void GetMapPixel(ref int pixelX, ref int pixelY, double x, double y, float pixelSize) { }
        public void GetWorldCoordinate(ref double x, ref double y, int pixelX, int pixelY, float pixelSize) { }
    }
}
