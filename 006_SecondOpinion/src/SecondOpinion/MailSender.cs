/*
 * Sends one message to a list of recipients by email and, when an SMS gateway is configured, by
 * text message, and reports which recipients succeeded or failed. SendMail is the entry point. It
 * splits the recipients into email and phone lists, sends the email list either directly over SMTP
 * or through an HTTP gateway that adds a DKIM signature, then appends SMS results to the same
 * tracker. SMTP, DKIM and SMS settings are read lazily from the shared bus and cached in static
 * fields for the life of the process. An optional calendar invitation is attached as a
 * text/calendar view.
 */
using MiteRen;
using System;
using System.Collections.Generic;
using System.Net.Mail;

namespace SecondOpinion
{
    /// <summary>
    /// All state is static, so settings and the SNS client are shared by every caller once they are
    /// loaded.
    /// </summary>
    public static class MailSender
    {
        /// <summary>
        /// The single bus supplies all SMTP, DKIM and SMS settings and the log that records every
        /// send result.
        /// </summary>
        private static IMiteRenBus _Bus = MiteRenBus.Instance;

        private static SMTPInfo _smtpInfo { get; set; }
        /// <summary>
        /// Builds the settings from the bus on the first read and returns the cached object
        /// afterwards, so later changes on the bus are not picked up.
        /// </summary>
        public static SMTPInfo smtpInfo
        {
            get
            {
                if (_smtpInfo == null)
                {
                    _smtpInfo = new SMTPInfo
                    {
                        Host = _Bus.GetSMTPHost(),
                        Port = _Bus.GetSMTPPort(),
                        Username = _Bus.GetSMTPUsername(),
                        Password = _Bus.GetSMTPEncryptedPassword(),
                        Subject = _Bus.GetSMTPSubject(),
                        Footer = _Bus.GetSMTPEmailFooter(),
                        UseSslTls = _Bus.GetSMTPUseSsl(),
                    };
                }
                return _smtpInfo;
            }
        }
        /// <summary>
        /// Plain holder for the SMTP values read from the bus; both the direct SMTP path and the
        /// DKIM gateway payload copy from it.
        /// </summary>
        public class SMTPInfo
        {
            public string Host { get; set; }
            public int Port { get; set; }
            public string Username { get; set; }
            public string Password { get; set; }
            public string Subject { get; set; }
            public string Footer { get; set; }
            public bool UseSslTls { get; set; }
        }

        private static MiteRenBus.SMTPDKIMInfo _dkimInfo { get; set; }
        static bool hasRunDKIMInfo = false;
        /// <summary>
        /// The hasRunDKIMInfo flag lets a null result be cached as well, so an absent DKIM
        /// configuration is looked up only once and SendMail then always takes the plain SMTP path.
        /// </summary>
        public static MiteRenBus.SMTPDKIMInfo dkimInfo
        {
            get
            {
                if (_dkimInfo == null && hasRunDKIMInfo == false)
                {
                    _dkimInfo = _Bus.GetSMTPDKIMInfo();
                    hasRunDKIMInfo = true;
                }
                return _dkimInfo;
            }
        }


        private static MiteRenBus.SMSGatewayInfo _smsInfo { get; set; }
        static bool hasRunSMSInfo = false;
        /// <summary>
        /// Returns null when the bus has no gateway or reports its type as Unknown; null means SMS
        /// is disabled, and SendMail and DetermineAndGetClassifiedRecipients both check for it.
        /// </summary>
        public static MiteRenBus.SMSGatewayInfo smsInfo
        {
            get
            {
                if(_smsInfo == null && hasRunSMSInfo == false)
                {
                    _smsInfo = _Bus.GetSMSGatewayInfo();
                    // An Unknown gateway type is treated exactly like no gateway, and the flag
                    // below keeps that null from triggering another lookup.
                    if (_smsInfo == null || _smsInfo.Type == MiteRenBus.SMSGatewayInfo.GatewayType.Unknown)
                    {
                        _smsInfo = null;
                    }
                    hasRunSMSInfo = true;
                }
                return _smsInfo;
            }
        }

