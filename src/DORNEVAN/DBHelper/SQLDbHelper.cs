/*
 * Targets SqlClient by overriding the DBHelperBase provider hooks to create Sql connections,
 * commands, parameters and adapters. It maps the shared type and date enums onto bracketed T-SQL
 * type names and DATEPART keywords. Paging is not built as SQL text here: both pager methods first
 * fetch a total through the sp_PaginationCount stored procedure, then pass all paging arguments to
 * sp_Pagination. Table creation builds a CREATE TABLE statement and, when a key is marked, issues
 * a second ALTER TABLE to add a clustered primary key.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace DORNEVAN.DBHelper
{
	/// <summary>
	/// SQLDbHelper 的摘要说明
	/// </summary>
	public class SQLDbHelper : DBHelperBase
	{
		#region 属性方法
		public override bool IsCompactDatabase()
		{
			return false;
		}

		public override DBHelperEnums.DBType getDBType()
		{
			return DBHelperEnums.DBType.DB_SQL2000;
		}

		public override DbConnection getDBConnection()
		{
			return new SqlConnection(this.DBConnString);
		}
		
		public override DbCommand getDBCommand()
		{
			return new SqlCommand();
		}

		public override DbParameter getDBParameter(string pName, Object pValue)
		{
			return new SqlParameter(pName, pValue);
		}

		public override DbDataAdapter getDBDataAdapter()
		{
			return new SqlDataAdapter();
		}

		public override DbCommandBuilder getCommandBuilder(DbDataAdapter da)
		{
			return new SqlCommandBuilder(da as SqlDataAdapter);
		}

		/// <summary>
		/// 根据相应的字段类型获取对应数据库字段类型的定义名称
		/// </summary>
		/// <param name="type">字段类型</param>
		/// <returns>数据库字段类型的定义名称</returns>
		public override string getFieldDefineName(DBHelperEnums.DBDataType type)
		{
			// The type names come back bracketed. dtID carries IDENTITY without a seed or
			// increment here, while cmdCreateTable spells out (1, 1).
			switch(type)
			{
				case DBHelperEnums.DBDataType.dtID:
					return "[int] IDENTITY";
				case DBHelperEnums.DBDataType.dtInt:
					return "[int]";
				case DBHelperEnums.DBDataType.dtDouble:
					return "[float]";
				case DBHelperEnums.DBDataType.dtDateTime:
					return "[datetime]";
				case DBHelperEnums.DBDataType.dtString:
					return "[nvarchar]";
				case DBHelperEnums.DBDataType.dtMemo:
					return "[ntext]";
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
			return "GETDATE()";
		}

		/// <summary>
		/// 获取相应数据库的日期查询子句
		/// </summary>
		/// <param name="part">需要获取的日期部分</param>
		/// <returns>数据库的日期查询子句字符串</returns>
		public override string getDatePart(DBHelperEnums.DBDatePart part)
		{
			// The keywords are returned bare, with no quotes, ready to be used as the first
			// argument of a DATEPART-style call.
			switch(part)
			{
				case DBHelperEnums.DBDatePart.dpYear:
					return "year";
				case DBHelperEnums.DBDatePart.dpMonth:
					return "month";
				case DBHelperEnums.DBDatePart.dpDay:
					return "day";
				case DBHelperEnums.DBDatePart.dpHour:
					return "hour";
				case DBHelperEnums.DBDatePart.dpMinute:
					return "minute";
				case DBHelperEnums.DBDatePart.dpSecond:
					return "second";
				default:
					return base.getDatePart(part);
			}
		}
		#endregion


		#region 数据存取方法
		/// <summary>
		/// 获取某一子查询条件下的记录数
		/// </summary>
		/// <param name="tName">表名</param>
		/// <param name="query">子查询语句</param>
		/// <returns>符合子查询条件的记录数</returns>
		private int getPagerCount(string tName, string query)
		{
			// The count stays 0 unless the procedure returns an integer output value.
			int iCount = 0;
			SqlParameter[] workParms =
								new SqlParameter[] {
														new SqlParameter("@tName", SqlDbType.VarChar, 255),
														new SqlParameter("@iCount", SqlDbType.Int, 4),
														new SqlParameter("@sQuery", SqlDbType.VarChar, 1500)};
			workParms[0].Value = tName;
			workParms[1].Direction = ParameterDirection.Output;
			workParms[2].Value = query;
			// The procedure fills @iCount as an output parameter. Its value is read from
			// workParms[1] only after the call returns.
			cmdExecuteStoredProcCount("sp_PaginationCount", workParms);
			// A missing or non-integer output such as DBNull makes the cast throw. The exception
			// is swallowed, so the method reports 0 rather than failing.
			try
			{
				iCount = (int)workParms[1].Value;
			}
			catch{}
			return iCount;
		}

		public override DbDataReader cmdExecutePagerReader(string tName, string getFields, 
			string keyField, string orderField, int pSize, int pIndex, DBHelperEnums.DBOrderDirection orderType,
			string query, out int iCount)
		{
			// The count runs as a separate stored procedure call before the page is fetched. It
			// receives only the table and condition, not the key or order field.
			iCount = this.getPagerCount(tName, query);
			SqlParameter[] workParms =
								new SqlParameter[] {
														new SqlParameter("@tName", SqlDbType.VarChar, 255),
														new SqlParameter("@getFields", SqlDbType.VarChar, 1000),
														new SqlParameter("@keyField", SqlDbType.VarChar, 255),
														new SqlParameter("@orderField", SqlDbType.VarChar, 255),
														new SqlParameter("@PageSize", SqlDbType.Int, 4),
														new SqlParameter("@PageIndex", SqlDbType.Int, 4),
														new SqlParameter("@OrderType", SqlDbType.Int, 4),
														new SqlParameter("@sQuery", SqlDbType.VarChar, 1500)};
			workParms[0].Value = tName;
			workParms[1].Value = getFields;
			workParms[2].Value = keyField;
			workParms[3].Value = orderField;
			workParms[4].Value = pSize;
			workParms[5].Value = pIndex;
			// The order direction is sent as the numeric value of the enum, so the procedure
			// depends on the enum's integer values staying as they are.
			workParms[6].Value = (int)orderType;
			workParms[7].Value = query;

			return this.cmdExecuteStoredProc("sp_Pagination", workParms);
		}

		public override DataSet cmdExecutePagerDataSet(string tName, string getFields, 
			string keyField, string orderField, int pSize, int pIndex, DBHelperEnums.DBOrderDirection orderType,
			string query, out int iCount)
		{
			iCount = this.getPagerCount(tName, query);
			SqlParameter[] workParms =
								new SqlParameter[] {
														new SqlParameter("@tName", SqlDbType.VarChar, 255),
														new SqlParameter("@getFields", SqlDbType.VarChar, 1000),
														new SqlParameter("@keyField", SqlDbType.VarChar, 255),
														new SqlParameter("@orderField", SqlDbType.VarChar, 255),
														new SqlParameter("@PageSize", SqlDbType.Int, 4),
														new SqlParameter("@PageIndex", SqlDbType.Int, 4),
														new SqlParameter("@OrderType", SqlDbType.Int, 4),
														new SqlParameter("@sQuery", SqlDbType.VarChar, 1500)};
			workParms[0].Value = tName;
			workParms[1].Value = getFields;
			workParms[2].Value = keyField;
			workParms[3].Value = orderField;
			workParms[4].Value = pSize;
			workParms[5].Value = pIndex;
			workParms[6].Value = (int)orderType;
			workParms[7].Value = query;

			// Same argument set as the reader variant. Only the execute call differs, returning a
			// filled DataSet instead of an open reader.
			return this.cmdExecuteStoredProcDataSet("sp_Pagination", workParms);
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

			sql.AppendFormat("CREATE TABLE [{0}] (", tblName);
			// Set when any memo (ntext) column is present, which adds TEXTIMAGE_ON [PRIMARY] to
			// the statement.
			bool blText = false;
			for (int i = 0; i < fields.Length; i++)
			{
				if (fields[i].isPrimeKey) primeKey = fields[i].FieldTitle;
				switch(fields[i].FieldType)
				{
					case DBHelperEnums.DBDataType.dtID:
						sql.AppendFormat("[{0}] [int] IDENTITY (1, 1) NOT NULL ", fields[i].FieldTitle);
						break;
					case DBHelperEnums.DBDataType.dtInt:
						sql.AppendFormat("[{0}] [int] default 0 ", fields[i].FieldTitle);
						break;
					case DBHelperEnums.DBDataType.dtDouble:
						sql.AppendFormat("[{0}] [float] default 0 ", fields[i].FieldTitle);
						break;
					case DBHelperEnums.DBDataType.dtDateTime:
						sql.AppendFormat("[{0}] [datetime] default GETDATE() ", fields[i].FieldTitle);
						break;
					case DBHelperEnums.DBDataType.dtString:
						sql.AppendFormat("[{0}] [nvarchar] ({1}) COLLATE Chinese_PRC_CI_AS NULL ", fields[i].FieldTitle, fields[i].FieldSize);
						break;
					case DBHelperEnums.DBDataType.dtMemo:
						sql.AppendFormat("[{0}] [ntext] COLLATE Chinese_PRC_CI_AS NULL ", fields[i].FieldTitle);
						blText = true;
						break;
				}
				// Commas are written between columns rather than trimmed afterwards, so no
				// separator follows the final field.
				if (i < fields.Length - 1)
					sql.Append(',');
			}

			// Both branches close the column list and place the table on the PRIMARY filegroup.
			if (blText)
				sql.Append(") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]");
			else
				sql.Append(") ON [PRIMARY]");

			// The table is created first because the key constraint is added by a second statement
			// against it. Each string or memo column is nullable and uses the Chinese_PRC_CI_AS
			// collation.
			int iLine = this.cmdExecuteNonQuery(sql.ToString());
			// The constraint is named PK_<table> and is clustered. When it runs, its result
			// replaces the CREATE result as the returned value.
			if (primeKey != string.Empty)
				iLine = this.cmdExecuteNonQuery(
					string.Format("ALTER TABLE [{0}] WITH NOCHECK ADD CONSTRAINT [PK_{0}] PRIMARY KEY  CLUSTERED ([{1}])  ON [PRIMARY] ",
					tblName,
					primeKey));
			return iLine;
		}
		#endregion

		/// <summary>
		/// dtID and unmapped types give an empty script. Added numeric and date columns get
		/// defaults of 0 and GETDATE().
		/// </summary>
		protected override string AppendFieldScript(string tblName, DBDataField field)
		{
			switch (field.FieldType)
			{
				case DBHelperEnums.DBDataType.dtInt:
					return string.Format("ALTER TABLE [{0}] ADD [{1}] [int] DEFAULT 0", tblName, field.FieldTitle);
				case DBHelperEnums.DBDataType.dtDouble:
					return string.Format("ALTER TABLE [{0}] ADD [{1}] [float] DEFAULT 0", tblName, field.FieldTitle);
				case DBHelperEnums.DBDataType.dtDateTime:
					return string.Format("ALTER TABLE [{0}] ADD [{1}] [datetime] DEFAULT GETDATE()", tblName, field.FieldTitle);
				case DBHelperEnums.DBDataType.dtString:
					return string.Format("ALTER TABLE [{0}] ADD [{1}] [nvarchar]({2})", tblName, field.FieldTitle, field.FieldSize);
				case DBHelperEnums.DBDataType.dtMemo:
					return string.Format("ALTER TABLE [{0}] ADD [{1}] [ntext]", tblName, field.FieldTitle);
				default:
					return string.Empty;
			}
		}
		/// <summary>
		/// Altered columns are given only a new type, with no default clause, which differs from
		/// the OLE DB helper's alter scripts.
		/// </summary>
		protected override string AlterFieldScript(string tblName, DBDataField field)
		{
			switch (field.FieldType)
			{
				case DBHelperEnums.DBDataType.dtInt:
					return string.Format("ALTER TABLE [{0}] ALTER COLUMN [{1}] [int]", tblName, field.FieldTitle);
				case DBHelperEnums.DBDataType.dtDouble:
					return string.Format("ALTER TABLE [{0}] ALTER COLUMN [{1}] [float]", tblName, field.FieldTitle);
				case DBHelperEnums.DBDataType.dtDateTime:
					return string.Format("ALTER TABLE [{0}] ALTER COLUMN [{1}] [datetime]", tblName, field.FieldTitle);
				case DBHelperEnums.DBDataType.dtString:
					return string.Format("ALTER TABLE [{0}] ALTER COLUMN [{1}] [nvarchar]({2})", tblName, field.FieldTitle, field.FieldSize);
				case DBHelperEnums.DBDataType.dtMemo:
					return string.Format("ALTER TABLE [{0}] ALTER COLUMN [{1}] [ntext]", tblName, field.FieldTitle);
				default:
					return string.Empty;
			}
		}
	}
}
