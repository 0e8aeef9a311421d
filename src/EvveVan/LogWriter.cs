using System;
using System.IO;

namespace EvveVan
{
    static class LogWriter
    {
        /// <summary>
        /// Every line after the first starts with a tab, so the name, message and stack trace are
        /// indented under "Exception:".
        /// </summary>
        static string _ExceptionLogFormat = "\r\nException: \r\n\tName: {0}\r\n\tMessage: {1}\r\n\tStack Trace: {2}" + Environment.NewLine;

        public static void LogException(Exception ex)
        {
            string errorMessage = string.Format(_ExceptionLogFormat, ex.GetType().Name, ex.Message, ex.StackTrace);
            // Each call writes to a file named by a 24-hour timestamp with milliseconds; two calls
            // in the same millisecond append to the same file.
            File.AppendAllText(string.Format("{0}\\ScantronLog{1}.txt", Properties.Settings.Default.LogFilePath, DateTime.Now.ToString("yyMMddHHmmssfff")), errorMessage);
        }
    }
}
