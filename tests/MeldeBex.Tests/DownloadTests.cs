/*
 * Tests the download queue end to end against the local site. OpenAlbum stores an album row for
 * alice, points mImageDir at a fresh folder, opens the album and waits for its covers to load. The
 * tests then pick categories or photos, start a download and use WaitForQueue before reading the
 * folders. They check the files with Sizes and the database with BaseDAL. The last test checks
 * that turning on the Thunder option is refused and written back as off.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MeldeBex.Tests
{
    /// <summary>The download queue: category tasks, photo-list tasks, their folders, and Thunder.</summary>
    public class DownloadTests
    {
        public DownloadTests()
        {
            TestEnv.Init();
        }

        /// <summary>Starts the program with alice's album opened, downloading into a new folder.</summary>
        private static Ui OpenAlbum(out mod_album_item album)
        {
            // The album is stored first so its generated a_id can identify the matching lvAlbum
            // row below; a_path "alice" becomes the folder name under mImageDir.
            album = new mod_album_item { a_title = "alice", a_url = "http://v.yupoo.com/photos/alice/albums/", a_path = "alice" };
            album.a_id = BaseDAL<mod_album_item>.addOne(album);
            // A lambda cannot capture an out parameter, so the id is copied to a local for the
            // predicate on the next lines.
            int id = album.a_id;
            Ui ui = new Ui();
            // The trailing separator matters: the tests build paths by appending "alice" directly
            // to mImageDir.
            MainForm.mImageDir = TestEnv.NewDir("images") + Path.DirectorySeparatorChar;
            ListView lvAlbum = ui.Get<ListView>("lvAlbum"), lvCover = ui.Get<ListView>("lvCover");
            ui.Call(() => lvAlbum.Items.Cast<ListViewItem>().First(i => ((mod_album_item)i.Tag).a_id == id).Selected = true);
            ui.Run("lvAlbum_DoubleClick");
            // The wait ends only when the cover image list holds 6 images and the third cover
            // shows index 4, so the tests never act on a half-loaded album.
            ui.WaitFor(() => ui.Get<ImageList>("ilCover").Images.Count == 6 && lvCover.Items[2].ImageIndex == 4);
            return ui;
        }

        private static void WaitForQueue(Ui ui)
        {
            // Both conditions are needed: an empty lstTask alone does not show that bwTask has
            // finished its current task.
            ui.WaitFor(() => ui.Get<List<mod_task_item>>("lstTask").Count == 0 && !ui.Get<System.ComponentModel.BackgroundWorker>("bwTask").IsBusy);
        }

        private static string[] Sizes(string dir)
        {
            // Each picture becomes a "WxH" string, sorted, so the check does not depend on file
            // names; for b1 200x100 and b2 100x200 this gives ["100x200", "200x100"]. Disposing
            // each Image releases the file lock that Image.FromFile holds.
            return Directory.GetFiles(dir).Select(f => { using (Image img = Image.FromFile(f)) return img.Width + "x" + img.Height; }).OrderBy(s => s).ToArray();
        }

        [Fact]
        public void CheckedCategoriesAreDownloadedIntoTheirFoldersAndOpened()
        {
            mod_album_item album;
            using (Ui ui = OpenAlbum(out album))
            {
                ListView lvCategory = ui.Get<ListView>("lvCategory");
                ui.Click("btnDownload_Click");
                // With no category checked, the download is refused with Error_LV_CategoryNone and
                // no task is queued.
                Assert.Equal(UIText.Text("Error_LV_CategoryNone"), ui.Answer(DialogResult.OK));

                ui.Call(() => { lvCategory.Items[0].Checked = true; lvCategory.Items[2].Checked = true; });
                ui.Run("btnDownload_Click");
                // Waiting for the "剩余任务" status first shows that the queue really started, so
                // WaitForQueue cannot pass before any task exists.
                ui.WaitFor(() => ui.Get<ToolStripStatusLabel>("sbTaskQueue").Text.StartsWith("剩余任务"));
                WaitForQueue(ui);
                string summer = MainForm.mImageDir + "alice" + Path.DirectorySeparatorChar + "夏装";
                // The paths show that item 0 downloads into 夏装 (b1, b2) and item 2 into 秋装 (c1),
                // each under the album's a_path folder.
                Assert.Equal(new[] { "100x200", "200x100" }, Sizes(summer));
                Assert.Equal(new[] { "150x150" }, Sizes(MainForm.mImageDir + "alice" + Path.DirectorySeparatorChar + "秋装"));
                // Three photo rows, one for each downloaded picture, each pointing at a file that
                // exists.
                List<mod_photo_item> rows = BaseDAL<mod_photo_item>.getAllList("a_id=" + album.a_id, string.Empty);
                Assert.Equal(3, rows.Count);
                Assert.All(rows, p => Assert.True(File.Exists(p.p_filename)));
                ui.WaitFor(() => ui.Get<ToolStripStatusLabel>("sbTaskQueue").Text.StartsWith("没有任务"));

                // the folder is there: No skips the category, Yes empties it and downloads it again
                ui.Call(() => { lvCategory.Items[2].Checked = false; });
                // The current file paths are kept so the reload below can be told apart from a
                // folder that was left untouched.
                string[] before = Directory.GetFiles(summer);
                ui.Click("btnDownload_Click");
                // Answering No to Info_CategoryReload skips the only checked category, so lstTask
                // stays empty.
                Assert.Equal(UIText.Text("Info_CategoryReload"), ui.Answer(DialogResult.No));
                Assert.Empty(ui.Get<List<mod_task_item>>("lstTask"));
                ui.Click("btnDownload_Click");
                Assert.Equal(UIText.Text("Info_CategoryReload"), ui.Answer(DialogResult.Yes));
                // The wait needs the folder back with two files and none of the earlier paths, so
                // only an emptied and refilled folder passes.
                ui.WaitFor(() => Directory.Exists(summer) && Directory.GetFiles(summer).Length == 2 && !Directory.GetFiles(summer).Intersect(before).Any());
                WaitForQueue(ui);

                // 打开下载目录: the album's and the category's folders; a category not downloaded has none
                ui.Run("pmAlbumOpenExplorer_Click");
                // WasOpened polls the opened log for up to about five seconds, because the desktop
                // opener writes to it on its own process.
                Assert.True(TestEnv.WasOpened(MainForm.mImageDir + "alice" + Path.DirectorySeparatorChar));
                ui.Call(() => { lvCategory.Items[0].Selected = true; });
                ui.Run("pmCategoryOpenExplorer_Click");
                Assert.True(TestEnv.WasOpened(summer + Path.DirectorySeparatorChar));
                ui.Call(() => { lvCategory.Items[0].Selected = false; lvCategory.Items[1].Selected = true; });
                ui.Click("pmCategoryOpenExplorer_Click");
                // Item 1 was never downloaded, so its folder does not exist and Error_DirNone is
                // shown instead of opening anything.
                Assert.Equal(UIText.Text("Error_DirNone"), ui.Answer(DialogResult.OK));
            }
        }

        [Fact]
        public void SelectedPhotosAreDownloadedUnderTheirTitles()
        {
            mod_album_item album;
            using (Ui ui = OpenAlbum(out album))
            {
                ListView lvCover = ui.Get<ListView>("lvCover"), lvPicture = ui.Get<ListView>("lvPicture");
                ui.Call(() => { lvCover.FocusedItem = lvCover.Items[1]; });
                ui.Run("lvCover_DoubleClick");
                // Opening cover 1 (the 春装 album with a1 to a4) loads the pictures; the wait needs
                // 8 images and item 3 showing index 6.
                ui.WaitFor(() => ui.Get<ImageList>("ilPicture").Images.Count == 8 && lvPicture.Items[3].ImageIndex == 6);
                ui.Click("btnDownloadSelected_Click");
                // With no photo picked, Error_LV_PhotoNone is shown.
                Assert.Equal(UIText.Text("Error_LV_PhotoNone"), ui.Answer(DialogResult.OK));

                // Photos are picked by changing the items' ImageIndex; items 0 and 2 are a1
                // 320x240 and a3 280x210.
                ui.Call(() => { lvPicture.Items[0].ImageIndex = 1; lvPicture.Items[2].ImageIndex = 5; });
                ui.Run("btnDownloadSelected_Click");
                WaitForQueue(ui);
                string spring = MainForm.mImageDir + "alice" + Path.DirectorySeparatorChar + "春装" + Path.DirectorySeparatorChar;
                // WaitForQueue is not enough on its own here, so the test also waits until a3.jpg
                // exists before reading sizes.
                ui.WaitFor(() => File.Exists(spring + "a3.jpg"));
                Assert.Equal(new[] { "280x210", "320x240" }, Sizes(spring));
                Assert.True(File.Exists(spring + "a1.jpg"));
                // Ordered by p_title, the rows give a1 then a3, each saved under its title in the
                // 春装 folder.
                Assert.Equal(new[] { spring + "a1.jpg", spring + "a3.jpg" }, BaseDAL<mod_photo_item>.getAllList("a_id=" + album.a_id, "p_title").Select(p => p.p_filename));
            }
        }

        [Fact]
        public void ThunderIsRefusedWhenItsAgentIsNotRegistered()
        {
            using (Ui ui = new Ui())
            {
                CheckBox cb = ui.Get<CheckBox>("cbThunderAgent");
                // Post is used rather than Call because checking the box raises a message box that
                // Answer must reply to.
                ui.Post(() => cb.Checked = true);
                Assert.Equal(UIText.Text("Error_ThunderNone"), ui.Answer(DialogResult.OK));
                ui.WaitFor(() => !cb.Checked);
            }
            // After the window is gone, config.xml holds the option as 0, so the refused state is
            // what gets saved.
            Assert.Contains("<thunderagent>0</thunderagent>", File.ReadAllText(MainForm.sMainPath + "config.xml"));
        }
    }
}
