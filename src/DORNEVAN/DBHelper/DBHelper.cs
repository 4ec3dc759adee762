using System.Data;

namespace DORNEVAN.DBHelper
{
    /// <summary>
    /// 数据库访问接口
    /// </summary>
    public interface IDBHelper
    {
        /// <summary>
        /// 获取数据库连接字符串
        /// </summary>
        string getDBConnString();
        /// <summary>
        /// 格式化连接字符串
        /// </summary>
        /// <param name="FilePathOrDBHost"></param>
        /// <param name="DBName"></param>
        /// <param name="DBUser"></param>
        /// <param name="DBPass"></param>
        /// <returns></returns>
        string FormatConnString(string FilePathOrDBHost, string DBName, string DBUser, string DBPass);

        /// <summary>
        /// The database kind this helper targets. The dialect-specific members below follow from
        /// it.
        /// </summary>
        DBHelperEnums.DBType getDBType();

        /// <summary>
        /// Timeout accessors. No unit is fixed by this interface.
        /// </summary>
        int getTimeout();
        void setTimeout(int timeout);

        /// <summary>
        /// Turns logging of executed SQL on or off for this helper.
        /// </summary>
        bool getSQLLogging();
        void setSQLLogging(bool logging);

        /// <summary>
        /// 取得数据字段的定义名称
        /// </summary>
        string getFieldDefineName(DBHelperEnums.DBDataType type);
        /// <summary>
        /// These return SQL fragments for the current DBType, so callers keep date expressions out
        /// of hand-written SQL.
        /// </summary>
        string getDateFunction();
        string getDatePart(DBHelperEnums.DBDatePart part);

        /// <summary>
        /// 检查SQL语法
        /// </summary>
        /// <param name="sql">SQL</param>
        /// <returns>检查结果</returns>
        bool testSQL(string sql);

        /// <summary>
        /// 执行计数查询
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>结果数值</returns>
        int cmdExecuteCountQuery(string sql);
        /// <summary>
        /// Parameterised overload. paramName and paramValue are two parallel arrays, paired by
        /// index, so both must have the same length.
        /// </summary>
        int cmdExecuteCountQuery(string sql, string[] paramName, object[] paramValue);

        /// <summary>
        /// 执行Scalar查询，返回查询结果中的第一行第一列的结果
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        object cmdExecuteScalar(string sql);
        /// <summary>
        /// The same parallel name/value arrays as the other parameterised overloads.
        /// </summary>
        object cmdExecuteScalar(string sql, string[] paramName, object[] paramValue);

        /// <summary>
        /// 执行DataReader查询
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>返回结果为IDataReader类型的结果集</returns>
        IDataReader cmdExecuteReader(string sql);
        /// <summary>
        /// The returned IDataReader is IDisposable, and the caller must close it after reading.
        /// </summary>
        IDataReader cmdExecuteReader(string sql, string[] paramName, object[] paramValue);
        /// <summary>
        /// 执行DataSet类型查询
        /// </summary>
        /// <param name="sql">SQL查询语句</param>
        /// <returns>返回结果为DataSet类型的结果集</returns>
        DataSet cmdExecuteDataSet(string sql);
        /// <summary>
        /// Parameterised DataSet form. Names and values are paired by index.
        /// </summary>
        DataSet cmdExecuteDataSet(string sql, string[] paramName, object[] paramValue);
        /// <summary>
        /// 执行DataTable类型查询
        /// </summary>
        /// <param name="sql">SQL查询语句</param>
        /// <returns>返回结果为DataTable类型的结果集</returns>
        DataTable cmdExecuteDataTable(string sql);
        /// <summary>
        /// Parameterised DataTable form. Names and values are paired by index.
        /// </summary>
        DataTable cmdExecuteDataTable(string sql, string[] paramName, object[] paramValue);

        /// <summary>
        /// 执行Adapter类型的查询
        /// </summary>
        /// <param name="sql"></param>
        IDataAdapter cmdExecuteAdapter(string sql);

        /// <summary>
        /// 执行无结果查询
        /// </summary>
        /// <param name="sql">SQL查询语句</param>
        /// <returns>返回结果为数据库操作所影响的行数</returns>
        int cmdExecuteNonQuery(string sql);
        /// <summary>
        /// Returns the affected row count, using the same paired name/value arrays.
        /// </summary>
        int cmdExecuteNonQuery(string sql, string[] paramName, object[] paramValue);

        #region 存储过程
        /// <summary>
        /// Stored procedures take IDataParameter objects rather than name/value arrays, so each
        /// parameter can carry its own Direction and type. The returned reader must be closed by
        /// the caller.
        /// </summary>
        IDataReader cmdExecuteStoredProc(string spName, IDataParameter[] parameters);
        /// <summary>
        /// The same parameters as cmdExecuteStoredProc, with the results buffered into a DataSet.
        /// </summary>
        DataSet cmdExecuteStoredProcDataSet(string spName, IDataParameter[] parameters);
        /// <summary>
        /// 执行存储过程(no query)
        /// </summary>
        int cmdExecuteStoredProcCount(string spName, IDataParameter[] parameters);
        #endregion

        #region 常用数据访问
        /// <summary>
        /// 返回分页数据Reader
        /// </summary>
        /// <param name="tName">表名(仅SQLServer用到，其他数据库已包含在query中)</param>
        /// <param name="getFields">取得字段</param>
        /// <param name="keyField">主键</param>
        /// <param name="orderField">排序的字段，空的话使用主键排序</param>
        /// <param name="pSize">每页记录条数</param>
        /// <param name="pIndex">索引（从1开始）</param>
        /// <param name="query">查询条件</param>
        /// <param name="iCount">查询结果总量</param>
        /// <returns></returns>
        IDataReader cmdExecutePagerReader(string tName, string getFields, string keyField, string orderField, int pSize, int pIndex, DBHelperEnums.DBOrderDirection orderType, string query, out int iCount);

        /// <summary>
        /// 返回分页数据DataSet
        /// </summary>
        /// <param name="tName"></param>
        /// <param name="getFields"></param>
        /// <param name="keyField"></param>
        /// <param name="orderField"></param>
        /// <param name="pSize"></param>
        /// <param name="pIndex"></param>
        /// <param name="query"></param>
        /// <param name="iCount"></param>
        /// <returns></returns>
        DataSet cmdExecutePagerDataSet(string tName, string getFields, string keyField, string orderField, int pSize, int pIndex, DBHelperEnums.DBOrderDirection orderType, string query, out int iCount);
        #endregion

        /// <summary>
        /// 返回DataAdapter的CommandBuilder
        /// </summary>
        /// <param name="da"></param>
        /// <returns></returns>
        System.Data.Common.DbCommandBuilder getCommandBuilder(IDataAdapter da);
    }

    /// <summary>
    /// 数据库编码管理信息
    /// </summary>
    public interface IDBInfo
    {
        /// <summary>
        /// 取得数据库连接类型
        /// </summary>
        DBHelperEnums.DBType getDBType();
        /// <summary>
        /// 取得数据库连接字符串
        /// </summary>
        /// <param name="_t"></param>
        /// <returns></returns>
        string getDBConnectionString(DBHelperEnums.DBType _t);
        /// <summary>
        /// 是否开启数据操作日志记录
        /// </summary>
        bool getDBLogging();
        /// <summary>
        /// 日志存储路径和前缀
        /// </summary>
        string getLoggerFileName();
    }
}
