/*
 * Maps entity classes to database tables by reflection. A subclass names its table and key field,
 * and its writable properties without BaseEntityIgnore become the columns, as Fields reports them.
 * The constructor chosen sets the mode: no argument starts a blank record with empty strings, the
 * object one builds a schema-only instance, and the int one loads the row with that key.
 * fillMembers and fillMembersWithoutClose copy column values into same-named properties, and the
 * CMD_ methods build SQL text from the table and key names.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Reflection;
using AF;
using DORNEVAN.DBHelper;

namespace MeldeBex
{
    /// <summary>
    /// 标记不对应数据库字段的属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class BaseEntityIgnoreAttribute : Attribute
    {
    }

    /// <summary>
    /// 实体基类，BaseDAL通过它取得表结构并读写记录
    /// </summary>
    public abstract class BaseEntity
    {
        #region 成员变量

        /// <summary>
        /// modOneEx 需要修改的字段名
        /// </summary>
        private Hashtable _htFields = new Hashtable();

        #endregion

        #region Attributes  ////////////////////////////////////////////////////////////

        [BaseEntityIgnore]
        public Hashtable htFields
        {
            get { return this._htFields; }
            set { this._htFields = value; }
        }

        /// <summary>
        /// 实体类型
        /// </summary>
        public Type meType
        {
            get { return this.GetType(); }
        }

        #endregion

        #region Schema   ////////////////////////////////////////////////////////////

        /// <summary>
        /// 表名
        /// </summary>
        public abstract string Schema_TableName { get; }

        /// <summary>
        /// 表主键字段名
        /// </summary>
        public abstract string Schema_KeyField { get; }

        #endregion

        #region Functions ///////////////////////////////////////////////////////

        /// <summary>
        /// 新建空记录，文字字段为空字符串
        /// </summary>
        public BaseEntity()
        {
            // C# runs a subclass's field initializers before this constructor, so any string
            // default they set is replaced here by an empty string. Only the subclass constructor
            // body can set another value.
            foreach (PropertyInfo pi in Fields())
            {
                if (pi.PropertyType == typeof(string))
                {
                    pi.SetValue(this, string.Empty, null);
                }
            }
        }

        /// <summary>
        /// 不访问数据库，仅用于读取表结构
        /// </summary>
        public BaseEntity(object nop)
        {
        }

        /// <summary>
        /// 读取主键为id的记录
        /// </summary>
        public BaseEntity(int id)
        {
            // The virtual Schema members run before the subclass constructor body, which works
            // because mod_category_item returns literals. When no row has the key, the entity
            // keeps null strings, 0 and DateTime.MinValue.
            DataTable dt = DataProvider.DBConn.cmdExecuteDataTable(string.Format("SELECT * FROM [{0}] WHERE [{1}]={2}", Schema_TableName, Schema_KeyField, id));
            if (dt != null && dt.Rows.Count > 0)
            {
                fillMembers(dt.Rows[0]);
            }
        }

        /// <summary>
        /// 可写且不被忽略的属性，即数据库字段
        /// </summary>
        internal PropertyInfo[] Fields()
        {
            // A property counts as a column only if it has a setter and no BaseEntityIgnore. That
            // drops meType, which has only a getter, and htFields.
            return Array.FindAll(meType.GetProperties(), pi => pi.CanWrite && !pi.IsDefined(typeof(BaseEntityIgnoreAttribute), true));
        }

        public int GetValue(string field, int def)
        {
            return DBDataRetriever.getFieldValue(GetValue(field, null), def);
        }

        public object GetValue(string field, object def)
        {
            PropertyInfo pi = meType.GetProperty(field);
            // An unknown field name gives def instead of throwing, and so does a property holding
            // null. The name lookup is case-sensitive.
            object v = pi == null ? null : pi.GetValue(this, null);
            return v ?? def;
        }

        /// <summary>
        /// 从DataRow读入同名字段
        /// </summary>
        public void fillMembers(DataRow dr)
        {
            foreach (PropertyInfo pi in Fields())
            {
                if (dr.Table.Columns.Contains(pi.Name))
                {
                    pi.SetValue(this, ToPropertyValue(dr[pi.Name], pi.PropertyType), null);
                }
            }
        }

        /// <summary>
        /// 从DataReader的当前记录读入同名字段（不关闭DataReader）
        /// </summary>
        public void fillMembersWithoutClose(DbDataReader dr)
        {
            PropertyInfo[] fields = Fields();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // Each reader column is matched to a property ignoring case, and columns without a
                // property, such as aggregates, are skipped. The reader is neither advanced nor
                // closed, so the caller keeps looping over it.
                PropertyInfo pi = Array.Find(fields, f => string.Compare(f.Name, dr.GetName(i), true) == 0);
                if (pi != null)
                {
                    pi.SetValue(this, ToPropertyValue(dr.GetValue(i), pi.PropertyType), null);
                }
            }
        }

        private static object ToPropertyValue(object v, Type t)
        {
            // Only int and DateTime have typed fallbacks, 0 and DateTime.MinValue. Every other
            // type goes through the string overload, the same split CreateTable uses for column
            // types.
            if (t == typeof(int)) return DBDataRetriever.getFieldValue(v, 0);
            if (t == typeof(DateTime)) return DBDataRetriever.getFieldValue(v, DateTime.MinValue);
            return DBDataRetriever.getFieldValue(v, string.Empty);
        }

        #endregion

        #region SQL   ////////////////////////////////////////////////////////////

        /// <summary>
        /// 排序为空或只为desc/asc时按主键排序
        /// </summary>
        private string OrderBy(string order)
        {
            // With key c_id, a null or empty order gives ORDER BY [c_id], " Desc " gives ORDER BY
            // [c_id] DESC, and "c_date, c_id" is appended as written.
            if (string.IsNullOrEmpty(order))
            {
                return " ORDER BY [" + Schema_KeyField + "]";
            }
            string o = order.Trim().ToLower();
            if (o == "desc" || o == "asc")
            {
                return " ORDER BY [" + Schema_KeyField + "] " + o.ToUpper();
            }
            return " ORDER BY " + order;
        }

        private static string Where(string query)
        {
            return string.IsNullOrEmpty(query) ? string.Empty : " WHERE " + query;
        }

        public string CMD_SelectAllList(string fields, string query, string order)
        {
            return string.Format("SELECT {0} FROM [{1}]{2}{3}", string.IsNullOrEmpty(fields) ? "*" : fields, Schema_TableName, Where(query), OrderBy(order));
        }

        public string CMD_SelectTopList(int topcount, string fields, string sort, int sortdir, string query)
        {
            // sortdir 0 means descending and any other value ascending. For category, with
            // topcount 5 and empty fields, sort and query, this gives SELECT TOP 5 * FROM
            // [category] ORDER BY [c_id] DESC.
            return string.Format("SELECT TOP {0} {1} FROM [{2}]{3} ORDER BY {4} {5}", topcount, string.IsNullOrEmpty(fields) ? "*" : fields, Schema_TableName, Where(query),
                string.IsNullOrEmpty(sort) ? "[" + Schema_KeyField + "]" : sort, sortdir == 0 ? "DESC" : "ASC");
        }

        public string CMD_DeleteOne(int id)
        {
            return string.Format("DELETE FROM [{0}] WHERE [{1}]={2}", Schema_TableName, Schema_KeyField, id);
        }

        public string CMD_DeleteOnes(string ids)
        {
            // ids is inserted as written, so it must already be a comma-separated list such as
            // "3,7,9".
            return string.Format("DELETE FROM [{0}] WHERE [{1}] IN ({2})", Schema_TableName, Schema_KeyField, ids);
        }

        #endregion
    }
}
