using System;
using System.IO;

namespace QUANETIX.BT.Common
{
    /// <summary>
    /// Appends lines to Log/yyyyMMdd.log under the application folder. Logging never throws.
    /// </summary>
    public class LogManager
    {
        public static LogManager Instance { get; } = new LogManager();

        private readonly object _sync = new object();

        public void Info(params string[] messages) => Write("INFO", messages);

        public void Warn(params string[] messages) => Write("WARN", messages);

        public void Error(params string[] messages) => Write("ERROR", messages);

        private void Write(string level, string[] messages)
        {
            try
            {
                var dir = Path.Combine(PathHelper.AppDir, "Log");
                var line = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{level}] {string.Join(" ", messages ?? new string[0])}{Environment.NewLine}";
                lock (_sync)
                {
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".log"), line);
                }
            }
            catch
            {
                // a log that cannot be written is dropped
            }
        }
    }
}
