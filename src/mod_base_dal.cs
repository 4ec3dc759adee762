/*
 * Joins the distinct first-column values of a reader into one comma-separated string, reading
 * every row and closing the reader afterwards.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;

namespace MeldeBex
{
    public class BaseDAL
    {
        /// <summary>
        /// 以,分割输出记录第1字段中不重复的内容(空值按空字符串计)
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static string SelectStringsFromRecords(DbDataReader dr)
        {
            List<string> items = new List<string>();
            if (dr != null)
            {
                while (dr.Read())
                {
                    string item = dr.IsDBNull(0) ? string.Empty : dr.GetString(0);
                    // List.IndexOf uses string equality, so duplicates are dropped
                    // case-sensitively and first-seen order is kept; rows "a", NULL, "a", "b" give
                    // "a,,b".
                    if (items.IndexOf(item) < 0)
                    {
                        items.Add(item);
                    }
                }
                dr.Close();
            }
            return string.Join(",", items.ToArray());
        }
    }
}