        private static Amazon.SimpleNotificationService.AmazonSimpleNotificationServiceClient _snsClient { get; set; }
        /// <summary>
        /// Requires smsInfo to be non-null; it is read only from SendSMS, which runs only when
        /// smsInfo exists.
        /// </summary>
        public static Amazon.SimpleNotificationService.AmazonSimpleNotificationServiceClient snsClient
        {
            get
            {
                if(_snsClient == null)
                {
                    // The region comes from the gateway's system name, and the key and secret are
                    // passed straight to the AWS SDK client.
                    Amazon.RegionEndpoint region = Amazon.RegionEndpoint.GetBySystemName(MailSender.smsInfo.RegionSystemName);
                    string key = MailSender.smsInfo.Key;
                    string secret = MailSender.smsInfo.Secret;
                    _snsClient = new Amazon.SimpleNotificationService.AmazonSimpleNotificationServiceClient(key, secret, region);
                }
                return _snsClient;
            }
        }


        /// <summary>
        /// Input to SendMail: HTMLMessageString is used as the email HTML view, the plain-text body
        /// and the SMS text, and Recipients may mix email addresses and phone numbers.
        /// </summary>
        public class MailRequest
        {
            public string HTMLMessageString { get; set; }
            public List<string> Recipients { get; set; }
            /// <summary>
            /// Prepended to each success log line as prefix, colon, recipient.
            /// </summary>
            public string SuccessfullSendLogPrefix { get; set; }
            public SecondOpinion.ws.utility.iCal CalendarInfo { get; set; }
            public string SubjectOverride { get; set; }
        }

        /// <summary>
        /// Collects recipient strings by outcome; the DKIM gateway returns this same shape as JSON,
        /// so the property names must match that JSON.
        /// </summary>
        public class SuccessTrackerResponse
        {
            public List<string> succeeded { get; set; }
            public List<string> failed { get; set; }

            public SuccessTrackerResponse()
            {
                succeeded = new List<string>();
                failed = new List<string>();
            }
        }




        /// <summary>
        /// Email results come back as a new tracker, and SendSMS then appends to that same object,
        /// so the result holds both channels.
        /// </summary>
        public static SuccessTrackerResponse SendMail(MailRequest request)
        {
            SuccessTrackerResponse _successTracker = new SuccessTrackerResponse();

            // Classification must happen first, because the email and SMS senders each receive
            // only their own sublist.
            ClassifiedRecipients classifiedRecipients = DetermineAndGetClassifiedRecipients(request);

            // send emails with dkim or without
            if (dkimInfo == null)
            {
                // Reading dkimInfo above triggers the one-time DKIM lookup, and this direct SMTP
                // path is used whenever that lookup returned null.
                _successTracker = MailSender.SendSMTPMail(request, classifiedRecipients.EmailRecipients);
            }
            else
            {
                _successTracker = MailSender.SendDKIMSMTPMail(request, classifiedRecipients.EmailRecipients);
            }

            // send sms msgs
            if (smsInfo != null)
            {
                // The tracker from the email step is passed in and extended rather than replaced.
                _successTracker = MailSender.SendSMS(request, classifiedRecipients.SMSRecipients, _successTracker);
            }
            return _successTracker;
        }





        #region Send SMTP

