using System;
using System.IO;
using System.Xml;
using System.Threading;
using SecondOpinion;

namespace SecondOpinion.Log4NetExtenders
{

    /// <summary>
    /// A Log4Net exception appender (sends email when an exception is 
    /// logged) that limits the number of emails by only sending the error
    /// one in the configured TimeSpan.  It logs the error in its own
    /// XML file for future review.
    /// </summary>
    public class LimitingSmtpAppender : log4net.Appender.SmtpAppender
    {
        /// <summary>
        /// Milliseconds between retries. With RetryOpenCount at 10, a locked or unreadable file
        /// delays the log call by up to about 2.5 seconds before the mail is sent anyway.
        /// </summary>
        private const int RetryOpenTime = 250;
        private const int RetryOpenCount = 10;
        /// <summary>
        /// Default window: an error whose recorded send time is less than 60 minutes old is not
        /// mailed again.
        /// </summary>
        private int m_ErrorTimeoutMinutes = 60;
        private string m_ErrorFileName;

        #region Main Methods

        /// <summary>
        /// This method takes the message sent in and strips away anything after
        /// the first carriage return.  This is done to cut out things like 
        /// line numbers.
        /// </summary>
        /// <param name="allLines">The entire message to check</param>
        /// <returns>The relevant comparison info</returns>
        private string RelevantCompareInfo(string allLines)
        {
            string relevant = allLines;
            // Keeps at most the first two lines, each with its CRLF, so text further down the
            // message does not make otherwise equal errors look different. For example,
            // "A\r\nB\r\nC" gives "A\r\nB\r\n". With no CRLF, or a CRLF at position 0, the whole
            // message is kept.
            int index = allLines.IndexOf("\r\n");
            if (index > 0)
            {
                // Cut out the first line
                relevant = allLines.Substring(0, index + 2);

                // Cut out the next line
                int nextIndex = allLines.Replace(relevant, string.Empty).IndexOf("\r\n");
                if (nextIndex > 0)
                {
                    relevant += allLines.Substring(relevant.Length, nextIndex + 2);
                }
            }
            return relevant;
        }
        /// <summary>
        /// This method takes the error that would be sent in an email and checks
        /// to see if it has been sent within the time period.  This provides a 
        /// wrapper in which retries are handled.
        /// </summary>
        /// <param name="errorName">The name of the error</param>
        /// <returns>Whether or not the error may be sent out in email</returns>
        private bool OKToSend(string errorName)
        {
            // An IOException is retried RetryOpenCount times. Any other failure, or running out of
            // retries, returns true, so the mail is still sent rather than lost.
            int retryCount = 0;
            bool returnVal = false;
            while (true)
            {
                try
                {
                    returnVal = OKToSendInternal(errorName);
                }
                catch (IOException)
                {
                    retryCount++;
                    if (retryCount <= RetryOpenCount)
                    {
                        Thread.Sleep(RetryOpenTime);
                        continue;
                    }
                    else
                    {
                        returnVal = true;
                        break;
                    }
                }
                catch
                {
                    returnVal = true;
                    break;
                }
                break;
            }
            return returnVal;
        }
        /// <summary>
        /// This method takes the error that would be sent in an email and checks
        /// to see if it has been sent within the time period.  This method does
        /// the actual work, where the above one handles simple retries.
        /// </summary>
        /// <param name="errorName">The name of the error</param>
        /// <returns>Whether or not the error has been recently sent out in email</returns>
        private bool OKToSendInternal(string errorName)
        {
            XmlDocument doc = new XmlDocument();
            // Without a resolver, no DTD or external entity is fetched while the file loads.
            doc.XmlResolver = null;

            XmlNode error = null;

            // This is the error file, load it (maybe)
            if (File.Exists(m_ErrorFileName))
            {
                doc.Load(m_ErrorFileName);

                // Find the error
                foreach (XmlNode node in doc.DocumentElement.SelectNodes("//errors/error"))
                {
                    // The name must match exactly, and the first matching entry wins.
                    if (node.Attributes["name"] != null && node.Attributes["name"].Value == errorName)
                    {
                        error = node;
                        break;
                    }
                }

                // If the error node has already been created, check the time
                if (error != null)
                {
                    DateTime lastDateTime;

                    // If its within the time period, return false - we dont need to send it
                    if (error.Attributes["lastDateTime"] != null &&
                        DateTime.TryParse(error.Attributes["lastDateTime"].Value, out lastDateTime) &&
                        DateTime.Now < lastDateTime.AddMinutes(m_ErrorTimeoutMinutes))
                    {
                        return false;
                    }
                    else // otherwise, remove it
                        error.ParentNode.RemoveChild(error);
                }
            }
            // The error file didn't exist, create document structure
            else
                doc.LoadXml(@"<?xml version=""1.0"" encoding=""UTF-8""?><errors />");

            // Create the node, set its attributes
            error = doc.CreateElement("error");
            XmlAttribute nameAttribute = doc.CreateAttribute("name");
            nameAttribute.Value = errorName;
            error.Attributes.Append(nameAttribute);
            XmlAttribute dateAttribute = doc.CreateAttribute("lastDateTime");
            // Local time in the current culture's format, which is what TryParse reads back above.
            dateAttribute.Value = DateTime.Now.ToString();
            error.Attributes.Append(dateAttribute);

            // Add the node and save
            doc.DocumentElement.AppendChild(error);
            // The file is saved before true is returned, so the window starts even if the mail
            // later fails or is skipped.
            doc.Save(m_ErrorFileName);

            return true;
        }

