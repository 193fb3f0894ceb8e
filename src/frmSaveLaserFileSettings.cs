using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace LaserScanning
{
    // SKELETON
    public class frmSaveLaserFileSettings : Form { public frmSaveLaserFileSettings(LaserData laserData) { } public bool[] m_PointClasses, m_ReturnNumbers; public double m_XMax, m_XMin, m_YMax, m_YMin, m_ZMax, m_ZMin; public int m_IntensityMax, m_IntensityMin; public bool m_IsOK; public void SetFormValues() { } }
}
