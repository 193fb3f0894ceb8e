using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace LaserScanning
{
    // SKELETON
    public class frmShapeFileColumnNames : Form { public frmShapeFileColumnNames(List<string> columnNames) { } public List<string> ColumnNames; }
}
