/*
 * Static helpers: parsing text to numbers or dates with a fallback instead of an exception,
 * splitting and quote-doubling text, quiet file deletion, UTF-8 Base64 encoding, and sending
 * unhandled exceptions to a logger. Only ExceptionUtility keeps state, in its single logger field.
 */
using System;
using System.IO;

namespace DORNEVAN.Utility
{
    /// <summary>
    /// 系统工具类
    /// </summary>
    public class SystemUtility
    {
        #region 类型转换
        public static int StrToInt(string s, int def)
        {
            int v;
            return int.TryParse(s, out v) ? v : def;
        }

        public static double StrToDouble(string s, double def)
        {
            double v;
            // Parsing uses the current culture's separators, so the same text can give different
            // numbers on different machines; null or empty text gives def.
            return double.TryParse(s, out v) ? v : def;
        }

        public static DateTime StrToDateTime(string s, DateTime def)
        {
            DateTime v;
            return DateTime.TryParse(s, out v) ? v : def;
        }

        /// <summary>
        /// 不是日期时返回当前时间
        /// </summary>
        public static DateTime StrToDateTime(string s)
        {
            return StrToDateTime(s, DateTime.Now);
        }
        #endregion

        #region 文本处理
        public static string[] SplitString(string s, string sep)
        {
            // Splits on the whole separator and keeps empty pieces: "a,,b" with "," gives "a", ""
            // and "b".
            return s.Split(new string[] { sep }, StringSplitOptions.None);
        }

        /// <summary>
        /// 去掉首尾空白，单引号转义
        /// </summary>
        public static string checkString(string s)
        {
            // Doubling each single quote keeps the text whole inside a single-quoted SQL literal:
            // it's becomes it''s. Null input throws on Trim.
            return s.Trim().Replace("'", "''");
        }
        #endregion

        #region 文件
        /// <summary>
        /// 删除文件，不抛出异常
        /// </summary>
        public static void SafeDeleteFile(string path)
        {
            try
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
            catch
            {
            }
        }
        #endregion
    }

    /// <summary>
    /// 编码工具类
    /// </summary>
    public class CipherUtility
    {
        public static string Base64EncodeString(string s)
        {
            return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(s));
        }
    }

    /// <summary>
    /// 程序的异常日志
    /// </summary>
    public class ExceptionUtility
    {
        private static BaseLogger mLogger;

        public static void CreateLogger(string file)
        {
            // The handler is added only on the first call. Later calls just replace mLogger, and
            // because the lambda reads the field when an exception happens, it writes to the
            // newest file.
            if (mLogger == null)
            {
                AppDomain.CurrentDomain.UnhandledException += (sender, e) => mLogger.LoggerText("未处理的异常: " + e.ExceptionObject);
            }
            mLogger = new BaseLogger(file);
        }
    }
}
