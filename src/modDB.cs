/*
 * Supplies the settings the DBHelper library reads through IDBInfo: an OLE DB database type, a Jet
 * connection string for album.mdb in the application's main folder, logging turned off, and an
 * error log file in that same folder.
 */
using DORNEVAN.DBHelper;
using DORNEVAN.Utility;

namespace MeldeBex
{
    public class modDB : IDBInfo
    {
        #region IDBInfo 成员

        /// <summary>
        /// 取得数据库连接字符串
        /// </summary>
        /// <param name="_t"></param>
        /// <returns></returns>
        public string getDBConnectionString(DBHelperEnums.DBType _t)
        {
            // The requested type is ignored; every call returns the same Jet connection string.
            return getDBConnString();
        }

        /// <summary>
        /// 取得数据库是否记录日志
        /// </summary>
        /// <returns></returns>
        public bool getDBLogging()
        {
            return false;
        }

        /// <summary>
        /// 取得数据库类型
        /// </summary>
        /// <returns></returns>
        public DBHelperEnums.DBType getDBType()
        {
			return DBHelperEnums.DBType.DB_OLEDB;
		}

        /// <summary>
        /// 取得错误日志文件名(带路径)
        /// </summary>
        /// <returns></returns>
        public string getLoggerFileName()
        {
            return MainForm.sMainPath + "DBError.log";
        }

        #endregion

        #region 内部函数

        /// <summary>
        /// 取得数据库连接字符串
        /// </summary>
        /// <returns></returns>
        private string getDBConnString()
        {
            // The file name is appended to sMainPath with no separator, so sMainPath is expected
            // to end with one for the file to sit inside that folder.
            string path_db = MainForm.sMainPath + "album.mdb";
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path_db + ";";
        }
        #endregion
    }
}
