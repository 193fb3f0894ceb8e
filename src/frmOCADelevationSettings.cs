using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace LaserScanning
{
    // SKELETON
    public class frmOCADelevationSettings : Form { public frmOCADelevationSettings(OCADfile ocadFile) { } public float m_LaserDataEquidistance, m_MainCurveEquidistance; public int m_MainCurveCode, m_HelpCurvesNumbers; public int[] m_HelpCurveCodes; public void SetFormValues() { } }
}