        /// <summary>
        /// An empty or null list returns an empty tracker without connecting to the server.
        /// </summary>
        private static SuccessTrackerResponse SendSMTPMail(MailRequest request, List<string> emailRecipiants)
        {
            SuccessTrackerResponse _successTracker = new SuccessTrackerResponse();
            if (emailRecipiants == null || emailRecipiants.Count == 0)
            {
                return _successTracker;
            }

            // Uses the cached SMTP settings; the sender address is the SMTP username.
            System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient();
            client.Credentials = new System.Net.NetworkCredential(smtpInfo.Username, smtpInfo.Password);
            client.Host = smtpInfo.Host;
            client.Port = smtpInfo.Port;
            client.EnableSsl = smtpInfo.UseSslTls;
            MailMessage mail = new MailMessage();
            mail.Subject = smtpInfo.Subject;
            mail.From = new MailAddress(smtpInfo.Username);

            // alternative HTML message (to keep spammers away)
            System.Net.Mail.AlternateView htmlView = System.Net.Mail.AlternateView.CreateAlternateViewFromString(request.HTMLMessageString, null, "text/html");
            // The HTML text is added as an alternate view, while the plain-text body below serves
            // clients that cannot show HTML.
            mail.AlternateViews.Add(htmlView);

            // plain text view
            mail.Body = request.HTMLMessageString.Replace("<br />", System.Environment.NewLine);
            // The body is the HTML string with only the "<br />" tags turned into line breaks, and
            // any other markup stays in the text.
            mail.IsBodyHtml = false;

            // override the subject line
            if (!string.IsNullOrEmpty(request.SubjectOverride))
            {
                // The override is applied before the calendar is built because createAndAttachICS
                // copies mail.Subject into the event SUMMARY.
                mail.Subject = request.SubjectOverride;
            }

            //Create and attach ICS file if required.
            if(request.CalendarInfo != null)
            {
                // The helper adds a view to this same message object, so reassigning mail keeps
                // the same instance.
                createAndAttachICSResponseClass createAndAttachICSResponse = createAndAttachICS(mail, request.CalendarInfo);
                mail = createAndAttachICSResponse.mail;
            }

            // One MailMessage is reused, and To holds a single recipient per send, so each person
            // gets a separate message and cannot see the other addresses.
            foreach (string emailTo in emailRecipiants)
            {
                try
                {
                    mail.To.Add(emailTo);
                    client.Send(mail);
                    _successTracker.succeeded.Add(emailTo);
                    _Bus.Log.Info(request.SuccessfullSendLogPrefix + ": " + emailTo);
                    // To is cleared after each send, on success and in the catch block alike, so
                    // the next loop pass starts with an empty list.
                    mail.To.Clear();
                }
                catch (Exception ex)
                {
                    // A failure is recorded and the loop moves on, so one bad address never stops
                    // delivery to the rest.
                    mail.To.Clear();
                    _successTracker.failed.Add(emailTo);
                    string message = "";
                    // Walks the InnerException chain and joins every message, because SMTP errors
                    // often carry the useful detail in an inner exception.
                    Exception temp = ex;
                    while (temp != null)
                    {
                        message += temp.Message;
                        temp = temp.InnerException;
                    }
                    _Bus.Log.Info("MailTo: " + emailTo + " could not be sent. Exception: " + message);
                    continue;
                }
            }
            return _successTracker;
        }

        /// <summary>
        /// Result of createAndAttachICS; callers here read only mail.
        /// </summary>
        public class createAndAttachICSResponseClass
        {
            public MailMessage mail { get; set; }
            public string icsFile { get; set; }
        }

        /// <summary>
        /// Builds a minimal iCalendar document with one event and adds it to the message as a
        /// text/calendar alternate view. IsCancel selects METHOD CANCEL instead of REQUEST, both in
        /// the body and in the content type.
        /// </summary>
        private static createAndAttachICSResponseClass createAndAttachICS(MailMessage mail, SecondOpinion.ws.utility.iCal iCal)
        {
            createAndAttachICSResponseClass response = new createAndAttachICSResponseClass();
            response.mail = mail;

            //Generate MIME type 
            string[] lines = new string[] {
                "BEGIN:VCALENDAR",
                "VERSION:2.0",
                "PRODID:-//Northwind Care Ltd.//Northwind Scheduler//EN",
                "METHOD:" + (iCal.IsCancel ? "CANCEL" : "REQUEST"),
                "BEGIN:VEVENT",
                "DTSTAMP:" + DateTime.UtcNow.ToString("yyyyMMdd\\THHmmss\\Z"),
                "TRANSP:OPAQUE",
                "UID:" + iCal.ID,
                "ORGANIZER:" + iCal.Organizer,
                "SEQUENCE:" + iCal.Sequence.ToString(),
                "DTSTART:" + iCal.StartDate.ToUniversalTime().ToString("yyyyMMdd\\THHmmss\\Z"),
                "DTEND:" + iCal.EndDate.ToUniversalTime().ToString("yyyyMMdd\\THHmmss\\Z"),
                "LOCATION:" + iCal.Location,
                "DESCRIPTION;ENCODING=QUOTED-PRINTABLE:" + iCal.Description,
                "SUMMARY:" + mail.Subject,
                "PRIORITY:3",
                "END:VEVENT",
                "END:VCALENDAR"
            };

            // The method parameter must match the METHOD line in the body so mail clients treat
            // the view as an invite or a cancellation.
            System.Net.Mime.ContentType contype = new System.Net.Mime.ContentType("text/calendar;method=" + (iCal.IsCancel ? "CANCEL" : "REQUEST"));
            string calString = "";

            // Joins the lines with CRLF, the line break iCalendar uses, with no separator before
            // the first line or after the last.
            foreach (string s in lines)
            {
                if (string.IsNullOrEmpty(calString))
                {
                    calString = s;
                }
                else
                {
                    calString = calString + "\r\n" + s;
                }
            }

            // Added as an alternate view rather than as an attachment, which is the form clients
            // read as an inline meeting request.
            AlternateView avCal = AlternateView.CreateAlternateViewFromString(calString, contype);

            // Seven-bit encoding assumes the event text is plain ASCII.
            avCal.TransferEncoding = System.Net.Mime.TransferEncoding.SevenBit;
            mail.AlternateViews.Add(avCal);

            return response;
        }

