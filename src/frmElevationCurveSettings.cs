using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace LaserScanning
{
    // SKELETON
    public class frmElevationCurveSettings : Form { public float m_LaserDataEqudistance, m_Ordinata; public bool m_IsClean, m_IsGeneralize, m_IsCorrectCurves; public double m_minCurveLength, m_minGlappDist; public void SetFormValues() { } }
}
