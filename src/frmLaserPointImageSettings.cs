using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace LaserScanning
{
    // SKELETON
    public class frmLaserPointImageSettings : Form { public float m_PixelSize; public Color[] m_LaserPointColors; public void SetFormValues() { } }
}
