/*
 * Gives every entity type derived from BaseEntity a shared set of static database operations:
 * reading rows into typed lists, paged and top-N selects, insert, update, delete, state-flag
 * updates and single-value lookups. Reads get their SQL either from the entity's own CMD_ builders
 * or from the pager call, run it through DataProvider.DBConn and pass the resulting reader to
 * fillList, which builds one entity per row and closes the reader. Writes build INSERT and UPDATE
 * text by reflecting over the entity's writable properties, skipping those marked with
 * BaseEntityIgnoreAttribute, and send the values as named parameters. Most methods create a
 * throwaway T through its single-object constructor just to reach the table name, key field and
 * command builders.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Reflection;
using AF;
using DORNEVAN.DBHelper;
using DORNEVAN.Utility;

namespace MeldeBex
{
    /// <summary>
    /// 基础DAL类，这个类中实现了大部分基本的数据库操作方法
    /// 要生成自己的项目中的DAL类，可直接从此类继承，并可直接使用这其中实现的方法
    /// 此类是一个泛型类，必须.net库 2.0以上才可允许此类存在
    /// </summary>
    /// <typeparam name="T">实体类型</typeparam>
    public class BaseDAL<T> where T : BaseEntity
    {
        #region fillList /////////////////////////////////////////////////////

        /// <summary>
        /// 将DataTable的记录读入List列表
        /// </summary>
        /// <param name="dt">要读取的DataTable</param>
        /// <returns></returns>
        public static List<T> fillList(DataTable dt)
        {
            // Created before the try so the caller always gets a list back: empty for a null
            // table, or holding the rows filled so far if a row throws, since the empty catch
            // below discards the exception.
            List<T> retLst = new List<T>();
            try
            {
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Each row gets a fresh entity from T's parameterless constructor, which
                        // Activator.CreateInstance<T> needs, and the entity's fillMembers then
                        // fills it from that row.
                        T one = Activator.CreateInstance<T>();
                        one.fillMembers(dt.Rows[i]);
                        retLst.Add(one);
                    }
                }
            }
            catch
            {
            }
            return retLst;
        }

        /// <summary>
        /// 将DataReader的记录读入List列表（读取完毕后 自动Close）
        /// </summary>
        /// <param name="dr">要读取的DataReader</param>
        /// <returns></returns>
        public static List<T> fillList(DbDataReader dr)
        {
            // Like the DataTable overload, this returns a partial or empty list instead of
            // throwing; unlike it, this overload owns the reader and closes it on every path.
            List<T> retLst = new List<T>();
            try
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        T one = Activator.CreateInstance<T>();
                        // fillMembersWithoutClose is called once per row while the loop keeps
                        // reading; closing is left to this method, after the loop or in finally.
                        one.fillMembersWithoutClose(dr);
                        retLst.Add(one);
                    }
                    dr.Close();
                }
            }
            catch
            {
            }
            finally
            {
                // Reached when Read or filling a row threw before the Close above; the IsClosed
                // check keeps a reader that was closed normally from being closed a second time.
                if (dr != null && !dr.IsClosed)
                    dr.Close();
            }
            return retLst;
        }

        #endregion

        #region getAllList //////////////////////////////////////////////


        /// <summary>
        /// 返回实体列表
        /// </summary>
        public static List<T> getAllList()
        {
            // Empty fields, query and order are handed to the entity's CMD_SelectAllList, which
            // decides what they mean; fillList closes the reader it opens.
            return BaseDAL<T>.fillList(getAllListSource(string.Empty, string.Empty, string.Empty));
        }

        /// <summary>
        /// 返回满足条件的列表   eg: getAllList("posttitle>10","username");
        /// </summary>
        /// <param name="query">查询条件</param>
        /// <param name="order">排序,大小写不敏感, 排序字段为desc 则降序 为空时 与字段为desc/asc时只按字段排序</param>
        /// <returns></returns>
        public static List<T> getAllList(string query,string order)
        {
            return BaseDAL<T>.fillList(getAllListSource(string.Empty, query, order));
        }

        protected static DbDataReader getAllListSource(string fields, string query, string order)
        {
            // typeof(T) with one object argument selects the entity's single-object constructor,
            // such as mod_album_item(object nop); the instance only supplies the SQL text.
            T one = (T)Activator.CreateInstance(typeof(T), new object());
            string sql = one.CMD_SelectAllList(fields, query, order);
            // Returns an open reader, so whoever calls this must read and close it, as the public
            // getAllList overloads do through fillList.
            return DataProvider.DBConn.cmdExecuteReader(sql);
        }

        #endregion

        #region getTopList /////////////////////////////////////////////

        /// <summary>
        /// 获取排序依据的Top N条记录(为防止SQL注入 请自行过滤条件字符串,如若在生产环境使用此处的条件过滤 后果自负)
        /// </summary>
        /// <param name="topcount">条数</param>
        /// <param name="fields">字段(为""或null时返回全部字段)</param>
        /// <param name="sort">排序字段</param>
        /// <param name="sortdir">0 DESC 1 ASC</param>
        /// <param name="query">过滤条件</param>
        /// <returns></returns>
        public static List<T> getTopList(int topcount, string fields, string sort, int sortdir, string query)
        {
            return BaseDAL<T>.fillList(getTopListSource(topcount, fields, sort, sortdir, query));
        }

        protected static DbDataReader getTopListSource(int topcount, string fields, string sort, int sortdir, string query)
        {
            T one = (T)Activator.CreateInstance(typeof(T), new object());
            // topcount, fields, sort, sortdir and query are passed through unchanged; unlike the
            // paged version, no defaults are applied here, so any defaulting happens inside
            // CMD_SelectTopList.
            string sql = one.CMD_SelectTopList(topcount, fields, sort, sortdir, query);
            return DataProvider.DBConn.cmdExecuteReader(sql);
        }

        #endregion

        #region getPageList //////////////////////////////////////////////


        /// <summary>
        /// 获取列表数据   (为防止SQL注入 请自行过滤条件字符串,如若在生产环境使用此处的条件过滤 后果自负)
        /// </summary>
        /// <param name="pSize">每页大小</param>
        /// <param name="pIndex">页码</param>
        /// <param name="fields">字段(为""或null时返回全部字段)</param>
        /// <param name="sort">排序(为空时以KeyField排序)</param>
        /// <param name="sortdir">0 DESC 1 ASC</param>
        /// <param name="query">过滤条件</param>
        /// <param name="iCount">输出总记录数</param>
        /// <returns></returns>
        public static List<T> getPageList(int pIndex, int pSize, string fields, string sort, int sortdir, 
            string query, out int iCount)
        {
            // iCount is assigned by the pager call inside getPageListSource before fillList reads
            // the returned rows.
            return BaseDAL<T>.fillList(getPageListSource(pIndex, pSize, fields, sort, sortdir, query,out iCount));
        }

        protected static DbDataReader getPageListSource(int pIndex, int pSize, string fields, string sort, 
            int sortdir, string query,out int iCount)
        {
            T one = (T)Activator.CreateInstance(typeof(T), new object());
            // An empty sort falls back to the key field so the pager is given a sort column, and
            // an empty field list falls back to "*" in the same way.
            if (string.IsNullOrEmpty(sort))
            {
                sort = one.Schema_KeyField;
            }
            if (string.IsNullOrEmpty(fields))
            {
                fields = "*";
            }
            // Any sortdir other than 0 means ascending: 0 gives odDESC, while 1, 2 or -1 all give
            // odASC. The key field is passed separately from sort, next to the page size and
            // index.
            return DataProvider.DBConn.cmdExecutePagerReader(one.Schema_TableName, fields, one.Schema_KeyField,
                    sort, pSize, pIndex, sortdir == 0 ? DBHelperEnums.DBOrderDirection.odDESC : DBHelperEnums.DBOrderDirection.odASC, query, out iCount);
        }

        #endregion

        #region addOne     ///////////////////////////////////////////////

        /// <summary>
        /// 增加一条记录,不添加关键字段(自增段)
        /// </summary>
        /// <returns></returns>
        public static int addOne(T one)
        {
            // Leaves the key column out of the INSERT and returns the new identity value from
            // cmdExecuteInsert.
            return addOne(one,false);
        }

        /// <summary>
        /// 增加一条记录
        /// <para>此方法勿用于有批量需求的方法中,它每次都会分配一个新的数据库连接+查询 耗资源</para>
        /// </summary>
        /// <param name="one"></param>
        /// <param name="bAddId">是否添加关键字段</param>
        /// <returns>返回自增段</returns>
        public static int addOne(T one,bool bAddId)
        {
            // Names and values are added in the same loop pass, so index i of one list always
            // pairs with index i of the other, whatever order GetProperties returns.
            List<string> parmNames = new List<string>();
            List<object> parmValues = new List<object>();
            string fldsList = string.Empty;
            string statment = string.Empty;

            PropertyInfo[] meProperty = one.meType.GetProperties();
            for (int i = 0; i < meProperty.Length; i++)
            {
                //如果属性上带有Ignore属性则忽略
                if (meProperty[i].IsDefined(typeof(BaseEntityIgnoreAttribute), true))
                {
                    continue;
                }

                // Get-only properties, such as the Schema_TableName and Schema_KeyField overrides,
                // fail CanWrite and never become columns.
                if (meProperty[i].CanWrite)
                {
                    string fieldName = meProperty[i].Name;

                    // With bAddId false the key column is omitted so the database assigns it; with
                    // true the caller's key value is inserted like any other column.
                    if (fieldName == one.Schema_KeyField && !bAddId)
                    {
                        continue;
                    }

                    //生成 insert into语句
                    parmNames.Add("@" + fieldName);
                    object oVal = meProperty[i].GetValue(one, null);
                    // DateTime values are sent as the text from DateTime.ToString(), which follows
                    // the current culture's format, rather than as a DateTime parameter.
                    if (oVal is DateTime)
                    {
                        oVal = ((DateTime)oVal).ToString();
                    }
                    parmValues.Add(oVal);

                    // The name was added just above, so a count above 1 means this is not the
                    // first column and needs a separator first.
                    if (parmNames.Count > 1)
                    {
                        fldsList += ", ";
                        statment += ", ";
                    }
                    fldsList += "[" + fieldName + "]";
                    statment += "@" + fieldName;
                }
            }

            // For mod_album_item with bAddId false, the statement lists [a_title], [a_url] and the
            // other a_ columns against matching @ names, and [a_id] is absent.
            string sql = string.Format("INSERT INTO [{0}]({1}) VALUES({2})", one.Schema_TableName, fldsList, statment);

            if (!bAddId)
            {
                //自增段在插入的同一连接上取得，不会取到其他连接同时插入的记录
                return DataProvider.DBConn.cmdExecuteInsert(sql, parmNames.ToArray(), parmValues.ToArray());
            }
            // When the caller supplied the key there is no identity to report, so success returns
            // the key value read back from the entity through GetValue, and a zero-row result
            // returns 0.
            if (DataProvider.DBConn.cmdExecuteNonQuery(sql, parmNames.ToArray(), parmValues.ToArray()) > 0)
            {
                return one.GetValue(one.Schema_KeyField, 0);
            }
            else
            {
                return 0;
            }
        }


        #endregion

        #region modOne    ////////////////////////////////////////////////

        /// <summary>
        /// 修改记录
        /// </summary>
        /// <returns>影响的记录数</returns>
        public static int modOne(T one)
        {
            List<string> parmNames = new List<string>();
            List<object> parmValues = new List<object>();
            string exp = string.Empty;
            // Starts at 0 and is replaced only if a writable, non-ignored property carries the key
            // field's name; otherwise the WHERE clause compares the key against 0.
            object keyFieldValue=0;

            PropertyInfo[] meProperty = one.meType.GetProperties();
            for (int i = 0; i < meProperty.Length; i++)
            {
                //如果属性上带有Ignore属性则忽略
                if (meProperty[i].IsDefined(typeof(BaseEntityIgnoreAttribute), true))
                {
                    continue;
                }

                if (meProperty[i].CanWrite)
                {
                    string fieldName = meProperty[i].Name;

                    //如果是KeyField则改参数放在最后再添加  这是为了与OleDB 的新参数也是最后添加且取的顺序是一致的
                    //ps:原因请去查看 OleDbParameters.Add()方法,OleDbParameters参数其实是以数组形式统一存放的,哪怕是集合有根据名称的Item或者Indexes列表,他们也是一个代码
                    //修复SqlServer中参数与OleDb中解析类似的问题 减少代码中的兼容情况 SqlParameters也采用类似的机制
                    if (fieldName == one.Schema_KeyField)
                    {
                        keyFieldValue = meProperty[i].GetValue(one, null);
                        continue;
                    }

                    parmNames.Add("@" + fieldName);
                    object oVal = meProperty[i].GetValue(one, null);
                    if (oVal is DateTime)
                    {
                        oVal = ((DateTime)oVal).ToString();
                    }
                    parmValues.Add(oVal);

                    // Same separator rule as addOne: the name was already added, so a count above
                    // 1 marks a later column. The key was skipped above, so it never appears in
                    // the SET list.
                    if (parmNames.Count > 1)
                    {
                        exp += ", ";
                    }
                    exp += string.Format("[{0}]=@{0}",fieldName);
                }
            }
            
            // With mod_album_item this gives UPDATE [album] SET [a_title]=@a_title, ... WHERE
            // [a_id]=@a_id, with @a_id as the last name and value.
            parmNames.Add("@" + one.Schema_KeyField);
            parmValues.Add(keyFieldValue);
            string sql = string.Format("UPDATE [{0}] SET {1} WHERE [{2}]=@{2}", one.Schema_TableName, exp, one.Schema_KeyField);
            // Returns the number of affected rows, which is 0 when no row has that key.
            return DataProvider.DBConn.cmdExecuteNonQuery(sql, parmNames.ToArray(), parmValues.ToArray());
        }


        /// <summary>
        /// 修改记录  此方法 采用泛型内部 htFields的机制  执行前请先赋值htFields
        /// </summary>
        /// <param name="one"></param>
        /// <returns></returns>
        public static int modOneEx(T one)
        {
            // With no pending field names there is nothing to SET, so 0 comes back and no command
            // runs.
            if (one.htFields == null || one.htFields.Count == 0)
            {
                return 0;
            }
            List<string> parmNames = new List<string>();
            List<object> parmValues = new List<object>();
            string statment = string.Empty;
            // Read before the loop through GetValue with 0 as its second argument, then appended
            // after all SET parameters, so the parameter order matches modOne.
            int keyFieldValue = one.GetValue(one.Schema_KeyField, 0);
            foreach (string key in one.htFields.Keys)
            {
                // If the key appears among the changed fields, the whole update is abandoned with
                // an exception before any SQL is built.
                if (key == one.Schema_KeyField)
                {
                    throw new Exception("key field value cannot be changed...");
                }
                object oVal = one.GetValue(key, null);//不修改的情况根本不添加
                // A field whose value comes back null is left out of the SET list, so only fields
                // that have a value are written.
                if (oVal == null)
                {
                    continue;
                }

                parmNames.Add("@" + key);
                if (oVal is DateTime)
                {
                    oVal = ((DateTime)oVal).ToString();
                }
                parmValues.Add(oVal);

                // The count is checked after the name is added, so a skipped null field never
                // produces a stray comma.
                if (parmNames.Count > 1)
                {
                    statment += ", ";
                }

                statment += string.Format("[{0}]=@{0}", key);
            }
            parmNames.Add("@" + one.Schema_KeyField);
            parmValues.Add(keyFieldValue);
            string sql = string.Format("UPDATE [{0}] SET {1} WHERE [{2}]=@{2}", one.Schema_TableName, statment, one.Schema_KeyField);
            return DataProvider.DBConn.cmdExecuteNonQuery(sql, parmNames.ToArray(), parmValues.ToArray());
        }

        #endregion

        #region delOne & delOnes ////////////////////////////////////////


        /// <summary>
        /// 根据记录Id，删除一条记录
        /// </summary>
        /// <param name="id">主键表id字段值</param>
        /// <returns>成功删除记录数</returns>
        public static int delOne(int id)
        {
            return delOne(id, string.Empty);
        }

        /// <summary>
        /// 根据记录Id，删除一条记录
        /// </summary>
        /// <param name="id">主键表id字段值</param>
        /// <param name="query">查询条件 可用于CheckIsAdmin</param>
        /// <returns>成功删除记录数</returns>
        public static int delOne(int id,string query)
        {
            // An id of 0 is turned away before any SQL is built and reports 0 rows deleted.
            if (id == 0)
            {
                return 0;
            }
            if (!string.IsNullOrEmpty(query))
            {
                // The extra condition is appended to the end of the text CMD_DeleteOne returns,
                // joined with AND.
                query = " AND " + query;
            }
            T one = (T)Activator.CreateInstance(typeof(T), new object());
            // Runs without parameters: the id and the extra condition are both part of the SQL
            // text.
            return delEntity_kernel(one.CMD_DeleteOne(id) + query);
        }


        /// <summary>
        /// 根据指定记录Id，删除多个记录
        /// </summary>
        /// <param name="IDs">主键表id字段值</param>
        /// <returns></returns>
        public static int delOnes(string IDs)
        {
            return delOnes(IDs, string.Empty);
        }

        /// <summary>
        /// 根据指定记录Id，删除多个记录
        /// </summary>
        /// <param name="IDs">主键表id字段值</param>
        /// <param name="query">查询条件 可用于CheckIsAdmin</param>
        /// <returns></returns>
        public static int delOnes(string IDs, string query)
        {
            // Only the exact empty string returns 0 early; any other value goes on to IdParams.
            if (IDs == string.Empty)
            {
                return 0;
            }
            if (!string.IsNullOrEmpty(query))
            {
                query = " AND " + query;
            }
            T one = (T)Activator.CreateInstance(typeof(T), new object());
            string[] parmNames;
            object[] parmValues;
            // ids holds only the placeholder list, such as "@id0,@id1", for CMD_DeleteOnes, while
            // the numbers themselves travel as parameters.
            string ids = IdParams(IDs, out parmNames, out parmValues);
            return DataProvider.DBConn.cmdExecuteNonQuery(one.CMD_DeleteOnes(ids) + query, parmNames, parmValues);
        }



        private static int delEntity_kernel(string sql)
        {
            return DataProvider.DBConn.cmdExecuteNonQuery(sql);
        }

        /// <summary>
        /// 逗号分隔的ID列表转为参数
        /// </summary>
        /// <returns>IN子句中的参数名列表</returns>
        private static string IdParams(string IDs, out string[] parmNames, out object[] parmValues)
        {
            // Each piece becomes one placeholder named by its position. For "3, 7" the names are
            // @id0 and @id1, the values come from "3" and "7" after Trim, and "@id0,@id1" is
            // returned for an IN list.
            string[] ids = SystemUtility.SplitString(IDs, ",");
            parmNames = new string[ids.Length];
            parmValues = new object[ids.Length];
            for (int i = 0; i < ids.Length; i++)
            {
                parmNames[i] = "@id" + i;
                parmValues[i] = SystemUtility.StrToInt(ids[i].Trim(), 0);
            }
            return string.Join(",", parmNames);
        }
        #endregion

        #region stateSwitch ////////////////////////////////////////////

        public static int StateSwitch(string stateField, int id)
        {
            T one = (T)Activator.CreateInstance(typeof(T), new object());
            // SET field=1-field flips a 0/1 flag in one statement: 0 becomes 1 and 1 becomes 0,
            // while 2 would become -1. The table, key and field names and the id are written
            // straight into the SQL text.
            return DataProvider.DBConn.cmdExecuteNonQuery(string.Format("UPDATE {0} SET {2}=1-{2} WHERE {1}={3}", one.Schema_TableName, one.Schema_KeyField, stateField, id));
        }

        public static int StateSet(string stateField, int id, int stateValue)
        {
            T one = (T)Activator.CreateInstance(typeof(T), new object());
            // Format index 3 is the id and index 4 is stateValue; for example, StateSet("p_new",
            // 9, 0) on mod_photo_item gives UPDATE photo SET p_new=0 WHERE p_id=9.
            return DataProvider.DBConn.cmdExecuteNonQuery(string.Format("UPDATE {0} SET {2}={4} WHERE {1}={3}", one.Schema_TableName, one.Schema_KeyField, stateField, id, stateValue));
        }

        public static int StateSet(string stateField,string IDs,int stateValue)
        {
            if (IDs == string.Empty)
            {
                return 0;
            }
            T one = (T)Activator.CreateInstance(typeof(T), new object());
            string[] parmNames;
            object[] parmValues;
            string ids = IdParams(IDs, out parmNames, out parmValues);
            // The IN list uses the @idN placeholders from IdParams, while the state field name and
            // stateValue are still written into the text.
            return DataProvider.DBConn.cmdExecuteNonQuery(string.Format("UPDATE {0} SET {2}={4} WHERE {1} IN ({3})", one.Schema_TableName, one.Schema_KeyField, stateField, ids, stateValue), parmNames, parmValues);
        }

        public static int StateIncrease(string stateField, int id)
        {
            T one = (T)Activator.CreateInstance(typeof(T), new object());
            // The increment happens in the database itself, so the result does not depend on a
            // value the caller read earlier.
            return DataProvider.DBConn.cmdExecuteNonQuery(string.Format("UPDATE {0} SET {2}={2}+1 WHERE {1}={3}", one.Schema_TableName, one.Schema_KeyField, stateField, id));
        }

        #endregion

        #region getSingleFieldFromEntity

        public static object getSingleFieldFromEntity()
        {
            // Passing null makes the main overload create its own entity; with empty field, query
            // and order it returns the key of whichever row SELECT TOP 1 yields first.
            return BaseDAL<T>.getSingleFieldFromEntity(null,string.Empty,string.Empty,string.Empty);
        }

        public static object getSingleFieldFromEntity(string field, int id)
        {
            T one = (T)Activator.CreateInstance(typeof(T), new object());
            // Builds the condition as key=id, for example "a_id=5" for mod_album_item, with no
            // ordering.
            return BaseDAL<T>.getSingleFieldFromEntity(one, field, one.Schema_KeyField + "=" + id.ToString(), string.Empty);
        }

        public static object getSingleFieldFromEntity(string query)
        {
            return BaseDAL<T>.getSingleFieldFromEntity(null, string.Empty, query, string.Empty);
        }

        public static object getSingleFieldFromEntity(T one, string field, string query, string order)
        {
            if (one == null)
            {
                // Callers may pass an entity they already hold; otherwise one is created only to
                // read the table and key names.
                one = (T)Activator.CreateInstance(typeof(T), new object());
            }
            if (string.IsNullOrEmpty(field))
            {
                field = one.Schema_KeyField;
            }
            if (!string.IsNullOrEmpty(query))
            {
                query = " WHERE " + query;
            }
            if (!string.IsNullOrEmpty(order))
            {
                order = " ORDER BY " + order;
            }
            // Example: field "a_title" and query "a_id=5" with no order give SELECT TOP 1 a_title
            // FROM album  WHERE a_id=5, and the extra spaces do no harm. The result is
            // cmdExecuteScalar's object, which callers must cast.
            return DataProvider.DBConn.cmdExecuteScalar(string.Format("SELECT TOP 1 {1} FROM {0} {2} {3}", one.Schema_TableName, field, query, order));
        }


        public static object getSingleFieldFromEntity(string query, string[] paramName, object[] paramValue)
        {
            // Parameterised form: the query may use @ names that paramName and paramValue supply,
            // while field and order stay empty.
            return BaseDAL<T>.getSingleFieldFromEntity(string.Empty, query, string.Empty, paramName, paramValue);
        }

        public static object getSingleFieldFromEntity(string field, string query, string order, string[] paramName, object[] paramValue)
        {
            T one = (T)Activator.CreateInstance(typeof(T), new object());
            if (string.IsNullOrEmpty(field))
            {
                field = one.Schema_KeyField;
            }
            if (!string.IsNullOrEmpty(query))
            {
                query = " WHERE " + query;
            }
            if (!string.IsNullOrEmpty(order))
            {
                order = " ORDER BY " + order;
            }
            // Unlike the four-argument overload, this one always creates its own entity and sends
            // paramName and paramValue along with the command.
            return DataProvider.DBConn.cmdExecuteScalar(string.Format("SELECT TOP 1 {1} FROM {0} {2} {3}", one.Schema_TableName, field, query, order), paramName, paramValue);
        }


        #endregion
    }
}
