/*
 * Builds the database helper described by an IDBInfo. The database type picks a helper class name,
 * and that class is created by reflection. The new helper then gets a file logger, a connection
 * string and the SQL logging flag. Access, generic OLE DB and any unlisted type all share the
 * OleDb helper.
 */
using System;

namespace DORNEVAN.DBHelper
{
	/// <summary>
	/// DBHelperFactory factory class
	/// </summary>
	public class DBHelperFactory
	{
		/// <summary>
		/// DBHelper factory method
		/// </summary>
		/// <param name="info"></param>
		/// <returns></returns>
		public static DBHelperBase GetDBHelper(IDBInfo info)
		{
			DBHelperEnums.DBType dbType = info.getDBType();
			string DBHelperName = string.Empty;

			//Create database helper by type
			switch(dbType)
			{
				case DBHelperEnums.DBType.DB_SQL2000:
					DBHelperName = "SQLDbHelper";
					break;
				case DBHelperEnums.DBType.DB_ACCESS:
				case DBHelperEnums.DBType.DB_OLEDB:
					DBHelperName = "OleDbHelper";
					break;
				case DBHelperEnums.DBType.DB_MYSQL:
					DBHelperName = "MySqlHelper";
					break;
				case DBHelperEnums.DBType.DB_ORACLE:
					DBHelperName = "OracleHelper";
					break;
				default:
					DBHelperName = "OleDbHelper";
					break;
			}
			
			// A name without an assembly makes Type.GetType search only the calling assembly and
			// the core library. If no type is found, it returns null and CreateInstance throws.
			DBHelperBase helper = (DBHelperBase) Activator.CreateInstance(Type.GetType(string.Format("DORNEVAN.DBHelper.{0}", DBHelperName)));

			//logger
			string logfile = info.getLoggerFileName();       

            //1) init
			Utility.ExceptionUtility.CreateLogger(logfile);
			//2) ini logging
			helper.DBLogger = new Utility.DbSqlLogger(logfile);
			helper.DBConnString = info.getDBConnectionString(dbType);
			helper.SQLLogging = info.getDBLogging();

			return helper;
		}
	} // end class
} // end namespace
