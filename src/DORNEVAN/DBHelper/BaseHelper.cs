namespace DORNEVAN.DBHelper
{
	/// <summary>
	/// Summary description for BaseHelper.
	/// </summary>
	public class BaseHelper
	{
		private string DBConnString;
		/// <summary>
		/// Default command timeout, in seconds.
		/// </summary>
		private int     CMD_TIMEOUT = 30;
		private bool    SQLLogging = false;

		public BaseHelper(string _conn)
		{
			DBConnString = _conn;
		}

		/// <summary>
		/// get db connection string
		/// </summary>
		/// <returns></returns>
		public string getDBConnString()
		{
			return DBConnString;
		}

		/// <summary>
		/// get command timeout, unit: seconds
		/// </summary>
		/// <returns></returns>
		public int getTimeout()
		{
			return CMD_TIMEOUT;
		}

		/// <summary>
		/// set command timeout, unit: seconds
		/// </summary>
		/// <param name="timeout"></param>
		public void setTimeout(int timeout)
		{
			CMD_TIMEOUT = timeout;
		}

		/// <summary>
		/// get sql logging status
		/// </summary>
		/// <returns></returns>
		public bool getSQLLogging()
		{
			return SQLLogging;
		}

		/// <summary>
		/// set sql logging status
		/// </summary>
		/// <param name="logging"></param>
		public void setSQLLogging(bool logging)
		{
			SQLLogging = logging;
		}

		/// <summary>
		/// Returns false only when both arrays are given with different lengths; a missing array
		/// counts as valid.
		/// </summary>
		protected bool PrepareParams(string[] paramName, object[] paramValue)
		{
			if (paramName != null && paramValue != null)
			{
				if (paramName.Length != paramValue.Length)
				{
					return false;
				}
			}

			return true;
		}
	} // end class
} // end namespace
