/*
 * Tests writing elevation curves into .ocd map files. FormWithCurves builds an ElevationCurve set
 * in memory and Choose answers the symbol dialog. The curves are then saved either into a new file
 * built from a template or into an existing version 9 file. Results are read back through
 * OCADfile, partly via reflection on a private object list, and raw index block entries are
 * checked with Ints. Version9File and ProgramFolder write their input files byte by byte, and the
 * failure tests compare file bytes before and after.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace LaserScanning.Tests
{
    public class OcadTests
    {
        /// <summary>
        /// Origin of all the curves; saved coordinates are compared against it.
        /// </summary>
        const double X0 = 600000, Y0 = 6600000;

        /// <summary>
        /// count curves at 2.5, 5, 7.5... m with two points each, the last with lastPoints points,
        /// all 1.5 m apart (a whole number of OCAD units at 1:15000 and 1:10000).
        /// </summary>
        static frmMain FormWithCurves(int count, int lastPoints)
        {
            frmMain form = TestSupport.OpenMainWindow();
            form.m_ElevationCurveSettings.LaserDataEquidistance = 2.5f;
            // Built with null for its first two arguments; only the curve list, Xmin and Ymin are
            // filled in below.
            ElevationCurve curves = new ElevationCurve(null, null, form, form.m_ElevationCurveSettings);
            curves.Xmin = X0;
            curves.Ymin = Y0;
            // Curve i lies at y = Y0 + 1.5 i with points at x = X0, X0 + 1.5 and so on, at height
            // 2.5 (i + 1), e.g. curve 3 at 10 m.
            for (int i = 0; i < count; i++)
            {
                ElevationCurve.dElevationCurve curve = new ElevationCurve.dElevationCurve();
                curve.zValue = 2.5 * (i + 1);
                for (int p = 0; p < (i == count - 1 ? lastPoints : 2); p++)
                    curve.points.Add(new ElevationCurve.dElevationPoint { x = X0 + 1.5 * p, y = Y0 + 1.5 * i });
                curves.ElevationCurves.Add(curve);
            }
            form.m_ElevationCurve = curves;
            return form;
        }

        /// <summary>Main curves every 25 m; the help curves alternate form line, contour.</summary>
        static Action<frmOCADelevationSettings> Choose(int main, int form, int contour)
        {
            return dlg =>
            {
                TestSupport.Find<ComboBox>(dlg, "cmbMainCurveEquidistance").SelectedIndex = 9;
                TestSupport.Find<ComboBox>(dlg, "cmbMainCurveCode").SelectedItem = main;
                // cmbHelpCurveCode(i + 1) gets the form code for even i, so help curves 1, 3, 5, 7
                // and 9 are form lines and 2, 4, 6 and 8 contours.
                for (int i = 0; i < 9; i++)
                    TestSupport.Find<ComboBox>(dlg, "cmbHelpCurveCode" + (i + 1)).SelectedItem = i % 2 == 0 ? form : contour;
                TestSupport.Find<Button>(dlg, "btnOK").PerformClick();
            };
        }

        static int Expected(int curve, int main, int form, int contour)
        {
            // Mirrors Choose: k is the curve's place within each 25 m step. Curve 9 (25 m) gives k
            // = 0, the main code; curve 0 (2.5 m) gives k = 1, the form code; curve 1 (5 m) gives
            // k = 2, the contour code.
            int k = (curve + 1) % 10;
            return k == 0 ? main : k % 2 == 1 ? form : contour;
        }

        static OCADfile Read(frmMain form, string file)
        {
            OCADfile ocadFile = new OCADfile(null, null, form);
            ocadFile.Read(file);
            return ocadFile;
        }

        static int[] Ints(string file, long pos, int count)
        {
            // BinaryReader reads little-endian 32-bit ints, starting at an absolute file offset.
            using (BinaryReader r = new BinaryReader(File.OpenRead(file)))
            {
                r.BaseStream.Seek(pos, SeekOrigin.Begin);
                return Enumerable.Range(0, count).Select(i => r.ReadInt32()).ToArray();
            }
        }

        /// <summary>
        /// A version 9 file: symbols 101000, 102000, 103000 (extent 10), the scale parameter, and
        /// object index blocks, each after the object of the block before, each holding one line
        /// at internal (100 + 300 b, 200).
        /// </summary>
        static string Version9File(string scaleParameter, int blocks = 1)
        {
            string file = Path.Combine(TestSupport.TempDir(), "map.ocd");
            using (BinaryWriter w = new BinaryWriter(File.Create(file)))
            {
                w.Write((short)0x0CAD); w.Write((short)0); w.Write((short)9); w.Write((short)0);
                w.Write(48); w.Write(5344 + scaleParameter.Length + 1); w.Write(new byte[16]); w.Write(1244); w.Write(new byte[12]);
                w.Write(0);
                for (int i = 0; i < 256; i++) w.Write(i < 3 ? 1076 + 56 * i : 0);
                // Three symbol records with codes 101000, 102000 and 103000, each carrying 10 as
                // its extent.
                for (int i = 0; i < 3; i++) { w.Write(56); w.Write(101000 + 1000 * i); w.Write((byte)2); w.Write(new byte[7]); w.Write(10); w.Write(new byte[36]); }
                w.Write(0); w.Write(5344); w.Write(scaleParameter.Length + 1); w.Write(1039); w.Write(new byte[4 + 255 * 16]);
                // The parameter text ends with a zero byte; its length plus one also goes into two
                // fields written above.
                w.Write(Encoding.ASCII.GetBytes(scaleParameter + "\0"));
                for (int b = 0; b < blocks; b++)
                {
                    // 10244 is exactly what the block writes, and 56 what its object writes. So
                    // each next-block pointer points just past the previous object, and the last
                    // block gets 0.
                    int objectPos = (int)w.BaseStream.Position + 10244;
                    w.Write(b < blocks - 1 ? objectPos + 56 : 0); w.Write(new byte[16]); w.Write(objectPos); w.Write(56); w.Write(101000); w.Write((byte)2); w.Write(new byte[11 + 255 * 40]);
                    w.Write(101000); w.Write((byte)2); w.Write(new byte[3]); w.Write(2); w.Write(new byte[28]);
                    // Coordinates are shifted left 8 bits and read back with >> 8 below: (100 +
                    // 300 b, 200) to (100 + 300 b, 300), one short vertical line per block.
                    w.Write((100 + 300 * b) << 8); w.Write(200 << 8); w.Write((100 + 300 * b) << 8); w.Write(300 << 8);
                }
            }
            return file;
        }

        /// <summary>
        /// A program folder of its own whose template is the bundled one with object index blocks,
        /// each after the object of the block before, each holding one line of symbol 1010 at
        /// internal (100 + 300 b, 200).
        /// </summary>
        static string ProgramFolder(int blocks, out string template)
        {
            string dir = TestSupport.TempDir();
            Directory.CreateDirectory(Path.Combine(dir, "Etc", "OCAD"));
            template = Path.Combine(dir, "Etc", "OCAD", OCADfile.OCAD_FILE_NAME);
            using (BinaryWriter w = new BinaryWriter(File.Create(template)))
            {
                // Starts from a byte copy of the bundled template next to the test binaries; with
                // zero blocks the copy stays as it is.
                w.Write(File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Etc", "OCAD", OCADfile.OCAD_FILE_NAME)));
                for (int b = 0; b < blocks; b++)
                {
                    // 6148 bytes per block and 48 per object are exactly what the writes below
                    // produce, giving the same chain of next pointers as in Version9File.
                    int objectPos = (int)w.BaseStream.Position + 6148;
                    // Only the first block is hooked into the field at byte 12, which the first
                    // test reads as the first block's position; later blocks are reached through
                    // next pointers.
                    if (b == 0) { w.Seek(12, SeekOrigin.Begin); w.Write(objectPos - 6148); w.Seek(0, SeekOrigin.End); }
                    w.Write(b < blocks - 1 ? objectPos + 48 : 0); w.Write(new byte[16]); w.Write(objectPos); w.Write((ushort)48); w.Write((short)1010); w.Write(new byte[255 * 24]);
                    w.Write((short)1010); w.Write((byte)2); w.Write((byte)0); w.Write((short)2); w.Write(new byte[26]);
                    w.Write((100 + 300 * b) << 8); w.Write(200 << 8); w.Write((100 + 300 * b) << 8); w.Write(300 << 8);
                }
            }
            return dir;
        }

        [Fact]
        public void CurvesGoIntoANewFileFromTheTemplate()
        {
            // 300 curves, the last of 2500 points; the 301 objects end up in two index blocks.
            frmMain form = FormWithCurves(300, 2500);
            string file = Path.Combine(TestSupport.TempDir(), "new.ocd");
            // Main code 1020, form 1030, contour 1010.
            using (new DialogAnswerer().On(Choose(1020, 1030, 1010)))
            {
                form.SaveElevationCurvesNewOCAD(file);
                TestSupport.WaitWhileBusy(form);
            }

            // The objects are taken from the private m_Objects67 field by reflection.
            Collection<OCADObject67> objects = (Collection<OCADObject67>)typeof(OCADfile).GetField("m_Objects67", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Read(form, file));
            // The last curve, 2500 points, is cut into 2000 + 500.
            Assert.Equal(301, objects.Count);
            Assert.Equal(new[] { 2000, 500 }, objects.Skip(299).Select(o => (int)o.nItem));
            // Objects 299 and 300 both come from curve 299, hence Math.Min. Object 300 holds
            // points 2000 to 2499, so it ends at X0 + 1.5 × 2499; every other object ends at X0 +
            // 1.5 × (nItem - 1).
            for (int i = 0; i < 301; i++)
            {
                OCADObject67 o = objects[i];
                Assert.Equal(Expected(Math.Min(i, 299), 1020, 1030, 1010), o.Sym);
                Assert.Equal(Y0 + 1.5 * Math.Min(i, 299), o.Poly[0].Ycoord, 6);
                Assert.Equal(X0 + 1.5 * (i == 300 ? 2499 : o.nItem - 1), o.Poly[o.nItem - 1].Xcoord, 6);
            }
            // The two index blocks start at the template's old end (1170 bytes); the first entry
            // has the box grown by the extent of symbol 1030 (7), then Pos, and Len 32 + 2 * 8.
            Assert.Equal(1170, Ints(file, 12, 1)[0]);
            // 1174 is 1170 plus the 4-byte next-block pointer, the start of the first entry.
            int[] entry = Ints(file, 1174, 6);
            Assert.Equal(new[] { -7, -7, 17, 7 }, entry.Take(4).Select(v => v >> 8));
            // The first object starts after both blocks, 2 × 6148 bytes past 1170; the last value
            // packs 48 into the low 16 bits and symbol 1030 into the high ones.
            Assert.Equal(new[] { 1170 + 2 * 6148, 48 | (1030 << 16) }, entry.Skip(4));
        }

        /// <summary>
        /// A template of the user's own, with objects in two index blocks apart: its objects stay
        /// and the new ones follow them. A curve of exactly 2000 points is one object.
        /// </summary>
        [Fact]
        public void CurvesGoIntoANewFileFromATemplateWithObjects()
        {
            // Three curves, the last of exactly 2000 points.
            frmMain form = FormWithCurves(3, 2000);
            string template;
            // TargetDir points at the new folder, so its two-block template is the one copied.
            GeneralClient.TargetDir = ProgramFolder(2, out template);
            string file = Path.Combine(TestSupport.TempDir(), "new.ocd");
            using (DialogAnswerer answerer = new DialogAnswerer().On(Choose(1020, 1030, 1010)))
            {
                form.SaveElevationCurvesNewOCAD(file);
                TestSupport.WaitWhileBusy(form);
                Assert.Empty(answerer.Messages);
            }

            Collection<OCADObject67> objects = (Collection<OCADObject67>)typeof(OCADfile).GetField("m_Objects67", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Read(form, file));
            // The two template lines of symbol 1010 come first, then curves 0, 1 and 2 as form,
            // contour, form.
            Assert.Equal(new[] { 1010, 1010, 1030, 1010, 1030 }, objects.Select(o => (int)o.Sym));
            Assert.Equal(new[] { 2, 2, 2, 2, 2000 }, objects.Select(o => (int)o.nItem));
        }

        /// <summary>A copy of the template that fails ends with its message, and the template stays.</summary>
        [Fact]
        public void ANewFileInAFolderThatIsNotThereLeavesTheTemplateAsItWas()
        {
            frmMain form = FormWithCurves(3, 2);
            string template;
            GeneralClient.TargetDir = ProgramFolder(0, out template);
            byte[] before = File.ReadAllBytes(template);
            // The subfolder is never created, so writing the new file there fails.
            string file = Path.Combine(TestSupport.TempDir(), "saknas", "new.ocd");
            using (DialogAnswerer answerer = new DialogAnswerer().On(Choose(1020, 1030, 1010)))
            {
                form.SaveElevationCurvesNewOCAD(file);
                TestSupport.WaitWhileBusy(form);
                Assert.Single(answerer.Messages);
            }
            // The template is byte for byte as before, and no output file exists.
            Assert.Equal(before, File.ReadAllBytes(template));
            Assert.False(File.Exists(file));
        }

        /// <summary>The new blocks are linked after the file's last block, wherever it lies.</summary>
        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void CurvesGoIntoAnExistingVersion9File(int blocks)
        {
            frmMain form = FormWithCurves(300, 2);
            // The x offset lies 10 m east of the curves, so their internal x is negative.
            string file = Version9File("\tm10000\tx600010\ty6600000", blocks);
            // The old length is where the new blocks are expected to start.
            long length = new FileInfo(file).Length;
            using (DialogAnswerer answerer = new DialogAnswerer().On(Choose(102000, 103000, 101000)))
            {
                form.SaveElevationCurvesOCAD(file);
                TestSupport.WaitWhileBusy(form);
                Assert.Empty(answerer.Messages);
            }

            Collection<OCADObject> objects = Read(form, file).Objects;
            // The existing objects come first: internal x 100 + 300 b reads back as X0 + 20 + 30
            // b, i.e. 10 m past the x offset 600010, and internal y 200 as Y0 + 20.
            Assert.Equal(300 + blocks, objects.Count);
            for (int b = 0; b < blocks; b++)
                Assert.Equal(new[] { X0 + 20 + 30 * b, Y0 + 20 }, new[] { objects[b].Poly[0].Xcoord, objects[b].Poly[0].Ycoord });
            for (int i = 0; i < 300; i++)
            {
                OCADObject o = objects[i + blocks];
                Assert.Equal(Expected(i, 102000, 103000, 101000), o.Sym);
                // Height holds z in thousandths: curve 0 at 2.5 m gives 2500.
                Assert.Equal((int)(2500 * (i + 1)), o.Height);
                // Rounded to 6 places because the stored coordinates come back as doubles.
                Assert.Equal(new[] { X0, Y0 + 1.5 * i, X0 + 1.5, Y0 + 1.5 * i }, o.Poly.SelectMany(c => new[] { c.Xcoord, c.Ycoord }).Select(v => Math.Round(v, 6)));
            }
            // The new blocks follow the old end of the file: box grown by extent 10, Pos, Len 40 + 2 * 8.
            int[] entry = Ints(file, length + 4, 6);
            Assert.Equal(new[] { -110, -10, -75, 10 }, entry.Take(4).Select(v => v >> 8));
            Assert.Equal(new[] { (int)length + 2 * 10244, 56 }, entry.Skip(4));
        }

        [Theory]
        [InlineData("\tm10000\tx600000\ty6600000", 0, "Invalid OCAD code")]
        [InlineData("\tm10000\tx0\ty0", 101000, "Missing horizontal and vertical offset")]
        public void AVersion9FileIsLeftAsItWasOnAnError(string scaleParameter, int contour, string message)
        {
            // The first case passes 0 as the contour code; the second has zero offsets in the
            // scale parameter.
            frmMain form = FormWithCurves(3, 2);
            string file = Version9File(scaleParameter);
            byte[] before = File.ReadAllBytes(file);
            using (DialogAnswerer answerer = new DialogAnswerer().On(Choose(102000, 103000, contour)))
            {
                form.SaveElevationCurvesOCAD(file);
                TestSupport.WaitWhileBusy(form);
                Assert.Equal(new[] { message }, answerer.Messages);
            }
            // The file is unchanged byte for byte, and the curve menu and its save item stay
            // enabled.
            Assert.Equal(before, File.ReadAllBytes(file));
            ToolStripMenuItem menu = (ToolStripMenuItem)TestSupport.Find<MenuStrip>(form, "menuStrip1").Items["mnuElevationCurves"];
            Assert.True(menu.Enabled && menu.DropDownItems["mnuSaveCurvesOCAD"].Enabled);
        }
    }
}
