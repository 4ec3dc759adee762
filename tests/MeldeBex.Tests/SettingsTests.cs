/*
 * Tests the image folder setting, the help menu and the update check. The first test deletes
 * config.xml and saves a folder through MainForm's private SaveSetting. It clears the static field
 * and starts again, which shows the value is read back from the file. The update test writes
 * version.txt for the local site, reached through the proxy TestEnv set up, and checks both
 * answers. The menu test clears the opened log between handlers.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MeldeBex.Tests
{
    /// <summary>The image folder setting, the help menu and the update check.</summary>
    public class SettingsTests
    {
        public SettingsTests()
        {
            TestEnv.Init();
        }

        [Fact]
        public void TheImageFolderIsSavedAndReadBackOrIsTheProgramsFolder()
        {
            File.Delete(MainForm.sMainPath + "config.xml");
            string dir = TestEnv.NewDir("imagedir") + Path.DirectorySeparatorChar;
            using (Ui ui = new Ui())
            {
                // With no config.xml, the image folder falls back to the program's own folder and
                // the text box shows the same.
                Assert.Equal(MainForm.sMainPath, MainForm.mImageDir);
                Assert.Equal(MainForm.sMainPath, ui.Call(() => ui.Get<TextBox>("txtImageDir").Text));
                MainForm.mImageDir = dir;
                // SaveSetting is private, so it is found and invoked by reflection on the form.
                ui.Call(() => typeof(MainForm).GetMethod("SaveSetting", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ui.Form, null));
            }
            // Clearing the static field makes the second start read the folder from config.xml;
            // otherwise the old value would still be in memory and the test would prove nothing.
            MainForm.mImageDir = null;
            using (Ui ui = new Ui())
            {
                Assert.Equal(dir, MainForm.mImageDir);
                Assert.Equal(dir, ui.Call(() => ui.Get<TextBox>("txtImageDir").Text));
            }
        }

        [Theory]
        [InlineData("0.9.0.0", false)]
        [InlineData("9.0.0.0", true)]
        public void TheUpdateCheckComparesTheSitesVersionWithTheProgram(string version, bool newer)
        {
            string file = Path.Combine(TestEnv.SiteRoot, "www.nav.example", "download", "version.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, version + "\n");
            using (Ui ui = new Ui())
            {
                ui.Click("miHelpUpdate_Click");
                if (newer)
                {
                    // A newer version is named in the prompt, and answering Yes opens the
                    // homepage.
                    Assert.Contains(version, ui.Answer(DialogResult.Yes));
                    Assert.True(TestEnv.WasOpened(UIText.Text("Url_Homepage")));
                }
                else
                {
                    Assert.Equal("没有发现新版本！", ui.Answer(DialogResult.OK));
                }
            }
        }

        [Fact]
        public void TheHelpMenuTheLogoAndTheQueueTextOpenTheHomepage()
        {
            // The log is deleted before each handler so WasOpened sees only that handler's
            // address.
            File.Delete(TestEnv.OpenedLog);
            using (Ui ui = new Ui())
            {
                foreach (string handler in new[] { "miHelpHomepage_Click", "picRalvebex_Click", "sbTaskQueue_Click" })
                {
                    ui.Run(handler);
                    Assert.True(TestEnv.WasOpened(UIText.Text("Url_Homepage")), handler);
                    File.Delete(TestEnv.OpenedLog);
                }
                // This menu item is found by the end of its text, not by a field name.
                ui.Call(() => ui.Get<MenuStrip>("menuStrip1").Items.Cast<ToolStripItem>().First(i => i.Text.EndsWith("会员中心")).PerformClick());
                Assert.True(TestEnv.WasOpened(UIText.Text("Url_Homepage")));

                ui.Click("miHelpAbout_Click");
                Assert.Contains("星河相册导航", ui.Answer(DialogResult.OK));
            }
        }
    }
}
