/*
 * Appends timestamped text lines to a single log file. Before each write, the file is deleted once
 * it grows past LoggerMaxSize, and a restart notice is logged.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;
using System.IO;
using System.Security.Cryptography;

namespace DORNEVAN.Utility
{
	public class BaseLogger
	{
		protected string LoggerFileName=string.Empty;
		protected long LoggerMaxSize=5242880;	//! 5M
			
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="path"></param>
		public BaseLogger(string path)
		{
			LoggerFileName=path;
		}
		public BaseLogger(string path,long maxsize):this(path)
		{
			this.LoggerMaxSize=maxsize;
		}

		/// <summary>
		/// 输出日志到文件
		/// </summary>
		/// <param name="sLine">日志的一行</param>
		private void WriteTextFile(string sLine)
		{
			// Deletion and the notice happen before the caller's line is written. The notice
			// re-enters WriteTextFile, but the size check then passes, so the original line
			// follows it.
			ClearError();
			StreamWriter sw=null;
			try
			{
				FileStream fs=new FileStream(this.LoggerFileName,FileMode.Append,FileAccess.Write);
				sw=new StreamWriter(fs);
				sw.WriteLine(sLine);
				sw.Close();	
			}
			catch{}
			finally
			{
				if(sw!=null)
				{
					sw.Close();
					sw.Dispose();
				}
			}
		}
		
		/// <summary>
		/// 格式化日志
		/// </summary>
		/// <param name="log">普通文字</param>
		/// <returns></returns>
		protected virtual string FormatLoggerText(string log)
		{
			return $"{DateTime.Now:yyyy-MM-dd HH:mm:ss}: {log}";
		}

		/// <summary>
		/// 输出普通日志
		/// </summary>
		/// <param name="log">普通文字</param>
		public void LoggerText(string log)
		{  			
			WriteTextFile(FormatLoggerText(log));
		}
		public void ClearError()
		{
			if(File.Exists(this.LoggerFileName))
			{
				FileInfo fi = new FileInfo(this.LoggerFileName);
				if (fi.Length>this.LoggerMaxSize)
				{
					SystemUtility.SafeDeleteFile(this.LoggerFileName);
					LoggerText("清空历史日志……");
				}
			}
		}

	}
}
