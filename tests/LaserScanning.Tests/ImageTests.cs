/*
 * Runs image creation end to end on made-up laser data. Each test writes a 21 × 21 grid of text
 * points to a temporary file and opens it in the main window. It may then build a GRID or TIN, and
 * has the form create an image whose pixels are checked against values worked out from the data.
 * Each OpenLaserData, CreateGRIDTIN and CreateImage call is followed by TestSupport.WaitWhileBusy,
 * so the next step sees finished results. Settings dialogs are answered by DialogAnswerer handlers
 * that fill in controls and click OK, and GeoRef is checked directly for how world coordinates map
 * to pixels and back.
 */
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
            // Line index i becomes column i % 21 and row i / 21, so i = 22 gives the point at (1,
            // 1); the callback gets (column, row) and returns the whole text line.
            File.WriteAllLines(file, Enumerable.Range(0, 21 * 21).Select(i => line(i % 21, i / 21)).ToArray());
            // The form is returned still open once loading is no longer busy, and each test closes
            // it itself.
            frmMain form = TestSupport.OpenMainWindow();
            form.OpenLaserData(file);
            TestSupport.WaitWhileBusy(form);
            return form;
        }

        private static string Point(double x, double y, double z, int intensity, int pointClass)
        {
            // The invariant culture keeps a decimal point whatever the machine culture; x and y
            // are shifted onto the 1000/2000 origin, and the class is the last field after two
            // fixed 1 fields.
            return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} 1 1 {4}", 1000 + x, 2000 + y, z, intensity, pointClass);
        }

        // A valley along y: ground z = 100 + |x - 10| (45 degree sides), intensity 10 + 5x.
        private static frmMain OpenValley(string dir, LaserGRIDTINSettings.GRID_TIN_Type type)
        {
            // Column c is x, so every row has the same profile: at c = 0, z is 110 and intensity
            // 10; at c = 10, z is 100 on the valley floor; at c = 20, z is 110 and intensity 110;
            // every point is class 2.
            frmMain form = OpenData(dir, (c, r) => Point(c, r, 100 + Math.Abs(c - 10), 10 + 5 * c, 2));
            // The settings object is replaced before CreateGRIDTIN, so the chosen Type applies to
            // the surface it builds.
            form.m_LaserGRIDTINSettings = new LaserGRIDTINSettings(form.m_LaserData) { Type = type };
            form.CreateGRIDTIN();
            TestSupport.WaitWhileBusy(form);
            return form;
        }

        private static int Grey(Bitmap bitmap, int x, int y)
        {
            // Only the red channel is read and taken as the grey level.
            return bitmap.GetPixel(x, y).R;
        }

        private static Bitmap Create(frmMain form, Image.ImageType type)
        {
            // CreateImage finishes in the background, so the bitmap is taken from m_Image only
            // after the form is idle.
            form.CreateImage(type);
            TestSupport.WaitWhileBusy(form);
            return form.m_Image.getBitmap;
        }

        /// <summary>
        /// Expected pixels are the offset divided by size and rounded down, x from the west edge
        /// and y from the north edge, capped at the last pixel. At 1 m, (1020, 2000) gives 20, kept
        /// at 19. At 1.5 m, 20 / 1.5 = 13.33 gives 13, kept at 12. At 0.3 m, 20 / 0.3 = 66.67
        /// already fits at 66.
        /// </summary>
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
            // -1 is no valid pixel, so the assert passes only if GetMapPixel writes both refs.
            int px = -1, py = -1;
            geoRef.GetMapPixel(ref px, ref py, x, y, size);
            Assert.Equal(new[] { expectedX, expectedY }, new[] { px, py });
            // The pixel centre maps back to the same pixel, half a pixel from its corner.
            double wx = 0, wy = 0;
            // For px = 12 at 1.5 m the centre is 1000 + 12.5 × 1.5 = 1018.75 east and 2020 - 18.75
            // = 2001.25 north.
            geoRef.GetWorldCoordinate(ref wx, ref wy, px, py, size);
            Assert.Equal(1000 + (px + 0.5) * size, wx, 6);
            Assert.Equal(2020 - (py + 0.5) * size, wy, 6);
            // Feeding the centre back checks that the two conversions agree for every case above,
            // including the capped edge pixels.
            geoRef.GetMapPixel(ref px, ref py, wx, wy, size);
            Assert.Equal(new[] { expectedX, expectedY }, new[] { px, py });
        }

        [Fact]
        public void PointImageColoursEachClassAndIsSavedWithItsWorldFile()
        {
            string dir = TestSupport.TempDir();
            // Ground everywhere, a building at (12, 7), water at the lower-right corner.
            frmMain form = OpenData(dir, (c, r) => Point(c, r, 100, 0, c == 12 && r == 7 ? 6 : c == 20 && r == 0 ? 9 : 2));
            // The handler answers the dialog that ShowLaserPointPropertiesForm opens; a 0.5 m
            // pixel over the 20 m extent gives the 40 × 40 bitmap asserted below.
            using (new DialogAnswerer().On<frmLaserPointImageSettings>(dlg =>
            {
                TestSupport.Find<ComboBox>(dlg, "cmbPixelSize").Text = "0.5";
                TestSupport.Find<Button>(dlg, "btnOK").PerformClick();
            }))
                form.m_ImageSettings.ShowLaserPointPropertiesForm();
            Bitmap bitmap = Create(form, Image.ImageType.PointClassImage);
            Assert.Equal(new Size(40, 40), bitmap.Size);

            // Each save writes a world file named after the image format (.jgw, .tfw, .pgw), which
            // the reads below need; the three must match line for line.
            foreach (string ext in new[] { ".jpg", ".tif", ".png" })
                form.SaveImage(Path.Combine(dir, "points" + ext));
            string[] world = File.ReadAllLines(Path.Combine(dir, "points.pgw"));
            Assert.Equal(world, File.ReadAllLines(Path.Combine(dir, "points.jgw")));
            Assert.Equal(world, File.ReadAllLines(Path.Combine(dir, "points.tfw")));
            // The six lines give pixel width, two rotation terms, negative pixel height and the
            // centre of the upper-left pixel: 1000 + 0.25 and 2020 - 0.25.
            double[] w = world.Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            Assert.Equal(new[] { 0.5, 0, 0, -0.5, 1000.25, 2019.75 }, w);

            // The pixel that the world file puts at each point shows the class colour.
            using (Bitmap saved = new Bitmap(Path.Combine(dir, "points.png")))
            {
                // Inverts the world file, with floor after adding 0.5. For (1012, 2007) the column
                // is (1012 - 1000.25) / 0.5 + 0.5 = 24 and the row (2007 - 2019.75) / -0.5 + 0.5 =
                // 26. The PNG copy is read because that format keeps colours exactly.
                Func<double, double, Color> at = (x, y) => saved.GetPixel(
                    (int)Math.Floor((x - w[4]) / w[0] + 0.5), (int)Math.Floor((y - w[5]) / w[3] + 0.5));
                Assert.Equal(Color.FromArgb(0, 0, 0).ToArgb(), at(1012, 2007).ToArgb());
                // The water point at (1020, 2000) lies on the east and south edges, where the
                // formula would give 40, one past the bitmap; so the last pixel (39, 39) is read
                // directly.
                Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), saved.GetPixel(39, 39).ToArgb());
                // (1003, 2011) is neither the building nor the water point, so it shows the ground
                // colour of class 2.
                Assert.Equal(Color.FromArgb(255, 184, 135).ToArgb(), at(1003, 2011).ToArgb());
            }
            form.Close();
        }
    
        [Theory]
        [InlineData(LaserGRIDTINSettings.GRID_TIN_Type.GRID)]
        [InlineData(LaserGRIDTINSettings.GRID_TIN_Type.TIN)]
        public void IntensityImageGreyFollowsTheIntensityCurve(LaserGRIDTINSettings.GRID_TIN_Type type)
        {
            frmMain form = OpenValley(TestSupport.TempDir(), type);
            // The expected values take grey as twice the intensity, e.g. column 7: 2 × (12.5 + 35)
            // = 95, with two grey levels of slack either side.
            form.m_ImageSettings.m_IntensityLinearCofficient = 2;
            // Intensity does not change along y, so the row used below, 10, could be any row.
            Bitmap bitmap = Create(form, Image.ImageType.IntenseImage);
            // Pixel column c is centred at x = c + 0.5, where the intensity is 12.5 + 5c.
            foreach (int c in new[] { 0, 7, 19 })
                Assert.InRange(Grey(bitmap, c, 10), 2 * (12.5 + 5 * c) - 2, 2 * (12.5 + 5 * c) + 2);
            form.Close();
        }

        [Theory]
        [InlineData(LaserGRIDTINSettings.GRID_TIN_Type.GRID)]
        [InlineData(LaserGRIDTINSettings.GRID_TIN_Type.TIN)]
        public void SlopeImageGreyFollowsTheSlopeCurve(LaserGRIDTINSettings.GRID_TIN_Type type)
        {
            frmMain form = OpenValley(TestSupport.TempDir(), type);
            // -255 / 8100 is -255 / 90², so the curve the asserts assume falls to 0 at 90 degrees;
            // the linear term is cleared so only the square counts.
            form.m_ImageSettings.m_SlopeQuadricCofficient = -255 / 8100.0;
            form.m_ImageSettings.m_SlopeLinearCofficient = 0;
            Bitmap bitmap = Create(form, Image.ImageType.SlopeImage);
            // 45 degrees: 255 - 255 * 45 * 45 / 8100 = 191.25 on both sides of the valley.
            Assert.InRange(Grey(bitmap, 3, 5), 189, 192);
            // Column 3 (x = 3.5) is on the west side and column 16 (x = 16.5) on the east side,
            // both clear of the floor at x = 10 where the slope turns; the rows differ because y
            // does not change the slope.
            Assert.InRange(Grey(bitmap, 16, 15), 189, 192);
            form.Close();
        }

        [Theory]
        [InlineData(LaserGRIDTINSettings.GRID_TIN_Type.GRID)]
        [InlineData(LaserGRIDTINSettings.GRID_TIN_Type.TIN)]
        public void ReliefImageIsLitFromTheSetDirection(LaserGRIDTINSettings.GRID_TIN_Type type)
        {
            frmMain form = OpenValley(TestSupport.TempDir(), type);
            // The handler sets a 2 m pixel, light direction 90 and light angle 30, then confirms
            // with OK.
            using (new DialogAnswerer().On<frmReliefImageSettings>(dlg =>
            {
                TestSupport.Find<ComboBox>(dlg, "cmbPixelSize").Text = "2.0";
                TestSupport.Find<NumericUpDown>(dlg, "nudReliefLightDirection").Value = 90;
                TestSupport.Find<NumericUpDown>(dlg, "nudReliefLightAngle").Value = 30;
                TestSupport.Find<Button>(dlg, "btnOK").PerformClick();
            }))
                form.m_ImageSettings.ShowReliefPropertiesForm();
            Bitmap bitmap = Create(form, Image.ImageType.ReliefImage);
            // 20 m / 2 m gives 10 × 10 pixels; below, column 8 spans x = 16 to 18 on the east
            // slope, column 1 spans x = 2 to 4 on the west slope, and row 5 is midway along the
            // valley.
            Assert.Equal(new Size(10, 10), bitmap.Size);
            // The light shines towards the east (90 degrees) and 30 degrees down: the east side
            // of the valley faces it (normal 15 degrees off: grey 233), the west side faces away
            // (normal 105 degrees off: grey 106).
            Assert.InRange(Grey(bitmap, 8, 5), 230, 236);
            Assert.InRange(Grey(bitmap, 1, 5), 103, 109);
            form.Close();
        }

        [Fact]
        public void PointImageThatFailsIsNotReportedAsReady()
        {
            // A point of class 17, as a LAS file can hold (classes 0..31): it has no colour in the
            // table.
            frmMain form = OpenData(TestSupport.TempDir(), (c, r) => Point(c, r, 100, 0, 2));
            // Index 100 is row 4, column 16 (4 × 21 + 16), so only the point at (1016, 2004) gets
            // class 17.
            form.m_LaserData.LaserPoints[100].ClassificationPointClass = 17;
            // No dialog handler is registered, so the answerer only collects the messages shown;
            // exactly one is expected, the failure.
            using (DialogAnswerer answerer = new DialogAnswerer())
            {
                Create(form, Image.ImageType.PointClassImage);
                lock (answerer.Messages) Assert.Single(answerer.Messages);
            }
            // The progress list must not contain the completion text for the point class image
            // after the failure.
            ListBox progress = TestSupport.Find<ListBox>(form, "lstProgress");
            Assert.DoesNotContain("Punktklassbilden är klar.", progress.Items.Cast<string>());
            form.Close();
        }

        [Theory]
        [InlineData(Image.ImageType.IntenseImage, 107)]
        [InlineData(Image.ImageType.SlopeImage, 127)]
        [InlineData(Image.ImageType.ReliefImage, 210)]
        public void GRIDImageReachesTheEastEdgeOfTheGRID(Image.ImageType type, int grey)
        {
            // The GRID box x = 1006..1020 is 14 m wide: 4 m pixels give 4 columns, the last one
            // centred on the east edge, in the valley's east side.
            frmMain form = OpenData(TestSupport.TempDir(), (c, r) => Point(c, r, 100 + Math.Abs(c - 10), 10 + 5 * c, 2));
            // MinX = 1006 narrows the GRID to 14 × 20 m; at 4 m this gives the 4 columns and 20 /
            // 4 = 5 rows asserted below.
            form.m_LaserGRIDTINSettings = new LaserGRIDTINSettings(form.m_LaserData) { MinX = 1006 };
            form.CreateGRIDTIN();
            TestSupport.WaitWhileBusy(form);
            // The same 4 m pixel is set for all three image types, so one theory row per type is
            // enough.
            form.m_ImageSettings.m_IntensityPixelSize = form.m_ImageSettings.m_SlopePixelSize = form.m_ImageSettings.m_ReliefPixelSize = 4;
            // No handler is registered; any message would mean the image failed, which
            // Assert.Empty rules out.
            using (DialogAnswerer answerer = new DialogAnswerer())
            {
                Bitmap bitmap = Create(form, type);
                lock (answerer.Messages) Assert.Empty(answerer.Messages);
                Assert.Equal(new Size(4, 5), bitmap.Size);
                // Pixel (3, 2) is centred at x = 1006 + 3.5 × 4 = 1020 and y = 2020 - 2.5 × 4 =
                // 2010, on the GRID's east edge.
                Assert.Equal(grey, Grey(bitmap, 3, 2));
            }
            form.Close();
        }

        [Fact]
        public void ReliefImageIsWhiteWhereTheSlopeFacesTheLight()
        {
            // A plane rising 60 degrees eastwards, lit towards the east 30 degrees down: its
            // normal points straight at the light, where rounding takes the cosine past -1.
            frmMain form = OpenData(TestSupport.TempDir(), (c, r) => string.Format(CultureInfo.InvariantCulture,
                "{0} {1} {2:R} 0 1 1 2", 1000 + c, 2000 + r, 100 + c / Math.Tan(30 * Math.PI / 180)));
            // Default GRID/TIN settings are used, with no Type set.
            form.m_LaserGRIDTINSettings = new LaserGRIDTINSettings(form.m_LaserData);
            form.CreateGRIDTIN();
            TestSupport.WaitWhileBusy(form);
            form.m_ImageSettings.m_ReliefLightDirection = 90;
            form.m_ImageSettings.m_ReliefLightAngle = 30;
            Bitmap bitmap = Create(form, Image.ImageType.ReliefImage);
            // Pixel (10, 10) is inside the plane, away from its edges; 255 is the top of the grey
            // range.
            Assert.Equal(255, Grey(bitmap, 10, 10));
            form.Close();
        }

        [Fact]
        public void ObjectHeightImageColoursTheHeightIntervals()
        {
            // Ground falling 1 m a metre eastwards, with a 6 m building (class 6) on x, y = 5..8.
            frmMain form = OpenData(TestSupport.TempDir(), (c, r) =>
                c >= 5 && c <= 8 && r >= 5 && r <= 8 ? Point(c, r, 126 - c, 0, 6) : Point(c, r, 120 - c, 0, 2));
            // CreateBaseGroundGRID is set, and class 6 is switched on in GRID_Classification so
            // the roof points count; the roof stands (126 - c) - (120 - c) = 6 m above the ground.
            form.m_LaserGRIDTINSettings = new LaserGRIDTINSettings(form.m_LaserData) { CreateBaseGroundGRID = true };
            form.m_LaserGRIDTINSettings.GRID_Classification[6] = true;
            form.CreateGRIDTIN();
            TestSupport.WaitWhileBusy(form);
            ImageSettings settings = form.m_ImageSettings;
            settings.m_ObjectHeightSettingType = frmObjectHeightImageSettings.ObjectHeightSettingType.Interval;
            // Interval colours are indexed by whole metres: 0 m green, 5 to 7 m red, the rest
            // yellow. So the 6 m roof should be red and bare ground green.
            settings.m_ObjectHeightColorInterval = Enumerable.Range(0, 10).Select(h => h == 0 ? Color.Green : h >= 5 && h <= 7 ? Color.Red : Color.Yellow).ToArray();
            Bitmap bitmap = Create(form, Image.ImageType.ObjectHeightImage);
            // Pixel (6, 13) is centred at (6.5, 6.5) on the roof; (15, 5) on open ground.
            Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(6, 13).ToArgb());
            // (15, 5) is centred at x = 15.5, y = 14.5, away from the roof, where the object
            // height is 0.
            Assert.Equal(Color.Green.ToArgb(), bitmap.GetPixel(15, 5).ToArgb());
            form.Close();
        }

        /// <summary>
        /// The image settings dialogs read a pixel size with a decimal comma and keep the size
        /// when the text is no number; the intensity and the slope dialog show a stored own
        /// equation again.
        /// </summary>
        [Theory]
        [InlineData(Image.ImageType.IntenseImage)]
        [InlineData(Image.ImageType.SlopeImage)]
        [InlineData(Image.ImageType.ReliefImage)]
        [InlineData(Image.ImageType.PointClassImage)]
        public void ImageSettingsDialogsReadTheirPixelSizeAndShowTheOwnEquation(Image.ImageType type)
        {
            // Intensity rises with x, so IntensityMax and IntensityMin differ when passed to the
            // intensity dialog.
            frmMain form = OpenData(TestSupport.TempDir(), (c, r) => Point(c, r, 100, 10 + 5 * c, 2));
            ImageSettings s = form.m_ImageSettings;
            // Own settings with distinct A, B and C terms for both curves, which the intensity and
            // slope dialogs should show in txbA to txbC.
            s.m_IntensityImageSettingsType = s.m_SlopeImageSettingsType = ImageSettings.Image_Setting_Default_Type.OWN_SETTINGS;
            s.m_IntensityQuadricCofficient = s.m_SlopeQuadricCofficient = 0.5;
            s.m_IntensityLinearCofficient = s.m_SlopeLinearCofficient = -2;
            s.m_IntensityConstantTerm = s.m_SlopeConstantTerm = 200;
            bool equation = type == Image.ImageType.IntenseImage || type == Image.ImageType.SlopeImage;
            // The order matters: the first pass sets 1.5 through the decimal comma, and the second
            // feeds a non-number that must leave that 1.5 in place.
            foreach (string pixelSize in new[] { "1,5", "ett" })
            {
                string[] shown = null;
                Exception error = null;
                // One handler serves all four dialog types. It reads the shown terms before
                // changing anything, and when OK throws it keeps the exception and closes the
                // dialog itself, so the Show call returns.
                Action<Form> answer = dlg =>
                {
                    if (equation)
                        shown = new[] { "txbA", "txbB", "txbC" }.Select(b => TestSupport.Find<TextBox>(dlg, b).Text).ToArray();
                    TestSupport.Find<ComboBox>(dlg, "cmbPixelSize").Text = pixelSize;
                    try { TestSupport.Find<Button>(dlg, "btnOK").PerformClick(); }
                    catch (Exception e) { error = e; dlg.Close(); }
                };
                using (new DialogAnswerer().On<frmIntensityImageSettings>(answer).On<frmSlopeImageSettings>(answer)
                    .On<frmReliefImageSettings>(answer).On<frmLaserPointImageSettings>(answer))
                {
                    if (type == Image.ImageType.IntenseImage)
                        s.ShowIntensityPropertiesForm(form.m_LaserData.IntensityMax, form.m_LaserData.IntensityMin);
                    else if (type == Image.ImageType.SlopeImage)
                        s.ShowSlopePropertiesForm();
                    else if (type == Image.ImageType.ReliefImage)
                        s.ShowReliefPropertiesForm();
                    else
                        s.ShowLaserPointPropertiesForm();
                }
                // The expected texts use the current culture's ToString, while the constant term
                // 200 has no decimals.
                if (equation)
                    Assert.Equal(new[] { 0.5.ToString(), (-2.0).ToString(), "200" }, shown);
                Assert.Null(error);
                // Picks the pixel size field that belongs to the dialog under test.
                float size = type == Image.ImageType.IntenseImage ? s.m_IntensityPixelSize : type == Image.ImageType.SlopeImage ? s.m_SlopePixelSize
                    : type == Image.ImageType.ReliefImage ? s.m_ReliefPixelSize : s.m_LaserPointPixelSize;
                Assert.Equal(1.5f, size);
            }
            form.Close();
        }

        /// <summary>
        /// Vegetation 3 to 13 m over the ground everywhere: the object-height dialog shows a
        /// stored own equation again, reads a pixel size with a decimal comma, deletes the colours
        /// over the whole range from 3 to 13 m and adds one from 3 to 6 m, which the image shows.
        /// </summary>
        [Fact]
        public void ObjectHeightDialogWorksOverARangeAboveZero()
        {
            // Each position gets two lines: ground at z 100 (class 2) and vegetation at 103 + c %
            // 11 (class 5). The heights over ground therefore run from 3 m (c = 0 and 11) up to 13
            // m (c = 10).
            frmMain form = OpenData(TestSupport.TempDir(), (c, r) => Point(c, r, 100, 0, 2) + "\n" + Point(c, r, 103 + c % 11, 0, 5));
            form.m_LaserGRIDTINSettings = new LaserGRIDTINSettings(form.m_LaserData) { CreateBaseGroundGRID = true };
            // Only class 5 goes into the GRID, with a base ground surface built as well, which
            // gives the 3 to 13 range asserted next.
            form.m_LaserGRIDTINSettings.GRID_Classification[2] = false;
            form.m_LaserGRIDTINSettings.GRID_Classification[5] = true;
            form.CreateGRIDTIN();
            TestSupport.WaitWhileBusy(form);
            LaserGRID grid = form.m_LaserGRID;
            Assert.Equal(new[] { 3.0, 13.0 }, new[] { grid.ObjectHeightMin, grid.ObjectHeightMax });
            ImageSettings settings = form.m_ImageSettings;
            settings.m_ObjectHeightImageSettingsType = ImageSettings.Image_Setting_Default_Type.OWN_SETTINGS;
            // Only the linear term is set, so the dialog should show 0, -2 and 0.
            settings.m_ObjectHeightLinearCofficient = -2;
            string[] shown = null;
            Exception error = null;
            using (new DialogAnswerer().On<frmObjectHeightImageSettings>(dlg =>
            {
                shown = new[] { "txbA", "txbB", "txbC" }.Select(b => TestSupport.Find<TextBox>(dlg, b).Text).ToArray();
                TestSupport.Find<ComboBox>(dlg, "cmbPixelSize").Text = "0,5";
                TestSupport.Find<RadioButton>(dlg, "rdbInterval").Checked = true;
                TestSupport.Find<NumericUpDown>(dlg, "nudIntervalTo").Value = 13;   // from 3
                // The colour dialog is closed with OK as soon as it shows.
                Timer timer = new Timer { Interval = 30 };
                // The tick runs on the UI thread while the colour dialog is open and finds it by
                // type name among the visible open forms. It disposes the timer before setting
                // DialogResult, so it answers only once.
                timer.Tick += delegate
                {
                    Form colourDialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible);
                    if (colourDialog != null) { timer.Dispose(); colourDialog.DialogResult = DialogResult.OK; }
                };
                try
                {
                    // Delete and add act on the interval between the from and to boxes: first 3 to
                    // 13 for the delete, then 3 to 6 for the add.
                    TestSupport.Find<Button>(dlg, "btnColorDelete").PerformClick();
                    TestSupport.Find<NumericUpDown>(dlg, "nudIntervalTo").Value = 6;
                    // Started right before the add click, whose colour dialog it then closes.
                    timer.Start();
                    TestSupport.Find<Button>(dlg, "btnColorAdd").PerformClick();
                    TestSupport.Find<Button>(dlg, "btnOK").PerformClick();
                }
                catch (Exception e) { error = e; dlg.Close(); }
            }))
                settings.ShowObjectHeightPropertiesForm(grid.ObjectHeightMax, grid.ObjectHeightMin, grid.ObjectHeightNormalFordelning);
            Assert.Equal(new[] { "0", (-2.0).ToString(), "0" }, shown);
            Assert.Null(error);
            Assert.Equal(0.5f, settings.m_ObjectHeightPixelSize);
            // One colour for each metre from 0 to 13; the chosen one from 3 up to 6.
            Color[] colours = settings.m_ObjectHeightColorInterval;
            // One colour for each whole metre from 0 to the maximum 13 gives 14 entries.
            Assert.Equal(14, colours.Length);
            // The chosen colour must differ from white, or the next check could not tell it apart
            // from the cleared entries.
            Assert.NotEqual(Color.White.ToArgb(), colours[3].ToArgb());
            Assert.Equal(Enumerable.Range(0, 14).Select(h => h >= 3 && h < 6 ? colours[3].ToArgb() : Color.White.ToArgb()), colours.Select(c => c.ToArgb()));
            // Pixel column 2 lies between the 4 and 5 m nodes, column 14 between 10 and 11 m.
            Bitmap bitmap = Create(form, Image.ImageType.ObjectHeightImage);
            // At 0.5 m, column 2 is centred at x = 1.25 and row 20 at y = 2020 - 10.25; column 14
            // is centred at x = 7.25.
            Assert.Equal(colours[3].ToArgb(), bitmap.GetPixel(2, 20).ToArgb());
            Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(14, 20).ToArgb());
            form.Close();
        }
    }
}
