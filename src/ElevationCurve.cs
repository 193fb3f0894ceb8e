using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace LaserScanning
{
    // SKELETON: members the callers use; to be written for real.
    public class ElevationCurve
    {
        public class dElevationPoint { public double x, y; }
        public class dElevationCurve
        {
            public List<dElevationPoint> points = new List<dElevationPoint>();
            public double zValue, Xmin, Xmax, Ymin, Ymax;
            public int recnumber, numberOfParts, numberOfPoints;
            public Collection<int> shapeParts;
            public Collection<DoublePoint> shapePoints;
        }
        public List<dElevationCurve> ElevationCurves = new List<dElevationCurve>();
        public double Xmin, Ymin;
        public ElevationCurve(ManualResetEvent eventStop, ManualResetEvent eventStopped, frmMain form, ElevationCurveSettings settings) { }
        public void CreateElevationCurves(LaserGRID laserGRID) { }
        public void CreateElevationCurves(Delaunay delaunay) { }
    }
}
