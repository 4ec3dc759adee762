/*
 * Deletes the category rows of one album by a_id and returns the count given by
 * cmdExecuteNonQuery.
 */
using AF;

namespace MeldeBex
{
    /// <summary>
    /// 分类数据访问
    /// </summary>
    public class dal_category : BaseDAL<mod_category_item>
    {
        /// <summary>
        /// 删除相册的全部分类
        /// </summary>
        public static int clearCategory(int a_id)
        {
            return DataProvider.DBConn.cmdExecuteNonQuery("DELETE FROM [category] WHERE [a_id]=" + a_id);
        }
    }
}
