/*
 * Appends a timestamped line to a file under the application's Log folder, named by the caller's
 * name and today's date. The exception overload writes one line for each exception in the
 * inner-exception chain.
 */
using System;
using System.IO;

namespace AAACommon
{
    public static class FileLogger
    {
        public static void Log(string name, string message, params object[] objects)
        {
            // Every failure, such as a missing Log folder or a bad format string, is silently
            // dropped.
            try
            {
                String basePath = AppDomain.CurrentDomain.BaseDirectory;
                using (StreamWriter sw = new StreamWriter(basePath + "\\Log\\" + name + "_" + DateTime.Today.ToString("yyyyMMdd") + ".log", true))
                {
                    sw.WriteLine("{0}, {1}", DateTime.Now, String.Format(message, objects));
                }
            }
            catch
            {
            }
        }

        public static void Log(string name, Exception ex)
        {
            // ex must be non-null, because the loop reads it before testing it.
            do
            {
                Log(name, "Message: {0}\n- Source: {1}\n- StackTrace: {2}", ex.Message, ex.Source, ex.StackTrace);
                ex = ex.InnerException;
            } while (ex != null);
        }
    }

    public class IgnoreDomainException : Exception
    {
        public IgnoreDomainException() : base() { }
    }

}
