/*
 * Starts the main window and checks it has no error and shows its captions and three tabs.
 * Answering No to the exit prompt must keep the form open.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MeldeBex.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowStartsAndAsksBeforeClosing()
        {
            using (Ui ui = new Ui())
            {
                Assert.Null(ui.Error);
                Assert.Equal(UIText.Text("Caption_Form"), ui.Call(() => ui.Form.Text));
                Assert.Equal(UIText.Text("Caption_QuickUrl"), ui.Call(() => ui.Get<TextBox>("txtQuickAlbumUrl").Text));
                Assert.Equal(UIText.Text("Caption_Status"), ui.Call(() => ui.Get<ToolStripStatusLabel>("sbLog").Text));
                Assert.Equal(new[] { "星河导航", "相册下载", "图片工具" }, ui.Call(() => ui.Get<TabControl>("tcMain").TabPages.Cast<TabPage>().Select(t => t.Text).ToArray()));

                // Close is posted because it raises the Info_Exit prompt, which is answered No so
                // the close is cancelled.
                ui.Post(ui.Form.Close);
                Assert.Equal(UIText.Text("Info_Exit"), ui.Answer(DialogResult.No));
                Assert.True(ui.Call(() => ui.Form.Visible));
            }
        }
    }
}
