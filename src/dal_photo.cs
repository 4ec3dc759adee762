/*
 * Removes downloaded photos, deleting each file on disk before its database rows, and counts
 * stored photos per category of an album. Both delete paths share clearPhoto. It takes a ready
 * WHERE condition, so the same filter first selects the files and then deletes the rows.
 */
using System.Collections;
using System.Data.Common;
using AF;
using DORNEVAN.DBHelper;
using DORNEVAN.Utility;

namespace MeldeBex
{
    /// <summary>
    /// 图片数据访问
    /// </summary>
    public class dal_photo : BaseDAL<mod_photo_item>
    {
        /// <summary>
        /// 删除相册中已下载的图片文件及其记录
        /// </summary>
        public static int clearPhotoByAlbum(int a_id)
        {
            return clearPhoto("a_id=" + a_id);
        }

        /// <summary>
        /// 删除分类中已下载的图片文件及其记录
        /// </summary>
        public static int clearPhotoByCategory(int c_id)
        {
            return clearPhoto("c_id=" + c_id);
        }

        private static int clearPhoto(string query)
        {
            // Files must go first: once the rows are deleted, the paths stored in p_filename are
            // lost.
            foreach (mod_photo_item info in getAllList(query, string.Empty))
            {
                SystemUtility.SafeDeleteFile(info.p_filename);
            }
            return DataProvider.DBConn.cmdExecuteNonQuery("DELETE FROM [photo] WHERE " + query);
        }

        /// <summary>
        /// 相册各分类已下载的图片数 c_id => 数量
        /// </summary>
        public static Hashtable getCountByCategory(int a_id)
        {
            Hashtable ht = new Hashtable();
            DbDataReader dr = DataProvider.DBConn.cmdExecuteReader("SELECT [c_id], COUNT(*) FROM [photo] WHERE [a_id]=" + a_id + " GROUP BY [c_id]");
            if (dr != null)
            {
                while (dr.Read())
                {
                    // Each row maps a c_id to its photo count, both converted to int with 0 as the
                    // fallback. A category with no photos gets no entry.
                    ht[DBDataRetriever.getFieldValue(dr.GetValue(0), 0)] = DBDataRetriever.getFieldValue(dr.GetValue(1), 0);
                }
                dr.Close();
            }
            return ht;
        }
    }
}
