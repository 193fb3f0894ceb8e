using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace LaserScanning
{
    // SKELETON
    public class frmReliefImageSettings : Form { public float m_PixelSize; public int m_ReliefLightAngle, m_ReliefLightDirection; public void SetFormValues() { } }
}
