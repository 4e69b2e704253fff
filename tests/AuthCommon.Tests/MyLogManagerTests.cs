using System;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using AuthCommon;
using Xunit;

namespace AuthCommon.Tests
{
    public class MyLogManagerTests
    {
        static readonly MemoryAppender Memory = new MemoryAppender();

        static MyLogManagerTests()
        {
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(MyLogManager).Assembly), Memory);
        }

        [Theory]
        [InlineData(Enums.LogTypes.Debug, "DEBUG")]
        [InlineData(Enums.LogTypes.Info, "INFO")]
        [InlineData(Enums.LogTypes.Warn, "WARN")]
        [InlineData(Enums.LogTypes.Error, "ERROR")]
        [InlineData(Enums.LogTypes.Fatal, "FATAL")]
        public void CreateLogArrivesAtItsLevel(Enums.LogTypes type, string level)
        {
            Exception ex = new InvalidOperationException("boom");
            Memory.Clear();
            MyLogManager.CreateLog("plain " + type, type);
            MyLogManager.CreateLog("with exception " + type, ex, type);

            LoggingEvent[] events = Memory.GetEvents();
            Assert.Equal(2, events.Length);
            Assert.All(events, e => Assert.Equal(level, e.Level.Name));
            Assert.All(events, e => Assert.Equal("AllLogs", e.LoggerName));
            Assert.Equal(new[] { "plain " + type, "with exception " + type }, new[] { events[0].RenderedMessage, events[1].RenderedMessage });
            Assert.Null(events[0].ExceptionObject);
            Assert.Same(ex, events[1].ExceptionObject);
        }

        [Fact]
        public void CreateLogDefaultsToDebug()
        {
            Memory.Clear();
            MyLogManager.CreateLog("no level");
            Assert.Equal(Level.Debug, Memory.GetEvents()[0].Level);
        }
    }
}
