/*
 * Appends timestamped lines to a per-day file in a Log folder under the application base
 * directory. The exception overload folds the exception text into the same line.
 */
using System;
using System.IO;

namespace OCR340Library
{
    /// <summary>
    /// 記錄檔,寫入程式資料夾下的 Log/yyyyMMdd.log
    /// </summary>
    public static class LogFile
    {
        /// <summary>
        /// 寫入一行記錄
        /// </summary>
        public static void WriteLog(string msg)
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            // CreateDirectory does nothing when the folder exists, so each call can safely ensure
            // it.
            Directory.CreateDirectory(dir);
            DateTime now = DateTime.Now;
            // The file name and the timestamp come from one DateTime.Now reading.
            File.AppendAllText(Path.Combine(dir, now.ToString("yyyyMMdd") + ".log"),
                now.ToString("yyyy/MM/dd HH:mm:ss ") + msg + Environment.NewLine);
        }

        /// <summary>
        /// 寫入記錄及例外內容
        /// </summary>
        public static void WriteLog(string msg, Exception ex)
        {
            WriteLog(msg + " " + ex);
        }
    }
}
