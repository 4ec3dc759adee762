/*
 * Formats SQL text and exception messages as bracket-tagged lines and writes them through the base
 * logger's LoggerText.
 */
namespace DORNEVAN.Utility
{
	/// <summary>
	/// 数据库SQL及异常日志
	/// </summary>
	public class DbSqlLogger : BaseLogger
	{
		public DbSqlLogger(string file) : base(file)
		{
		}

		public void LogSQLs(string title, string sql)
		{
			LoggerText(string.Format("[{0}] {1}", title, sql));
		}

		public void LogException(string func, string msg)
		{
			LoggerText(string.Format("[异常] {0}: {1}", func, msg));
		}
	}
}