        /// <summary>
        /// Overrides SendBuffer method, only sends the buffer if the error has not 
        /// been sent recently.
        /// </summary>
        /// <param name="events">The log events (exceptions)</param>
        protected override void SendBuffer(log4net.Core.LoggingEvent[] events)
        {
            // Chose to only go with the data in the last exception
            log4net.Core.LoggingEvent eventToSend = events[events.GetLength(0) - 1];
            
            // If the event being sent isn't a string, just send it, nothing we can compare
            // Otherwise, check if its okay to send, sending if so
            if (!(eventToSend.MessageObject is string) ||
                OKToSend(RelevantCompareInfo(Convert.ToString(eventToSend.MessageObject))))
            {
                base.SendBuffer(events);
            }
        }
        #endregion
        /// <summary>
        /// Overriden method - does not actually send an email if we are debugging
        /// </summary>
        /// <param name="messageBody">The body of the message</param>
        protected override void SendEmail(string messageBody)
        {
            // When a debugger is attached, or the bus disallows sending, the mail is dropped. The
            // send time has already been recorded, so that error stays suppressed for the full
            // window.
            if (!System.Diagnostics.Debugger.IsAttached && SecondOpinionBus.Instance.GetAllowSendingErrorsToDeveloper())
            {
                // The setting is read on every send, so a change applies to the next mail.
                base.EnableSsl = SecondOpinionBus.Instance.GetSMTPUseSsl();
                base.SendEmail(messageBody);
            }     
        }
        #region Properties
        /// <summary>
        /// Gets or set the file name to store error timing data in.
        /// </summary>
        public string ErrorFileName
        {
            // Must point to a writable path. A null or unwritable name makes OKToSendInternal
            // throw, and OKToSend treats that as permission to send.
            get { return m_ErrorFileName; }
            set { m_ErrorFileName = value; }
        }
        /// <summary>
        /// Gets or sets the time between sending the same erorr in email
        /// </summary>
        public int ErrorTimeoutMinutes
        {
            // Zero or a negative value lets every occurrence through.
            get { return m_ErrorTimeoutMinutes; }
            set { m_ErrorTimeoutMinutes = value; }
        }
        #endregion
    }
}
