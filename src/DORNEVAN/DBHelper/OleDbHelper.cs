/*
 * Targets an OLE DB data source by overriding the provider hooks of DBHelperBase, so the base
 * class can build OLE DB connections, commands, parameters and adapters. It also maps the shared
 * type and date enums onto the Jet-style SQL keywords this class emits (autoincrement, text, memo,
 * NOW()). Paging is done in plain SQL. The private count and SQL builders feed
 * cmdExecutePagerReader and cmdExecutePagerDataSet, which run the count first and then the page
 * query through the base execute methods. Table creation and column scripts are assembled as
 * bracketed DDL strings.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;

namespace DORNEVAN.DBHelper
{
	/// <summary>
	/// OleDbHelper 的摘要说明
	/// </summary>
	public class OleDbHelper : DBHelperBase
	{
		/// <summary>
		/// Receives the OleDbException that HandleException intercepts. It is raised for every
		/// OleDbException, whatever its cause.
		/// </summary>
		public delegate void ExceptionNotifyDelegate(OleDbException ex);
		/// <summary>
		/// The delegate is static, so one subscriber set is shared by all OleDbHelper instances in
		/// the process. While it is null, no notification is made.
		/// </summary>
		public static ExceptionNotifyDelegate SystemResourceExceeded = null;

		#region 属性方法
		public override bool IsCompactDatabase()
		{
			return true;
		}

		public override DBHelperEnums.DBType getDBType()
		{
			return DBHelperEnums.DBType.DB_OLEDB;
		}

		/// <summary>
		/// A new connection is built from DBConnString on each call. Opening, closing and disposing
		/// it is left to the caller.
		/// </summary>
		public override DbConnection getDBConnection()
		{
			return new OleDbConnection(this.DBConnString);
		}
		
		public override DbCommand getDBCommand()
		{
			return new OleDbCommand();
		}

		public override DbParameter getDBParameter(string pName, Object pValue)
		{
			return new OleDbParameter(pName, pValue);
		}

		public override DbDataAdapter getDBDataAdapter()
		{
			return new OleDbDataAdapter();
		}

		public override DbCommandBuilder getCommandBuilder(DbDataAdapter da)
		{
			// The `as` cast turns an adapter from another provider into null before it reaches the
			// builder, so callers should pass the adapter returned by getDBDataAdapter.
			return new OleDbCommandBuilder(da as OleDbDataAdapter);
		}

		/// <summary>
		/// 根据相应的字段类型获取对应数据库字段类型的定义名称
		/// </summary>
		/// <param name="type">字段类型</param>
		/// <returns>数据库字段类型的定义名称</returns>
		public override string getFieldDefineName(DBHelperEnums.DBDataType type)
		{
			// Only the six known data types are mapped here. Any other value falls through to the
			// base implementation.
			switch(type)
			{
				case DBHelperEnums.DBDataType.dtID:
					return "autoincrement";
				case DBHelperEnums.DBDataType.dtInt:
					return "int";
				case DBHelperEnums.DBDataType.dtDouble:
					return "float";
				case DBHelperEnums.DBDataType.dtDateTime:
					return "datetime";
				case DBHelperEnums.DBDataType.dtString:
					return "text";
				case DBHelperEnums.DBDataType.dtMemo:
					return "memo";
				default:
					return base.getFieldDefineName(type);
			}
		}

		/// <summary>
		/// 获取相应数据库的当前日期函数
		/// </summary>
		/// <returns>数据库的当前日期函数字符串</returns>
		public override string getDateFunction()
		{
			return "NOW()";
		}

		/// <summary>
		/// 获取相应数据库的日期查询子句
		/// </summary>
		/// <param name="part">需要获取的日期部分</param>
		/// <returns>数据库的日期查询子句字符串</returns>
		public override string getDatePart(DBHelperEnums.DBDatePart part)
		{
			// The interval codes are returned already wrapped in single quotes, unlike the bare
			// keywords of the SqlClient helper. Callers should splice the result into SQL as-is.
			switch(part)
			{
				case DBHelperEnums.DBDatePart.dpYear:
					return "'yyyy'";
				case DBHelperEnums.DBDatePart.dpMonth:
					return "'m'";
				case DBHelperEnums.DBDatePart.dpDay:
					return "'d'";
				case DBHelperEnums.DBDatePart.dpHour:
					return "'h'";
				case DBHelperEnums.DBDatePart.dpMinute:
					return "'n'";
				case DBHelperEnums.DBDatePart.dpSecond:
					return "'s'";
				default:
					return base.getDatePart (part);
			}
		}
		#endregion


		#region 数据存取方法
		/// <summary>
		/// 获取某一子查询条件下的记录数
		/// </summary>
		/// <param name="tName">表名</param>
		/// <param name="keyField">记录关键字段</param>
		/// <param name="query">子查询语句</param>
		/// <returns>符合子查询条件的记录数</returns>
		private int getPagerCount(string tName, string keyField, string query)
		{
			string sSQL;

			// With an empty condition the WHERE clause is omitted and every row of the table is
			// counted.
			if (query != string.Empty)
				sSQL = "SELECT COUNT(" + keyField + ") FROM " + tName + " WHERE " + query;
			else
				sSQL = "SELECT COUNT(" + keyField + ") FROM " + tName;

			return cmdExecuteCountQuery(sSQL);
		}

		/// <summary>
		/// 按照相应的条件构建分页查询语句
		/// </summary>
		/// <param name="tName">表名</param>
		/// <param name="getFields">查询字段串</param>
		/// <param name="keyField">关键字段</param>
		/// <param name="pSize">分页大小</param>
		/// <param name="pIndex">当前页索引</param>
		/// <param name="query">查询条件</param>
		/// <returns>分页查询的 SQL 查询语句</returns>
		private string getPagerSQL(string tName, string getFields, string keyField, string orderField, 
			int pSize, int pIndex, DBHelperEnums.DBOrderDirection orderType, string query)
		{
			string sOrder, orderString;

			// sOrder holds the comparison plus the aggregate used to find the boundary of the
			// previous pages. Descending pages continue below the MIN of the skipped values, and
			// ascending pages continue above the MAX.
			if (string.IsNullOrEmpty(orderField)) orderField = keyField;	// 未指定排序字段时按关键字段排序
			if (orderType == DBHelperEnums.DBOrderDirection.odDESC)
			{
				sOrder = "<(SELECT MIN";
				orderString = " ORDER BY " + orderField + " DESC";
			}
			else
			{
				sOrder = ">(SELECT MAX";
				orderString = " ORDER BY " + orderField + " ASC";
			}

			string sSQL;
			// The first page needs no boundary subquery, so it is a plain TOP over the optionally
			// filtered, ordered table.
			if (1 == pIndex)
			{
				if (query != string.Empty)
					sSQL = "SELECT TOP " + pSize + " " + getFields 
						+ " FROM " + tName + " WHERE " + query + " " + orderString;
				else
					sSQL = "SELECT TOP " + pSize + " " + getFields 
						+ " FROM " + tName + " " + orderString;
			}
			else
			{
				// Example with pSize 10, pIndex 3, ascending on ID over table t: the inner query
				// is SELECT TOP 20 ID FROM t ORDER BY ID ASC. The outer query is SELECT TOP 10
				// fields FROM t WHERE ID >(SELECT MAX(ID) FROM (...) AS tblTmp) ORDER BY ID ASC,
				// which yields rows 21 to 30. The page starts strictly past the boundary value.
				sSQL = "SELECT TOP " + pSize + " " + getFields 
					+ " FROM " + tName + " WHERE " + orderField + " " + sOrder + "(" + orderField 
					+ ") FROM (SELECT TOP " + (pIndex - 1) * pSize + " " + orderField 
					+ " FROM " + tName + " " + orderString + ") AS tblTmp)" + orderString;

				// With a condition, this replaces the unfiltered statement built above. The
				// condition is applied both inside the skipped-rows subquery and to the outer
				// select, so both count the same filtered row set.
				if (query != string.Empty)
					sSQL = "SELECT TOP " + pSize + " " + getFields 
						+ " FROM " + tName + " WHERE " + orderField + " " + sOrder + "(" + orderField 
						+ ") FROM (SELECT TOP " + (pIndex - 1) * pSize + " " + orderField 
						+ " FROM " + tName + " WHERE " +  query + " " + orderString + ") AS tblTmp) AND "
						+ query + " " + orderString;
			}

			return sSQL;
		}


		/// <summary>
		/// 获取分页查询的 DbDataReader
		/// </summary>
		/// <param name="tName">表名</param>
		/// <param name="getFields">查询字段串</param>
		/// <param name="keyField">关键字段</param>
		/// <param name="iCount">返回的记录数</param>
		/// <param name="pSize">分页大小</param>
		/// <param name="pIndex">当前页索引</param>
		/// <param name="query">查询条件</param>
		/// <returns>返回的分页查询的 DbDataReader</returns>
		public override DbDataReader cmdExecutePagerReader(string tName, string getFields, 
			string keyField, string orderField, int pSize, int pIndex, DBHelperEnums.DBOrderDirection orderType,
			string query, out int iCount)
		{
			// The total is taken from a separate COUNT over the whole condition, not from the
			// page, so callers can compute the page count. The two statements run independently.
			iCount = this.getPagerCount(tName, keyField, query);
			string sSQL = this.getPagerSQL(tName, getFields, keyField, orderField, pSize, pIndex, orderType, query);
			return this.cmdExecuteReader(sSQL);
		}

		/// <summary>
		/// 获取分页查询的 Dataset
		/// </summary>
		/// <param name="tName">表名</param>
		/// <param name="getFields">查询字段串</param>
		/// <param name="keyField">关键字段</param>
		/// <param name="iCount">返回的记录数</param>
		/// <param name="pSize">分页大小</param>
		/// <param name="pIndex">当前页索引</param>
		/// <param name="query">查询条件</param>
		/// <returns>返回的分页查询的 DataSet</returns>
		public override DataSet cmdExecutePagerDataSet(string tName, string getFields, 
			string keyField, string orderField, int pSize, int pIndex, DBHelperEnums.DBOrderDirection orderType,
			string query, out int iCount)
		{
			iCount = this.getPagerCount(tName, keyField, query);
			string sSQL = this.getPagerSQL(tName, getFields, keyField, orderField, pSize, pIndex, orderType, query);
			return this.cmdExecuteDataSet(sSQL);
		}
		#endregion


		#region 数据库管理实现方法
		/// <summary>
		/// 根据所定义的字段结构创建新表
		/// </summary>
		/// <param name="tblName">新建的表名</param>
		/// <param name="fields">表中定义的字段集合</param>
		/// <returns>执行 Sql 脚本影响的行数</returns>
		public override int cmdCreateTable(string tblName, DBDataField[] fields)
		{
			System.Text.StringBuilder sql = new System.Text.StringBuilder();
			string primeKey = string.Empty;

			// Each column definition is emitted with a trailing comma. The comma after the last
			// column is either followed by the key constraint or trimmed off below.
			sql.AppendFormat("CREATE TABLE [{0}] (", tblName);
			for (int i = 0; i < fields.Length; i++)
			{
				// If several fields are marked as primary key, the last one wins. Fields whose
				// type matches no case add no column.
				if (fields[i].isPrimeKey) primeKey = fields[i].FieldTitle;
				switch(fields[i].FieldType)
				{
					case DBHelperEnums.DBDataType.dtID:
						sql.AppendFormat("[{0}] autoincrement(1,1) not null,", fields[i].FieldTitle);
						break;
					case DBHelperEnums.DBDataType.dtInt:
						sql.AppendFormat("[{0}] int default 0,", fields[i].FieldTitle);
						break;
					case DBHelperEnums.DBDataType.dtDouble:
						sql.AppendFormat("[{0}] float default 0,", fields[i].FieldTitle);
						break;
					case DBHelperEnums.DBDataType.dtDateTime:
						sql.AppendFormat("[{0}] datetime default NOW(),", fields[i].FieldTitle);
						break;
					case DBHelperEnums.DBDataType.dtString:
						sql.AppendFormat("[{0}] text({1}),", fields[i].FieldTitle, fields[i].FieldSize);
						break;
					case DBHelperEnums.DBDataType.dtMemo:
						sql.AppendFormat("[{0}] memo,", fields[i].FieldTitle);
						break;
				}
			}

			// Example: an ID field (dtID, key) and a Name field (dtString, size 50) give CREATE
			// TABLE [t] ([ID] autoincrement(1,1) not null,[Name] text(50),CONSTRAINT [ID] PRIMARY
			// KEY([ID])). The constraint is named after the key column itself.
			if (primeKey != string.Empty) sql.AppendFormat("CONSTRAINT [{0}] PRIMARY KEY([{0}])", primeKey);
			else sql.Length--;	// 去掉最后一个字段后的逗号
			sql.Append(')');
			return this.cmdExecuteNonQuery(sql.ToString());
		}
		#endregion


		protected override string AppendFieldScript(string tblName, DBDataField field)
		{
			// There is no dtID case, so adding an identity column yields an empty script, as does
			// any unmapped type. Unlike the SqlClient helper, the altered columns below keep their
			// defaults.
			switch (field.FieldType)
			{
				case DBHelperEnums.DBDataType.dtInt:
					return string.Format("ALTER TABLE [{0}] ADD [{1}] int default 0", tblName, field.FieldTitle);
				case DBHelperEnums.DBDataType.dtDouble:
					return string.Format("ALTER TABLE [{0}] ADD [{1}] float default 0", tblName, field.FieldTitle);
				case DBHelperEnums.DBDataType.dtDateTime:
					return string.Format("ALTER TABLE [{0}] ADD [{1}] datetime default NOW()", tblName, field.FieldTitle);
				case DBHelperEnums.DBDataType.dtString:
					return string.Format("ALTER TABLE [{0}] ADD [{1}] text({2})", tblName, field.FieldTitle, field.FieldSize);
				case DBHelperEnums.DBDataType.dtMemo:
					return string.Format("ALTER TABLE [{0}] ADD [{1}] memo", tblName, field.FieldTitle);
				default:
					return string.Empty;
			}
		}
		protected override string AlterFieldScript(string tblName, DBDataField field)
		{
			switch (field.FieldType)
			{
				case DBHelperEnums.DBDataType.dtInt:
					return string.Format("ALTER TABLE [{0}] ALTER COLUMN [{1}] int default 0", tblName, field.FieldTitle);
				case DBHelperEnums.DBDataType.dtDouble:
					return string.Format("ALTER TABLE [{0}] ALTER COLUMN [{1}] float default 0", tblName, field.FieldTitle);
				case DBHelperEnums.DBDataType.dtDateTime:
					return string.Format("ALTER TABLE [{0}] ALTER COLUMN [{1}] datetime default NOW()", tblName, field.FieldTitle);
				case DBHelperEnums.DBDataType.dtString:
					return string.Format("ALTER TABLE [{0}] ALTER COLUMN [{1}] text({2})", tblName, field.FieldTitle, field.FieldSize);
				case DBHelperEnums.DBDataType.dtMemo:
					return string.Format("ALTER TABLE [{0}] ALTER COLUMN [{1}] memo", tblName, field.FieldTitle);
				default:
					return string.Empty;
			}
		}

		protected override bool HandleException(SystemException e, string func)
		{
			// The subscriber is notified before base handling runs. The base result decides what
			// the caller sees.
			if (e is OleDbException)
			{
				if (SystemResourceExceeded != null)
					SystemResourceExceeded(e as OleDbException);
			}
			return base.HandleException(e, func);
		}
	}
}
