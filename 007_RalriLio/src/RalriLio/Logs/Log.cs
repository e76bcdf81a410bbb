using System;
using System.IO;
using System.Windows.Forms;

namespace RalriLio.Logs
{
    /// <summary>
    /// Appends dated lines to log.txt in the program's folder. Logging never throws.
    /// </summary>
    public static class Log
    {
        private static readonly object fileLock = new object();

        public static void Add(Exception ex)
        {
            Add(ex.Message + Environment.NewLine + ex.StackTrace);
        }

        public static void Add(string message)
        {
            Add(message, false);
        }

        /// <summary>
        /// isError marks the line as an error.
        /// </summary>
        public static void Add(string message, bool isError)
        {
            try
            {
                lock (fileLock)
                    File.AppendAllText(Path.Combine(Application.StartupPath, "log.txt"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + (isError ? " [Error] " : " ") + message + Environment.NewLine);
            }
            catch { }
        }
    }
}
