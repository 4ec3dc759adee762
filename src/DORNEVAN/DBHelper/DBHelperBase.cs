using System;
using System.Text;
using System.Data;
using System.Data.Common;
using DORNEVAN.Utility;

namespace DORNEVAN.DBHelper
{
	/// <summary>
	/// Summary description for DBHelperBase.
	/// </summary>
	public class DBHelperBase
	{
		private string _dbConnString;
		public  string DBConnString
		{
			set{ _dbConnString = value;}
			get{ return _dbConnString;}
		}

		/// <summary>
		/// Detect Compact Database
		/// </summary>
		/// <returns>true if the database is a compact database</returns>
		public virtual bool IsCompactDatabase()
		{
			return false;
		}

		private int _cmd_timeout = 30;
		/// <summary>
		/// Command timeout, unit is senconds
		/// </summary>
		public int CMD_TIMEOUT
		{
			set{ _cmd_timeout = value;}
			get{ return _cmd_timeout;}
		}
		private bool _logging = false;
		/// <summary>
		/// Logging sql execute
		/// </summary>
		public bool SQLLogging
		{
			set{ _logging = value;}
			get{ return _logging;}
		}
		/// <summary>
		/// When null, exceptions are not logged anywhere.
		/// </summary>
		public DbSqlLogger DBLogger = null;

		#region abstract members

		/// <summary>
		/// get database type
		/// </summary>
		/// <returns>DBTye</returns>
		public virtual DBHelperEnums.DBType getDBType(){return DBHelperEnums.DBType.DB_ACCESS;}
		/// <summary>
		/// get database connection
		/// </summary>
		/// <returns></returns>
		public virtual DbConnection getDBConnection(){ return null;}
		/// <summary>
		/// get DbCommand
		/// </summary>
		/// <returns></returns>
		public virtual DbCommand getDBCommand(){return null;} 
		/// <summary>
		/// get DbParameter
		/// </summary>
		/// <param name="pName"></param>
		/// <param name="pValue"></param>
		/// <returns></returns>
		public virtual DbParameter getDBParameter(string pName, object pValue) { return null; }
		/// <summary>
		/// get DbDataAdapter
		/// </summary>
		/// <returns></returns>
		public virtual DbDataAdapter getDBDataAdapter() {return null;}
		/// <summary>
		/// get DbCommandBuilder
		/// </summary>
		/// <returns></returns>
		public virtual DbCommandBuilder getCommandBuilder(DbDataAdapter da) {return null;}
		/// <summary>
		/// Get native field type name, such as Access is Text/Bit/Number/Date/Memo, as SQLServer is nvarchar/tinyint/int/decimal/datetime/text
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public virtual string getFieldDefineName(DBHelperEnums.DBDataType type){return string.Empty;}
		/// <summary>
		/// System date function in SQL
		/// </summary>
		/// <returns></returns>
		public virtual string getDateFunction(){return string.Empty;}
		/// <summary>
		/// Get data part - year/month/day/hour/minute/second of SQL date function
		/// </summary>
		/// <param name="part"></param>
		/// <returns></returns>
		public virtual string getDatePart(DBHelperEnums.DBDatePart part){return string.Empty;}
		#endregion

		/// <summary>
		/// Returns true only when a logger is set. Callers ignore the result and return their own
		/// failure value.
		/// </summary>
		protected virtual bool HandleException(SystemException e, string func)
		{
			if (DBLogger != null) 
			{			
				DBLogger.LogException(func, e.Message);
				return true;
			}
			return false;
		}

