/*
 * hasAlbum treats any non-null result of the base class's single-field lookup on a_url as an album
 * already stored.
 */
namespace MeldeBex
{
    /// <summary>
    /// 相册数据访问
    /// </summary>
    public class dal_album : BaseDAL<mod_album_item>
    {
        /// <summary>
        /// 该地址的相册是否已经保存
        /// </summary>
        public static bool hasAlbum(string url)
        {
            return getSingleFieldFromEntity("[a_url]=@a_url", new string[] { "@a_url" }, new object[] { url }) != null;
        }
    }
}
