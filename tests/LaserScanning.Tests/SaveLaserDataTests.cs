/*
 * Saves laser data through the main window and through LaserData.WriteOutFile, then opens the
 * results again or reads the written lines to check which points pass the save filter.
 * SaveLaserFileSettings starts from the loaded data, and each test changes its box, returns or
 * classes before saving. Each open and each save through the window is followed by a wait until
 * the window is no longer busy. format prints a point in the input's own line layout, so a point
 * read back from LAS, text or XYZ compares as one string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace LaserScanning.Tests
{
    public class SaveLaserDataTests
    {
        /// <summary>
        /// Two decimals and the invariant culture give the same layout as the source lines, so a
        /// read-back point compares directly with its line.
        /// </summary>
        private static string format(LaserPoint p)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:0.00} {1:0.00} {2:0.00} {3} {4} {5} {6}",
                p.X, p.Y, p.Z, p.Intensity, p.ReturnNumber, p.NumberOfReturns, p.ClassificationPointClass);
        }

        /// <summary>
        /// Arkiv → Spara laserdata: the dialog keeps its defaults (ground, last returns) and gets a
        /// smaller box; the saved .las, .txt and .XYZ hold exactly the two points that pass.
        /// </summary>
        [Fact]
        public void SavedFilteredDataOpensAgainWithThePointsThatPass()
        {
            string dir = TestSupport.TempDir();
            // Both are ground, inside the box and last returns, 1 of 1 and 2 of 2.
            string[] pass = { "1000.05 2000.50 100.10 50 1 1 2", "1001.50 2001.50 99.50 40 2 2 2" };
            string[] fail = {
                "1001.50 2001.50 101.00 60 1 2 5",  // high vegetation, first return
                "1002.50 2002.50 98.00 70 1 2 2",   // first of two
                "1008.75 2003.00 97.00 30 2 2 2",   // east of the box
                "1003.00 2003.00 105.00 80 1 1 6",  // building
                "1000.50 2009.00 99.00 20 3 3 2" }; // north of the box
            string source = Path.Combine(dir, "punkter.txt");
            File.WriteAllLines(source, pass.Concat(fail));
            frmMain form = TestSupport.OpenMainWindow();
            try
            {
                form.OpenLaserData(source);
                TestSupport.WaitWhileBusy(form);
                Assert.Equal(7, form.m_LaserData.LaserPoints.Count);

                SaveLaserFileSettings settings = new SaveLaserFileSettings(form.m_LaserData);
                using (new DialogAnswerer().On<frmSaveLaserFileSettings>(dlg =>
                {
                    TestSupport.Find<TextBox>(dlg, "txbXMax").Text = "1005";
                    // The comma form 2005,0 must be read as 2005 for the point at y 2009 to fail
                    // while those at 2001.5 pass.
                    TestSupport.Find<TextBox>(dlg, "txbYMax").Text = "2005,0";
                    TestSupport.Find<Button>(dlg, "btnOK").PerformClick();
                }))
                    settings.ShowSaveLaserFileSettingsForm();
                Assert.True(settings.IsOK);

                // The upper-case .XYZ checks that the extension is matched whatever its case.
                string[] files = { Path.Combine(dir, "mark.las"), Path.Combine(dir, "mark.txt"), Path.Combine(dir, "MARK.XYZ") };
                foreach (string file in files)
                {
                    form.SaveLaserData(file, settings);
                    TestSupport.WaitWhileBusy(form);
                }
                foreach (string file in files)
                {
                    form.OpenLaserData(file);
                    TestSupport.WaitWhileBusy(form);
                    // For every format the reopened points must equal the passing lines exactly
                    // and in order.
                    Assert.Equal(pass, form.m_LaserData.LaserPoints.Select(format).ToArray());
                    Assert.Equal(2, form.m_LaserData.NumberOfLaserPoints);
                }
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>
        /// Saving onto a full disk (a link to /dev/full) shows the error, and no line says the
        /// file is saved.
        /// </summary>
        [Fact]
        public void SaveOntoAFullDiskShowsTheErrorAndNotSaved()
        {
            string dir = TestSupport.TempDir();
            string source = Path.Combine(dir, "punkter.xyz");
            // 300 points on a 20 by 15 grid, x 1000 to 1019 and y 2000 to 2014.
            File.WriteAllLines(source, Enumerable.Range(0, 300).Select(i => string.Format("{0} {1} 100.5", 1000 + i % 20, 2000 + i / 20)).ToArray());
            frmMain form = TestSupport.OpenMainWindow();
            try
            {
                form.OpenLaserData(source);
                TestSupport.WaitWhileBusy(form);
                SaveLaserFileSettings settings = new SaveLaserFileSettings(form.m_LaserData);
                ListBox progress = TestSupport.Find<ListBox>(form, "lstProgress");
                foreach (string name in new[] { "full.las", "full.txt" })
                {
                    string file = Path.Combine(dir, name);
                    // A symbolic link to /dev/full makes writes to that name fail for lack of
                    // space; this needs the ln command.
                    System.Diagnostics.Process.Start("ln", "-s /dev/full " + file).WaitForExit();
                    using (DialogAnswerer answerer = new DialogAnswerer())
                    {
                        form.SaveLaserData(file, settings);
                        TestSupport.WaitWhileBusy(form);
                        // Exactly one message per failed save.
                        Assert.Single(answerer.Messages);
                    }
                    // The progress list keeps lines from earlier saves, so the second pass checks
                    // both saves.
                    Assert.DoesNotContain(progress.Items.Cast<string>(), line => line.Contains("sparad"));
                }
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>
        /// A LAS file read as it stands (not into LaserData) and written back with Write(fileName)
        /// keeps its coordinates.
        /// </summary>
        [Fact]
        public void LasFileReadAndWrittenBackKeepsItsCoordinates()
        {
            string dir = TestSupport.TempDir();
            string source = Path.Combine(dir, "punkter.txt");
            File.WriteAllLines(source, new[] { "1000.05 2000.50 100.10 50 1 1 2", "1001.50 2001.50 99.50 40 2 2 2" });
            string saved = Path.Combine(dir, "punkter.las"), copy = Path.Combine(dir, "kopia.las");
            frmMain form = TestSupport.OpenMainWindow();
            try
            {
                form.OpenLaserData(source);
                TestSupport.WaitWhileBusy(form);
                SaveLaserFileSettings settings = new SaveLaserFileSettings(form.m_LaserData);
                // Only the third flag, all returns, is set, so both points are kept whatever their
                // return.
                settings.ReturnNumbers = new[] { false, false, true };
                form.SaveLaserData(saved, settings);
                TestSupport.WaitWhileBusy(form);

                LASFile lasFile = new LASFile(new ManualResetEvent(false), new ManualResetEvent(false), form);
                System.Collections.ObjectModel.Collection<LaserPoint> none = null;
                int[] classes = new int[14];
                int first = 0, last = 0;
                // The saved file is read by LASFile itself and not into the window's LaserData.
                lasFile.Read(saved, ref none, ref classes, ref first, ref last);
                // The copy must keep the coordinates, which the reopen below compares line by line
                // with the source.
                lasFile.Write(copy);

                form.OpenLaserData(copy);
                TestSupport.WaitWhileBusy(form);
                Assert.Equal(File.ReadAllLines(source), form.m_LaserData.LaserPoints.Select(format).ToArray());
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>
        /// LaserData's filter on six points. Returns: F first, L last, A all. Coordinates and
        /// heights count rounded to 2 decimals (box 0..10, 10..20, height 0..5); intensity 20..100
        /// is tested only when the data has intensity, classes and returns only when it has them.
        /// </summary>
        [Theory]
        [InlineData("L", "2", true, true, "0")]
        [InlineData("F", "2", true, true, "0")]
        [InlineData("F", "2", false, true, "0 1")]
        [InlineData("FL", "2 5", false, true, "0 1 3")]
        [InlineData("A", "2 5", true, true, "0 3")]
        [InlineData("A", "2 5", false, true, "0 1 2 3")]
        [InlineData("L", "5", true, true, "3")]
        [InlineData("", "", false, false, "0 1 2 3")]
        [InlineData("A", "", true, true, "")]
        public void WritesOnlyThePointsThatPassTheFilter(string returns, string classes, bool intensityPresent, bool classesAndReturnsPresent, string expected)
        {
            frmMain form = TestSupport.OpenMainWindow();
            try
            {
                LaserData laserData = new LaserData(new ManualResetEvent(false), new ManualResetEvent(false), form);
                // y is 10 plus the point's index except here, where 9.996 rounds to 10.00; x
                // 10.004 and z 5.004 round onto the box edges and so pass.
                laserData.LaserPoints.Add(new LaserPoint(10.004, 9.996, 5.004, 50, 1, 1, 2));
                // Intensities 10 and 200 lie outside 20 to 100, and return 2 of 3 is neither first
                // nor last.
                laserData.LaserPoints.Add(new LaserPoint(5, 11, 3, 10, 1, 3, 2));
                laserData.LaserPoints.Add(new LaserPoint(5, 12, 3, 200, 2, 3, 2));
                laserData.LaserPoints.Add(new LaserPoint(5, 13, 3, 50, 3, 3, 5));
                // x 10.006 rounds to 10.01, past MaxX, so this point never passes.
                laserData.LaserPoints.Add(new LaserPoint(10.006, 14, 3, 50, 1, 1, 2));
                // z 5.006 rounds to 5.01, past MaxZ.
                laserData.LaserPoints.Add(new LaserPoint(5, 15, 5.006, 50, 1, 1, 2));
                laserData.IsIntensityValuePresent = intensityPresent;
                laserData.IsClassificationValuePresent = classesAndReturnsPresent;
                laserData.IsReturnNumberValuePresent = classesAndReturnsPresent;

                SaveLaserFileSettings settings = new SaveLaserFileSettings(laserData);
                settings.MinX = 0; settings.MaxX = 10;
                settings.MinY = 10; settings.MaxY = 20;
                settings.MinZ = 0; settings.MaxZ = 5.0;
                settings.MinIntensity = 20; settings.MaxIntensity = 100;
                // Flags in first, last, all order, e.g. "FL" gives true, true, false.
                settings.ReturnNumbers = new bool[] { returns.Contains("F"), returns.Contains("L"), returns.Contains("A") };
                // One slot per class number; an empty classes string leaves none chosen.
                settings.GRID_Classification = new bool[14];
                foreach (string c in classes.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    settings.GRID_Classification[int.Parse(c)] = true;

                string file = Path.Combine(TestSupport.TempDir(), "ut.txt");
                using (DialogAnswerer answerer = new DialogAnswerer())
                {
                    laserData.WriteOutFile(file, settings);
                    // With "A" and no class chosen nothing passes, so the result is the message
                    // and no file.
                    if (expected == "")
                    {
                        Assert.Equal(new[] { "No laserpoints to write" }, answerer.Messages);
                        Assert.False(File.Exists(file));
                        return;
                    }
                    Assert.Empty(answerer.Messages);
                }
                IEnumerable<string> written = File.ReadAllLines(file)
                    .Select(line => ((int)Math.Round(double.Parse(line.Split(' ')[1], CultureInfo.InvariantCulture)) - 10).ToString());
                Assert.Equal(expected, string.Join(" ", written));
            }
            finally
            {
                form.Close();
            }
        }
    }
}
