using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace LaserScanning
{
    // SKELETON
    public class frmLaserGRIDTINSettings : Form { public frmLaserGRIDTINSettings(LaserData laserData) { } public LaserGRIDTINSettings.GRID_TIN_Type m_GRID_TIN_type; public int m_GRID_size, m_ComplementCellGRIDDistance, m_ComplementNumberDirections; public bool m_CreateBaseGroundGRID; public bool[] m_PointClasses, m_ReturnNumbers; public double m_XMax, m_XMin, m_YMax, m_YMin, m_ZMax, m_ZMin; public int m_IntensityMax, m_IntensityMin; public void SetFormValues() { } }
}
