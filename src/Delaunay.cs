using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace LaserScanning
{
    // SKELETON: members the callers use; to be written for real.
    public class Delaunay
    {
        public Collection<LaserPoint> m_Points;
        public List<Triangle> m_Triangles = new List<Triangle>();
        public Delaunay(ManualResetEvent eventStop, ManualResetEvent eventStopped, frmMain form, LaserGRIDTINSettings laserGRIDTINSettings) { }
        public void CreateTIN(LaserData laserData) { }
        public Triangle GetTriangle(double x, double y) { return null; }
    }
}
