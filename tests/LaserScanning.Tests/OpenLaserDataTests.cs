/*
 * Writes small LAS, text, Shapefile with dBASE table, TIN and ASCII grid files into temporary
 * folders, opens each through the main window and checks the points, extents, class counts and
 * return counts that come back. The three rows of Points feed every writer, so the shared
 * assertion helpers hold for any format that keeps the needed columns. open waits until the window
 * stops reporting busy before it reads m_LaserData. Broken files are checked for the single
 * message each raises. The file information window and its two distribution windows are checked
 * through their labels and their painted pixels.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace LaserScanning.Tests
{
    /// <summary>Opening laser data in every format, and the file information window.</summary>
    public class OpenLaserDataTests
    {
        // x, y, z, intensity, return number, number of returns, class
        private static readonly double[][] Points =
        {
            new[] { 1000.0, 2000.0, 10.5, 50, 1, 2, 2 },
            new[] { 1010.0, 2020.0, 12.25, 80, 2, 2, 5 },
            new[] { 1005.0, 2010.0, 11.0, 60, 1, 1, 2 },
        };

        /// <summary>
        /// Opens the file on the given window and leaves the window open, so a test can open a
        /// second file on the same window.
        /// </summary>
        private static LaserData open(frmMain form, string file)
        {
            form.OpenLaserData(file);
            // The wait comes before m_LaserData is read, so the check sees the result of this open
            // and not earlier data.
            TestSupport.WaitWhileBusy(form);
            return form.m_LaserData;
        }

        /// <summary>
        /// Uses a fresh main window for one file and closes it; the returned LaserData is still
        /// checked after the window is gone.
        /// </summary>
        private static LaserData open(string file)
        {
            frmMain form = TestSupport.OpenMainWindow();
            LaserData data = open(form, file);
            form.Close();
            return data;
        }

        /// <summary>
        /// Checks what every format here keeps: three points, x from 1000 to 1010 and y from 2000
        /// to 2020.
        /// </summary>
        private static void assertCountAndExtent(LaserData data)
        {
            Assert.Equal(3, data.NumberOfLaserPoints);
            Assert.Equal(3, data.LaserPoints.Count);
            Assert.Equal(new[] { 1000.0, 1010.0, 2000.0, 2020.0 }, new[] { data.XMin, data.XMax, data.YMin, data.YMax });
        }

        /// <summary>
        /// Checks what needs z, class and return columns: heights 10.5 to 12.25, class 2 on two
        /// points and class 5 on one, and return numbers 1, 2, 1 counted as two first returns and
        /// one second.
        /// </summary>
        private static void assertClassesAndReturns(LaserData data)
        {
            Assert.Equal(new[] { 10.5, 12.25 }, new[] { data.ZMin, data.ZMax });
            Assert.Equal(new[] { 2, 1 }, new[] { data.GetNumberOfClassification(2), data.GetNumberOfClassification(5) });
            Assert.Equal(new uint[] { 2, 1, 0, 0, 0 }, data.NumberOfReturns);
        }

        /// <summary>Records of 28 bytes and any extra bytes a longer record length adds.</summary>
        private static string writeLas(string dir, string name = "punkter.las", int extraBytes = 0)
        {
            string file = Path.Combine(dir, name);
            using (BinaryWriter w = new BinaryWriter(File.Create(file)))
            {
                // Signature, then version 1.2, with zero bytes for the fields no test reads.
                w.Write(Encoding.ASCII.GetBytes("LASF")); w.Write(new byte[20]);
                w.Write((byte)1); w.Write((byte)2); w.Write(new byte[64]); w.Write((short)1); w.Write((short)2020);
                // Header size and point offset are both 227, the total of every header field
                // written here, so the points start right after the header; point format 1 with a
                // record length of 28 plus extraBytes, e.g. 34, tells the reader how far to step
                // from one point to the next.
                w.Write((short)227); w.Write(227); w.Write(0); w.Write((byte)1); w.Write((short)(28 + extraBytes)); w.Write(Points.Length);
                // Points per return number 1 to 5, giving 2, 1, 0, 0, 0.
                for (int r = 1; r <= 5; r++) w.Write(Points.Count(p => p[4] == r));
                // Scale 0.01 and offset 0 on each axis, so each stored integer is the coordinate
                // in hundredths.
                foreach (double v in new[] { 0.01, 0.01, 0.01, 0, 0, 0 }) w.Write(v);
                // Max before min for x, then y, then z; the z pair starts at byte 179 + 32 = 211.
                for (int i = 0; i < 3; i++) { w.Write(Points.Max(p => p[i])); w.Write(Points.Min(p => p[i])); }
                foreach (double[] p in Points)
                {
                    // 1000.0 is stored as 100000 and 12.25 as 1225; Math.Round keeps a product
                    // such as 1224.9999 from truncating one hundredth low.
                    w.Write((int)Math.Round(p[0] * 100)); w.Write((int)Math.Round(p[1] * 100)); w.Write((int)Math.Round(p[2] * 100));
                    // Return number in bits 0 to 2 and number of returns from bit 3, so the second
                    // point's 2 of 2 gives 2 | 16 = 18; the zeros fill the remaining 12 bytes of a
                    // format 1 record plus any extra bytes.
                    w.Write((ushort)p[3]); w.Write((byte)((int)p[4] | (int)p[5] << 3)); w.Write((byte)p[6]); w.Write(new byte[12 + extraBytes]);
                }
            }
            return file;
        }

        /// <summary>
        /// With 6 extra bytes the points only read correctly if the reader steps 34 bytes per
        /// record; the upper-case name checks that the extension is matched whatever its case.
        /// </summary>
        [Theory]
        [InlineData("punkter.las", 0)]
        [InlineData("punkter.las", 6)]
        [InlineData("PUNKTER.LAS", 0)]
        public void Las_ReadsPointsClassesAndReturns(string name, int extraBytes)
        {
            LaserData data = open(writeLas(TestSupport.TempDir(), name, extraBytes));
            assertCountAndExtent(data);
            assertClassesAndReturns(data);
            // The third point's intensity 60 lies between, so the extremes are 50 and 80.
            Assert.Equal(new[] { 50, 80 }, new[] { data.IntensityMin, data.IntensityMax });
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TextFile_ReadsWithAndWithoutExtraColumns(bool extended)
        {
            string file = Path.Combine(TestSupport.TempDir(), "punkter.xyz");
            // A comma is taken as the decimal separator too.
            File.WriteAllLines(file, Points.Select(p => string.Join(" ", p.Take(extended ? 7 : 3).Select(v => v.ToString(CultureInfo.InvariantCulture))).Replace("12.25", "12,25")));
            LaserData data = open(file);
            assertCountAndExtent(data);
            // Only the seven-column lines carry intensity.
            Assert.Equal(extended, data.IsIntensityValuePresent);
            Assert.Equal("Okänt höjdsystem", data.HeightSystem);
            if (extended)
                assertClassesAndReturns(data);
            else
            {
                // Plain XYZ points are single returns of class ground.
                Assert.Equal(3, data.GetNumberOfClassification(2));
                Assert.Equal(new uint[] { 3, 0, 0, 0, 0 }, data.NumberOfReturns);
            }
        }

        /// <summary>
        /// Writes a point Shapefile holding x and y of Points; fileCode goes into the big-endian
        /// first field so a test can give a wrong one.
        /// </summary>
        private static void writeShp(string file, int fileCode)
        {
            using (BinaryWriter w = new BinaryWriter(File.Create(file)))
            {
                w.Write(IPAddress.HostToNetworkOrder(fileCode)); w.Write(new byte[20]);
                // File length in 16-bit words: 50 for the 100-byte header and 14 per record, an
                // 8-byte record header plus a 4-byte shape type and two doubles; version 1000 and
                // shape type 1 follow in little-endian, then a zero bounding box.
                w.Write(IPAddress.HostToNetworkOrder(50 + 14 * Points.Length)); w.Write(1000); w.Write(1); w.Write(new byte[64]);
                for (int i = 0; i < Points.Length; i++)
                {
                    // Record numbers start at 1; the content length of 10 words is the 20 bytes
                    // written next.
                    w.Write(IPAddress.HostToNetworkOrder(i + 1)); w.Write(IPAddress.HostToNetworkOrder(10));
                    w.Write(1); w.Write(Points[i][0]); w.Write(Points[i][1]);
                }
            }
        }

        /// <summary>A dBASE III file with one row per point: z, intensity, returns, class and a name.</summary>
        private static void writeDbf(string file)
        {
            // Name, type, width and decimals per column; the widths 8, 5, 2, 2, 3 and 6 add up to
            // 26.
            var fields = new[] { ("HOJD", 'N', 8, 2), ("INTENS", 'N', 5, 0), ("RETUR", 'N', 2, 0), ("ANTAL", 'N', 2, 0), ("KLASS", 'N', 3, 0), ("NAMN", 'C', 6, 0) };
            using (BinaryWriter w = new BinaryWriter(File.Create(file)))
            {
                w.Write((byte)3); w.Write(new byte[] { 120, 1, 1 }); w.Write(Points.Length);
                // Header length is 32 bytes plus 32 per field plus the 0x0D terminator, 33 + 192 =
                // 225; the record length adds one byte for the deletion flag, 1 + 26 = 27.
                w.Write((short)(33 + 32 * fields.Length)); w.Write((short)(1 + fields.Sum(f => f.Item3))); w.Write(new byte[20]);
                foreach (var f in fields)
                {
                    // Each 32-byte descriptor: the name padded with zeros to 11 bytes, the type
                    // letter, 4 unused bytes, width, decimals and 14 unused bytes.
                    w.Write(Encoding.ASCII.GetBytes(f.Item1.PadRight(11, '\0'))); w.Write((byte)f.Item2); w.Write(new byte[4]);
                    w.Write((byte)f.Item3); w.Write((byte)f.Item4); w.Write(new byte[14]);
                }
                w.Write((byte)0x0D);
                foreach (double[] p in Points)
                {
                    // A space marks the row as not deleted; HOJD to KLASS take p[2] to p[6] with
                    // their decimals, right-aligned, e.g. the second point gives "   12.25", "
                    // 80", " 2", " 2", "  5", and "punkt " fills NAMN.
                    string row = " " + string.Concat(fields.Take(5).Select((f, i) => p[i + 2].ToString("F" + f.Item4, CultureInfo.InvariantCulture).PadLeft(f.Item3))) + "punkt ";
                    w.Write(Encoding.ASCII.GetBytes(row));
                }
                // 0x1A ends the table.
                w.Write((byte)0x1A);
            }
        }

        /// <summary>
        /// Picks the given names in the boxes for height, intensity, return number, number of
        /// returns and class, in that order, then presses OK; with no names it only presses OK, as
        /// the failing-file tests need.
        /// </summary>
        private static DialogAnswerer answerColumns(params string[] columns)
        {
            return new DialogAnswerer().On<frmShapeFileColumnNames>(dlg =>
            {
                string[] boxes = { "cmbHeight", "cmbIntensity", "cmbReturnNumber", "cmbNumberOfReturns", "cmbClass" };
                for (int i = 0; i < columns.Length; i++)
                    TestSupport.Find<ComboBox>(dlg, boxes[i]).SelectedItem = columns[i];
                TestSupport.Find<Button>(dlg, "btnOK").PerformClick();
            });
        }

        /// <summary>
        /// The column dialog lists the .dbf's columns whether the name is short or is reached
        /// through its Windows short name (NAME~1).
        /// </summary>
        [Theory]
        [InlineData("pts")]
        [InlineData("laser punkter")]
        public void Shapefile_MergesTheChosenDbfColumns(string name)
        {
            string dir = TestSupport.TempDir();
            writeShp(Path.Combine(dir, name + ".shp"), 9994);
            writeDbf(Path.Combine(dir, name + ".dbf"));
            LaserData data;
            using (DialogAnswerer answers = answerColumns("HOJD", "INTENS", "RETUR", "ANTAL", "KLASS"))
            {
                data = open(Path.Combine(dir, name + ".shp"));
                // Any message here would mean the shapefile or its table failed to read.
                Assert.Empty(answers.Messages);
            }
            assertCountAndExtent(data);
            Assert.Equal(new[] { 10.5, 12.25 }, new[] { data.ZMin, data.ZMax });
            LaserPoint second = data.LaserPoints[1];
            // The second point must carry the values of the table's second row.
            Assert.Equal(new[] { 80, 2, 2, 5 }, new[] { second.Intensity, second.ReturnNumber, second.NumberOfReturns, second.ClassificationPointClass });
        }

        [Fact]
        public void Tin_ReadsTheVertices()
        {
            string file = Path.Combine(TestSupport.TempDir(), "yta.itf");
            using (BinaryWriter w = new BinaryWriter(File.Create(file)))
            {
                // The tag is UTF-16 text and the int after it is the vertex count, 3.
                w.Write(Encoding.Unicode.GetBytes("tin01")); w.Write(Points.Length); w.Write(1); w.Write(421); w.Write(400); w.Write(new byte[800]);
                // Heights are floats; 10.5 and 12.25 are exact in binary, so the extreme heights
                // still compare equal after the narrowing.
                foreach (double[] p in Points) { w.Write(p[0]); w.Write(p[1]); w.Write((float)p[2]); }
                w.Write(0); w.Write(1); w.Write(2);
            }
            LaserData data = open(file);
            assertCountAndExtent(data);
            Assert.Equal(new[] { 10.5, 12.25 }, new[] { data.ZMin, data.ZMax });
        }

        /// <summary>Both give cell centres from x 101 to 105 and y 201 to 203, first row north.</summary>
        [Theory]
        [InlineData("xllcorner 100", "yllcorner 200")]
        [InlineData("xllcenter 101", "yllcenter 201")]
        public void EsriGrid_ReadsCellCentres(string xll, string yll)
        {
            string file = Path.Combine(TestSupport.TempDir(), "grid.asc");
            // With cellsize 2 the corner 100 puts the centres at 101, 103 and 105, and the corner
            // 200 at 201 and 203; the centre lines give the first centre directly.
            File.WriteAllText(file, "ncols 3\nnrows 2\n" + xll + "\n" + yll + "\ncellsize 2\nNODATA_value -9999\n1 2 3\n4 5 6.5\n");
            LaserData data = open(file);
            Assert.Equal(6, data.NumberOfLaserPoints);
            Assert.Equal(new[] { 101.0, 105.0, 201.0, 203.0, 1.0, 6.5 }, new[] { data.XMin, data.XMax, data.YMin, data.YMax, data.ZMin, data.ZMax });
            // Row one is the northern row, so its first value, 1, sits at the western centre, x
            // 101 and y 203.
            Assert.Equal(1.0, data.LaserPoints.Single(p => p.X == 101 && p.Y == 203).Z);
        }

        [Theory]
        [InlineData("fel.shp", "Invalid FileCode encountered. Expecting 9994.")]
        [InlineData("fel.asc", "Error in filehead")]
        [InlineData("fel.xyz", "Error when parsing textfile")]
        public void BrokenFile_EndsWithItsOwnMessage_AndTheWindowStaysUsable(string name, string message)
        {
            string dir = TestSupport.TempDir();
            string file = Path.Combine(dir, name);
            if (name.EndsWith(".shp"))
                writeShp(file, 9995);   // and no .dbf: the column dialog gets no list
            else if (name.EndsWith(".xyz"))
                File.WriteAllText(file, "1000 2000 10.5 \n");  // the trailing space makes a fourth, empty field
            else
                File.WriteAllText(file, "ncols 3\nnrows 2\nxllcorner 100\nyllcorner 200\nNODATA_value -9999\n1 2 3\n4 5 6\n");
            // A valid file opened afterwards on the same window shows that the failure left the
            // window able to load.
            string good = Path.Combine(dir, "bra.xyz");
            File.WriteAllLines(good, Points.Select(p => string.Join(" ", p.Take(3).Select(v => v.ToString(CultureInfo.InvariantCulture)))));
            frmMain form = TestSupport.OpenMainWindow();
            using (DialogAnswerer answers = answerColumns())
            {
                // A failed open must give an empty point list and exactly the reader's own
                // message.
                Assert.Empty(open(form, file).LaserPoints);
                Assert.Equal(new[] { message }, answers.Messages);
                Assert.False(form.IsBusy);
                Assert.Equal(3, open(form, good).NumberOfLaserPoints);
            }
            form.Close();
        }

        /// <summary>A point-Z Shapefile, a shape type the reader has not, ends with that message.</summary>
        [Fact]
        public void Shapefile_OfPointZ_EndsWithItsMessage()
        {
            string file = Path.Combine(TestSupport.TempDir(), "punktz.shp");
            using (BinaryWriter w = new BinaryWriter(File.Create(file)))
            {
                w.Write(IPAddress.HostToNetworkOrder(9994)); w.Write(new byte[20]);
                // Shape type 11 with 18-word records: the 4-byte type and the doubles x, y, z and
                // m, 22 words per record with the record header.
                w.Write(IPAddress.HostToNetworkOrder(50 + 22 * Points.Length)); w.Write(1000); w.Write(11); w.Write(new byte[64]);
                for (int i = 0; i < Points.Length; i++)
                {
                    w.Write(IPAddress.HostToNetworkOrder(i + 1)); w.Write(IPAddress.HostToNetworkOrder(18));
                    w.Write(11); w.Write(Points[i][0]); w.Write(Points[i][1]); w.Write(Points[i][2]); w.Write(0.0);
                }
            }
            using (DialogAnswerer answers = answerColumns())
            {
                Assert.Empty(open(file).LaserPoints);
                Assert.Equal(new[] { "ShapeType 11 is not supported." }, answers.Messages);
            }
        }

        [Fact]
        public void FileInformation_ShowsTheDataAndOpensBothDistributions()
        {
            LaserData data = open(writeLas(TestSupport.TempDir()));
            // Collects label text from the two distribution windows, which the answerer closes as
            // they open.
            string[] shown = new string[4];
            using (new DialogAnswerer()
                .On<frmLaserDataHeightDistribution>(d => { shown[0] = TestSupport.Find<Label>(d, "lblHeigtMin").Text; shown[1] = TestSupport.Find<Label>(d, "lblHeightMax").Text; d.Close(); })
                .On<frmLaserDataIntensityDistribution>(d => { shown[2] = TestSupport.Find<Label>(d, "lblIntensityMin").Text; shown[3] = TestSupport.Find<Label>(d, "lblIntensityMean").Text; d.Close(); }))
            using (frmLaserDataFileInformation info = new frmLaserDataFileInformation(data))
            {
                info.Show();
                Func<string, string> text = name => TestSupport.Find<Label>(info, name).Text;
                // The expected numbers use the current culture's decimal separator.
                Assert.Equal(new[] { "punkter.las", "LASfile", "3", 1000.0.ToString("0.00"), 2020.0.ToString("0.00"), 12.25.ToString("0.00") },
                    new[] { "lblFileNameValue", "lblFileTypeValue", "lblNumberOfLaserPointsValue", "lblMinEastValue", "lblMaxNorthValue", "lblMaxHeightValue" }.Select(text));
                // Class 2 gives ground 2 and class 5 gives 1, with no other class; returns 1 and 2
                // count 2 and 1.
                Assert.Equal(new[] { "2", "1", "0", "2", "1", "True" },
                    new[] { "lblGroundValue", "lblHeighVegValue", "lblRestValue", "lblReturn1Value", "lblReturn2Value", "lblIntensityValue" }.Select(text));
                TestSupport.Find<Button>(info, "btnHeightDistribution").PerformClick();
                TestSupport.Find<Button>(info, "btnIntensityDistribution").PerformClick();
            }
            // Heights 10.5 to 12.25 give the axis 10 to 13; intensities 50 to 80 have 65 in the middle.
            Assert.Equal(new[] { "10", "13", "50", "65" }, shown);
        }

        /// <summary>
        /// Paints a distribution window's panel into a bitmap and gives, for each column right of
        /// the vertical axis (column 0) that shows a bar, its height in percent of the panel's;
        /// null if the painting fails.
        /// </summary>
        private static int[] paintedBars(Form window, string panelName)
        {
            // The panel's own Paint handler is called through reflection with a Graphics on the
            // bitmap, so the check does not depend on the window being drawn on screen.
            Panel panel = TestSupport.Find<Panel>(window, panelName);
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(panel.Width, panel.Height))
            {
                try
                {
                    using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
                        window.GetType().GetMethod(panelName + "_Paint", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                            .Invoke(window, new object[] { panel, new PaintEventArgs(g, panel.ClientRectangle) });
                }
                catch (System.Reflection.TargetInvocationException) { return null; }
                // Each column from x 1 counts its DarkGreen pixels; e.g. 50 green pixels in a
                // 200-pixel panel gives 25, and integer division drops any fraction.
                int green = System.Drawing.Color.DarkGreen.ToArgb();
                return Enumerable.Range(1, bitmap.Width - 1).Select(x => Enumerable.Range(0, bitmap.Height).Count(y => bitmap.GetPixel(x, y).ToArgb() == green))
                    .Where(n => n > 0).Select(n => 100 * n / bitmap.Height).ToArray();
            }
        }

        /// <summary>
        /// A LAS header whose heights (0 to 5) lie below every point leaves every height band
        /// empty, and so does an intensity range above every point: neither window shows a bar.
        /// </summary>
        [Fact]
        public void FileInformation_RangesWithoutPointsShowNoBar()
        {
            string file = writeLas(TestSupport.TempDir());
            using (FileStream las = new FileStream(file, FileMode.Open))
            {
                // Byte 211 follows the 179 bytes up to the offsets and the four doubles of the x
                // and y extremes.
                las.Position = 211;   // MaxZ, MinZ
                las.Write(BitConverter.GetBytes(5.0), 0, 8);
                las.Write(BitConverter.GetBytes(0.0), 0, 8);
            }
            LaserData data = open(file);
            int[] heightBars = null;
            using (new DialogAnswerer().On<frmLaserDataHeightDistribution>(d => { heightBars = paintedBars(d, "pnlHeightDistribution"); d.Close(); }))
            using (frmLaserDataFileInformation info = new frmLaserDataFileInformation(data))
            {
                info.Show();
                TestSupport.Find<Button>(info, "btnHeightDistribution").PerformClick();
            }
            // An empty array, not null, shows that the panel painted and drew no bar.
            Assert.Equal(new int[0], heightBars);
            // Intensities 100 to 120 lie above all three points, which have 50 to 80.
            using (frmLaserDataIntensityDistribution window = new frmLaserDataIntensityDistribution(100, 120, data.LaserPoints))
            {
                window.Show();
                Assert.Equal(new int[0], paintedBars(window, "pnlIntensityDistribution"));
            }
        }
    }
}
