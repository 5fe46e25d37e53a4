/*
 * Tests the mail suppression of LimitingSmtpAppender without an SMTP server: a subclass records
 * each body it would mail, and the test feeds it error events. Suppression state lives in the
 * ErrorFileName file. A second appender reading the same file therefore sees what the first one
 * sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using Xunit;

namespace Libraries.Tests
{
    public class LimitingSmtpAppenderTests
    {
        // Records what would be mailed instead of talking to an SMTP server.
        class RecordingAppender : LimitingSmtpAppender
        {
            public readonly List<string> Sent = new List<string>();
            protected override void SendEmail(string messageBody) { Sent.Add(messageBody); }
            public void Send(params string[] messages)
            {
                var events = new List<LoggingEvent>();
                foreach (string m in messages)
                    events.Add(new LoggingEvent(typeof(RecordingAppender), null, "test", Level.Error, m, null));
                // SendBuffer runs the appender's own filtering, so only bodies it decides to mail
                // reach SendEmail and Sent.
                SendBuffer(events.ToArray());
            }
        }

        static RecordingAppender NewAppender(string file, int timeout)
        {
            var layout = new PatternLayout("%message%newline");
            // A log4net PatternLayout must be activated before it formats events.
            layout.ActivateOptions();
            return new RecordingAppender { Layout = layout, ErrorFileName = file, ErrorTimeoutMinutes = timeout };
        }

        [Fact]
        public void RepeatedMailIsSuppressedWithinTimeoutAndSentAfterIt()
        {
            // A new temporary file per run keeps records from earlier runs from suppressing these
            // messages; the finally block deletes it.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            try
            {
                var appender = NewAppender(file, 60);
                appender.Send("Disk full\r\nat line 1");
                appender.Send("Disk full\r\nat line 2");   // same first line: suppressed
                appender.Send("Network down");              // another error: sent
                Assert.Equal(2, appender.Sent.Count);
                Assert.Contains("Network down", appender.Sent[1]);

                // With a timeout of zero minutes, the "Disk full" record already in the shared
                // file has expired, so the message goes out again.
                var noTimeout = NewAppender(file, 0);        // timeout over: sent again
                noTimeout.Send("Disk full\r\nat line 3");
                Assert.Single(noTimeout.Sent);
            }
            finally { File.Delete(file); }
        }
    }
}
