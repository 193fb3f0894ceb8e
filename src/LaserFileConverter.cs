/*
 * Declares an empty class whose only constructor takes no arguments and does nothing.
 */
using System.Windows.Forms;

namespace LaserScanning
{
    class LaserFileConverter
    {
        public LaserFileConverter()
        {
        }
    }
}
