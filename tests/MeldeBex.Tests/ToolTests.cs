/*
 * Tests the image tool. The tests cover the folder tree, saved settings, the watermark preview and
 * the pure helpers CalRenameExpression and GetPosition. MakePictures builds a small folder of
 * pictures, Work runs Helper_ImageTool over it the way the start button does, and Files lists the
 * result as relative path and size. Work writes into dir + "-out". Several tests therefore delete
 * that folder between runs so the next run's output is not mixed with old files.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MeldeBex.Tests
{
    /// <summary>The image tool: the folder tree, its settings, the preview and Helper_ImageTool's work.</summary>
    public class ToolTests
    {
        private static readonly char Sep = Path.DirectorySeparatorChar;

        public ToolTests()
        {
            TestEnv.Init();
        }

        /// <summary>p1.bmp 400x300, p2.gif 300x300, p3.jpg 200x400 and sub/q1.jpg 100x80.</summary>
        private static string MakePictures()
        {
            // The pictures use three formats so conversion can be seen: every output below ends in
            // .jpg.
            string dir = TestEnv.NewDir("toolin");
            TestEnv.MakePicture(Path.Combine(dir, "p1.bmp"), 400, 300, ImageFormat.Bmp);
            TestEnv.MakePicture(Path.Combine(dir, "p2.gif"), 300, 300, ImageFormat.Gif);
            TestEnv.MakePicture(Path.Combine(dir, "p3.jpg"), 200, 400);
            TestEnv.MakePicture(Path.Combine(dir, "sub", "q1.jpg"), 100, 80);
            return dir;
        }

        private static string[] Files(string dir)
        {
            // Files expects dir without a trailing separator: dir.Length + 1 strips the folder and
            // its separator. The ordinal sort keeps the order the same in any culture.
            return Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Select(f =>
            {
                using (Image img = Image.FromFile(f)) return f.Substring(dir.Length + 1) + " " + img.Width + "x" + img.Height;
            }).OrderBy(s => s, StringComparer.Ordinal).ToArray();
        }

        /// <summary>Helper_ImageTool as 开始工作 runs it: InitWorking, then PrepareWorking and Working on a worker.</summary>
        private static void Work(string dir, Action<mod_tool_setting_item> set, bool cancel = false)
        {
            // Defaults give a plain conversion into dir + "-out": quality 90, counter from 1 in
            // steps of 1, no resize and no watermark text; each test changes only what it needs
            // through set.
            mod_tool_setting_item s = new mod_tool_setting_item
            {
                OutputDir = dir + "-out", ImageQuality = 90, WorkMode = Helper_ImageTool.WorkMode.WM_Convert, RenameExpr = string.Empty,
                RenameOriginal = 1, RenameIncrement = 1, ResizeWidth = string.Empty, ResizeHeight = string.Empty, WaterMarkText = string.Empty,
                WaterMarkFont = new Font("宋体", 12), WaterMarkUseImageSrc = string.Empty,
            };
            set(s);
            Helper_ImageTool.mSetting = s;
            // InitWorking runs before the worker starts and must succeed; PrepareWorking and
            // Working then run on the worker, as in the program.
            Assert.True(Helper_ImageTool.InitWorking(dir + Sep));
            BackgroundWorker bw = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            bw.DoWork += (o, e) => { if (Helper_ImageTool.PrepareWorking(dir + Sep)) Helper_ImageTool.Working(bw); };
            System.Threading.ManualResetEventSlim done = new System.Threading.ManualResetEventSlim();
            bw.RunWorkerCompleted += (o, e) => done.Set();
            bw.RunWorkerAsync();
            // Cancelling right after RunWorkerAsync lets Working stop early; the 60-second wait
            // still requires the worker to finish.
            if (cancel) bw.CancelAsync();
            Assert.True(done.Wait(TimeSpan.FromSeconds(60)));
        }

        [Fact]
        public void TheTreeOpensAtAFolderAndWorkConvertsRenamesResizesAndWatermarksIt()
        {
            string dir = MakePictures(), output = TestEnv.NewDir("toolout");
            using (Ui ui = new Ui())
            {
                TreeView tv = ui.Get<TreeView>("tvFolder");
                Assert.Equal("我的电脑", ui.Call(() => tv.Nodes[0].Text));
                // The first root is 我的电脑 and its first child names the filesystem root "/".
                Assert.Contains("(/)", ui.Call(() => tv.Nodes[0].Nodes[0].Text));
                // Setting CurrentPath moves the tree to that folder, so the selected node becomes
                // the folder and its only child node is "sub".
                ui.Call(() => { Helper_Shell.CurrentPath = dir; });
                Assert.Equal(dir, ui.Call(() => Helper_Shell.CurrentPath));
                Assert.Equal(Path.GetFileName(dir), ui.Call(() => tv.SelectedNode.Text));
                Assert.Equal(new[] { "sub" }, ui.Call(() => tv.SelectedNode.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
                Assert.True(ui.Call(() => tv.ImageList.Images.IndexOfKey(tv.SelectedNode.Parent.ImageKey)) >= 0);
                ui.Call(() => { ui.Get<CheckBox>("cbToolImagePathKeep").Checked = true; });
                // With the keep option on, the output path text box takes the current folder.
                Assert.Equal(dir, ui.Call(() => ui.Get<TextBox>("txtToolImagePath").Text));

                ui.Call(() =>
                {
                    ui.Get<TextBox>("txtToolImagePath").Text = output;
                    ui.Get<RadioButton>("rbToolMethodConvertRename").Checked = true;
                    // "$_##" means folder name, underscore, two-digit counter; starting at 1 with
                    // increment 2 gives _01, _03, _05.
                    ui.Get<TextBox>("txtToolRenameRuleExpr").Text = "$_##";
                    ui.Get<TextBox>("txtToolRenameRuleOriginalNumber").Text = "1";
                    ui.Get<TextBox>("txtToolRenameRuleIncrecment").Text = "2";
                    ui.Get<CheckBox>("cbToolHandleSubdir").Checked = true;
                    ui.Get<CheckBox>("cbToolConvertResize").Checked = true;
                    ui.Get<TextBox>("txtToolConvertNewsizeWidth").Text = "50%";
                    ui.Get<TextBox>("txtToolConvertNewsizeHeight").Text = string.Empty;
                    ui.Get<CheckBox>("cbToolConvertKeepRatio").Checked = true;
                    ui.Get<CheckBox>("cbToolWatermark").Checked = true;
                    ui.Get<TextBox>("txtToolWatermarkText").Text = "WWWW";
                    ui.Get<CheckBox>("cbToolWatermarkUseImage").Checked = false;
                    // The background colour is set directly on mSetting before its checkbox, so
                    // turning it on uses red.
                    Helper_ImageTool.mSetting.WaterMarkUseBgColorValue = Color.Red;
                    ui.Get<CheckBox>("cbToolWatermarkUseBgColor").Checked = true;
                    ui.Get<RadioButton>("rbToolWatermarkPositionRB").Checked = true;
                    ui.Get<TextBox>("txtToolWatermarkPositionX").Text = "0";
                    ui.Get<TextBox>("txtToolWatermarkPositionY").Text = "0";
                });
                ui.Click("btnToolWork_Click");
                Assert.Equal(UIText.Text("Info_ToolDone"), ui.Answer(DialogResult.No));
            }
            string name = Path.GetFileName(dir);
            string[] files = Files(output);
            // The ordinal sort puts "sub" before the "toolin-" folder name, so the sub entry comes
            // first. Its counter starts again at 01, and q1 100x80 at 50% becomes 50x40.
            Assert.Equal(new[] { "sub" + Sep + "sub_01.jpg 50x40", name + "_01.jpg", name + "_03.jpg", name + "_05.jpg" }, files.Select((f, i) => i == 0 ? f : f.Split(' ')[0]));
            // The sizes are compared without names because which picture gets which number is not
            // asserted: 400x300, 300x300 and 200x400 halve to 200x150, 150x150 and 100x200.
            Assert.Equal(new[] { "100x200", "150x150", "200x150" }, files.Skip(1).Select(f => f.Split(' ')[1]).OrderBy(s => s));
            foreach (string f in Directory.GetFiles(output))
            {
                using (Bitmap bmp = new Bitmap(f))
                {
                    // The corner is read two pixels in from the bottom right, inside the red
                    // watermark background. The quarter point lies away from it.
                    Color corner = bmp.GetPixel(bmp.Width - 2, bmp.Height - 2), middle = bmp.GetPixel(bmp.Width / 4, bmp.Height / 4);
                    Assert.True(corner.R > 180 && corner.G < 90, "red watermark background in the corner of " + f);
                    Assert.True(middle.R < 180 || middle.G > 90, "no watermark in the middle of " + f);
                }
            }
        }

        [Fact]
        public void SavedSettingsComeBackAtTheNextStartAndMissingOnesAreRefused()
        {
            using (Ui ui = new Ui())
            {
                ui.Call(() =>
                {
                    ui.Get<TextBox>("txtToolImagePath").Text = string.Empty;
                    ui.Get<RadioButton>("rbToolMethodRename").Checked = true;
                    ui.Get<TextBox>("txtToolRenameRuleExpr").Text = string.Empty;
                });
                ui.Click("btnToolSave_Click");
                // The output folder is checked first: with both fields empty, only
                // Error_ToolOutputDirNone is shown.
                Assert.Equal(UIText.Text("Error_ToolOutputDirNone"), ui.Answer(DialogResult.OK));
                ui.Call(() => { ui.Get<TextBox>("txtToolImagePath").Text = "/tmp/saved-out"; });
                ui.Click("btnToolSave_Click");
                // In rename mode an empty rename expression is refused with
                // Error_ToolRenameExprNone.
                Assert.Equal(UIText.Text("Error_ToolRenameExprNone"), ui.Answer(DialogResult.OK));
                ui.Call(() =>
                {
                    ui.Get<TextBox>("txtToolRenameRuleExpr").Text = "图#";
                    ui.Get<TextBox>("txtToolConvertNewsizeHeight").Text = "120";
                    ui.Get<CheckBox>("cbToolConvertNoStretch").Checked = true;
                    ui.Get<NumericUpDown>("numToolImageQuality").Value = 75;
                    ui.Get<RadioButton>("rbToolWatermarkPositionLT").Checked = true;
                    ui.Get<TextBox>("txtToolWatermarkPositionX").Text = "7";
                });
                ui.Run("btnToolSave_Click");
            }
            using (Ui ui = new Ui())
            {
                // A new Ui reads the saved settings back, so every field changed above must
                // reappear.
                Assert.Equal("/tmp/saved-out", ui.Call(() => ui.Get<TextBox>("txtToolImagePath").Text));
                Assert.True(ui.Call(() => ui.Get<RadioButton>("rbToolMethodRename").Checked));
                Assert.Equal("图#", ui.Call(() => ui.Get<TextBox>("txtToolRenameRuleExpr").Text));
                Assert.Equal("120", ui.Call(() => ui.Get<TextBox>("txtToolConvertNewsizeHeight").Text));
                Assert.True(ui.Call(() => ui.Get<CheckBox>("cbToolConvertNoStretch").Checked));
                Assert.Equal(75, ui.Call(() => ui.Get<NumericUpDown>("numToolImageQuality").Value));
                Assert.True(ui.Call(() => ui.Get<RadioButton>("rbToolWatermarkPositionLT").Checked));
                Assert.Equal("7", ui.Call(() => ui.Get<TextBox>("txtToolWatermarkPositionX").Text));
            }
        }

        [Fact]
        public void ThePreviewDrawsTheWatermarkWhereItIsPlaced()
        {
            using (Ui ui = new Ui())
            {
                PictureBox pic = ui.Get<PictureBox>("picToolWatermarkPreview");
                // Every second pixel is scanned row by row and the first with green below 100 is
                // taken as the start of the black text.
                Func<Point> mark = () => ui.Call(() =>
                {
                    Bitmap bmp = (Bitmap)pic.Image;
                    for (int y = 0; y < bmp.Height; y += 2)
                        for (int x = 0; x < bmp.Width; x += 2)
                            if (bmp.GetPixel(x, y).G < 100) return new Point(x, y);
                    return Point.Empty;
                });
                ui.Call(() =>
                {
                    ui.Get<TextBox>("txtToolWatermarkText").Text = "WWWW";
                    ui.Get<CheckBox>("cbToolWatermarkUseImage").Checked = false;
                    Helper_ImageTool.mSetting.WaterMarkFontColorValue = Color.Black;
                    ui.Get<TextBox>("txtToolWatermarkPositionX").Text = "0";
                    ui.Get<TextBox>("txtToolWatermarkPositionY").Text = "0";
                    // Centre is unchecked before top-left so the position change is made through
                    // the radio buttons.
                    ui.Get<RadioButton>("rbToolWatermarkPositionC").Checked = false;
                    ui.Get<RadioButton>("rbToolWatermarkPositionLT").Checked = true;
                });
                Point lt = mark();
                ui.Call(() => { ui.Get<RadioButton>("rbToolWatermarkPositionRB").Checked = true; });
                Point rb = mark();
                Assert.True(lt.X < 20 && lt.Y < 20, "top left: " + lt);
                // The bottom-right mark must start beyond 300 on both axes.
                Assert.True(rb.X > 300 && rb.Y > 300, "bottom right: " + rb);
            }
        }

        [Fact]
        public void DownloadedFoldersOpenInTheTool()
        {
            mod_album_item album = new mod_album_item { a_title = "tool-album", a_url = "http://v.yupoo.com/photos/tool/albums/", a_path = "tool-album" };
            album.a_id = BaseDAL<mod_album_item>.addOne(album);
            using (Ui ui = new Ui())
            {
                // mImageDir already ends with a separator, so the album's a_path is appended
                // directly.
                string folder = MainForm.mImageDir + "tool-album";
                ListView lvAlbum = ui.Get<ListView>("lvAlbum");
                ui.Call(() => lvAlbum.Items.Cast<ListViewItem>().First(i => ((mod_album_item)i.Tag).a_id == album.a_id).Selected = true);
                ui.Click("pmAlbumTool_Click");
                // Before the folder exists, the tool menu refuses with Error_DirNone.
                Assert.Equal(UIText.Text("Error_DirNone"), ui.Answer(DialogResult.OK));
                Directory.CreateDirectory(folder);
                ui.Run("pmAlbumTool_Click");
                // Once the folder exists, the same menu switches to the tool tab and opens that
                // folder in the tree.
                Assert.Equal("tabTool", ui.Call(() => ui.Get<TabControl>("tcMain").SelectedTab.Name));
                Assert.Equal(folder, ui.Call(() => Helper_Shell.CurrentPath));
            }
        }

        [Fact]
        public void RenameExpressionsFillInTheFolderAndTheCounter()
        {
            // "$" is replaced by the folder name and a run of "#" by the counter padded to the
            // run's length: "##" with 7 gives "07".
            Assert.Equal("春装_07", Helper_ImageTool.CalRenameExpression("$_##", "春装", 7));
            // Each run is padded on its own: "#" gives "3", "###" gives "003", then "$" gives "T".
            Assert.Equal("a3b003T", Helper_ImageTool.CalRenameExpression("a#b###$", "T", 3));
            // A counter wider than its run is not cut: "#" with 123 gives "123".
            Assert.Equal("x123", Helper_ImageTool.CalRenameExpression("x#", "d", 123));
        }

        [Fact]
        public void NinePositionsKeepTheMarkInsideByTheOffsets()
        {
            // The page is 100x50, the mark 20x10 and the offsets 3 and 4; free space is 80 across
            // and 40 down.
            SizeF page = new SizeF(100, 50), mark = new SizeF(20, 10);
            Point m = new Point(3, 4);
            Func<Helper_ImageTool.WaterMarkPosition, PointF> at = p => Helper_ImageTool.GetPosition(p, page, mark, m);
            // Centred axes ignore the offsets: (80 / 2, 40 / 2) gives (40, 20).
            Assert.Equal(new PointF(40, 20), at(Helper_ImageTool.WaterMarkPosition.MP_Center));
            Assert.Equal(new PointF(40, 4), at(Helper_ImageTool.WaterMarkPosition.MP_Top));
            Assert.Equal(new PointF(3, 20), at(Helper_ImageTool.WaterMarkPosition.MP_Left));
            // Right and bottom subtract the offset from the free space: 80 - 3 = 77 and 40 - 4 =
            // 36.
            Assert.Equal(new PointF(77, 20), at(Helper_ImageTool.WaterMarkPosition.MP_Right));
            Assert.Equal(new PointF(40, 36), at(Helper_ImageTool.WaterMarkPosition.MP_Bottom));
            Assert.Equal(new PointF(3, 4), at(Helper_ImageTool.WaterMarkPosition.MP_LeftTop));
            Assert.Equal(new PointF(3, 36), at(Helper_ImageTool.WaterMarkPosition.MP_LeftBottom));
            Assert.Equal(new PointF(77, 4), at(Helper_ImageTool.WaterMarkPosition.MP_RightTop));
            Assert.Equal(new PointF(77, 36), at(Helper_ImageTool.WaterMarkPosition.MP_RightBottom));
        }

        [Fact]
        public void SizesAreReadAsPixelsOrPercent()
        {
            string dir = TestEnv.NewDir("parse");
            // A plain number is read as pixels and a number ending in % as percent.
            Helper_ImageTool.mSetting = new mod_tool_setting_item { OutputDir = dir, Resize = true, ResizeWidth = "120", ResizeHeight = "50%" };
            Helper_ImageTool.InitWorking(dir);
            Assert.Equal(Helper_ImageTool.ResizeMode.RM_ByValue, Helper_ImageTool.mSetting.ResizeMode);
            Assert.Equal(120, Helper_ImageTool.mSetting.ResizeWidthValue);
            // InitWorking adds a trailing separator to OutputDir.
            Assert.Equal(dir + Sep, Helper_ImageTool.mSetting.OutputDir);
            Helper_ImageTool.mSetting.ResizeWidth = string.Empty;
            Helper_ImageTool.InitWorking(dir);
            Assert.Equal(Helper_ImageTool.ResizeMode.RM_ByPercent, Helper_ImageTool.mSetting.ResizeMode);
            // With the width empty, only the percent height remains, so the mode becomes percent
            // with width 0 and height 50.
            Assert.Equal(0, Helper_ImageTool.mSetting.ResizeWidthValue);
            Assert.Equal(50, Helper_ImageTool.mSetting.ResizeHeightValue);
            Helper_ImageTool.mSetting.ResizeHeight = "abc%";
            Helper_ImageTool.InitWorking(dir);
            // "abc%" is not a number, so no resize is done.
            Assert.Equal(Helper_ImageTool.ResizeMode.RM_NoChange, Helper_ImageTool.mSetting.ResizeMode);
        }

        [Fact]
        public void ResizeModesFollowRatioAndNoStretch()
        {
            string dir = MakePictures();
            // NoStretch keeps widths that would grow: 500 is wider than every picture, so widths
            // stay 400, 300 and 200, and heights become 100.
            Work(dir, s => { s.Resize = true; s.ResizeWidth = "500"; s.ResizeHeight = "100"; s.ResizeNoStretch = true; });
            Assert.Equal(new[] { "p1.jpg 400x100", "p2.jpg 300x100", "p3.jpg 200x100" }, Files(dir + "-out"));
            Directory.Delete(dir + "-out", true);
            // Without NoStretch both values are applied as given: every picture becomes 500x100.
            Work(dir, s => { s.Resize = true; s.ResizeWidth = "500"; s.ResizeHeight = "100"; });
            Assert.Equal(new[] { "p1.jpg 500x100", "p2.jpg 500x100", "p3.jpg 500x100" }, Files(dir + "-out"));
            Directory.Delete(dir + "-out", true);
            // With KeepRatio and only a height, the width follows: 400x300 to 200x150, 300x300 to
            // 150x150, 200x400 to 75x150.
            Work(dir, s => { s.Resize = true; s.ResizeHeight = "150"; s.ResizeKeepRatio = true; });
            Assert.Equal(new[] { "p1.jpg 200x150", "p2.jpg 150x150", "p3.jpg 75x150" }, Files(dir + "-out"));
            Directory.Delete(dir + "-out", true);
            // Percentages apply to each axis: 400x300 at 25% and 10% gives 100x30; 200x400 gives
            // 50x40.
            Work(dir, s => { s.Resize = true; s.ResizeWidth = "25%"; s.ResizeHeight = "10%"; });
            Assert.Equal(new[] { "p1.jpg 100x30", "p2.jpg 75x30", "p3.jpg 50x40" }, Files(dir + "-out"));
        }

        [Fact]
        public void RenameOnlyRenamesInPlaceAndSubfoldersOnlyWhenAsked()
        {
            string dir = MakePictures();
            // Renaming works in place, counting from 5: n5, n6 and n7 keep their formats and
            // sizes. sub/q1 is untouched because subfolders are off.
            Work(dir, s => { s.WorkMode = Helper_ImageTool.WorkMode.WM_Rename; s.RenameExpr = "n#"; s.RenameOriginal = 5; });
            Assert.Equal(new[] { "n5", "n6", "n7", "sub" + Sep + "q1" }, Files(dir).Select(f => f.Substring(0, f.LastIndexOf('.'))).OrderBy(f => f));
            Assert.Equal(new[] { ".bmp 400x300", ".gif 300x300", ".jpg 100x80", ".jpg 200x400" }, Files(dir).Select(f => f.Substring(f.LastIndexOf('.'))).OrderBy(f => f));
            // Nothing is written to the output folder in rename mode.
            Assert.Empty(Directory.GetFiles(dir + "-out", "*", SearchOption.AllDirectories));

            // Back in convert mode the rename expression is not used, so the pictures keep their
            // names and become .jpg, and sub is included.
            Work(dir, s => { s.HandleSubdir = true; s.RenameExpr = "ignored#"; });
            Assert.Equal(new[] { "n5.jpg", "n6.jpg", "n7.jpg", "sub" + Sep + "q1.jpg" }, Files(dir + "-out").Select(f => f.Split(' ')[0]));

            // a name already taken leaves that picture as it is, and the rest are renamed
            TestEnv.MakePicture(Path.Combine(dir, "p4.jpg"), 50, 50);
            // With "$", sub/q1 becomes sub/sub.jpg. In the top folder one name collides, so that
            // picture stays as it is and the file count stays 5.
            Work(dir, s => { s.WorkMode = Helper_ImageTool.WorkMode.WM_Rename; s.HandleSubdir = true; s.RenameExpr = "$"; });
            Assert.Contains("sub" + Sep + "sub.jpg 100x80", Files(dir));
            Assert.Equal(5, Files(dir).Length);
        }

        [Fact]
        public void ABlackTextWatermarkStaysBlack()
        {
            string dir = MakePictures();
            Work(dir, s => { s.WaterMark = true; s.WaterMarkText = "WWWW"; s.WaterMarkFontColorValue = Color.Black; s.WaterMarkPosition = Helper_ImageTool.WaterMarkPosition.MP_LeftTop; s.WaterMarkFont = new Font("宋体", 24); });
            using (Bitmap bmp = new Bitmap(Path.Combine(dir + "-out", "p3.jpg")))
            {
                // MakePicture paints p3 as (200, 144, 128), which is not dark. Dark pixels in the
                // top-left 120x40 can only come from the black text.
                int dark = 0;
                for (int y = 0; y < 40; y++)
                    for (int x = 0; x < 120; x++)
                        if (bmp.GetPixel(x, y).GetBrightness() < 0.1) dark++;
                Assert.True(dark > 400, "dark pixels of the watermark: " + dark);
            }
        }

        [Fact]
        public void StoppingTheWorkLeavesTheRestUndone()
        {
            string dir = MakePictures();
            Work(dir, s => { }, cancel: true);
            // Cancelled at once, fewer than all three top-level pictures are written.
            Assert.True(Directory.GetFiles(dir + "-out").Length < 3);
        }
    }
}
