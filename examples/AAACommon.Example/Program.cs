/*
 * Calls each job of AAACommon on input of its own and prints the results. FileLogger writes to
 * "\Log\" under the program's folder: under Mono run with MONO_IOMAP=all.
 */
using System;
using System.IO;
using AAACommon;

namespace AAACommon.Example
{
    class Program
    {
        static void Main(string[] args)
        {
            DateTime now = new DateTime(2024, 3, 19, 18, 45, 0);
            Console.WriteLine("Gregorian:            {0:yyyy-MM-dd HH:mm}", now);
            Console.WriteLine("Persian:              {0}", PersianDateHelper.DateTimeToPersian(now));
            Console.WriteLine("Persian, short year:  {0}", PersianDateHelper.DateTimeToPersianWithShortYear(now));
            Console.WriteLine("Persian, with time:   {0}", PersianDateHelper.DateTimeToPersianWithTime(now));
            Console.WriteLine("Persian, with names:  {0}", PersianDateHelper.DateTimeToPersianWithName(now));

            string text = "1403/01/01 08:15";
            Console.WriteLine("{0} -> {1:yyyy-MM-dd HH:mm}", text, PersianDateHelper.PersianToDateTime(text));
            Console.WriteLine("1402/12/30 -> {0}", PersianDateHelper.PersianToDateTimeNull("1402/12/30") == null ? "invalid date" : "valid");

            PersianDateHelper.Span span = PersianDateHelper.Difference(PersianDateHelper.PersianToDateTime("1402/01/01"), now);
            Console.WriteLine("1402/01/01 to {0}: {1}", PersianDateHelper.DateTimeToPersian(now), span);

            Console.WriteLine("Duration: {0}", DateTimeHelper.ToDuration(now, now.AddDays(2).AddHours(3).AddMinutes(20)));

            Console.WriteLine("MD5(\"password\"): {0}", SecurityHelper.MD5Hash("password"));

            // FileLogger drops the line silently when the Log folder is missing, so make it first.
            string logFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            Directory.CreateDirectory(logFolder);
            FileLogger.Log("example", "user {0} logged in from {1}", "ali", "10.0.0.5");
            try
            {
                try
                {
                    throw new IOException("modem did not answer");
                }
                catch (IOException ex)
                {
                    throw new InvalidOperationException("speed test failed", ex);
                }
            }
            catch (Exception ex)
            {
                FileLogger.Log("example", ex);
            }
            Console.WriteLine("Log written to {0}", Path.Combine(logFolder, "example_" + DateTime.Today.ToString("yyyyMMdd") + ".log"));
        }
    }
}
