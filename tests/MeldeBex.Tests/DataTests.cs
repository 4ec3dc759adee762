/*
 * Checks the data layer over album.mdb: inserting, listing, sorting, paging, updating and deleting
 * rows through BaseDAL, the entity constructors and dal_photo. One test also deletes an album
 * through the form's menu and checks that its category rows, photo rows and picture file are gone.
 * Each test adds rows with titles of its own and filters on them, so rows left by other tests do
 * not change the results.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MeldeBex.Tests
{
    /// <summary>album.mdb through the Jet stand-in: BaseDAL, the entities and the dal_ classes.</summary>
    public class DataTests
    {
        public DataTests()
        {
            // Runs before each test, since xUnit builds a new instance for every test.
            TestEnv.Init();
        }

        /// <summary>
        /// Inserts a Yupoo album and keeps the id returned by addOne, which the tests use for
        /// lookups.
        /// </summary>
        private static mod_album_item AddAlbum(string title)
        {
            mod_album_item info = new mod_album_item { a_title = title, a_url = "http://v.yupoo.com/photos/" + title + "/albums/", a_path = title, a_type = "Yupoo" };
            info.a_id = BaseDAL<mod_album_item>.addOne(info);
            return info;
        }

        private static string[] Titles(Ui ui)
        {
            // Read through ui.Call so the list is touched on the form's thread.
            return ui.Call(() => ui.Get<ListView>("lvAlbum").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
        }

        [Fact]
        public void StoredAlbumsAreListedAndDeletingOneRemovesItsCategoriesAndPhotoFiles()
        {
            mod_album_item keep = AddAlbum("保留相册");
            mod_album_item gone = AddAlbum("删除相册");
            BaseDAL<mod_category_item>.addOne(new mod_category_item { a_id = gone.a_id, c_title = "分类", c_path = "分类" });
            // A real picture file under the image folder, so the test can check that deleting the
            // album removes it.
            string file = Path.Combine(MainForm.mImageDir, "删除相册", "分类", "p1.jpg");
            TestEnv.MakePicture(file, 20, 20);
            BaseDAL<mod_photo_item>.addOne(new mod_photo_item { a_id = gone.a_id, p_filename = file });

            using (Ui ui = new Ui())
            {
                Assert.Contains("保留相册", Titles(ui));
                Assert.Contains("删除相册", Titles(ui));
                ui.Call(() => ui.Get<ListView>("lvAlbum").Items.Cast<ListViewItem>().First(i => i.Text == "删除相册").Selected = true);
                ui.Click("pmAlbumDelete_Click");
                // The first prompt confirms removing the album and the second confirms removing
                // its photos; answering Yes to both deletes the files.
                Assert.Equal(UIText.Text("Info_AlbumDelete"), ui.Answer(DialogResult.Yes));
                Assert.Equal(UIText.Text("Info_AlbumDeletePhoto"), ui.Answer(DialogResult.Yes));
                // Waits for the row to leave the list before the form is disposed.
                ui.WaitFor(() => !Titles(ui).Contains("删除相册"));
            }
            Assert.False(File.Exists(file));
            Assert.Empty(BaseDAL<mod_category_item>.getAllList("a_id=" + gone.a_id, string.Empty));
            Assert.Empty(BaseDAL<mod_photo_item>.getAllList("a_id=" + gone.a_id, string.Empty));
            // Loading a missing id leaves a_id at 0.
            Assert.Equal(0, new mod_album_item(gone.a_id).a_id);

            // A new form reloads the list from the database, proving the delete was stored.
            using (Ui ui = new Ui())
            {
                Assert.Contains("保留相册", Titles(ui));
                Assert.DoesNotContain("删除相册", Titles(ui));
            }
        }

        [Fact]
        public void ListOrderFollowsTheDescAscRuleAndUpdateChangesOnlyItsRow()
        {
            // Added in this order so a has the higher id.
            mod_album_item b = AddAlbum("order-b");
            mod_album_item a = AddAlbum("order-a");
            Assert.True(a.a_id > b.a_id);
            string query = "a_title LIKE 'order-%'";

            // An empty order sorts by id ascending, DESC and asc are taken in any case, and any
            // other text sorts by that column.
            Assert.Equal(new[] { b.a_id, a.a_id }, BaseDAL<mod_album_item>.getAllList(query, string.Empty).Select(x => x.a_id));
            Assert.Equal(new[] { a.a_id, b.a_id }, BaseDAL<mod_album_item>.getAllList(query, "DESC").Select(x => x.a_id));
            Assert.Equal(new[] { b.a_id, a.a_id }, BaseDAL<mod_album_item>.getAllList(query, "asc").Select(x => x.a_id));
            Assert.Equal(new[] { "order-a", "order-b" }, BaseDAL<mod_album_item>.getAllList(query, "a_title").Select(x => x.a_title));
            // The top single row is a, the higher id.
            Assert.Equal(a.a_id, BaseDAL<mod_album_item>.getTopList(1, string.Empty, string.Empty, 0, query)[0].a_id);

            b.a_title = "order-c";
            // modOne returns the number of rows changed, here one; the reload of a shows the other
            // row kept its title.
            Assert.Equal(1, BaseDAL<mod_album_item>.modOne(b));
            Assert.Equal("order-c", new mod_album_item(b.a_id).a_title);
            Assert.Equal("order-a", new mod_album_item(a.a_id).a_title);
        }

        [Fact]
        public void IntegerAndDateColumnsComeBackAsTheirProperties()
        {
            // Whole seconds, so the date can come back equal.
            DateTime date = new DateTime(2026, 12, 1, 10, 30, 0);
            mod_category_item c = new mod_category_item { a_id = 77, c_count = 7, c_title = "日期", c_date = date };
            c.c_id = BaseDAL<mod_category_item>.addOne(c);

            mod_category_item byId = new mod_category_item(c.c_id);              // DataRow
            mod_category_item byList = BaseDAL<mod_category_item>.getAllList("c_id=" + c.c_id, string.Empty)[0];   // DataReader
            foreach (mod_category_item got in new[] { byId, byList })
            {
                Assert.Equal(c.c_id, got.c_id);
                Assert.Equal(7, got.c_count);
                Assert.Equal(date, got.c_date);
            }
        }

        /// <summary>
        /// Creates a table with one int column n and no key, then checks paging that sorts by a key
        /// column.
        /// </summary>
        [Fact]
        public void TablesWithoutAKeyAreCreatedAndPagesFollowTheKeyAndDirection()
        {
            AF.DataProvider.DBConn.cmdCreateTable("nokey", new[] { new DORNEVAN.DBHelper.DBDataField(DORNEVAN.DBHelper.DBHelperEnums.DBDataType.dtInt, "n") });
            Assert.True(AF.DataProvider.DBConn.isExistsTable("nokey"));

            int[] ids = { AddAlbum("page-1").a_id, AddAlbum("page-2").a_id, AddAlbum("page-3").a_id };
            int count;
            // First page of two rows ordered by a_id ascending; count comes back as all three
            // matching rows.
            System.Data.Common.DbDataReader dr = AF.DataProvider.DBConn.cmdExecutePagerReader("album", "*", "a_id", string.Empty, 2, 1,
                DORNEVAN.DBHelper.DBHelperEnums.DBOrderDirection.odASC, "a_title LIKE 'page-%'", out count);
            Assert.Equal(new[] { ids[0], ids[1] }, BaseDAL<mod_album_item>.fillList(dr).Select(a => a.a_id));
            Assert.Equal(3, count);
            // getPageList with no order given returns the newest ids first.
            Assert.Equal(new[] { ids[2], ids[1] }, BaseDAL<mod_album_item>.getPageList(1, 2, string.Empty, string.Empty, 0, "a_title LIKE 'page-%'", out count).Select(a => a.a_id));
        }

        [Fact]
        public void IdListsSetAndDeleteOnlyTheirRows()
        {
            int[] ids = { AddAlbum("ids-1").a_id, AddAlbum("ids-2").a_id, AddAlbum("ids-3").a_id };
            // The id list may contain spaces; 2 is the number of rows set, and the untouched row
            // reads back as an empty string.
            Assert.Equal(2, BaseDAL<mod_album_item>.StateSet("a_tags", ids[0] + ", " + ids[2], 1));
            Assert.Equal(new[] { "1", string.Empty, "1" }, ids.Select(id => new mod_album_item(id).a_tags));
            Assert.Equal(2, BaseDAL<mod_album_item>.delOnes(ids[0] + "," + ids[1]));
            // Deleted rows load with a_id 0, so only the third remains.
            Assert.Equal(new[] { 0, 0, ids[2] }, ids.Select(id => new mod_album_item(id).a_id));
        }

        [Fact]
        public void PhotoCountsAreGroupedByCategory()
        {
            mod_album_item album = AddAlbum("count");
            foreach (int c_id in new[] { 501, 501, 502 })
            {
                BaseDAL<mod_photo_item>.addOne(new mod_photo_item { a_id = album.a_id, c_id = c_id });
            }
            // The Hashtable is keyed by c_id as int, with the photo count of each category as an
            // int value.
            Hashtable ht = dal_photo.getCountByCategory(album.a_id);
            Assert.Equal(2, ht.Count);
            Assert.Equal(2, (int)ht[501]);
            Assert.Equal(1, (int)ht[502]);
        }
    }
}