		/// <summary>
		/// 检查参数数组，如果无值则返回false
		/// </summary>
		/// <param name="paramName"></param>
		/// <param name="paramValue"></param>
		/// <returns></returns>
		private bool PrepareParams(string[] paramName, object[] paramValue)
		{
			// Returns false only when both arrays are given with different lengths. A missing
			// array counts as valid, and then no parameters are added.
			if (paramName != null && paramValue != null)
			{
				if (paramName.Length != paramValue.Length)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// 增加参数数组，可以避免sql注入
		/// </summary>
		/// <param name="cmd"></param>
		/// <param name="paramName"></param>
		/// <param name="paramValue"></param>
		private void PrepareParams(DbCommand cmd, string[] paramName, object[] paramValue)
		{
			if (paramName != null && paramValue != null)
			{
				// The loop runs over the names and relies on the length check done by the public
				// methods.
				for (int i = 0; i < paramName.Length; i++)
				{
					cmd.Parameters.Add(getDBParameter(paramName[i], paramValue[i]));
				}
			}
		}

		/// <summary>
		/// 增加参数数组，可以避免sql注入
		/// </summary>
		/// <param name="cmd"></param>
		/// <param name="parameters"></param>
		private void PrepareParams(DbCommand cmd, DbParameter[] parameters)
		{
			if (parameters != null)
			{
				for (int i = 0; i < parameters.Length; i++)
				{
					cmd.Parameters.Add(parameters[i]);
				}
			}
		}

		/// <summary>
		/// 获取查询命令
		/// </summary>
		/// <param name="sql"></param>
		/// <param name="dbConn"></param>
		/// <returns></returns>
		private DbCommand getDBCommand(string sql, DbConnection dbConn)
		{
			return getDBCommand(sql ,dbConn, CommandType.Text);
		}

		/// <summary>
		/// 获取查询命令
		/// </summary>
		/// <param name="sql"></param>
		/// <param name="dbConn"></param>
		/// <param name="ct"></param>
		/// <returns></returns>
		private DbCommand getDBCommand(string sql, DbConnection dbConn, CommandType ct)
		{
			if (SQLLogging) 
			{
				DBLogger.LogSQLs("SQL",sql);
			}

			DbCommand cmd = getDBCommand();
			// A subclass that supplies no command gets null back here.
			if (cmd == null) 
				return null;

			cmd.Connection  = dbConn;
			cmd.CommandText = sql;
			// The timeout is copied when the command is made, so changing CMD_TIMEOUT affects only
			// later commands.
			cmd.CommandTimeout = CMD_TIMEOUT; 
			cmd.CommandType     = ct; 
			return cmd;
		}

		/// <summary>
		/// Prepare database object DbConnection and DbCommand to execute a sql
		/// </summary>
		/// <param name="dbConn"></param>
		/// <param name="cmd"></param>
		/// <param name="sql"></param>
		/// <param name="paramName"></param>
		/// <param name="paramValue"></param>
		private void PrepareDbConnection(ref DbConnection dbConn, ref DbCommand cmd, string sql, string[] paramName, object[] paramValue)
		{
			dbConn = this.getDBConnection();
			cmd    = this.getDBCommand(sql, dbConn);
			this.PrepareParams(cmd, paramName, paramValue);
			// The connection is opened last. If anything here throws, callers close what was
			// already created.
			dbConn.Open();
		}

		/// <summary>
		/// Prepare database object DbConnection and DbCommand to execute a stored procedure
		/// </summary>
		/// <param name="dbConn"></param>
		/// <param name="cmd"></param>
		/// <param name="spName"></param>
		/// <param name="parameters"></param>
		private void PrepareDbConnection_SP(ref DbConnection dbConn, ref DbCommand cmd, string spName, DbParameter[] parameters)
		{
			dbConn = this.getDBConnection();
			cmd    = this.getDBCommand(spName, dbConn, CommandType.StoredProcedure);
			this.PrepareParams(cmd, parameters);
			dbConn.Open();
		}

		/// <summary>
		/// Close and release database command
		/// </summary>
		/// <param name="cmd"></param>
		private void CloseCommand(DbCommand cmd)
		{
			if (cmd != null)
			{
				cmd.Dispose();
			}
		}

		/// <summary>
		/// Close and release database connection
		/// </summary>
		/// <param name="dbConn"></param>
		private void CloseConnection(DbConnection dbConn)
		{
			if (dbConn != null)
			{
				// Close only when not already closed, then always Dispose.
				if (dbConn.State != ConnectionState.Closed)
					dbConn.Close();
				dbConn.Dispose();
			}
		}

		/// <summary>
		/// Clsoe the database connection and command
		/// </summary>
		/// <param name="dbConn"></param>
		/// <param name="cmd"></param>
		private void CloseConnectionAndCommand(DbConnection dbConn, DbCommand cmd)
		{
			// The command is disposed before its connection.
			CloseCommand(cmd);
			CloseConnection(dbConn);
		}

		public bool testSQL(string sql)
		{
			bool rc = false;
			DbConnection dbConn = null;
			DbCommand cmd = null;
			
			try
			{
				PrepareDbConnection(ref dbConn, ref cmd, sql, null, null);
				cmd.ExecuteScalar();
				rc = true;
			}
			catch
			{
				// Any exception, not only SystemException, gives false.
				rc = false;
			}
			finally
			{
				CloseConnectionAndCommand(dbConn, cmd);
			}

			return rc;
		}

		/// <summary>
		/// Check whether a table exists
		/// </summary>
		/// <param name="tblName"></param>
		public bool isExistsTable(string tblName)
		{
			// The table counts as existing when SELECT COUNT(*) succeeds. Any other failure, such
			// as a connection that cannot open, also reads as missing.
			return testSQL("SELECT COUNT(*) FROM [" + QuoteName(tblName) + "]");
		}

		/// <summary>
		/// Check whether a field exists in a table
		/// </summary>
		/// <param name="tblName"></param>
		/// <param name="fieldName"></param>
		public bool isExistsField(string tblName, string fieldName)
		{
			return testSQL("SELECT COUNT([" + QuoteName(fieldName) + "]) FROM [" + QuoteName(tblName) + "]");
		}

		private static string QuoteName(string name)
		{
			// Each ']' is doubled so the name stays inside its brackets: "a]b" becomes "[a]]b]".
			// Null passes through unchanged.
			return name == null ? name : name.Replace("]", "]]");
		}

		/// <summary>
		/// Create a table
		/// </summary>
		/// <param name="tblName"></param>
		/// <param name="fields"></param>
		public virtual int cmdCreateTable(string tblName, DBDataField[] fields)
		{
			// The base class creates nothing and returns 0.
			return 0;
		}

		public int cmdAppendField(string tblName, DBDataField field)
		{
			string sql = AppendFieldScript(tblName, field);
			// An empty script means the database type gives no script for this change, and nothing
			// is run.
			if (sql != string.Empty)
			{			
				return cmdExecuteNonQuery(sql);
			}
			else 
				return 0;
		}

		protected virtual string AppendFieldScript(string tblName, DBDataField field)
		{
			return string.Empty;
		}

		public int cmdAlterField(string tblName, DBDataField field)
		{
			string sql = AlterFieldScript(tblName, field);
			if (sql != string.Empty)
			{			
				return cmdExecuteNonQuery(sql);
			}
			else 
				return 0;
		}

		protected virtual string AlterFieldScript(string tblName, DBDataField field)
		{
			return string.Empty;
		}

		/// <summary>
		/// 执行select count(*) from xxx query
		/// </summary>
		/// <param name="sql"></param>
		/// <returns>如果失败，返回-1</returns>
		public int cmdExecuteCountQuery(string sql)
		{
			return cmdExecuteCountQuery(sql, null, null);
		}

		/// <summary>
		/// 执行select count(*) from xxx query
		/// </summary>
		/// <param name="sql"></param>
		/// <param name="paramName"></param>
		/// <param name="paramValue"></param>
		/// <returns>如果失败，返回-1</returns>
		public int cmdExecuteCountQuery(string sql, string[] paramName, object[] paramValue)
		{
			int rc = -1;

			if (!PrepareParams(paramName, paramValue))
			{
				return rc;
			}

			DbConnection dbConn = null;
			DbCommand cmd = null;
			
			try
			{
				PrepareDbConnection(ref dbConn, ref cmd, sql, paramName, paramValue);
				object btmp = cmd.ExecuteScalar();
				// The unboxing cast succeeds only for a boxed Int32. Any other type throws, and
				// the result becomes -1.
				rc = (btmp == null) ? -1 : (int)btmp;
			}
			catch (SystemException e)
			{
				HandleException(e, "cmdExecuteCountQuery(" + sql + ")");
				rc = -1;
			}
			finally
			{
				CloseConnectionAndCommand(dbConn, cmd);
			}

			return rc;
		}

		public object cmdExecuteScalar(string sql)
		{
			return cmdExecuteScalar(sql, null, null);
		}

		public object cmdExecuteScalar(string sql, string[] paramName, object[] paramValue)
		{
			object rc = null;

			if (!PrepareParams(paramName, paramValue))
			{
				return rc;
			}

			DbConnection dbConn = null;
			DbCommand cmd = null;
			
			try
			{
				PrepareDbConnection(ref dbConn, ref cmd, sql, paramName, paramValue);
				// Null when the query returns no rows, DBNull when the first value is NULL, and
				// null again when the command fails.
				rc = cmd.ExecuteScalar();
			}
			catch (SystemException e)
			{
				HandleException(e, "cmdExecuteScalar(" + sql + ")");
				rc = null;
			}
			finally
			{
				CloseConnectionAndCommand(dbConn, cmd);
			}

			return rc;
		}

		public DbDataReader cmdExecuteReader(string sql)
		{
			return cmdExecuteReader(sql, null, null);
		}

		public DbDataReader cmdExecuteReader(string sql, string[] paramName, object[] paramValue)
		{
			DbDataReader rc = null;

			if (!PrepareParams(paramName, paramValue))
			{
				return rc;
			}

			DbConnection dbConn = null;
			DbCommand cmd = null;
			
			try
			{
				PrepareDbConnection(ref dbConn, ref cmd, sql, paramName, paramValue);
				// With CloseConnection, the connection stays open and belongs to the reader;
				// closing the reader closes it. The command can be disposed now while the reader
				// is still being read.
				rc = cmd.ExecuteReader(CommandBehavior.CloseConnection);
				CloseCommand(cmd);
			}
			catch (SystemException e)
			{
				HandleException(e, "cmdExecuteReader(" + sql + ")");
				// On failure no reader is handed out, so the connection is closed here instead.
				CloseConnectionAndCommand(dbConn, cmd);
				rc = null;
			}

			return rc;
		}

		public DataSet cmdExecuteDataSet(string sql)
		{
			return cmdExecuteDataSet(sql, null, null);
		}

		public DataSet cmdExecuteDataSet(string sql, string[] paramName, object[] paramValue)
		{
			DataSet rc = null;

			if (!PrepareParams(paramName, paramValue))
			{
				return rc;
			}

			DbConnection    dbConn  = null;
			DbCommand       cmd     = null;
			DbDataAdapter   adapter = null;
			
			try
			{
				// There is no Open here because DbDataAdapter.Fill opens a closed connection
				// itself and closes it again afterwards.
				dbConn  = this.getDBConnection();
				cmd     = this.getDBCommand(sql, dbConn);
				PrepareParams(cmd, paramName, paramValue);
				adapter = getDBDataAdapter();
				adapter.SelectCommand = cmd;
				rc = new DataSet();
				adapter.Fill(rc);
			}
			catch (SystemException e)
			{
				HandleException(e, "cmdExecuteDataSet(" + sql + ")");
				rc = null;
			}
			finally
			{
				if (adapter != null)
				{
					adapter.Dispose();
				}
				CloseConnectionAndCommand(dbConn, cmd);
			}

			return rc;
		}

		/// <summary>
		/// Get DataTable by sql 
		/// </summary>
		/// <param name="sql"></param>
		/// <returns>DataTable</returns>
		public DataTable cmdExecuteDataTable(string sql)
		{
			return cmdExecuteDataTable(sql, null, null);
		}

		public DataTable cmdExecuteDataTable(string sql, string[] paramName, object[] paramValue)
		{
			DataSet ds = this.cmdExecuteDataSet(sql, paramName, paramValue);
			if (ds != null)
			{
				// Only the first result set is returned.
				return ds.Tables[0];
			}

			return null;
		}

		public DbDataAdapter cmdExecuteAdapter(string sql)
		{
			return cmdExecuteAdapter(sql, null, null);
		}

		public DbDataAdapter cmdExecuteAdapter(string sql, string[] paramName, object[] paramValue)
		{
			DbDataAdapter rc = null;

			try
			{
				// The connection is not opened or closed here; it and the command stay with the
				// returned adapter.
				DbConnection    dbConn  = this.getDBConnection();
				DbCommand       cmd     = this.getDBCommand(sql, dbConn);
				PrepareParams(cmd, paramName, paramValue);
				rc = getDBDataAdapter();
				rc.SelectCommand = cmd;
			}
			catch (SystemException e)
			{
				HandleException(e, "cmdExecuteAdapter(" + sql + ")");
				rc = null;
			}
			finally
			{
			}

			return rc;
		}

		/// <summary>
		/// 执行插入语句，在同一连接上取得新记录的自增值
		/// </summary>
		/// <returns>新记录的自增值，失败返回0</returns>
		public int cmdExecuteInsert(string sql, string[] paramName, object[] paramValue)
		{
			int rc = 0;

			if (!PrepareParams(paramName, paramValue))
			{
				return rc;
			}

			DbConnection dbConn = null;
			DbCommand cmd = null;

			try
			{
				PrepareDbConnection(ref dbConn, ref cmd, sql, paramName, paramValue);
				// The identity is read only when a row was inserted, and on the same connection.
				// So SELECT @@IDENTITY returns the value from this insert, not from another
				// connection.
				if (cmd.ExecuteNonQuery() > 0)
				{
					// The insert parameters are removed before the command is reused for the
					// identity query.
					cmd.Parameters.Clear();
					cmd.CommandText = "SELECT @@IDENTITY";
					// Any numeric result is converted to int; null or DBNull gives 0.
					rc = DBDataRetriever.getFieldValue(cmd.ExecuteScalar(), 0);
				}
			}
			catch (SystemException e)
			{
				HandleException(e, "cmdExecuteInsert(" + sql + ")");
				rc = 0;
			}
			finally
			{
				CloseConnectionAndCommand(dbConn, cmd);
			}

			return rc;
		}

		public int cmdExecuteNonQuery(string sql)
		{
			return cmdExecuteNonQuery(sql, null, null);
		}

		public int cmdExecuteNonQuery(string sql, string[] paramName, object[] paramValue)
		{
			// -1 marks failure, distinct from 0 rows affected.
			int rc = -1;

			if (!PrepareParams(paramName, paramValue))
			{
				return rc;
			}

			DbConnection dbConn = null;
			DbCommand cmd = null;
			
			try
			{
				PrepareDbConnection(ref dbConn, ref cmd, sql, paramName, paramValue);
				rc = cmd.ExecuteNonQuery();
			}
			catch (SystemException e)
			{
				HandleException(e, "cmdExecuteNonQuery(" + sql + ")");

				//出现错误后将sql记录到日志
				if (paramName != null && paramValue != null)
				{
					StringBuilder sb = new StringBuilder();
					for(int i = 0; i < paramName.Length; i++)
					{
						// Doubled braces are literal, so one parameter gives "{name:@Title,
						// value:abc};".
						sb.AppendFormat("{{name:{0}, value:{1}}};", paramName[i], paramValue[i]);
					}					
					// The parameter list is logged as a second entry under the same exception.
					HandleException(e, sb.ToString());
				}
				
				rc = -1;
			}
			finally
			{
				CloseConnectionAndCommand(dbConn, cmd);
			}

			return rc;
		}

		/// <summary>
		/// Call database stored procedure
		/// </summary>
		/// <param name="spName"></param>
		/// <param name="pNames"></param>
		/// <param name="pValues"></param>
		/// <returns></returns>
		public DbDataReader cmdExecuteStoredProc(string spName, string[] pNames, object[] pValues)
		{
			if (pNames == null || pValues == null)
			{
				// Null names or values call the procedure with no parameters.
				return cmdExecuteStoredProc(spName, null);
			}

			// More names than values returns null; values beyond the number of names are ignored.
			if (pNames.Length > pValues.Length)
			{
				return null;
			}

			DbParameter[] parameters = new DbParameter[pNames.Length];
			for(int i = 0; i < pNames.Length; i++)
			{
				parameters[i] = getDBParameter(pNames[i], pValues[i]);
			}

			return cmdExecuteStoredProc(spName, parameters);
		}

		/// <summary>
		/// Call database stored procedure
		/// </summary>
		/// <param name="spName"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		public DbDataReader cmdExecuteStoredProc(string spName, DbParameter[] parameters)
		{
			DbDataReader rc = null;
			DbConnection dbConn = null;
			DbCommand cmd = null;
			
			try
			{
				PrepareDbConnection_SP(ref dbConn, ref cmd, spName, parameters);
				// Same ownership rule as cmdExecuteReader: the open connection passes to the
				// returned reader.
				rc = cmd.ExecuteReader(CommandBehavior.CloseConnection);
				CloseCommand(cmd);
			}
			catch (SystemException e)
			{
				HandleException(e, "cmdExecuteStoredProc(" + spName + ")");
				CloseConnectionAndCommand(dbConn, cmd);
				rc = null;
			}

			return rc;
		}

		public DataSet cmdExecuteStoredProcDataSet(string spName, string[] pNames, object[] pValues)
		{
			if (pNames == null || pValues == null)
			{
				return cmdExecuteStoredProcDataSet(spName, null);
			}

			if (pNames.Length > pValues.Length)
			{
				return null;
			}

			DbParameter[] parameters = new DbParameter[pNames.Length];
			for(int i = 0; i < pNames.Length; i++)
			{
				parameters[i] = getDBParameter(pNames[i], pValues[i]);
			}

			return cmdExecuteStoredProcDataSet(spName, parameters);
		}

		public DataSet cmdExecuteStoredProcDataSet(string spName, DbParameter[] parameters)
		{
			DataSet rc = null;
			DbConnection    dbConn = null;
			DbCommand       cmd = null;
			DbDataAdapter   adapter = null;
			
			try
			{
				PrepareDbConnection_SP(ref dbConn, ref cmd, spName, parameters);
				adapter = getDBDataAdapter();
				adapter.SelectCommand = cmd;
				rc = new DataSet();
				adapter.Fill(rc);
			}
			catch (SystemException e)
			{
				HandleException(e, "cmdExecuteStoredProcDataSet(" + spName + ")");
				rc = null;
			}
			finally
			{
				if (adapter != null)
				{
					adapter.Dispose();
				}
				CloseConnectionAndCommand(dbConn, cmd);
			}

			return rc;
		}

		/// <summary>
		/// Call database stored procedure and return affected rows
		/// </summary>
		/// <param name="spName"></param>
		/// <param name="pNames"></param>
		/// <param name="pValues"></param>
		/// <returns></returns>
		public int cmdExecuteStoredProcCount(string spName, string[] pNames, object[] pValues)
		{
			return cmdExecuteStoredProcNonQuery(spName, pNames, pValues);
		}

		/// <summary>
		/// Call database stored procedure and return affected rows
		/// </summary>
		/// <param name="spName"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		public int cmdExecuteStoredProcCount(string spName, DbParameter[] parameters)
		{
			return cmdExecuteStoredProcNonQuery(spName, parameters);
		}

		/// <summary>
		/// Call database stored procedure
		/// </summary>
		/// <param name="spName"></param>
		/// <param name="pNames"></param>
		/// <param name="pValues"></param>
		/// <returns></returns>
		public int cmdExecuteStoredProcNonQuery(string spName, string[] pNames, object[] pValues)
		{
			if (pNames == null || pValues == null)
			{
				return cmdExecuteStoredProcNonQuery(spName, null);
			}

			if (pNames.Length > pValues.Length)
			{
				// -1 marks a name/value count mismatch, the same value as a failed call.
				return -1;
			}

			DbParameter[] parameters = new DbParameter[pNames.Length];
			for(int i = 0; i < pNames.Length; i++)
			{
				parameters[i] = getDBParameter(pNames[i], pValues[i]);
			}

			return cmdExecuteStoredProcNonQuery(spName, parameters);
		}

		/// <summary>
		/// Call database stored procedure
		/// </summary>
		/// <param name="spName"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		public int cmdExecuteStoredProcNonQuery(string spName, DbParameter[] parameters)
		{
			int rc = -1;
			DbConnection dbConn = null;
			DbCommand cmd = null;
			
			try
			{
				PrepareDbConnection_SP(ref dbConn, ref cmd, spName, parameters);
				rc = cmd.ExecuteNonQuery();
			}
			catch (SystemException e)
			{
				HandleException(e, "cmdExecuteStoredProcNonQuery(" + spName + ")");

				//出现错误后将sql记录到日志
				if (parameters != null)
				{
					StringBuilder sb = new StringBuilder();
					for(int i = 0; i < parameters.Length; i++)
					{
						sb.AppendFormat("{{name:{0}, value:{1}}};", parameters[i].ParameterName, parameters[i].Value);
					}					
					HandleException(e, sb.ToString());
				}
				
				rc = -1;
			}
			finally
			{
				CloseConnectionAndCommand(dbConn, cmd);
			}

			return rc;
		}

		/// <summary>
		/// Execute pager select query
		/// </summary>
		/// <param name="tName"></param>
		/// <param name="getFields"></param>
		/// <param name="keyField"></param>
		/// <param name="orderField"></param>
		/// <param name="pSize"></param>
		/// <param name="pIndex"></param>
		/// <param name="orderType"></param>
		/// <param name="query"></param>
		/// <param name="iCount"></param>
		/// <returns></returns>
		public virtual DbDataReader cmdExecutePagerReader(string tName, string getFields, string keyField, string orderField, 
			int pSize, int pIndex, DBHelperEnums.DBOrderDirection orderType, string query, out int iCount)
		{
			// The base class has no pager. A null reader makes fillList return an empty list.
			iCount = 0;
			return null;
		}

		/// <summary>
		/// Execute pager select query
		/// </summary>
		/// <param name="tName"></param>
		/// <param name="getFields"></param>
		/// <param name="keyField"></param>
		/// <param name="orderField"></param>
		/// <param name="pSize"></param>
		/// <param name="pIndex"></param>
		/// <param name="orderType"></param>
		/// <param name="query"></param>
		/// <param name="iCount"></param>
		/// <returns></returns>
		public virtual DataSet cmdExecutePagerDataSet(string tName, string getFields, string keyField, string orderField, 
			int pSize, int pIndex, DBHelperEnums.DBOrderDirection orderType, string query, out int iCount)
		{
			iCount = 0;
			return null;
		}

	} // end class
} // end namespace
