using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LaserScanning.Tests
{
    public class ImageTests
    {
        // 20 x 20 m from (1000, 2000); a point every metre, z from the given function.
        private static frmMain OpenData(string dir, Func<int, int, string> line)
        {
            string file = Path.Combine(dir, "data.txt");
            File.WriteAllLines(file, Enumerable.Range(0, 21 * 21).Select(i => line(i % 21, i / 21)).ToArray());
            frmMain form = TestSupport.OpenMainWindow();
            form.OpenLaserData(file);
            TestSupport.WaitWhileBusy(form);
            return form;
        }

        private static string Point(double x, double y, double z, int intensity, int pointClass)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} 1 1 {4}", 1000 + x, 2000 + y, z, intensity, pointClass);
        }

        private static Bitmap Create(frmMain form, Image.ImageType type)
        {
            form.CreateImage(type);
            TestSupport.WaitWhileBusy(form);
            return form.m_Image.getBitmap;
        }

        [Theory]
        [InlineData(1000, 2020, 1f, 0, 0)]          // upper-left corner
        [InlineData(1020, 2000, 1f, 19, 19)]        // lower-right corner: last pixel
        [InlineData(1000.99, 2019.01, 1f, 0, 0)]
        [InlineData(1001, 2019, 1f, 1, 1)]
        [InlineData(1019.5, 2000.5, 0.5f, 39, 39)]
        [InlineData(1020, 2000, 1.5f, 12, 12)]      // 20 / 1.5 rounds down to 13 pixels
        [InlineData(1020, 2000, 0.3f, 66, 66)]      // 20 / 0.3 rounds to 67 pixels
        public void GeoRefPutsEveryPointOfTheExtentOnAPixel(double x, double y, float size, int expectedX, int expectedY)
        {
            GeoRef geoRef = new GeoRef(1000, 2000, 1020, 2020);
            int px = -1, py = -1;
            geoRef.GetMapPixel(ref px, ref py, x, y, size);
            Assert.Equal(new[] { expectedX, expectedY }, new[] { px, py });
            // The pixel centre maps back to the same pixel, half a pixel from its corner.
            double wx = 0, wy = 0;
            geoRef.GetWorldCoordinate(ref wx, ref wy, px, py, size);
            Assert.Equal(1000 + (px + 0.5) * size, wx, 6);
            Assert.Equal(2020 - (py + 0.5) * size, wy, 6);
            geoRef.GetMapPixel(ref px, ref py, wx, wy, size);
            Assert.Equal(new[] { expectedX, expectedY }, new[] { px, py });
        }

        [Fact]
        public void PointImageColoursEachClassAndIsSavedWithItsWorldFile()
        {
            string dir = TestSupport.TempDir();
            // Ground everywhere, a building at (12, 7), water at the lower-right corner.
            frmMain form = OpenData(dir, (c, r) => Point(c, r, 100, 0, c == 12 && r == 7 ? 6 : c == 20 && r == 0 ? 9 : 2));
            using (new DialogAnswerer().On<frmLaserPointImageSettings>(dlg =>
            {
                TestSupport.Find<ComboBox>(dlg, "cmbPixelSize").Text = "0.5";
                TestSupport.Find<Button>(dlg, "btnOK").PerformClick();
            }))
                form.m_ImageSettings.ShowLaserPointPropertiesForm();
            Bitmap bitmap = Create(form, Image.ImageType.PointClassImage);
            Assert.Equal(new Size(40, 40), bitmap.Size);

            foreach (string ext in new[] { ".jpg", ".tif", ".png" })
                form.SaveImage(Path.Combine(dir, "points" + ext));
            string[] world = File.ReadAllLines(Path.Combine(dir, "points.pgw"));
            Assert.Equal(world, File.ReadAllLines(Path.Combine(dir, "points.jgw")));
            Assert.Equal(world, File.ReadAllLines(Path.Combine(dir, "points.tfw")));
            double[] w = world.Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            Assert.Equal(new[] { 0.5, 0, 0, -0.5, 1000.25, 2019.75 }, w);

            // The pixel that the world file puts at each point shows the class colour.
            using (Bitmap saved = new Bitmap(Path.Combine(dir, "points.png")))
            {
                Func<double, double, Color> at = (x, y) => saved.GetPixel(
                    (int)Math.Floor((x - w[4]) / w[0] + 0.5), (int)Math.Floor((y - w[5]) / w[3] + 0.5));
                Assert.Equal(Color.FromArgb(0, 0, 0).ToArgb(), at(1012, 2007).ToArgb());
                Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), saved.GetPixel(39, 39).ToArgb());
                Assert.Equal(Color.FromArgb(255, 184, 135).ToArgb(), at(1003, 2011).ToArgb());
            }
            form.Close();
        }
    }
}
