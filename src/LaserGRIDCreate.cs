using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace LaserScanning
{
    // SKELETON: the other part of LaserGRID; to be written for real.
    public partial class LaserGRID
    {
        private void createBaseGroundGRID(Collection<LaserPoint> laserPoints) { }
        private void createMyGRID(Collection<LaserPoint> laserPoints) { }
    }
}