        #endregion



        #region Send DKIM


        /// <summary>
        /// JSON payload posted to the DKIM gateway. Newtonsoft serializes the property names as
        /// written, so renaming any of them changes what the gateway receives.
        /// </summary>
        public class Post_SendMail
        {
            public string Host { get; set; }
            public int Port { get; set; }
            public string Username { get; set; }
            public string Password { get; set; }
            public string Subject { get; set; }
            public string Footer { get; set; }
            public string HTMLMessageString { get; set; }
            public List<string> Recipients { get; set; }
            public string DKIMDomain { get; set; }
            public string DKIMSelector { get; set; }
            public string DKIMPrivateKey { get; set; }
            public bool UseSslTls { get; set; }
            public SecondOpinion.ws.utility.iCal CalendarInfo { get; set; }
            public string SubjectOverride { get; set; }
        }
        /// <summary>
        /// Sends all email recipients in one gateway call and then logs the per-recipient outcome
        /// the gateway reports.
        /// </summary>
        private static SuccessTrackerResponse SendDKIMSMTPMail(MailRequest request, List<string> emailRecipiants)
        {
            SuccessTrackerResponse _successTracker = new SuccessTrackerResponse();
            if (emailRecipiants == null || emailRecipiants.Count == 0)
            {
                return _successTracker;
            }

            // Footer is sent empty when the HTML already contains it, so the gateway does not add
            // a second copy.
            _successTracker = getResponse(new Post_SendMail()
            {
                UseSslTls = smtpInfo.UseSslTls,
                Host = smtpInfo.Host,
                Port = smtpInfo.Port,
                Username = smtpInfo.Username,
                Password = smtpInfo.Password,
                Subject = smtpInfo.Subject,
                Footer = (request.HTMLMessageString.Contains(smtpInfo.Footer) ) ? "" : smtpInfo.Footer,
                DKIMDomain = dkimInfo.SMTPDKIMDomain,
                DKIMPrivateKey = dkimInfo.SMTPDKIMPrivateKey,
                DKIMSelector = dkimInfo.SMTPDKIMSelector,
                HTMLMessageString = request.HTMLMessageString,
                Recipients = emailRecipiants,
                CalendarInfo = request.CalendarInfo,
                SubjectOverride = request.SubjectOverride,
            });


            // The log lines are written from the gateway's answer, because no individual sends
            // happen in this process.
            foreach (string successEmail in _successTracker.succeeded)
            {
                string emailTo = successEmail;
                _Bus.Log.Info(request.SuccessfullSendLogPrefix + ": " + emailTo);
            }
            foreach (string failedEmail in _successTracker.failed)
            {
                string emailTo = failedEmail;
                _Bus.Log.Info("MailTo: " + emailTo + " could not be sent.");
            }

            return _successTracker;
        }


        /// <summary>
        /// Posts the payload as UTF-8 JSON to the gateway URL from dkimInfo, blocks until the reply
        /// body is read, and deserializes it into a SuccessTrackerResponse.
        /// </summary>
        private static SuccessTrackerResponse getResponse(Post_SendMail request)
        {
            // build the http request
            using (var client = new System.Net.Http.HttpClient())
            {
                // sent POST
                var content = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(request), System.Text.Encoding.UTF8, "application/json");
                // Blocking on Result makes this synchronous, so SendMail does not return until the
                // gateway answers.
                var responseTask = client.PostAsync(dkimInfo.SMTPDKIMSenderGateway, content);

                // get the response
                var result = responseTask.Result.Content.ReadAsStringAsync();
                // The reply body must be JSON with succeeded and failed arrays to fill the
                // tracker.
                string response = result.Result;

                // convert and and return
                return Newtonsoft.Json.JsonConvert.DeserializeObject<SuccessTrackerResponse>(response);
            }
        }
        #endregion


