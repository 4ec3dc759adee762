/*
 * Static converters that turn a raw database field value into an int, double, string or DateTime.
 * Each returns the caller's default when the value is null or DBNull. The numeric and date forms
 * also return the default when conversion throws.
 */
using System;

namespace DORNEVAN.DBHelper
{
	/// <summary>
	/// Summary description for DBDataRetriever.
	/// </summary>
	public class DBDataRetriever
	{
		public static bool isFieldNull(object v)
		{
			return (v == null || v is DBNull);
		}

		public static int getFieldValue(object v, int def)
		{
			if (isFieldNull(v)) return def;

			int i = 0;
	
			try
			{
				// Convert.ToInt32 rounds a fractional value to the nearest even integer, so 2.5
				// gives 2 and 3.5 gives 4. An out-of-range value throws, which yields def.
				i = Convert.ToInt32(v);
			}
			catch
			{
				i = def;
			}

			return i;
		}
	
		public static double getFieldValue(object v, double def)
		{
			if (isFieldNull(v)) return def;

			double i = 0;
	
			try
			{
				i = Convert.ToDouble(v);
			}
			catch
			{
				i = def;
			}

			return i;
		}

		public static string getFieldValue(object v, string def)
		{
			if (isFieldNull(v)) return def;

			// Unlike the other overloads, this one has no catch, so any exception from
			// Convert.ToString reaches the caller.
			return Convert.ToString(v);
		}

		public static DateTime getFieldValue(object v, DateTime def)
		{
			if (isFieldNull(v)) return def;

			DateTime i;
	
			try
			{
				i = Convert.ToDateTime(v);
			}
			catch
			{
				i = def;
			}

			return i;
		}
	} // end class
} // end namespace
