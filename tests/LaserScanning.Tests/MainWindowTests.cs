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
        public void UnknownTextOfAKnownSourceFallsBackToTheMissingText()
        {
            GeneralClient.UserLanguage = "SWE";
            GeneralClient.InitLanguage();
            Assert.StartsWith("Språkstöd saknas för: ", GeneralClient.GetLedText(GeneralClient.Application, "frmMain", "noSuchControl", "SWE"));
            Assert.Equal("", GeneralClient.GetLedText(GeneralClient.Application, "noSuchSource", "btnOK", "SWE"));
        }
    }
}