        #region Send SMS

        /// <summary>
        /// Both lists start empty so callers can read Count without checking for null.
        /// </summary>
        public class ClassifiedRecipients
        {
            public List<string> SMSRecipients { get; set; }
            public List<string> EmailRecipients { get; set; }
            public ClassifiedRecipients()
            {
                SMSRecipients = new List<string>();
                EmailRecipients = new List<string>();
            }
        }

        /// <summary>
        /// Sorts recipients into SMS and email lists. A recipient is a phone number when it begins
        /// with digits, after any leading '+' is dropped, and those digits come to 10 or 11. For
        /// example, "+1" followed by ten digits with dashes becomes 11 digits and is sent as "+1…"
        /// by SMS. Ten digits followed by "@" and a domain match "^\d*@", become 10 digits, and are
        /// sent with "+1" added. A name such as "john@" yields no match and stays email. A 7-digit
        /// number falls to the else branch and is kept as email.
        /// </summary>
        private static ClassifiedRecipients ClassifyRecipients(List<string> allRecipients)
        {
            ClassifiedRecipients classifiedRecipients = new ClassifiedRecipients();

            foreach (string recipient in allRecipients)
            {
                // Dropping the leading '+' lets numbers already written in "+1…" form pass the
                // digit-only checks below.
                string phoneCheckRecipient = recipient.TrimStart('+');
                string numOnlyPhoneNumber = phoneCheckRecipient;

                // check if phone number
                if (phoneCheckRecipient.Contains("@"))
                {
                    // strip the user name 
                    numOnlyPhoneNumber = System.Text.RegularExpressions.Regex.Match(phoneCheckRecipient, @"^\d*@").ToString();

                }
                else
                {
                    // see if there is a number number in there?
                    numOnlyPhoneNumber = System.Text.RegularExpressions.Regex.Match(phoneCheckRecipient.Replace("-", "").Replace(" ", ""), @"^\d*").ToString();
                }

                // if there are no numbers in the front then this is not a phone number
                if (string.IsNullOrEmpty(numOnlyPhoneNumber))
                {
                    classifiedRecipients.EmailRecipients.Add(recipient);
                }
                // this is a phone number
                else
                {
                    // clean up
                    numOnlyPhoneNumber = numOnlyPhoneNumber.TrimEnd('@');
                    // Ten digits are treated as a North American number without a country code, so
                    // +1 is added to reach E.164 form.
                    if (numOnlyPhoneNumber.Length == 10)
                    {
                        numOnlyPhoneNumber = "+1" + numOnlyPhoneNumber;
                        classifiedRecipients.SMSRecipients.Add(numOnlyPhoneNumber);
                    }
                    else if (numOnlyPhoneNumber.Length == 11)
                    {
                        // Eleven digits are taken to already include the country code, so only '+'
                        // is added.
                        numOnlyPhoneNumber = "+" + numOnlyPhoneNumber;
                        classifiedRecipients.SMSRecipients.Add(numOnlyPhoneNumber);
                    }
                    // phone number but not USA or combined North America, this is not acceptable
                    else
                    {
                        // The original string, not the stripped digits, goes to the email list.
                        classifiedRecipients.EmailRecipients.Add(recipient);
                    }
                }
            }
            return classifiedRecipients;
        }


        /// <summary>
        /// With SMS disabled, nothing is classified: the request's own list becomes the email list
        /// as is, including any phone-like entries.
        /// </summary>
        private static ClassifiedRecipients DetermineAndGetClassifiedRecipients(MailRequest request)
        {
            ClassifiedRecipients classifiedRecipients = null;
            if (smsInfo == null)
            {
                // This assigns the same list object rather than a copy.
                classifiedRecipients = new ClassifiedRecipients()
                {
                    EmailRecipients = request.Recipients,
                };
            }
            else
            {
                // Only with a usable gateway are phone-like entries split off into SMS recipients.
                classifiedRecipients = ClassifyRecipients(request.Recipients);

            }
            return classifiedRecipients;
        }


