/*
 * Calls each job of AuthCommon on input of its own and prints the results. MyLogManager's
 * entries go through log4net as set up by log4net.config beside the program: to the console and
 * to Log/AuthCommon.Example.log.
 */
using System;
using System.IO;
using log4net;
using log4net.Config;
using AuthCommon;

namespace AuthCommon.Example
{
    class Program
    {
        static void Main(string[] args)
        {
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log4net.config");
            XmlConfigurator.Configure(LogManager.GetRepository(typeof(MyLogManager).Assembly), new FileInfo(config));

            DateTime date = new DateTime(2023, 9, 27, 7, 5, 0);
            Console.WriteLine("Gregorian:                  {0:yyyy-MM-dd HH:mm}", date);
            Console.WriteLine("Persian:                    {0}", PersianDateHelper.DateTimeToPersian(date));
            Console.WriteLine("Persian, short year, time:  {0}", PersianDateHelper.DateTimeToPersianWithShortYearAndTime(date));
            Console.WriteLine("Day and month names:        {0}, {1}", PersianDateHelper.ToPersianDayName(date),
                PersianDateHelper.ToPersianMonthName(PersianDateHelper.Persian.GetMonth(date)));
            Console.WriteLine("1402/07/05 14:30 -> {0:yyyy-MM-dd HH:mm}", PersianDateHelper.PersianToDateTime("1402/07/05 14:30"));
            PersianDateHelper.Span span = PersianDateHelper.Difference(PersianDateHelper.PersianToDateTime("1401/05/20"), date);
            Console.WriteLine("1401/05/20 to 1402/07/05: {0} ({1})", span, span.ToString(12));

            MyLogManager.CreateLog("debug: service address read from settings");
            MyLogManager.CreateLog("info: customer logged in", Enums.LogTypes.Info);
            MyLogManager.CreateLog("warn: traffic almost used up", Enums.LogTypes.Warn);
            MyLogManager.CreateLog("error: summary could not be read", Enums.LogTypes.Error);
            MyLogManager.CreateLog("fatal: service unreachable", Enums.LogTypes.Fatal);
            try
            {
                PersianDateHelper.PersianToDateTime("1402/13/01");
            }
            catch (InvalidPersianDateException ex)
            {
                MyLogManager.CreateLog("error with exception: bad date from the service", ex, Enums.LogTypes.Error);
            }

            SecurityException security = new SecurityException(Enums.ExceptionType.IncorrectUsernameOrPassword);
            Console.WriteLine("SecurityException: {0}", security.Message);
            Console.WriteLine("With detail:       {0}", new SecurityException(Enums.ExceptionType.UserNotFound, "ali").Message);
            LogManager.Shutdown();
        }
    }
}
