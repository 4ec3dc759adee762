namespace DORNEVAN.DBHelper
{
	/// <summary>
	/// Summary description for DBHelperEnums.
	/// </summary>
	public class DBHelperEnums
	{
		public DBHelperEnums()
		{
		}

		/// <summary>
		/// 可用的数据库类型
		/// </summary>
		public enum DBType
		{
			/// <summary>
			/// The factory maps each value to a helper class by name. DB_ACCESS and DB_OLEDB share
			/// OleDbHelper, and any unlisted value also falls back to it.
			/// </summary>
			DB_SQL2000  = 0, 
			DB_ACCESS   = 1, 
			DB_OLEDB    = 2,
			DB_MYSQL    = 3,
			DB_ORACLE   = 4
		}

		public enum DBDataType
		{
			dtID = 0,		//自动增长型字段
			dtInt,			//整数型字段
			dtDouble,		//小数型字段
			dtDateTime,		//日期型字段
			dtString,		//文本型字段
			dtMemo			//备注型字段
		}

		/// <summary>
		/// 日期函数参数
		/// </summary>
		public enum DBDatePart
		{
			dpYear = 0,
			dpMonth,
			dpDay,
			dpHour,
			dpMinute,
			dpSecond,
		}

		/// <summary>
		/// 排序方式
		/// </summary>
		public enum DBOrderDirection
		{
			odASC  = 0,	//升序
			odDESC = 1  //降序
		}

	} // end class
} // end namespace