        /// <summary>
        /// Appends results to the tracker passed in and returns that same object; an empty or null
        /// list leaves it unchanged.
        /// </summary>
        private static SuccessTrackerResponse SendSMS(MailRequest request, List<string> smsRecipients, SuccessTrackerResponse successTracker)
        {
            if (smsRecipients == null || smsRecipients.Count == 0)
            {
                return successTracker;
            }

            // start snsClient setup
            SetLowPriotitySmsAttributes(snsClient);

            // convert html message into sms friendly format
            // convert to plain text
            string textMessage = request.HTMLMessageString.Replace("<br />", System.Environment.NewLine);

            // convert linked html to sms friendly
            System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(textMessage, "(<a href='.*?</a>)");
            // Each anchor matched by "<a href='…</a>" is replaced by its URL alone, so "<a
            // href='X'>text</a>" becomes "X". Only single-quoted href values match, and other tags
            // are left in place.
            foreach (var indv in matches)
            {
                string linkedText = indv.ToString();

                // remove the href= start
                string linkedURLText = System.Text.RegularExpressions.Regex.Match(linkedText, "href='.*?'").ToString().Replace("href='", "").TrimEnd('\'');

                // replace the old html link text with just the text
                textMessage = textMessage.Replace(linkedText, linkedURLText);
            }


            // Every number gets the same text, and each publish is tried independently.
            foreach (var number in smsRecipients)
            {
                try
                {
                    // build publisher requrest
                    var request2 = new Amazon.SimpleNotificationService.Model.PublishRequest();
                    request2.Message = textMessage;

                    // number specified is E.164 format
                    request2.PhoneNumber = number;

                    // Sets the SNS origination number attribute so messages go out from the
                    // configured gateway number.
                    request2.MessageAttributes["AWS.MM.SMS.OriginationNumber"] = new Amazon.SimpleNotificationService.Model.MessageAttributeValue()
                    {
                        StringValue = smsInfo.OriginationNumber,
                        DataType = "String"
                    };

                    // send message
                    var response = snsClient.Publish(request2);

                    // validate
                    if (response.HttpStatusCode == System.Net.HttpStatusCode.OK)
                    {
                        // A number is added to succeeded only when Publish returns HTTP 200 OK.
                        successTracker.succeeded.Add(number);
                        _Bus.Log.Info(request.SuccessfullSendLogPrefix + ": " + number);
                    }
                }
                catch (Exception)
                {
                    // Any exception marks only this number as failed, and the loop continues with
                    // the next number.
                    successTracker.failed.Add(number);
                    _Bus.Log.Info("MailTo: " + number + " could not be sent.");
                    continue;
                }
            }
            return successTracker;
        }


        // reference: https://docs.aws.amazon.com/sns/latest/dg/sms_publish-to-phone.html

        /// <summary>
        /// High priority and carrier is charged.
        /// </summary>
        public static void SetHighPriotitySmsAttributes(Amazon.SimpleNotificationService.AmazonSimpleNotificationServiceClient snsClient)
        {
            // Sets the account-wide default SMS type to Transactional through the SNS
            // SetSMSAttributes call.
            Amazon.SimpleNotificationService.Model.SetSMSAttributesRequest setAttributesRequest = new Amazon.SimpleNotificationService.Model.SetSMSAttributesRequest();
            setAttributesRequest.Attributes.Add("DefaultSMSType", "Transactional");
            Amazon.SimpleNotificationService.Model.SetSMSAttributesResponse setAttributesResponse = snsClient.SetSMSAttributes(setAttributesRequest);

        }

        /// <summary>
        /// Low/Delayed priority and carrier is not charged.
        /// </summary>
        public static void SetLowPriotitySmsAttributes(Amazon.SimpleNotificationService.AmazonSimpleNotificationServiceClient snsClient)
        {
            // Sets the account-wide default SMS type to Promotional; SendSMS calls this before
            // every batch, so this setting applies to each message it sends.
            Amazon.SimpleNotificationService.Model.SetSMSAttributesRequest setAttributesRequest = new Amazon.SimpleNotificationService.Model.SetSMSAttributesRequest();
            setAttributesRequest.Attributes.Add("DefaultSMSType", "Promotional");
            Amazon.SimpleNotificationService.Model.SetSMSAttributesResponse setAttributesResponse = snsClient.SetSMSAttributes(setAttributesRequest);
        }


        #endregion

    }
}
