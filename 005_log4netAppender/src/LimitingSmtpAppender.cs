using System;
using System.Linq;

using log4net.Core;

namespace log4net.Appender
{
    /// <summary>
    /// LimitingSmtpAppender
    /// </summary>
    public class LimitingSmtpAppender : SmtpAppender
    {
        #region Properties
        /// <summary>
        /// Log file to track error emails
        /// </summary>
        private string m_ErrorFileName;

        /// <summary>
        /// Timeout in minutes for retry sending the error message
        /// </summary>
        private int m_ErrorTimeoutMinutes = 60;

        /// <summary>
        /// Number of milliseconds to wait between retrying opening error file
        /// </summary>
        private const int RetryOpenTime = 250;

        /// <summary>
        /// Number of times to retry opening error file
        /// </summary>
        private const int RetryOpenCount = 10;
        #endregion



        /// <summary>
        /// Initializes a new instance of the <see cref="LimitingSmtpAppender"/> class.
        /// </summary>
        public LimitingSmtpAppender()
        {
        }

        protected override void SendBuffer(LoggingEvent[] events)
        {
            // Only the last event in the buffer decides whether the whole buffer is mailed.
            LoggingEvent oEvent = events[events.GetLength(0) - 1];
            // Non-string message objects skip the flood check and are always sent.
            if (oEvent.MessageObject is string)
            {
                if (!OKToSend(FirstLine(Convert.ToString(oEvent.MessageObject)))) // dont send if flood
                { return; }
            }
            base.SendBuffer(events);
        }


        protected override void SendEmail(string messageBody)
        {
            base.SendEmail(messageBody);
        }

        /// <summary>
        /// Parses the first line in a string to eliminate accumulating
        /// the whole message to generate an error filter.
        /// </summary>
        /// <param name="line"></param>
        private string FirstLine(string line)
        {
            // Only "\r" ends the first line; a message broken with a bare "\n" is keyed by its
            // whole text.
            int pos = line.IndexOf("\r");

            if (pos >= 0)
                line = line.Substring(0, pos);

            return line;
        }

        /// <summary>
        /// Prevents mail flood to helpdesk
        /// </summary>
        /// <param name="errorName">Name of the error to use in filter</param>
        /// <returns>True if OK To Send, otherwise false</returns>
        private bool OKToSend(string errorName)
        {
            // Retry open, but only a few times
            for (int retrycount = 0; true; retrycount++)
            {
                try
                {
                    // Each call reloads the file, so a retry sees any change made while this one
                    // was locked out; a send is recorded only when this call returns true.
                    return OKToSendInternal(errorName);
                }
                catch (System.IO.IOException)
                {
                    // After the first try plus RetryOpenCount retries at 250 ms each (about 2.5 s
                    // of waiting), give up and fall through to sending.
                    if (retrycount >= RetryOpenCount) break;
                    System.Threading.Thread.Sleep(RetryOpenTime);
                }
                catch (System.Exception)
                {
                    // Eat it
                    break;
                }
            }

            // If we got here then there is a big problem---send the email then
            return true;
        }

        /// <summary>
        /// Prevents mail flood to helpdesk
        /// </summary>
        /// <param name="errorName">Name of the error to use in filter</param>
        /// <returns>True if OK To Send, otherwise false</returns>
        private bool OKToSendInternal(string errorName)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // No resolver, so loading the file never fetches external DTDs or entities.
            doc.XmlResolver = null;
            System.Xml.XmlNode node = null;
            string filter;
            DateTime lastdt;
            if (System.IO.File.Exists(m_ErrorFileName))
            {
                doc.Load(m_ErrorFileName);

                filter = "//errors/error";
                foreach (System.Xml.XmlNode candidate in doc.DocumentElement.SelectNodes(filter))
                {
                    if (candidate.Attributes["name"] != null && candidate.Attributes["name"].Value == errorName)
                    {
                        node = candidate;
                        break;
                    }
                }

                if (node != null)
                {
                    // Only filter for the timeout
                    if (node.Attributes["lastDateTime"] != null &&
                        DateTime.TryParse(node.Attributes["lastDateTime"].Value, out lastdt))
                    {
                        // The timeout counts from the last recorded send. With the default 60
                        // minutes, an error sent at 10:00 is suppressed until 11:00; a stamp that
                        // fails to parse never suppresses.
                        if (DateTime.Now < lastdt.AddMinutes(m_ErrorTimeoutMinutes))
                        {
                            return false;
                        }
                    }
                    // The old entry is dropped and a fresh one appended below, so each name keeps
                    // a single element whose time is the latest send.
                    node.ParentNode.RemoveChild(node);
                }
            }
            else
            {
                // A missing file starts an empty <errors/> root, so the first occurrence of any
                // error is sent and recorded.
                doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><errors />");
            }

            node = doc.CreateElement("error");

            System.Xml.XmlAttribute nameAtt = doc.CreateAttribute("name");
            nameAtt.Value = errorName;
            node.Attributes.Append(nameAtt);

            System.Xml.XmlAttribute dateAtt = doc.CreateAttribute("lastDateTime");
            // Written in the current culture's default format and read back by DateTime.TryParse,
            // so the file only stays usable under a matching culture.
            dateAtt.Value = DateTime.Now.ToString();
            node.Attributes.Append(dateAtt);

            doc.DocumentElement.AppendChild(node);

            // The file is rewritten on every permitted send; an IOException here is retried like
            // one from the load.
            doc.Save(m_ErrorFileName);

            return true;
        }

        /// <summary>
        /// Gets or sets the error file name
        /// </summary>
        /// <value>The error file name.</value>
        public string ErrorFileName
        {
            get { return m_ErrorFileName; }
            set { m_ErrorFileName = value; }
        }

        /// <summary>
        /// Gets or sets the length of the error timeout lag in minutes
        /// </summary>
        /// <value>The error timeout in minutes.</value>
        public int ErrorTimeoutMinutes
        {
            get { return m_ErrorTimeoutMinutes; }
            set { m_ErrorTimeoutMinutes = value; }
        }
    }
}
