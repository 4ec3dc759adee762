/*
 * Drives the main form through the Ui helper to test the album tab's online work. The first tests
 * add Yupoo addresses and read the answers, then browse an album: covers, categories, photo
 * thumbnails, selection toggles and clipboard links. A proxy that can hold thumbnail requests
 * checks that a slow reply for an album or category left behind never lands in the one now shown.
 * The last tests call Helper_Yupoo directly to check address forms, the refusal of other sites and
 * the data it reads from every page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MeldeBex.Tests
{
    /// <summary>The album tab's online jobs against the website stand-in.</summary>
    public class AlbumTabTests
    {
        public AlbumTabTests()
        {
            // xUnit builds a new instance for each test, so TestEnv.Init runs before every test.
            TestEnv.Init();
        }

        /// <summary>
        /// Types the address, runs the Leave handler as if focus moved away, clicks Add, and
        /// returns the text of the message box it answers with OK.
        /// </summary>
        private static string AddAlbumAnswer(Ui ui, string url)
        {
            ui.Call(() => { ui.Get<TextBox>("txtQuickAlbumUrl").Text = url; });
            ui.Run("txtQuickAlbumUrl_Leave");
            ui.Click("btnQuickAlbumAdd_Click");
            return ui.Answer(DialogResult.OK);
        }

        [Fact]
        public void AddingAnAlbumChecksTheAddressAndStoresItsTitle()
        {
            using (Ui ui = new Ui())
            {
                Assert.Equal(UIText.Text("Error_AlbumUrlNeed"), AddAlbumAnswer(ui, string.Empty));
                // An empty address and a non-Yupoo address are refused before anything is stored.
                Assert.Equal(UIText.Text("Error_AlbumNotSupport"), AddAlbumAnswer(ui, "http://www.example.com/photos/carol/"));
                Assert.Equal(string.Format(UIText.Text("Info_AlbumAddSucc"), "carol"), AddAlbumAnswer(ui, "http://carol.v.yupoo.com"));
                Assert.Equal(UIText.Text("Error_AlbumUrlExists"), AddAlbumAnswer(ui, "http://v.yupoo.com/photos/carol/"));
                // The www form gives a different albums page, so it is accepted as a second album
                // with the same title.
                Assert.Equal(string.Format(UIText.Text("Info_AlbumAddSucc"), "carol"), AddAlbumAnswer(ui, "http://www.yupoo.com/photos/carol/"));
                Assert.Equal(2, ui.Call(() => ui.Get<ListView>("lvAlbum").Items.Cast<ListViewItem>().Count(i => i.Text == "carol")));
            }
            // Read once the form is disposed, to check what reached the database rather than the
            // list.
            List<mod_album_item> stored = BaseDAL<mod_album_item>.getAllList("a_title='carol'", string.Empty);
            Assert.Equal(new[] { "http://v.yupoo.com/photos/carol/albums/", "http://www.yupoo.com/photos/carol/albums/" }, stored.Select(a => a.a_url));
            Assert.All(stored, a => Assert.Equal("carol", a.a_path));
        }

        [Theory]
        [InlineData("http://v.yupoo.com/photos/alice/albums/")]
        [InlineData("http://www.yupoo.com/photos/alice/albums/")]
        public void BrowsingAnAlbumSelectsCoversAndPhotosAndCopiesTheirLinks(string url)
        {
            mod_album_item album = new mod_album_item { a_title = "alice", a_url = url, a_path = "alice" };
            album.a_id = BaseDAL<mod_album_item>.addOne(album);
            using (Ui ui = new Ui())
            {
                ListView lvAlbum = ui.Get<ListView>("lvAlbum"), lvCategory = ui.Get<ListView>("lvCategory");
                ListView lvCover = ui.Get<ListView>("lvCover"), lvPicture = ui.Get<ListView>("lvPicture");
                // Picks the row whose Tag carries the new album's id, since other tests may have
                // left albums with the same title.
                ui.Call(() => lvAlbum.Items.Cast<ListViewItem>().First(i => ((mod_album_item)i.Tag).a_id == album.a_id).Selected = true);
                ui.Run("lvAlbum_DoubleClick");
                // Each cover has a plain image at 2×index and a selected twin at 2×index+1, so
                // three covers need six images; the check on the last cover's index waits for its
                // image as well.
                ui.WaitFor(() => ui.Get<ImageList>("ilCover").Images.Count == 6 && lvCover.Items[2].ImageIndex == 4);
                Assert.Equal(new[] { "夏装 2", "春装 4", "秋装 1" }, ui.Call(() => lvCategory.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text).ToArray()));

                // a click on a cover checks its category and shows the selected twin, a second click undoes it
                Func<int[]> coverState = () => ui.Call(() => lvCover.Items.Cast<ListViewItem>().Select(i => i.ImageIndex + (lvCategory.Items[i.Index].Checked ? 100 : 0)).ToArray());
                // A click at the centre of cover 1's rectangle, reused for every click on that
                // cover below.
                Rectangle r = ui.Call(() => lvCover.GetItemRect(1));
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
                ui.Run("lvCover_MouseClick", lvCover, click);
                // Cover 1 switches to its twin (index 3) and its category row is checked, giving 3
                // + 100; the other covers stay at 0 and 4.
                Assert.Equal(new[] { 0, 103, 4 }, coverState());
                ui.Run("lvCover_MouseClick", lvCover, click);
                Assert.Equal(new[] { 0, 2, 4 }, coverState());
                ui.Run("pmCoverSelectAll_Click");
                Assert.Equal(new[] { 101, 103, 105 }, coverState());
                // Reversing an all-selected set selects nothing, so every cover returns to its
                // plain image.
                ui.Run("pmCoverSelectReverse_Click");
                Assert.Equal(new[] { 0, 2, 4 }, coverState());
                // Cover 1 is selected again so the copied link is the 春装 category's cover
                // thumbnail.
                ui.Run("lvCover_MouseClick", lvCover, click);
                ui.Run("btnCopyLinkPicture_Click", ui.Get<Button>("btnCopyLinkPicture"));
                Assert.Equal(url + "%E6%98%A5%E8%A3%85/a1.jpg/square.jpg", ui.Call(() => Clipboard.GetText()));
                ui.Run("pmCoverSelectNone_Click");
                Assert.Equal(new[] { 0, 2, 4 }, coverState());

                // its photos, all pages, as thumbnails; a click selects one
                ui.Call(() => { lvCover.FocusedItem = lvCover.Items[1]; });
                ui.Run("lvCover_DoubleClick");
                // Four photos across the category's pages give eight images; photo 3's plain image
                // is index 6.
                ui.WaitFor(() => ui.Get<ImageList>("ilPicture").Images.Count == 8 && lvPicture.Items[3].ImageIndex == 6);
                Assert.Equal(new[] { "a1", "a2", "a3", "a4" }, ui.Call(() => lvPicture.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray()));
                Func<int[]> pictureState = () => ui.Call(() => lvPicture.Items.Cast<ListViewItem>().Select(i => i.ImageIndex).ToArray());
                // Clicks photos 0 and 2, which move to their twins at indices 1 and 5.
                foreach (int i in new[] { 0, 2 })
                {
                    r = ui.Call(() => lvPicture.GetItemRect(i));
                    ui.Run("lvPicture_MouseClick", lvPicture, new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0));
                }
                Assert.Equal(new[] { 1, 2, 5, 6 }, pictureState());
                // Only the selected photos are copied, in list order, as img tags joined by a
                // newline.
                ui.Run("btnCopyLinkAssist_Click", ui.Get<Button>("btnCopyLinkAssist"));
                string photos = url + "%E6%98%A5%E8%A3%85/";
                Assert.Equal("<img src=\"" + photos + "a1.jpg/square.jpg\" />" + Environment.NewLine + "<img src=\"" + photos + "a3.jpg/square.jpg\" />", ui.Call(() => Clipboard.GetText()));
                // Reverse swaps every photo: 1,2,5,6 becomes 0,3,4,7.
                ui.Run("pmPictureSelectReverse_Click");
                Assert.Equal(new[] { 0, 3, 4, 7 }, pictureState());
                ui.Run("pmPictureSelectAll_Click");
                Assert.Equal(new[] { 1, 3, 5, 7 }, pictureState());
                ui.Run("pmPictureSelectNone_Click");
                Assert.Equal(new[] { 0, 2, 4, 6 }, pictureState());

                // Selecting the item directly is enough here; the button opens that photo's page
                // address.
                ui.Call(() => { lvPicture.Items[1].Selected = true; });
                ui.Run("btnOpenInIE_Click");
                Assert.True(TestEnv.WasOpened(photos + "a2.jpg/"));
            }
        }

        [Fact]
        public void OpeningAnotherAlbumOrCategoryWhileThumbnailsLoadShowsOnlyItsOwn()
        {
            // Two albums on the v.yupoo.com form whose pages differ, so each gives different
            // covers.
            int[] ids = new[] { "alice", "bob" }.Select(user =>
                BaseDAL<mod_album_item>.addOne(new mod_album_item { a_title = user, a_url = "http://v.yupoo.com/photos/" + user + "/albums/", a_path = user })).ToArray();
            using (Ui ui = new Ui())
            using (HeldPictures held = new HeldPictures())
            {
                ListView lvAlbum = ui.Get<ListView>("lvAlbum"), lvCover = ui.Get<ListView>("lvCover"), lvPicture = ui.Get<ListView>("lvPicture");
                ImageList ilCover = ui.Get<ImageList>("ilCover"), ilPicture = ui.Get<ImageList>("ilPicture");
                Action<int> open = id =>
                {
                    ui.Call(() => lvAlbum.Items.Cast<ListViewItem>().First(i => ((mod_album_item)i.Tag).a_id == id).Selected = true);
                    ui.Run("lvAlbum_DoubleClick");
                };
                Action<int> openCategory = index =>
                {
                    ui.Call(() => { lvCover.FocusedItem = lvCover.Items[index]; });
                    ui.Run("lvCover_DoubleClick");
                };

                // alice's first cover is on its way when bob's album is opened
                open(ids[0]);
                // Count 1 means alice's first cover request is waiting at the proxy when bob's
                // album is opened.
                ui.WaitFor(() => held.Count == 1);
                open(ids[1]);
                ui.WaitFor(() => held.Count == 2);
                // Both held requests go through together; the one second of sleep gives alice's
                // late reply time to arrive and be ignored.
                held.Release();
                ui.WaitFor(() => ilCover.Images.Count >= 2);
                Thread.Sleep(1000);
                // Only bob's single cover is shown, and the image list holds just its plain image
                // and twin.
                Assert.Equal(new[] { "冬装 0" }, ui.Call(() => lvCover.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.ImageIndex).ToArray()));
                Assert.Equal(2, ui.Call(() => ilCover.Images.Count));

                // 春装's first thumbnail is on its way when 夏装 is opened
                open(ids[0]);
                ui.WaitFor(() => ilCover.Images.Count == 6 && lvCover.Items[2].ImageIndex == 4);
                // New thumbnail requests wait again from here on, with the count starting over at
                // zero.
                held.Hold();
                openCategory(1);
                ui.WaitFor(() => held.Count == 1);
                // Opens 夏装 while 春装's first thumbnail is still held.
                openCategory(0);
                ui.WaitFor(() => held.Count == 2);
                held.Release();
                ui.WaitFor(() => ilPicture.Images.Count >= 4);
                Thread.Sleep(1000);
                // Only 夏装's two photos remain, at plain indices 0 and 2, with four images in all.
                Assert.Equal(new[] { "b1 0", "b2 2" }, ui.Call(() => lvPicture.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.ImageIndex).ToArray()));
                Assert.Equal(4, ui.Call(() => ilPicture.Images.Count));
            }
        }

        /// <summary>A proxy in front of the website stand-in that holds each thumbnail request until released.</summary>
        private sealed class HeldPictures : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free port, read back below to build the proxy address.
            /// </summary>
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            /// <summary>
            /// Replaced by Hold, so each request captures the gate that is current when it arrives.
            /// </summary>
            private ManualResetEventSlim released = new ManualResetEventSlim();
            /// <summary>
            /// Number of thumbnail requests that have reached the gate; the test polls it to know a
            /// request is waiting.
            /// </summary>
            public int Count;

            public HeldPictures()
            {
                listener.Start();
                // Accepts connections on a background thread and serves each on the thread pool;
                // Stop makes AcceptTcpClient throw SocketException, which ends the loop.
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            TcpClient client = listener.AcceptTcpClient();
                            ThreadPool.QueueUserWorkItem(_ => Pass(client));
                        }
                    }
                    catch (SocketException) { }
                }) { IsBackground = true }.Start();
                // Every WebRequest that uses the default proxy now passes through this listener.
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            }

            private void Pass(TcpClient client)
            {
                using (client)
                {
                    NetworkStream from = client.GetStream();
                    // Mono may send its next request on the same connection: pass each one on
                    for (byte[] head = ReadHead(from); head != null; head = ReadHead(from))
                    {
                        // Only requests for square.jpg thumbnails are held; pages and other images
                        // pass straight on.
                        if (Encoding.UTF8.GetString(head).Contains("square.jpg"))
                        {
                            // The gate is read before the count is raised, so once the test sees
                            // the count, a later Hold cannot change the event this request waits
                            // on.
                            ManualResetEventSlim gate = released;
                            Interlocked.Increment(ref Count);
                            gate.Wait();
                        }
                        // A new connection to the site for each request; only the head is sent,
                        // and CopyTo returns the reply once the site closes its end.
                        using (TcpClient site = new TcpClient("127.0.0.1", TestEnv.Site.Port))
                        {
                            site.GetStream().Write(head, 0, head.Length);
                            site.GetStream().CopyTo(from);
                        }
                    }
                }
            }

            /// <summary>A request's head, or null once the program has closed the connection.</summary>
            private static byte[] ReadHead(NetworkStream from)
            {
                List<byte> head = new List<byte>();
                // Reads byte by byte until the last four bytes are the blank line ending the head,
                // so no byte of a following request is consumed.
                while (head.Count < 4 || Encoding.ASCII.GetString(head.GetRange(head.Count - 4, 4).ToArray()) != "\r\n\r\n")
                {
                    int b;
                    try
                    {
                        b = from.ReadByte();
                    }
                    catch (IOException)
                    {
                        return null;
                    }
                    // End of stream, like an IOException, means the connection is closed and ends
                    // Pass's loop.
                    if (b < 0) return null;
                    head.Add((byte)b);
                }
                return head.ToArray();
            }

            public void Hold()
            {
                // Resets the count and installs a new unset event, so requests arriving after this
                // wait until the next Release.
                Count = 0;
                released = new ManualResetEventSlim();
            }

            public void Release()
            {
                // Sets only the current event; requests that captured an older, already set event
                // do not wait.
                released.Set();
            }

            public void Dispose()
            {
                // Releasing first lets any waiting request finish before the listener stops; the
                // default proxy then points straight at the site again.
                Release();
                listener.Stop();
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + TestEnv.Site.Port);
            }
        }

        [Theory]
        [InlineData("http://v.yupoo.com/photos/alice/", "http://v.yupoo.com/photos/alice/albums/")]
        [InlineData("http://alice.v.yupoo.com", "http://v.yupoo.com/photos/alice/albums/")]
        [InlineData("http://www.yupoo.com/photos/alice/", "http://www.yupoo.com/photos/alice/albums/")]
        [InlineData("http://alice.yupoo.com/", "http://www.yupoo.com/photos/alice/albums/")]
        public void EachAddressFormGivesTheAlbumsPageAndTitle(string url, string albums)
        {
            Assert.Equal(Utils.AlbumType.Yupoo, Utils.getAlbumType(url));
            mod_siteinfo_item info = new Helper_Yupoo(url).getAlbumInfo(url);
            Assert.Equal(albums, info.MainUrl);
            Assert.Equal("alice", info.Title);
        }

        [Fact]
        public void AnAddressThatIsNotYupooIsRefused()
        {
            Assert.Equal(Utils.AlbumType.None, Utils.getAlbumType("http://www.example.com/photos/alice/"));
            // The constructor itself throws a plain Exception carrying the not-supported text.
            Exception e = Assert.Throws<Exception>(() => new Helper_Yupoo("http://www.example.com/photos/alice/"));
            Assert.Equal(UIText.Text("Error_AlbumNotSupport"), e.Message);
        }

        [Theory]
        [InlineData("v")]
        [InlineData("www")]
        public void CategoriesPhotosAndThumbnailsAreReadFromEveryPage(string site)
        {
            string header = "http://" + site + ".yupoo.com";
            mod_album_item album = new mod_album_item { a_id = 9, a_url = header + "/photos/alice/albums/", a_path = "alice" };
            // The category counts 2, 4 and 1 show that every page of the albums list is read.
            List<mod_category_item> categories = new Helper_Yupoo(album, null).getCategory();
            Assert.Equal(new[] { "夏装", "春装", "秋装" }, categories.Select(c => c.c_title));
            Assert.Equal(new[] { 2, 4, 1 }, categories.Select(c => c.c_count));
            mod_category_item spring = categories[1];
            // The category address carries its title escaped as UTF-8, and the cover is the first
            // photo's square.jpg under it.
            Assert.Equal(header + "/photos/alice/albums/%E6%98%A5%E8%A3%85/", spring.c_url);
            Assert.Equal(spring.c_url + "a1.jpg/square.jpg", spring.c_cover);
            Assert.Equal("春装", spring.c_path);

            // getPhoto(1, 0) still returns all four photos, so it reads every page of the
            // category.
            List<mod_photo_item> photos = new Helper_Yupoo(album, spring, null).getPhoto(1, 0);
            Assert.Equal(new[] { "a1", "a2", "a3", "a4" }, photos.Select(p => p.p_title));
            string file = Path.Combine(TestEnv.SiteRoot, "alice", "春装", "a1.jpg");
            Assert.Equal(spring.c_url + "a1.jpg/big.jpg", photos[0].p_photo);
            Assert.Equal(spring.c_url + "a1.jpg/", photos[0].p_url);
            // The description is the file name, a Chinese comma, the file's size in bytes and the
            // word 字节.
            Assert.Equal("a1.jpg，" + new FileInfo(file).Length + "字节", photos[0].p_desc);
            // Compared to the second, as that is all the format keeps.
            Assert.Equal(File.GetLastWriteTime(file).ToString("yyyy-MM-dd HH:mm:ss"), photos[0].p_date.ToString("yyyy-MM-dd HH:mm:ss"));
            // Local file names sit under album path and category path, and each photo gets its
            // own.
            Assert.All(photos, p => Assert.StartsWith("alice" + Path.DirectorySeparatorChar + "春装" + Path.DirectorySeparatorChar, p.p_filename));
            Assert.Equal(4, photos.Select(p => p.p_filename).Distinct().Count());

            // Thumbnails carry the square.jpg address as p_photo and the photo's page as p_url.
            List<mod_photo_item> thumbs = new Helper_Yupoo(spring, null).getThumb();
            Assert.Equal(new[] { "a1", "a2", "a3", "a4" }, thumbs.Select(p => p.p_title));
            Assert.Equal(spring.c_url + "a4.jpg/square.jpg", thumbs[3].p_photo);
            Assert.Equal(spring.c_url + "a4.jpg/", thumbs[3].p_url);
        }
    }
}
