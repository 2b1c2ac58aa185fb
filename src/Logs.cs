/*
 * Appends a timestamped line with the given name and the exception's full text to a per-day log
 * file under the application's base directory.
 */
using System;
using System.IO;

namespace NG
{
    public static class Logs
    {
        /// <summary>
        /// 写日志到程序目录下的Logs/yyyy-MM-dd.log
        /// </summary>
        /// <param name="name"></param>
        /// <param name="ex"></param>
        public static void WriteLog(string name, Exception ex)
        {
            var dir = Path.Combine(AppContext.BaseDirectory, "Logs");
            Directory.CreateDirectory(dir);
            // One clock read serves both the file name and the line stamp, so they always agree.
            var now = DateTime.Now;
            File.AppendAllText(Path.Combine(dir, now.ToString("yyyy-MM-dd") + ".log"), $"{now:yyyy-MM-dd HH:mm:ss} {name} {ex}{Environment.NewLine}");
        }
    }
}
