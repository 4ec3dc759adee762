/*
 * Opens one shared database connection the first time DBConn is read, and on that same first read
 * creates the album, category and photo tables if they are missing. CreateTable builds each
 * table's columns from the entity's column properties, which it reads by reflection. After that,
 * DBConn is the connection that the data-access and entity classes run their SQL through.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using DORNEVAN.DBHelper;
using MeldeBex;

namespace AF
{
    /// <summary>
    /// 数据库连接，第一次使用时创建缺少的表
    /// </summary>
    public class DataProvider
    {
        #region 成员变量
        private static DBHelperBase _dbConn;
        #endregion

        public static DBHelperBase DBConn
        {
            get
            {
                // The tables are checked and created before the connection is stored in _dbConn,
                // so the field is only set once all three tables exist.
                if (_dbConn == null)
                {
                    DBHelperBase conn = DBHelperFactory.GetDBHelper(new modDB());
                    CreateTable(conn, new mod_album_item(null));
                    CreateTable(conn, new mod_category_item(null));
                    CreateTable(conn, new mod_photo_item(null));
                    _dbConn = conn;
                }
                return _dbConn;
            }
        }

        /// <summary>
        /// 按实体的属性建表：主键自增，整数，文字(255)，日期
        /// </summary>
        private static void CreateTable(DBHelperBase conn, BaseEntity one)
        {
            if (conn.isExistsTable(one.Schema_TableName))
            {
                return;
            }
            List<DBDataField> fields = new List<DBDataField>();
            foreach (PropertyInfo pi in one.Fields())
            {
                // The key test comes first, so the primary key becomes an identity column whatever
                // its type. Other ints become integer columns and DateTime becomes a date column.
                // Every other type, bool included, becomes 255-character text.
                if (pi.Name == one.Schema_KeyField)
                    fields.Add(new DBDataField(DBHelperEnums.DBDataType.dtID, pi.Name, true));
                else if (pi.PropertyType == typeof(int))
                    fields.Add(new DBDataField(DBHelperEnums.DBDataType.dtInt, pi.Name));
                else if (pi.PropertyType == typeof(DateTime))
                    fields.Add(new DBDataField(DBHelperEnums.DBDataType.dtDateTime, pi.Name));
                else
                    fields.Add(new DBDataField(DBHelperEnums.DBDataType.dtString, pi.Name, 255));
            }
            conn.cmdCreateTable(one.Schema_TableName, fields.ToArray());
        }
    }
}
