/*
 * Checks GRID and TIN building from loaded laser points through the main window: node heights, gap
 * complementing, base-ground object heights, triangulation geometry, and saving to files that load
 * back. Each test writes a text point file, opens it with OpenLaserData, waits for the form, and
 * only then changes the form's m_LaserGRIDTINSettings. That settings object is shared across calls
 * on one form, so later Grid or Tin calls keep the values set by earlier ones. Expected heights
 * come from the plane F, so exact and interpolated values can be worked out by hand.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LaserScanning.Tests
{
    public class GridTinTests
    {
        /// <summary>
        /// The test surface: a plane rising 0.1 per unit in x and 0.2 in y, e.g. F(10, 10) = 3.
        /// </summary>
        static double F(double x, double y) { return 0.1 * x + 0.2 * y; }

        /// <summary>Nodes without a point of their own are weighted from one-sided neighbours.</summary>
        static void Near(double expected, double actual)
        {
            // Accepts anything within half a unit, the room allowed for heights weighted from
            // neighbours instead of read from a point.
            Assert.True(Math.Abs(expected - actual) < 0.5, expected + " ~ " + actual);
        }

        /// <summary>
        /// Ground (class 2) on z = F at every whole (x, y) in 0..20 except a hole x, y in 9..12
        /// (which leaves the GRID nodes 10..12 without data); vegetation (class 5) 10 m above
        /// it at x, y in 3..6. Opened through the main window.
        /// </summary>
        static frmMain Open()
        {
            var lines = new List<string>();
            for (int x = 0; x <= 20; x++)
                for (int y = 0; y <= 20; y++)
                {
                    if (!(x >= 9 && x <= 12 && y >= 9 && y <= 12))
                        lines.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} 1 1 2", x, y, F(x, y), 10 * x));
                    if (x >= 3 && x <= 6 && y >= 3 && y <= 6)
                        lines.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} 50 1 1 5", x, y, F(x, y) + 10));
                }
            return Open(lines);
        }

        static frmMain Open(IEnumerable<string> lines)
        {
            string file = Path.Combine(TestSupport.TempDir(), "p.txt");
            File.WriteAllLines(file, lines);
            frmMain form = TestSupport.OpenMainWindow();
            form.OpenLaserData(file);
            TestSupport.WaitWhileBusy(form);
            // Fresh settings are made from the loaded data, so extents come from the points; with
            // this data MaxX comes out as 20.
            form.m_LaserGRIDTINSettings = new LaserGRIDTINSettings(form.m_LaserData);
            return form;
        }

        /// <summary>A point at every whole (x, y) in 0..20 that z gives a height for: "x y z 0 1 1 class".</summary>
        static IEnumerable<string> Square(Func<int, int, double?> z, Func<int, int, int> pointClass)
        {
            for (int x = 0; x <= 20; x++)
                for (int y = 0; y <= 20; y++)
                    if (z(x, y).HasValue)
                        yield return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} 0 1 1 {3}", x, y, z(x, y), pointClass(x, y));
        }

        static LaserGRID Grid(frmMain form, int maxCells, int directions, bool baseGround)
        {
            LaserGRIDTINSettings s = form.m_LaserGRIDTINSettings;
            // These are written into the form's settings and stay there for any later call on the
            // same form.
            s.ComplementMaxGRIDCellDistance = maxCells;
            s.ComplementMinNumberDirections = directions;
            s.CreateBaseGroundGRID = baseGround;
            form.CreateGRIDTIN();
            TestSupport.WaitWhileBusy(form);
            return form.m_LaserGRID;
        }

        [Fact]
        public void SettingsDialog_OKSetsTheValues()
        {
            frmMain form = Open();
            using (new DialogAnswerer().On<frmLaserGRIDTINSettings>(dlg =>
            {
                // Picks TIN, a GRID size of 2, class 5 in addition to ground, and all returns.
                // XMin is typed with a point and ZMax with a comma.
                TestSupport.Find<RadioButton>(dlg, "rbTIN").Checked = true;
                TestSupport.Find<TextBox>(dlg, "txbGRIDSize").Text = "2";
                TestSupport.Find<TextBox>(dlg, "txbXMin").Text = "3.5";
                TestSupport.Find<TextBox>(dlg, "txbZMax").Text = "4,25";
                TestSupport.Find<CheckedListBox>(dlg, "clbPointClasses").SetItemChecked(5, true);
                TestSupport.Find<CheckBox>(dlg, "chkAllReturns").Checked = true;
                TestSupport.Find<Button>(dlg, "btnOK").PerformClick();
            }))
                form.m_LaserGRIDTINSettings.ShowLaserGRIDSettingsForm();
            LaserGRIDTINSettings s = form.m_LaserGRIDTINSettings;
            Assert.Equal(LaserGRIDTINSettings.GRID_TIN_Type.TIN, s.Type);
            Assert.Equal(2, s.GRID_Size);
            // The typed 3.5 ends up as 3, while MaxX keeps the data extent of 20.
            Assert.Equal(3, s.MinX);
            Assert.Equal(20, s.MaxX);
            Assert.Equal(4.25, s.MaxZ);
            Assert.Equal(new[] { 2, 5 }, Enumerable.Range(0, 14).Where(i => s.GRID_Classification[i]));
            // Checking "all returns" gives these three flags.
            Assert.Equal(new[] { false, true, true }, s.ReturnNumbers);
            form.Close();
        }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void CreateGRID_HeightsFollowSurface_GapComplementedWithinDistance(int maxCells)
        {
            frmMain form = Open();
            // Four directions are required and no base-ground grid is made.
            LaserGRID grid = Grid(form, maxCells, 4, false);
            LaserPoint[,] nodes = grid.GRID_LaserPoints;
            // One column per whole x from 0 to 20, at the default cell size.
            Assert.Equal(21, grid.NumberOfColumns);
            for (int c = 0; c <= 20; c++)
                for (int r = 0; r <= 20; r++)
                {
                    Assert.Equal(c, nodes[c, r].X);
                    Assert.Equal(r, nodes[c, r].Y);
                    bool ownPoint = !(c >= 9 && c <= 12 && r >= 9 && r <= 12);
                    // Nodes with a point of their own must match F to 9 decimals. Nodes in the
                    // 9..12 hole either have no height or one within 0.5 of F.
                    if (ownPoint)
                        Assert.Equal(F(c, r), nodes[c, r].Z, 9);
                    else if (nodes[c, r].Z != -9999)
                        Near(F(c, r), nodes[c, r].Z);
                    // Only nodes 10..12 that ended up with a height may carry the complemented
                    // flag; column and row 9 never do.
                    Assert.Equal(c >= 10 && c <= 12 && r >= 10 && r <= 12 && nodes[c, r].Z != -9999, nodes[c, r].IsHeightComplementedPoint);
                }
            // The corner of the hole has data in all four directions one cell away, its centre
            // first two cells away.
            Assert.True(nodes[10, 10].IsHeightComplementedPoint);
            // The centre (11, 11) is two cells from data in each direction, so it is filled only
            // when maxCells is 2; with 1 it keeps -9999.
            Assert.Equal(maxCells == 2, nodes[11, 11].IsHeightComplementedPoint);
            Near(maxCells == 2 ? F(11, 11) : -9999, nodes[11, 11].Z);
            // The grid reports the largest distance used, which here equals the allowed maximum.
            Assert.Equal(maxCells, grid.LongestDistanceForHeightComplementet);
            form.Close();
        }

        [Fact]
        public void Complement_NeedsTheMinimumNumberOfDirections()
        {
            // With 5 wanted (the default) all possible directions are needed; with 2, the edge
            // node (11, 10) of the hole needs only west and east one cell away.
            frmMain form = Open();
            // Same form, same settings object: the second call differs from the first only in the
            // number of directions.
            Assert.Equal(-9999, Grid(form, 1, 5, false).GRID_LaserPoints[11, 10].Z);
            Assert.True(Grid(form, 1, 2, false).GRID_LaserPoints[11, 10].IsHeightComplementedPoint);
            form.Close();
        }

        [Fact]
        public void BaseGroundGRID_GivesObjectHeights()
        {
            frmMain form = Open();
            // The GRID uses vegetation only, while the base-ground grid still takes its heights
            // from the ground points.
            form.m_LaserGRIDTINSettings.GRID_Classification[2] = false;
            form.m_LaserGRIDTINSettings.GRID_Classification[5] = true;
            LaserGRID grid = Grid(form, 2, 4, true);
            for (int c = 3; c <= 6; c++)
                for (int r = 3; r <= 6; r++)
                {
                    LaserPoint node = grid.GRID_LaserPoints[c, r];
                    Assert.Equal(F(c, r), node.BaseGroundZ, 9);
                    // Inside the vegetation square the object height is exactly the 10 m the
                    // points were raised.
                    Assert.Equal(10, node.Z - node.BaseGroundZ, 9);
                }
            // The hole in the ground is filled from up to 11 cells away in the base-ground grid.
            Near(F(11, 11), grid.GRID_LaserPoints[11, 11].BaseGroundZ);
            form.Close();
        }

        [Theory]
        [InlineData(0.0, 441)]
        [InlineData(5.6, 16)]
        public void BaseGroundGRID_HistogramHasABucketForEveryObjectHeight(double roof, int roofNodes)
        {
            // Flat ground at 100 with a roof (class 6) on x, y = 3..6; 5.6 m rounds up to the
            // bucket of ceil(max), and a roof of 0 m leaves every object height 0.
            frmMain form = Open(Square((x, y) => x >= 3 && x <= 6 && y >= 3 && y <= 6 ? 100 + roof : 100, (x, y) => x >= 3 && x <= 6 && y >= 3 && y <= 6 ? 6 : 2));
            form.m_LaserGRIDTINSettings.GRID_Classification[6] = true;
            LaserGRID grid = Grid(form, 11, 5, true);
            Assert.NotNull(grid);
            // With roof 5.6 the 16 roof nodes land in bucket Math.Round(5.6) = 6. With roof 0 all
            // 441 nodes land in bucket 0.
            Assert.Equal(roofNodes, grid.ObjectHeightNormalFordelning[(int)Math.Round(roof)]);
            // Every one of the 21 x 21 nodes is counted exactly once in the histogram.
            Assert.Equal(441, grid.ObjectHeightNormalFordelning.Sum());
            form.Close();
        }

        [Fact]
        public void BaseGroundGRID_NodesWithoutGroundAreLeftOutOfTheObjectHeights()
        {
            // Ground (class 2) at 100 on x >= 12 only, 3 m objects (class 6) west of it: the
            // column x = 0 is farther than 11 cells from ground and gets no ground height.
            frmMain form = Open(Square((x, y) => x >= 12 ? 100 : 103, (x, y) => x >= 12 ? 2 : 6));
            form.m_LaserGRIDTINSettings.GRID_Classification[6] = true;
            LaserGRID grid = Grid(form, 11, 5, true);
            // The node with no ground height is marked -9999.
            Assert.Equal(-9999, grid.GRID_LaserPoints[0, 0].BaseGroundZ);
            Assert.Equal(3, grid.ObjectHeightMax, 6);
            Assert.Equal(0, grid.ObjectHeightMin, 6);
            var withGround = grid.GRID_LaserPoints.Cast<LaserPoint>().Where(n => n.BaseGroundZ != -9999).ToList();
            Assert.Equal(withGround.Count(n => n.Z == 103), grid.ObjectHeightNormalFordelning[3]);
            // The histogram counts only nodes with a ground height, and those at 103 fill bucket
            // 3.
            Assert.Equal(withGround.Count, grid.ObjectHeightNormalFordelning.Sum());
            form.Close();
        }

        [Fact]
        public void GRIDHeightRange_NodeWithoutDataIsLeftOut()
        {
            // No point at (0, 0) and no complementing: node [0, 0] has no height.
            frmMain form = Open(Square((x, y) => x == 0 && y == 0 ? (double?)null : 100 + F(x, y), (x, y) => 2));
            // A zero maximum distance turns complementing off.
            LaserGRID grid = Grid(form, 0, 5, false);
            Assert.Equal(-9999, grid.GRID_LaserPoints[0, 0].Z);
            // The smallest height is F(1, 0) = 0.1 above 100, not 100 itself, which shows the
            // -9999 node is skipped and not counted as a minimum.
            Assert.Equal(100 + F(1, 0), grid.GRIDHeightMin, 9);
            Assert.Equal(100 + F(20, 20), grid.GRIDHeightMax, 9);
            form.Close();
        }

        [Fact]
        public void SaveGRID_AscOpensWithSameHeightsAtSamePlaces()
        {
            frmMain form = Open();
            // Clipping at x = 2 leaves 19 columns of 21 rows, 399 nodes, with the lower-left
            // centre at x = 2.
            form.m_LaserGRIDTINSettings.MinX = 2;
            LaserGRID grid = Grid(form, 1, 4, false);
            string file = Path.Combine(TestSupport.TempDir(), "g.asc");
            // Saved where the decimal separator is a comma: the file still has decimal points.
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("sv-SE");
            try
            {
                form.SaveGRIDTIN(file);
                TestSupport.WaitWhileBusy(form);
            }
            finally
            {
                CultureInfo.DefaultThreadCurrentCulture = null;
            }
            Assert.DoesNotContain(",", File.ReadAllText(file));
            // The header line must match exactly, written with a point and three decimals.
            Assert.Contains("xllcenter 2.000", File.ReadAllLines(file));
            form.OpenLaserData(file);
            TestSupport.WaitWhileBusy(form);
            var read = form.m_LaserData.LaserPoints;
            // The saved GRID reloads as 399 points, one per node, each looked up back at its node
            // by shifting x by the clipped MinX of 2.
            Assert.Equal(19 * 21, read.Count);
            foreach (LaserPoint p in read)
                Assert.Equal(grid.GRID_LaserPoints[(int)p.X - 2, (int)p.Y].Z, p.Z, 2);
            form.Close();
        }

        [Fact]
        public void SaveGRID_FailedWriteIsNotReportedAsSaved()
        {
            frmMain form = Open();
            // 61 x 21 values: more than the write buffers hold, so the write fails on the data.
            form.m_LaserGRIDTINSettings.MaxX = 60;
            Grid(form, 1, 4, false);
            // A file on a full disk.
            string file = Path.Combine(TestSupport.TempDir(), "g.asc");
            // A symbolic link to /dev/full, where every write fails for lack of space; this needs
            // a Unix-like host with ln.
            System.Diagnostics.Process.Start("ln", "-s /dev/full " + file).WaitForExit();
            using (DialogAnswerer answerer = new DialogAnswerer())
            {
                form.SaveGRIDTIN(file);
                TestSupport.WaitWhileBusy(form);
                // Exactly one message, the GRID write error, is expected.
                lock (answerer.Messages) Assert.Equal(new[] { "Error - write ESRI GRID to file" }, answerer.Messages);
            }
            ListBox progress = TestSupport.Find<ListBox>(form, "lstProgress");
            // The progress list must not show the text that reports the file as saved.
            Assert.DoesNotContain("ESRI GRID-filen är sparad.", progress.Items.Cast<string>());
            form.Close();
        }

        static Delaunay Tin(frmMain form)
        {
            // Switches the shared settings to TIN before building, so the form's m_Delaunay gets
            // filled.
            form.m_LaserGRIDTINSettings.Type = LaserGRIDTINSettings.GRID_TIN_Type.TIN;
            form.CreateGRIDTIN();
            TestSupport.WaitWhileBusy(form);
            return form.m_Delaunay;
        }

        static double Cross(LaserPoint a, LaserPoint b, double x, double y)
        {
            // Twice the signed area of triangle a, b, (x, y); positive when (x, y) lies left of
            // a→b, so a positive value for a triangle's third vertex means its vertices run
            // anticlockwise.
            return (b.X - a.X) * (y - a.Y) - (b.Y - a.Y) * (x - a.X);
        }

        [Fact]
        public void CreateTIN_DelaunayTrianglesCoverTheFilteredPoints()
        {
            frmMain form = Open();
            Delaunay tin = Tin(form);
            var pts = tin.m_Points;
            // The TIN indexes straight into the loaded point list, the same list object, not a
            // copy.
            Assert.Same(form.m_LaserData.LaserPoints, pts);
            // With default settings only class 2 is triangulated, so the 16 vegetation points must
            // go unused.
            var ground = Enumerable.Range(0, pts.Count).Where(i => pts[i].ClassificationPointClass == 2).ToList();
            double area = 0;
            var used = new HashSet<int>();
            foreach (Triangle t in tin.m_Triangles)
            {
                LaserPoint a = pts[t.IndexV1], b = pts[t.IndexV2], c = pts[t.IndexV3];
                double twice = Cross(a, b, c.X, c.Y);
                Assert.True(twice > 0);
                area += twice / 2;
                used.UnionWith(new[] { t.IndexV1, t.IndexV2, t.IndexV3 });
                foreach (int i in ground)
                {
                    // Empty circle: no point strictly inside the circumcircle.
                    LaserPoint p = pts[i];
                    double ax = a.X - p.X, ay = a.Y - p.Y, bx = b.X - p.X, by = b.Y - p.Y, cx = c.X - p.X, cy = c.Y - p.Y;
                    // The in-circle determinant for p against an anticlockwise a, b, c is positive
                    // when p lies strictly inside. The 1e-9 margin lets the many points that sit
                    // exactly on a circle pass.
                    double det = (ax * ax + ay * ay) * (bx * cy - cx * by) - (bx * bx + by * by) * (ax * cy - cx * ay) + (cx * cx + cy * cy) * (ax * by - bx * ay);
                    Assert.True(det <= 1e-9, "point " + i + " in circle");
                }
            }
            // All ground points and no others appear as vertices.
            Assert.Equal(ground.OrderBy(i => i), used.OrderBy(i => i));
            // The triangles tile the full 20 x 20 square exactly, since the hole's points are
            // interior and the hull keeps its corners.
            Assert.Equal(400, area, 6);

            // A point inside the hole must fall in a triangle spanning the hole's edges, x 8..13.
            Triangle hit = tin.GetTriangle(10.7, 11.2);
            Assert.True(new[] { hit.IndexV1, hit.IndexV2, hit.IndexV3 }.All(i => pts[i].X >= 8 && pts[i].X <= 13));
            // The fourth field is 10 * x, so linear interpolation at x = 10.7 gives 107.
            Assert.Equal(107, hit.GetIntensityValue(pts, 10.7, 11.2));
            // The plane's gradient is (0.1, 0.2), so the slope angle is atan(sqrt(0.01 + 0.04)) =
            // atan(sqrt(0.05)).
            Assert.Equal(Math.Atan(Math.Sqrt(0.05)), hit.GetSlopeValue(pts), 9);
            double[] n = hit.CalculateTriangleNormal(pts);
            // The normal is parallel to (-0.1, -0.2, 1), so its ratios to the third component
            // recover the plane's slopes.
            Assert.Equal(-0.1, n[0] / n[2], 9);
            Assert.Equal(-0.2, n[1] / n[2], 9);
            // x = 20.5 lies outside the hull, so no triangle is found and null comes back.
            Assert.Null(tin.GetTriangle(20.5, 3));
            form.Close();
        }

        [Fact]
        public void SaveTIN_ItfOpensWithSamePoints()
        {
            frmMain form = Open();
            Tin(form);
            var before = form.m_LaserData.LaserPoints.ToList();
            string file = Path.Combine(TestSupport.TempDir(), "t.itf");
            form.SaveGRIDTIN(file);
            TestSupport.WaitWhileBusy(form);
            form.OpenLaserData(file);
            TestSupport.WaitWhileBusy(form);
            var after = form.m_LaserData.LaserPoints;
            Assert.Equal(before.Count, after.Count);
            for (int i = 0; i < before.Count; i++)
            {
                Assert.Equal(before[i].X, after[i].X);
                Assert.Equal(before[i].Y, after[i].Y);
                // Points come back in the same order with the same x and y, and z matches to 4
                // decimals.
                Assert.Equal(before[i].Z, after[i].Z, 4);
            }
            form.Close();
        }

        /// <summary>
        /// Over a longer file: a save stopped while the TIN is made ready leaves the file as it
        /// was, and a whole save leaves none of its old bytes after the new ones.
        /// </summary>
        [Fact]
        public void SaveTIN_OverALongerFile()
        {
            frmMain form = Open();
            Delaunay tin = Tin(form);
            string file = Path.Combine(TestSupport.TempDir(), "t.itf");
            // 200000 bytes of 0x55, far longer than the TIN file, so any old bytes left behind
            // would show in the length.
            byte[] old = Enumerable.Repeat((byte)0x55, 200000).ToArray();
            File.WriteAllBytes(file, old);
            form.SaveGRIDTIN(file);
            // Stop is clicked right after the save starts; the old file must still be byte for
            // byte as it was.
            TestSupport.Find<Button>(form, "btnStop").PerformClick();
            Assert.Equal(old, File.ReadAllBytes(file));

            form.SaveGRIDTIN(file);
            TestSupport.WaitWhileBusy(form);
            // After a full save the length must be exactly what the test computes from the point
            // and triangle counts, far below 200000, so the old tail was cut off.
            Assert.Equal(826 + 20 * form.m_LaserData.LaserPoints.Count + 12 * tin.m_Triangles.Count, new FileInfo(file).Length);
            form.Close();
        }
    }
}
