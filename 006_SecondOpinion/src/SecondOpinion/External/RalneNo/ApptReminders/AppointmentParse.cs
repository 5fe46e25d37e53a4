/*
 * Reads a CSV export of appointments and sends each patient an e-mail and a text-message notice
 * built as HTML strings. The file-path constructor picks the file type from the file name and then
 * loads the rows. StartSending walks the loaded list, builds an e-mail/SMS request pair per row
 * through CreateMailRequests and FillRequests, and passes each filled request to
 * MailSender.SendMail. The message wording depends on both the row's status and the file type; a
 * row that matches no combination gets no body, so nothing is sent for it.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SecondOpinion.External.RalneNo.ApptReminders
{
    public class AppointmentParse
    {
        /// <summary>
        /// Set only by the file-path constructor; StartSending enumerates it, which throws on null,
        /// so an instance built with the parameterless constructor cannot send.
        /// </summary>
        public IList<Appointment> Appointments { get; private set; }

        /// <summary>
        /// Keyed by the exact Facility text from the CSV, with the default case-sensitive comparer;
        /// a facility not listed here gets no contact block in its messages.
        /// </summary>
        private Dictionary<string, ContactInfo> ContactInfoLookup = new Dictionary<string, ContactInfo> { { "CALAO EHRA",
            new ContactInfo()
            {
                Address = "100 Example Road<br />Sampletown, CA 00000",
                Phone = "555-010-0100"
            }
        } };

        /// <summary>
        /// Reminders is the default; only the file-path constructor can switch it to New, and
        /// FillRequests reads it for every row.
        /// </summary>
        private AppointmentFileTypes AppointmentFileType = AppointmentFileTypes.Reminders;

        /// <summary>
        /// Appended only to e-mail bodies; the SMS builders leave it out.
        /// </summary>
        private const string LegalNoticeHTML = "This e-mail communication (including any or all attachments) is intended only for the use of the person or entity to which it is addressed and may contain confidential and/or privileged material. If you are not the intended recipient of this e-mail, any use, review, retransmission, distribution, dissemination, copying, printing, or other use of, or taking of any action in reliance upon this e-mail, is strictly prohibited. If you have received this e-mail in error, please contact the sender and delete the original and any copy of this e-mail and any printout thereof, immediately. Your co-operation is appreciated.";

        public AppointmentParse()
        {
        }

        public AppointmentParse(string filePath)
        {
            FileInfo fileInfo = new FileInfo(filePath);
            // Only the file name is lowercased and tested, not the directory, so
            // "Appts_CREATED.csv" yields New while a file in a folder named "created" stays
            // Reminders.
            if(fileInfo.Name.ToLower().Contains("created"))
            {
                AppointmentFileType = AppointmentFileTypes.New;
            }
            Appointments = LoadFromCsv(filePath);
        }

        /// <summary>
        /// Sending goes row by row, e-mail first, then SMS. A request is passed on only if it has a
        /// recipient and a non-empty body, and the body test is what skips rows for which
        /// FillRequests wrote nothing.
        /// </summary>
        public bool StartSending()
        {
            MailRequests mailRequests;
            foreach (var appt in Appointments)
            {
                mailRequests = new MailRequests();
                mailRequests = CreateMailRequests(appt);
                if(mailRequests.EmailRequest.Recipients.Count > 0 && !string.IsNullOrEmpty(mailRequests.EmailRequest.HTMLMessageString))
                {
                    MailSender.SendMail(mailRequests.EmailRequest);
                }
                if(mailRequests.SMSRequest.Recipients.Count > 0 && !string.IsNullOrEmpty(mailRequests.SMSRequest.HTMLMessageString))
                {
                    MailSender.SendMail(mailRequests.SMSRequest);
                }
            }
            return false;
        }

        MailRequests CreateMailRequests(Appointment appt)
        {
            MailRequests mailRequests = new MailRequests();
            // Each list gets exactly one entry, the Email or CellPhone text as read from the row,
            // so the Count test in StartSending passes for every request built here.
            mailRequests.EmailRequest.Recipients.Add(appt.Email);
            mailRequests.SMSRequest.Recipients.Add(appt.CellPhone);
            // FillRequests writes subject, body and calendar data into these two request objects
            // in place.
            FillRequests(appt, mailRequests.EmailRequest, mailRequests.SMSRequest);
            return mailRequests;
        }

        void FillRequests(Appointment appt, MailSender.MailRequest emailRequest, MailSender.MailRequest smsRequest)
        {
            // Status matching is exact and case-sensitive. APPT in a New file gives the
            // new/updated notice, APPT in a Reminders file gives the reminder, CANCELLED in a New
            // file gives the cancellation; CANCELLED in a Reminders file and any other status
            // leave both bodies unset.
            switch (appt.AppointmentStatus)
            {
                case "APPT":
                    if (AppointmentFileType == AppointmentFileTypes.New)
                    {
                        GenerateNewEmailRequest(appt, emailRequest);
                        GenerateNewSMSRequest(appt, smsRequest);
                    }
                    else if (AppointmentFileType == AppointmentFileTypes.Reminders)
                    {
                        GenerateReminderEmailRequest(appt, emailRequest);
                        GenerateReminderSMSRequest(appt, smsRequest);
                    }
                    break;
                case "CANCELLED":
                    if (AppointmentFileType == AppointmentFileTypes.New)
                    {
                        GenerateCancelledEmailRequest(appt, emailRequest);
                        GenerateCancelledSMSRequest(appt, smsRequest);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds the HTML body first and only then the calendar entry, because the entry's
        /// Description copies the finished body, contact block and legal notice included.
        /// </summary>
        void GenerateNewEmailRequest(Appointment appt, MailSender.MailRequest emailRequest)
        {
            emailRequest.SubjectOverride = "New/Updated Appointment: " + appt.Facility;
            emailRequest.HTMLMessageString = "A new or updated appointment has been scheduled.<br /><br />";
            // The "f" format gives the full date with short time in the current thread culture, so
            // wording and order follow the server's culture settings.
            emailRequest.HTMLMessageString += "Date and Time: " + appt.AppointmentDateTime.ToString("f") + "<br /><br />";
            emailRequest.HTMLMessageString += GetContactInfo(appt);
            emailRequest.HTMLMessageString += LegalNoticeHTML;
            emailRequest.CalendarInfo = new SecondOpinion.ws.utility.iCal();
            emailRequest.CalendarInfo.StartDate = appt.AppointmentDateTime;
            // Every appointment is booked as 30 minutes long, for example a 14:30 start ends at
            // 15:00.
            emailRequest.CalendarInfo.EndDate = appt.AppointmentDateTime.AddMinutes(30);
            emailRequest.CalendarInfo.Subject = emailRequest.SubjectOverride;
            emailRequest.CalendarInfo.Location = appt.Facility;
            emailRequest.CalendarInfo.Description = emailRequest.HTMLMessageString;
            // Built only from row values, so a cancellation generated from a row with the same
            // names and raw date string gets the same ID as the original invitation.
            emailRequest.CalendarInfo.ID = appt.FirstName + " " + appt.LastName + " " + appt.AppointmentDateRaw;
            emailRequest.CalendarInfo.Organizer = SecondOpinion.ws.utility.GetNoReplyEmailAddress();
            emailRequest.CalendarInfo.Sequence = 0;
        }

        /// <summary>
        /// SMS version of the new notice: single line breaks, no legal notice and no calendar
        /// entry.
        /// </summary>
        void GenerateNewSMSRequest(Appointment appt, MailSender.MailRequest smsRequest)
        {
            smsRequest.SubjectOverride = "New/Updated Appointment: " + appt.Facility;
            smsRequest.HTMLMessageString = "A new or updated appointment has been scheduled.<br />";
            smsRequest.HTMLMessageString += "Date and Time: " + appt.AppointmentDateTime.ToString("f") + "<br />";
            smsRequest.HTMLMessageString += GetContactInfo(appt);
        }

        void GenerateCancelledEmailRequest(Appointment appt, MailSender.MailRequest emailRequest)
        {
            emailRequest.SubjectOverride = "Cancelled Appointment: " + appt.Facility;
            emailRequest.HTMLMessageString = "Your appointment has been cancelled.<br /><br />";
            emailRequest.HTMLMessageString += "Date and Time: " + appt.AppointmentDateTime.ToString("f") + "<br /><br />";            
            emailRequest.HTMLMessageString += GetContactInfo(appt);
            emailRequest.HTMLMessageString += LegalNoticeHTML;
            // Same calendar fields as the new-appointment invite, but Sequence 1 and IsCancel mark
            // it as a cancelling update of the event with the matching ID.
            emailRequest.CalendarInfo = new SecondOpinion.ws.utility.iCal();
            emailRequest.CalendarInfo.StartDate = appt.AppointmentDateTime;
            emailRequest.CalendarInfo.EndDate = appt.AppointmentDateTime.AddMinutes(30);
            emailRequest.CalendarInfo.Subject = emailRequest.SubjectOverride;
            emailRequest.CalendarInfo.Location = appt.Facility;
            emailRequest.CalendarInfo.Description = emailRequest.HTMLMessageString;
            emailRequest.CalendarInfo.ID = appt.FirstName + " " + appt.LastName + " " + appt.AppointmentDateRaw;
            emailRequest.CalendarInfo.Organizer = SecondOpinion.ws.utility.GetNoReplyEmailAddress();
            emailRequest.CalendarInfo.Sequence = 1;
            emailRequest.CalendarInfo.IsCancel = true;
        }

        void GenerateCancelledSMSRequest(Appointment appt, MailSender.MailRequest smsRequest)
        {
            smsRequest.SubjectOverride = "Cancelled Appointment: " + appt.Facility;
            smsRequest.HTMLMessageString = "Your appointment has been cancelled.<br />";
            smsRequest.HTMLMessageString += "Date and Time: " + appt.AppointmentDateTime.ToString("f") + "<br />";
            smsRequest.HTMLMessageString += GetContactInfo(appt);

        }

        /// <summary>
        /// Reminders carry no calendar entry, unlike the new and cancelled e-mails.
        /// </summary>
        void GenerateReminderEmailRequest(Appointment appt, MailSender.MailRequest emailRequest)
        {
            emailRequest.SubjectOverride = "Appointment Reminder: " + appt.Facility;
            emailRequest.HTMLMessageString = "Appointment reminder for your upcoming visit.<br /><br />";
            emailRequest.HTMLMessageString += "Date and Time: " + appt.AppointmentDateTime.ToString("f") + "<br /><br />";
            emailRequest.HTMLMessageString += GetContactInfo(appt);
            emailRequest.HTMLMessageString += LegalNoticeHTML;
        }

        void GenerateReminderSMSRequest(Appointment appt, MailSender.MailRequest smsRequest)
        {
            smsRequest.SubjectOverride = "Appointment Reminder: " + appt.Facility;
            // Unlike the other SMS bodies, this one uses double line breaks.
            smsRequest.HTMLMessageString = "Appointment reminder for your upcoming visit.<br /><br />";
            smsRequest.HTMLMessageString += "Date and Time: " + appt.AppointmentDateTime.ToString("f") + "<br /><br />";
            smsRequest.HTMLMessageString += GetContactInfo(appt);
        }

        /// <summary>
        /// Returns an empty string when Facility is null, missing from the lookup or mapped to
        /// null, so callers append nothing and the message simply lacks the contact section.
        /// </summary>
        private string GetContactInfo(Appointment appt)
        {
            string contactInfo = "If you have questions or need more information please contact:<br />";
            ContactInfo info;
            if (appt.Facility == null || !ContactInfoLookup.TryGetValue(appt.Facility, out info) || info == null)
            {
                return "";
            }
            contactInfo += appt.Facility + "<br />";
            contactInfo += ContactInfoLookup[appt.Facility].Address + "<br />";
            contactInfo += ContactInfoLookup[appt.Facility].Phone + "<br /><br />";
            return contactInfo;
        }

        /// <summary>
        /// The first line is read as a header and discarded without checking its names; fields are
        /// then taken by position. Blank lines, rows with fewer than 11 fields and rows whose date
        /// does not parse are skipped silently; fields past the eleventh are ignored.
        /// </summary>
        private IList<Appointment> LoadFromCsv(string filePath)
        {
            var appointments = new List<Appointment>();

            using (var reader = new StreamReader(filePath))
            {
                var headerLine = reader.ReadLine();
                if (headerLine == null)
                    return appointments;

                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (string.IsNullOrWhiteSpace(line))
                        continue;

                    List<string> values = ParseCsvLine(line);
                    if (values.Count < 11)
                        continue;

                    string dateRaw = Unquote(values[0]);
                    string timeRaw = Unquote(values[1]);

                    DateTime ofDate;
                    // The exact format needs two-digit month and day and a four-digit year, so a
                    // row written with a one-digit month is dropped rather than loaded.
                    if (!DateTime.TryParseExact(
                        dateRaw,
                        "MM/dd/yyyy",
                        System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.None,
                        out ofDate))
                        continue;

                    // Stays at midnight of that day when the time column is missing or not usable.
                    DateTime apptDateTime = ofDate;

                    int hours;
                    int minutes;

                    // The time must be exactly four characters, HHmm: "0930" becomes 9:30, while
                    // "930" leaves the midnight value. Digits that parse but are out of range,
                    // such as "2575", make the DateTime constructor throw, which is not caught
                    // here and stops the whole load.
                    if (!string.IsNullOrEmpty(timeRaw) &&
                        timeRaw.Length == 4 &&
                        int.TryParse(timeRaw.Substring(0, 2), out hours) &&
                        int.TryParse(timeRaw.Substring(2, 2), out minutes))
                    {
                        apptDateTime = new DateTime(ofDate.Year, ofDate.Month, ofDate.Day, hours, minutes, 0);
                    }

                    // Column order: 0 date, 1 time, 2 first name, 3 last name, 4 home phone, 5
                    // clinic, 6 language, 7 cell phone, 8 e-mail, 9 status, 10 facility. The raw
                    // date is kept because it feeds the calendar ID.
                    var appt = new Appointment
                    {
                        AppointmentDateTime = apptDateTime,
                        AppointmentDateRaw = dateRaw,
                        AppointmentTimeRaw = timeRaw,
                        FirstName = Unquote(values[2]),
                        LastName = Unquote(values[3]),
                        HomePhone = Unquote(values[4]),
                        ClinicName = Unquote(values[5]),
                        PreferredLanguage = Unquote(values[6]),
                        CellPhone = Unquote(values[7]),
                        Email = Unquote(values[8]),
                        AppointmentStatus = Unquote(values[9]),
                        Facility = Unquote(values[10])
                    };

                    appointments.Add(appt);
                }
            }

            return appointments;
        }

        /// <summary>
        /// Splits on commas outside quotes; a quote toggles quoted mode and is not kept. For
        /// example a,"b,c","d""e" yields a, b,c and d"e. A trailing comma produces a final empty
        /// field.
        /// </summary>
        private static List<string> ParseCsvLine(string line)
        {
            var result = new List<string>();
            var current = new System.Text.StringBuilder();
            bool inQuotes = false;

            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];

                if (c == '"')
                {
                    // A doubled quote is read as a literal quote only inside quotes; outside, the
                    // pair just toggles quoted mode twice and adds nothing.
                    if (inQuotes && i + 1 < line.Length && line[i + 1] == '"')
                    {
                        current.Append('"');
                        i++;
                    }
                    else
                    {
                        inQuotes = !inQuotes;
                    }
                }
                else if (c == ',' && !inQuotes)
                {
                    result.Add(current.ToString());
                    current.Length = 0;
                }
                else
                {
                    current.Append(c);
                }
            }

            // The last field is never followed by a comma, so it is added after the loop; this
            // also makes a line with no commas give one field.
            result.Add(current.ToString());
            return result;
        }

        /// <summary>
        /// Trims, removes one surrounding pair of quotes if present, then collapses doubled quotes.
        /// Since ParseCsvLine has already dropped the field quotes, its main effect on parsed
        /// fields is trimming surrounding spaces.
        /// </summary>
        private static string Unquote(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            value = value.Trim();

            if (value.Length >= 2 &&
                value.StartsWith("\"") &&
                value.EndsWith("\""))
            {
                value = value.Substring(1, value.Length - 2);
            }

            value = value.Replace("\"\"", "\"");

            return value;
        }

        private class ContactInfo
        {
            public string Address { get; set; }
            public string Phone { get; set; }
        }

        /// <summary>
        /// One CSV row; AppointmentDateTime combines the parsed date and time, while the raw date
        /// and time strings are kept as read.
        /// </summary>
        public class Appointment
        {
            public DateTime AppointmentDateTime { get; set; }
            public string AppointmentDateRaw { get; set; }
            public string AppointmentTimeRaw { get; set; }
            public string FirstName { get; set; }
            public string LastName { get; set; }
            public string HomePhone { get; set; }
            public string ClinicName { get; set; }
            public string PreferredLanguage { get; set; }
            public string CellPhone { get; set; }
            public string Email { get; set; }
            public string AppointmentStatus { get; set; }
            public string Facility { get; set; }
        }

        /// <summary>
        /// Holds the e-mail and SMS requests for one appointment; the constructor gives each an
        /// empty recipient list and the same log prefix, so both are ready for CreateMailRequests
        /// to fill.
        /// </summary>
        private class MailRequests
        {
            public MailSender.MailRequest EmailRequest { get; set; }
            public MailSender.MailRequest SMSRequest { get; set; }

            public MailRequests()
            {
                EmailRequest = new MailSender.MailRequest();
                EmailRequest.Recipients = new List<string>();
                SMSRequest = new MailSender.MailRequest();
                SMSRequest.Recipients = new List<string>();
                EmailRequest.SuccessfullSendLogPrefix = "RalneNo Custom Appointment Notifier: ";
                SMSRequest.SuccessfullSendLogPrefix = "RalneNo Custom Appointment Notifier: ";
            }
        }

        /// <summary>
        /// New is chosen only from the file name in the constructor; Reminders is the field's
        /// default.
        /// </summary>
        enum AppointmentFileTypes
        {
            New,
            Reminders
        }
    }
}
