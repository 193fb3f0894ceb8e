/*
 * Checks contour tracing over a height grid and the Shapefile export of the traced curves. Helpers
 * build an n x n LaserGRID node by node, run ElevationCurve over it with chosen settings, and
 * measure ring radii and polyline lengths. The theories compare the curves' heights, closure,
 * lengths and point counts with values worked out from a cone, a tilted plane and water classes.
 * The tests that go through the main window follow each long job with TestSupport.WaitWhileBusy
 * before reading its results, and use DialogAnswerer to fill in dialogs and collect message texts.
 * Saved files are checked byte by byte against the Shapefile and dBase header layouts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Curve = LaserScanning.ElevationCurve.dElevationCurve;
using Pt = LaserScanning.ElevationCurve.dElevationPoint;

namespace LaserScanning.Tests
{
    public class ElevationCurveTests
    {
        /// <summary>
        /// Reads four bytes at o as a big-endian signed int, the order the Shapefile headers use
        /// for file code, lengths and record numbers; bytes 00 00 27 0A give 9994.
        /// </summary>
        private static int BE(byte[] b, int o) { return (b[o] << 24) | (b[o + 1] << 16) | (b[o + 2] << 8) | b[o + 3]; }

        /// <summary>A GRID of n x n nodes at x = col, y = row, made by hand.</summary>
        private static LaserGRID Grid(frmMain form, int n, Func<int, int, LaserPoint> node)
        {
            // The form is the only real argument. Nodes are indexed [column, row], and the node
            // delegate below fills all n * n of them, so no entry stays null.
            LaserGRID grid = new LaserGRID(null, null, form, null) { NumberOfColumns = n, NumberOfRows = n, GRID_LaserPoints = new LaserPoint[n, n] };
            for (int c = 0; c < n; c++)
                for (int r = 0; r < n; r++)
                    grid.GRID_LaserPoints[c, r] = node(c, r);
            return grid;
        }

        /// <summary>
        /// Every call makes a fresh settings object, so each trace starts from the defaults except
        /// for what set changes. The two events are new and unsignalled, and the curves are read
        /// straight after CreateElevationCurves.
        /// </summary>
        private static ElevationCurve Trace(frmMain form, LaserGRID grid, Action<ElevationCurveSettings> set)
        {
            ElevationCurveSettings settings = new ElevationCurveSettings(form);
            set(settings);
            ElevationCurve curves = new ElevationCurve(new ManualResetEvent(false), new ManualResetEvent(false), form, settings);
            curves.CreateElevationCurves(grid);
            return curves;
        }

        /// <summary>
        /// Distance of a curve point from the cone apex at (12, 12); a ring traced at height z
        /// should have radius 10 - z.
        /// </summary>
        private static double R(Pt p) { return Math.Sqrt((p.x - 12) * (p.x - 12) + (p.y - 12) * (p.y - 12)); }

        /// <summary>
        /// Polyline length as the sum of straight segment lengths between consecutive points; a
        /// curve of zero or one point gives 0.
        /// </summary>
        private static double Length(Curve c)
        {
            double sum = 0;
            for (int i = 1; i < c.points.Count; i++)
                sum += Math.Sqrt(Math.Pow(c.points[i].x - c.points[i - 1].x, 2) + Math.Pow(c.points[i].y - c.points[i - 1].y, 2));
            return sum;
        }

        // A cone z = max(0, 10 - r) around (12,12): the curves at 0.5 + 2k are closed rings of radius
        // 10 - z. A node missing next to the ring at 5.5 opens it; correcting closes it again.
        // Generalized rings keep their shape: no chord strays far inside the circle.
        [Theory]
        [InlineData(false, false)]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public void ConeGivesClosedRingsAtTheirHeights(bool generalize, bool hole)
        {
            using (frmMain form = TestSupport.OpenMainWindow())
            {
                // Apex 10 at (12, 12), sloping 1 per unit down to 0 at radius 10. With hole set,
                // node (17, 12), five cells east of the apex, gets the no-data height -9999.
                LaserGRID grid = Grid(form, 25, (c, r) => new LaserPoint(c, r, hole && c == 17 && r == 12 ? -9999 : Math.Max(0, 10 - Math.Sqrt((c - 12) * (c - 12) + (r - 12) * (r - 12)))));
                // Levels start at Ordinata 0.5 and step by LaserDataEquidistance 2, giving 0.5,
                // 2.5 ... 8.5; 10.5 would lie above the apex. MinGlappDist 4 matters only when
                // IsCorrectCurves is on, which is the hole case.
                ElevationCurve result = Trace(form, grid, s => { s.Ordinata = 0.5f; s.LaserDataEquidistance = 2; s.IsGeneralize = generalize; s.IsCorrectCurves = hole; s.MinGlappDist = 4; });
                // A baseline over the same grid with no generalizing or correcting, used as the
                // point-count reference.
                ElevationCurve plain = Trace(form, grid, s => { s.Ordinata = 0.5f; s.LaserDataEquidistance = 2; });

                // Exactly one curve per level is expected, so with the hole the opened ring at 5.5
                // must come back as a single curve and not as two pieces.
                Assert.Equal(new[] { 0.5, 2.5, 4.5, 6.5, 8.5 }, result.ElevationCurves.Select(c => c.zValue));
                foreach (Curve c in result.ElevationCurves)
                {
                    // A closed ring repeats its first point as its last.
                    Assert.Equal(c.points[0].x, c.points.Last().x);
                    Assert.Equal(c.points[0].y, c.points.Last().y);
                    // Each point must lie within a quarter unit of the exact radius; at z = 8.5
                    // that is 1.25 to 1.75.
                    Assert.All(c.points, p => Assert.InRange(R(p), 9.75 - c.zValue, 10.25 - c.zValue));
                    // The midpoint of each segment may fall up to half a unit inside the circle,
                    // which is the room given to the chords that generalizing leaves.
                    for (int i = 1; i < c.points.Count; i++)
                        Assert.InRange(R(new Pt { x = (c.points[i - 1].x + c.points[i].x) / 2, y = (c.points[i - 1].y + c.points[i].y) / 2 }), 9.5 - c.zValue, 10.25 - c.zValue);
                }
                // Generalizing must cut the total point count below 80 % of the baseline, and the
                // other cases must not.
                Assert.Equal(generalize, result.ElevationCurves.Sum(c => c.points.Count) < plain.ElevationCurves.Sum(c => c.points.Count) * 0.8);
                // The outermost ring, at 0.5, has radius 9.5 around x = 12, so the smallest x and
                // y are about 12 - 9.5 = 2.5.
                Assert.InRange(result.Xmin, 2.25, 2.75);
                Assert.InRange(result.Ymin, 2.25, 2.75);
            }
        }

        // A plane z = x with no heights on row y = 5: each height x = 0.5 .. 9.5 gives two straight
        // curves of length 4 (y 0-4 and 6-10), joined across the 2 m gap when MinGlappDist is
        // larger, dropped when shorter than MinCurveLength, thinned to their two ends when generalized.
        [Theory]
        [InlineData(false, 3, 5, false, 20, 4, 9)]
        [InlineData(true, 1, 0, false, 20, 4, 9)]
        [InlineData(true, 3, 0, false, 10, 10, 18)]
        [InlineData(true, 3, 5, true, 10, 10, 2)]
        [InlineData(true, 1, 5, false, 0, 0, 0)]
        public void PlaneCurvesAreJoinedCorrectedAndThinned(bool correct, double gap, double minLength, bool generalize, int count, double length, int points)
        {
            using (frmMain form = TestSupport.OpenMainWindow())
            {
                // Height equals column, so every contour is the vertical line x = level. Row 5 is
                // all no-data, which splits each line into y 0-4 and y 6-10 with a 2 m gap.
                LaserGRID grid = Grid(form, 11, (c, r) => new LaserPoint(c, r, r == 5 ? -9999 : c));
                // Levels 0.5 .. 9.5 give ten heights. Only the correcting cases join or drop
                // curves here: the first data row keeps its 4 m curves even with MinCurveLength 5.
                ElevationCurve result = Trace(form, grid, s => { s.Ordinata = 0.5f; s.LaserDataEquidistance = 1; s.IsCorrectCurves = correct; s.MinGlappDist = gap; s.MinCurveLength = minLength; s.IsGeneralize = generalize; });

                // Worked counts: 20 means two pieces per height; 10 means the pieces were joined
                // across the gap (gap 3 > 2); 0 means unjoined 4 m pieces were dropped under
                // MinCurveLength 5.
                Assert.Equal(count, result.ElevationCurves.Count);
                foreach (Curve c in result.ElevationCurves)
                {
                    // Because z = x, every point of a curve must sit on x equal to its height.
                    Assert.All(c.points, p => Assert.Equal(c.zValue, p.x, 9));
                    // Joined curves measure 4 + 2 + 4 = 10, so the join is the straight 2 m
                    // bridge. Unjoined ones measure 4. The point counts go 9, then 18 for two
                    // joined pieces, then 2 once generalized down to the two ends.
                    Assert.Equal(length, Length(c), 9);
                    Assert.Equal(points, c.points.Count);
                }
            }
        }

        // Water nodes (class 9) east of x = 5 give no curves there when IsClean is set.
        [Theory]
        [InlineData(true, 5)]
        [InlineData(false, 10)]
        public void IsCleanLeavesOutWater(bool clean, int count)
        {
            using (frmMain form = TestSupport.OpenMainWindow())
            {
                // Height equals column again, with class Water from column 6 eastward and Ground
                // west of it.
                LaserGRID grid = Grid(form, 11, (c, r) => new LaserPoint(c, r, c, 0, 1, 1, c >= 6 ? LaserPoint.PointClass.Water : LaserPoint.PointClass.Ground));
                ElevationCurve result = Trace(form, grid, s => { s.Ordinata = 0.5f; s.LaserDataEquidistance = 1; s.IsClean = clean; });
                // Without cleaning, levels 0.5 .. 9.5 give 10 curves. With cleaning only 0.5 ..
                // 4.5 remain, so the 5.5 level, which has water on one side, is dropped too.
                Assert.Equal(count, result.ElevationCurves.Count);
            }
        }

        // The job through the main window: settings dialog, GRID or TIN from a cone, curves, Shapefile.
        [Theory]
        [InlineData(LaserGRIDTINSettings.GRID_TIN_Type.GRID)]
        [InlineData(LaserGRIDTINSettings.GRID_TIN_Type.TIN)]
        public void CurvesFromLaserDataAreSavedAsShapefile(LaserGRIDTINSettings.GRID_TIN_Type type)
        {
            string dir = TestSupport.TempDir();
            string data = Path.Combine(dir, "cone.xyz");
            StringBuilder text = new StringBuilder();
            // Writes the same cone as above on a 25 x 25 grid of whole coordinates shifted to x
            // 1000.., y 2000.., one "x y z" line per point in invariant culture.
            for (int i = 0; i <= 24; i++)
                for (int j = 0; j <= 24; j++)
                    text.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", 1000 + i, 2000 + j, Math.Max(0, 10 - Math.Sqrt((i - 12) * (i - 12) + (j - 12) * (j - 12)))));
            File.WriteAllText(data, text.ToString());

            using (DialogAnswerer answerer = new DialogAnswerer())
            using (frmMain form = TestSupport.OpenMainWindow())
            {
                answerer.On<frmElevationCurveSettings>(dlg =>
                {
                    TestSupport.Find<TextBox>(dlg, "txbEquidistance").Text = "2";
                    // The ordinata is typed with a comma decimal; the expected levels below show
                    // it is read as 0.5.
                    TestSupport.Find<TextBox>(dlg, "txbOrdinata").Text = "0,5";
                    TestSupport.Find<Button>(dlg, "btnOK").PerformClick();
                });
                // The steps run in this order, each waited out before the next: load the points,
                // answer the settings dialog, choose GRID or TIN, build it, then trace curves.
                form.OpenLaserData(data);
                TestSupport.WaitWhileBusy(form);
                form.m_ElevationCurveSettings.ShowSettingsForm();
                form.m_LaserGRIDTINSettings = new LaserGRIDTINSettings(form.m_LaserData) { Type = type };
                form.CreateGRIDTIN();
                TestSupport.WaitWhileBusy(form);
                form.CreateElevationCurves();
                TestSupport.WaitWhileBusy(form);
                List<Curve> curves = form.m_ElevationCurve.ElevationCurves;
                Assert.Equal(new[] { 0.5, 2.5, 4.5, 6.5, 8.5 }, curves.Select(c => c.zValue));

                form.SaveElevationCurvesShape(Path.Combine(dir, "cone.shp"));
                TestSupport.WaitWhileBusy(form);
                byte[] shp = File.ReadAllBytes(Path.Combine(dir, "cone.shp"));
                byte[] shx = File.ReadAllBytes(Path.Combine(dir, "cone.shx"));
                // Shapefile main header: file code 9994 big-endian at offset 0, file length in
                // 16-bit words at 24, and shape type as a little-endian int at 32.
                Assert.Equal(9994, BE(shp, 0));
                Assert.Equal(shp.Length, 2 * BE(shp, 24));
                Assert.Equal(3, BitConverter.ToInt32(shp, 32));
                // The index file is the 100-byte header plus one 8-byte entry per curve, each
                // entry giving a record's offset and length in words.
                Assert.Equal(100 + 8 * curves.Count, 2 * BE(shx, 24));
                int at = 100;
                for (int r = 0; r < curves.Count; r++)
                {
                    // Walks the records in step with the index: each index offset, doubled to
                    // bytes, must point at the record being read, and record numbers run from 1.
                    Assert.Equal(at, 2 * BE(shx, 100 + 8 * r));
                    Assert.Equal(r + 1, BE(shp, at));
                    Assert.Equal(3, BitConverter.ToInt32(shp, at + 8));
                    // The point count sits at at + 48: 8 bytes of record header, 4 of shape type,
                    // 32 of bounding box, then part and point counts. The first x lies at at + 56,
                    // after a single part index, so each curve is written as one part.
                    Assert.Equal(curves[r].points.Count, BitConverter.ToInt32(shp, at + 48));
                    Assert.Equal(curves[r].points[0].x, BitConverter.ToDouble(shp, at + 56));
                    // Steps past the 8-byte record header plus the content length in words times
                    // two.
                    at += 8 + 2 * BE(shp, at + 4);
                }
                // After the last record the walk must land exactly on the file's end, so no bytes
                // are left over.
                Assert.Equal(shp.Length, at);

                // The .dbf read from its bytes: a recNumber and zValue field, one record per curve.
                byte[] dbf = File.ReadAllBytes(Directory.GetFiles(dir).Single(f => f.EndsWith(".dbf", StringComparison.OrdinalIgnoreCase)));
                // dBase header: record count at 4, header length at 8 and record length at 10, all
                // little-endian.
                Assert.Equal(curves.Count, BitConverter.ToInt32(dbf, 4));
                int headerLength = BitConverter.ToInt16(dbf, 8), recordLength = BitConverter.ToInt16(dbf, 10);
                List<string> names = new List<string>();
                List<int> widths = new List<int>();
                // Field descriptors are 32 bytes each from offset 32 until the 0x0D terminator;
                // the name is in the first 11 bytes and the field width at byte 16.
                for (int o = 32; dbf[o] != 0x0D; o += 32)
                {
                    names.Add(Encoding.ASCII.GetString(dbf, o, 11).TrimEnd('\0').ToLowerInvariant());
                    widths.Add(dbf[o + 16]);
                }
                Assert.Equal(new[] { "recnumber", "zvalue" }, names);
                for (int r = 0; r < curves.Count; r++)
                {
                    // The + 1 skips the deletion-flag byte at the head of each record; fields then
                    // follow in descriptor order at their widths.
                    int o = headerLength + r * recordLength + 1;
                    Assert.Equal(r + 1, int.Parse(Encoding.ASCII.GetString(dbf, o, widths[0]).Trim(), CultureInfo.InvariantCulture));
                    Assert.Equal(curves[r].zValue, double.Parse(Encoding.ASCII.GetString(dbf, o + widths[0], widths[1]).Trim(), CultureInfo.InvariantCulture), 6);
                }

                // Saving under this name must show the error message and write no .shp, while the
                // earlier save's files stay where they are.
                form.SaveElevationCurvesShape(Path.Combine(dir, "allakurvor.shp"));
                TestSupport.WaitWhileBusy(form);
                lock (answerer.Messages) Assert.Contains("Invalid Shapefile name", answerer.Messages);
                Assert.False(File.Exists(Path.Combine(dir, "allakurvor.shp")));
            }
        }

        /// <summary>count curves at 1, 2, 3... m of three points each, made by hand.</summary>
        private static ElevationCurve Curves(frmMain form, int count)
        {
            // No events are passed; the curves are only stored for saving, and the settings are
            // the form's own.
            ElevationCurve curves = new ElevationCurve(null, null, form, form.m_ElevationCurveSettings);
            for (int i = 0; i < count; i++)
            {
                Curve curve = new Curve { zValue = i + 1 };
                for (int p = 0; p < 3; p++)
                    curve.points.Add(new Pt { x = 1000 + p, y = 2000 + i });
                curves.ElevationCurves.Add(curve);
            }
            return curves;
        }

        // Saved again under one name with fewer curves, whatever the case of its extension or
        // none: one .shp, .shx and .dbf, of the new curves alone.
        [Theory]
        [InlineData("kurvor.shp")]
        [InlineData("KURVOR.SHP")]
        [InlineData("kurvor")]
        public void ShapefileSavedAgainHoldsOnlyTheNewCurves(string name)
        {
            string dir = TestSupport.TempDir();
            string file = Path.Combine(dir, name);
            using (DialogAnswerer answerer = new DialogAnswerer())
            using (frmMain form = TestSupport.OpenMainWindow())
            {
                // Saves five curves, then two under the same name, so the second save must replace
                // every file of the first.
                foreach (int count in new[] { 5, 2 })
                {
                    form.m_ElevationCurve = Curves(form, count);
                    form.SaveElevationCurvesShape(file);
                    TestSupport.WaitWhileBusy(form);
                }
                // No message box may appear in either save.
                Assert.Empty(answerer.Messages);
            }
            byte[] shp = File.ReadAllBytes(file);
            Assert.Equal(9994, BE(shp, 0));
            // Each record is 8 header bytes + 48 bytes of fixed content + 3 points x 16 bytes =
            // 104, so two records give 100 + 208 = 308 bytes.
            Assert.Equal(100 + 2 * (8 + 48 + 3 * 16), 2 * BE(shp, 24));
            Assert.Equal(2 * BE(shp, 24), shp.Length);
            Assert.Equal(100 + 8 * 2, File.ReadAllBytes(Path.ChangeExtension(file, ".shx")).Length);
            Assert.Equal(2, BitConverter.ToInt32(File.ReadAllBytes(Path.ChangeExtension(file, ".dbf")), 4));
            // The .shp is read under the exact given name, and the other two by the same stem with
            // lowercase extensions. Three files in total means nothing of the first save is left
            // under any other name.
            Assert.Equal(3, Directory.GetFiles(dir).Length);
        }

        // A stop while the records are written leaves no index or attributes, and no finished line.
        [Fact]
        public void ShapefileStoppedWhileWrittenGetsNoIndexNorAttributes()
        {
            string dir = TestSupport.TempDir();
            using (frmMain form = TestSupport.OpenMainWindow())
            {
                form.m_ElevationCurve = Curves(form, 5);
                form.SaveElevationCurvesShape(Path.Combine(dir, "kurvor.shp"));
                // Stop is clicked right after the save starts, with no wait in between.
                TestSupport.Find<Button>(form, "btnStop").PerformClick();
                // Only the main file may exist; no .shx or .dbf was written.
                Assert.Equal(new[] { "kurvor.shp" }, Directory.GetFiles(dir).Select(Path.GetFileName));
                string ready = GeneralClient.GetLedText(GeneralClient.Application, "ShapeFile", "Write_Ready", GeneralClient.UserLanguage);
                // The progress list must hold no line starting with the localized write-ready
                // text.
                Assert.DoesNotContain(TestSupport.Find<ListBox>(form, "lstProgress").Items.Cast<string>(), line => line.StartsWith(ready));
            }
        }

        /// <summary>
        /// A zero equidistance is rejected by the settings dialog. The stored value stays at its
        /// 0.5 default, and the next ShowSettingsForm opens the dialog again, which the counter
        /// proves.
        /// </summary>
        [Fact]
        public void EquidistanceNotAboveZeroLeavesTheOldValueAndTheDialogOpensAgain()
        {
            int opened = 0;
            using (DialogAnswerer answerer = new DialogAnswerer())
            using (frmMain form = TestSupport.OpenMainWindow())
            {
                answerer.On<frmElevationCurveSettings>(dlg =>
                {
                    opened++;
                    TestSupport.Find<TextBox>(dlg, "txbEquidistance").Text = "0";
                    TestSupport.Find<Button>(dlg, "btnOK").PerformClick();
                });
                form.m_ElevationCurveSettings.ShowSettingsForm();
                form.m_ElevationCurveSettings.ShowSettingsForm();
                Assert.Equal(2, opened);
                Assert.Equal(0.5f, form.m_ElevationCurveSettings.LaserDataEquidistance);
            }
        }
    }
}
