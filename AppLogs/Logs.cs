/*
 * Appends the program's log lines to a file a day under AllUsersPath.
 */
using System;
using System.IO;

namespace AppLogs
{
    public static class Logs
    {
        /// <summary>
        /// One lock for all callers keeps appends from concurrent threads from overlapping.
        /// </summary>
        private static readonly object Locker = new object();

        private static void Append(string kind, object message)
        {
            lock (Locker)
            {
                // Any failure to write is swallowed, so logging never throws to its caller.
                try
                {
                    // The folder name is appended straight onto AllUsersPath, with no separator
                    // added.
                    var dir = Core.LoginManager.AllUsersPath + "Logs";
                    // Creating the folder does nothing when it already exists.
                    Directory.CreateDirectory(dir);
                    // Each local day gets its own yyyyMMdd.log file, and each call adds one line:
                    // time to the millisecond, kind and message, separated by tabs.
                    File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".log"),
                        DateTime.Now.ToString("HH:mm:ss.fff") + "\t" + kind + "\t" + message + Environment.NewLine);
                }
                catch (Exception)
                {
                }
            }
        }

        public static void Write(object message)
        {
            Append("INFO", message);
        }

        public static void Write(Exception ex, string where)
        {
            // Exceptions are logged under the INFO kind, as the place, a tab, and the exception's
            // full text.
            Append("INFO", where + "\t" + ex);
        }

        public static void Error(object message)
        {
            Append("ERROR", message);
        }

        public static void Debug(string message)
        {
            Append("DEBUG", message);
        }

        public static void Trace(string message)
        {
            Append("TRACE", message);
        }

        /// <summary>
        /// Counts one use of a feature.
        /// </summary>
        public static void WriteFeatureCount(string feature)
        {
            Append("FEATURE", feature);
        }
    }
}
