/*
 * Checks the main window as a whole. It covers the menu and button texts and which commands are
 * enabled before any data are opened. It also covers that Stop ends a long background image task
 * and gives the window back, and how the text lookup in GeneralClient answers unknown keys.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace LaserScanning.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowOpensWithSwedishTextsAndDataMenusDisabled()
        {
            using (frmMain form = TestSupport.OpenMainWindow())
            {
                // The first menu's open command is enabled, while its second item is disabled with
                // no data open.
                ToolStripMenuItem arkiv = (ToolStripMenuItem)form.MainMenuStrip.Items[0];
                Assert.Equal("Arkiv", arkiv.Text);
                Assert.Equal("Öppna laserdata...", arkiv.DropDownItems[0].Text);
                Assert.Equal("Höjdkurvor", form.MainMenuStrip.Items[3].Text);
                Assert.Equal("Stoppa", TestSupport.Find<Button>(form, "btnStop").Text);
                Assert.True(arkiv.DropDownItems[0].Enabled);
                Assert.False(arkiv.DropDownItems[1].Enabled);
                Assert.False(TestSupport.Find<Button>(form, "btnStop").Enabled);
            }
        }

        [Fact]
        public void StopEndsARunningTaskAndDropsItsResult()
        {
            string file = Path.Combine(TestSupport.TempDir(), "plane.txt");
            // A plane rising 1 m per metre east, written with only x, y and z on each line.
            File.WriteAllLines(file, Enumerable.Range(0, 21 * 21).Select(i => string.Format("{0} {1} {2}", 1000 + i % 21, 2000 + i / 21, 100 + i % 21)).ToArray());
            using (frmMain form = TestSupport.OpenMainWindow())
            {
                form.OpenLaserData(file);
                TestSupport.WaitWhileBusy(form);
                form.CreateGRIDTIN();
                TestSupport.WaitWhileBusy(form);
                // 0.01 m pixels over the 20 m extent make 2000 × 2000 pixels, so the relief task
                // is meant to be still running when Stop is clicked 300 ms later.
                form.m_ImageSettings.m_ReliefPixelSize = 0.01f;
                form.CreateImage(Image.ImageType.ReliefImage);
                Button stop = TestSupport.Find<Button>(form, "btnStop");
                // While busy, the Stop button is on and the first menu is off.
                Assert.True(stop.Enabled);
                Assert.False(form.MainMenuStrip.Items[0].Enabled);
                Thread.Sleep(300);
                stop.PerformClick();
                // Right after the click: not busy, no bitmap kept, Stop off and the menu back on,
                // and the progress list's last line is the stopped text.
                Assert.False(form.IsBusy);
                Assert.Null(form.m_Image.getBitmap);
                Assert.False(stop.Enabled);
                Assert.True(form.MainMenuStrip.Items[0].Enabled);
                ListBox progress = TestSupport.Find<ListBox>(form, "lstProgress");
                Assert.Equal("Arbetet är stoppat.", progress.Items[progress.Items.Count - 1]);
            }
        }

        [Fact]
        public void UnknownTextOfAKnownSourceFallsBackToTheMissingText()
        {
            // The user language is set and the texts loaded before any lookup.
            GeneralClient.UserLanguage = "SWE";
            GeneralClient.InitLanguage();
            // A known source with an unknown control gives text starting with the missing-text
            // prefix, while an unknown source gives an empty string.
            Assert.StartsWith("Språkstöd saknas för: ", GeneralClient.GetLedText(GeneralClient.Application, "frmMain", "noSuchControl", "SWE"));
            Assert.Equal("", GeneralClient.GetLedText(GeneralClient.Application, "noSuchSource", "btnOK", "SWE"));
        }
    }
}
