/*
 * Limits how often a notification with a given name may be sent, by keeping each name's last send
 * time in an XML file. OKToSend wraps OKToSendInternal in a retry loop, and OKToSendInternal reads
 * the file, decides, and writes the new time back. Every failure ends in permission to send.
 */
using System;
using System.Xml;
using System.IO;
using System.Threading;

namespace LanraZo.Util
{
   public class NotificationLimiter
   {
      /// <summary>
      /// Up to 10 retries, 250 ms apart (about 2.5 seconds), when the file cannot be opened.
      /// </summary>
      private const int RetryOpenTime = 250;
      private const int RetryOpenCount = 10;
      private string _FileName;

      public NotificationLimiter(string fileName)
      {
         _FileName = fileName;
      }

      public static bool OKToSend(string fileName, string errorName, int timeoutMinutes)
      {
         return new NotificationLimiter(fileName).OKToSend(errorName, timeoutMinutes);
      }

      public bool OKToSend(string errorName, int timeoutMinutes)
      {
         int retryCount = 0;

         while (true)
         {
            try
            {
               return OKToSendInternal(errorName, timeoutMinutes);
            }
            catch (IOException)
            {
               // An IOException, such as another process holding the file, is retried. After the
               // last retry, or on any other exception, true is returned, so file problems allow
               // sending rather than block it.
               retryCount++;
               if (retryCount <= RetryOpenCount)
               {
                  Thread.Sleep(RetryOpenTime);
               }
               else
               {
                  // Give up
                  return true;
               }
            }
            catch (Exception)
            {
               return true;
            }
         }
      }

      private bool OKToSendInternal(string errorName, int timeoutMinutes)
      {
         XmlDocument doc = new XmlDocument();
         XmlNode node = null;
         XmlAttribute attribute;

         if (File.Exists(_FileName))
         {
            doc.Load(_FileName);

            foreach (XmlNode candidate in doc.DocumentElement.SelectNodes("//errors/error"))
            {
               if (candidate.Attributes["name"] != null && candidate.Attributes["name"].Value == errorName)
               {
                  node = candidate;
                  break;
               }
            }

            if (node != null)
            {
               DateTime lastDateTime;

               // Only a present, parseable timestamp still inside the window blocks sending. With
               // 60 minutes and a last send at 10:00, a check at 10:30 returns false and one at
               // 11:00 falls through. The time is written and parsed in the current culture's
               // format.
               if (node.Attributes["lastDateTime"] != null &&
                   DateTime.TryParse(node.Attributes["lastDateTime"].Value, out lastDateTime) &&
                   DateTime.Now < lastDateTime.AddMinutes(timeoutMinutes))
               {
                  // Not ok to send yet
                  return false;
               }

               // Found it and it is time to send again, delete the old entry
               node.ParentNode.RemoveChild(node);
            }
         }
         else
         {
            // With no file yet, the code starts from an empty errors root so the new entry can be
            // appended, and saving creates the file.
            doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><errors />");
         }

         node = doc.CreateElement("error");

         attribute = doc.CreateAttribute("name");
         attribute.Value = errorName;
         node.Attributes.Append(attribute);

         attribute = doc.CreateAttribute("lastDateTime");
         attribute.Value = DateTime.Now.ToString();
         node.Attributes.Append(attribute);

         doc.DocumentElement.AppendChild(node);

         doc.Save(_FileName);

         return true;
      }

   }
}
