/*
 * Builds and sends the email and text notifications for one scheduled appointment from a single
 * NotificationsRequest. sendSchedulerNotification resolves specialist, patient and group ids
 * against the database into four recipient sets: the current user, specialists to invite, patients
 * to copy, and other group users. It turns each set into trimmed email addresses and digit-only
 * mobile text addresses, dropping addresses already held by an earlier set. It then sends each set
 * its own message variant, sends the first listed specialist (when found) a copy with a summary of
 * who was reached, and ends with a similar summary to the current user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Data.Entity;
using System.Text.RegularExpressions;
using System.Drawing.Text;


namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        /// <summary>
        /// Runs the whole flow in one pass, and the order of steps matters. Each later recipient
        /// list is filtered against the lists built before it, and the summaries sent at the end
        /// depend on the success lists collected from the earlier sends. Any exception that no
        /// local try block catches is logged and turned into a false result, so callers see only a
        /// bool.
        /// </summary>
        public bool sendSchedulerNotification(NotificationsRequest request)
        {
            // The scope's DbContext serves every id lookup below. Navigation collections such as
            // grp.Patients, ss.Users and r.PhoneNumbers are also read inside this block, before
            // the scope is disposed.
            using (var sctx = new UnitOfWorkScope())
            {
                try
                {
                    // atts is the highest-priority set and holds the current user when
                    // SendNotificationsToMyself is set. Specialists and plain group users already
                    // in it are skipped, and later address lists are filtered against its
                    // addresses.
                    List<User> atts = new List<User>();
                    List<User> specsToInvite = new List<User>();
                    List<Patient> patsToCC = new List<Patient>();
                    List<User> coords = new List<User>();
                    
                    if (request.SendNotificationsToMyself)
                    {
                        if (!atts.Any(a => a.UserID == this.CurrentUser.UserID))
                        {
                            atts.Add(this.CurrentUser);
                        }
                    }

                    // The sender is the first id in csvSpecialistIds. fromId stays -1 and from
                    // stays an empty User when that entry is blank, is not a number, or names no
                    // user. For example "12,7" looks up user 12, while ",7" or "abc,7" makes
                    // Int32.Parse throw into the empty catch and leaves fromId at -1.
                    int fromId = -1;
                    User from = new User();
                    try
                    {
                        string fromS = request.csvSpecialistIds.Split(',')[0];
                        fromId = Int32.Parse(fromS);
                        User found = sctx.DbContext.Users
                                    .Where(x => x.UserID == fromId)
                                    .FirstOrDefault();
                        // Resetting to -1 when no user matches keeps fromId > 0 meaning a real
                        // User was loaded, and the sender block near the end depends on that.
                        if (found != null) { from = found; } else { fromId = -1; }
                    }
                    catch (Exception ex)
                    { }
                    // Specialists, patients, groups and free-form attendees are gathered only when
                    // SendNotifications is set. Otherwise the only possible recipients are the
                    // current user and the sender.
                    if (request.SendNotifications)
                    {
                        string[] specs = request.csvSpecialistIds.Split(',');
                        foreach (string spRow in specs)
                        {
                            string sp = spRow;
                            if (!string.IsNullOrEmpty(sp))
                            {
                                int intsp = -1;
                                // An id is skipped when it is not numeric, is already invited, is
                                // already in atts, or equals fromId. The sender is left out here
                                // because it gets its own message and summary later. Ids with no
                                // matching user are dropped without error.
                                if (int.TryParse(sp, out intsp) && !(specsToInvite.Any(a => a.UserID == intsp) || atts.Any(a => a.UserID == intsp) || intsp == fromId))
                                {
                                    User specE = sctx.DbContext.Users
                                                        .Where(y => y.UserID == intsp)
                                                        .FirstOrDefault();
                                    if (specE != null)
                                    {
                                        specsToInvite.Add(specE);
                                    }
                                }
                            }
                        }

                        string[] pats = request.csvPatientIds.Split(',');
                        foreach (string patRow in pats)
                        {
                            string pat = patRow;
                            if (!string.IsNullOrEmpty(pat))
                            {
                                int intpat = -1;
                                // Patient ids follow the same rules, deduplicated by PatientID
                                // only. There is no sender exclusion for patients.
                                if (int.TryParse(pat, out intpat) && !patsToCC.Any(a => a.PatientID == intpat))
                                {
                                    Patient patE = sctx.DbContext.Patients
                                                        .Where(y => y.PatientID == intpat)
                                                        .FirstOrDefault();
                                    if (patE != null)
                                    {
                                        patsToCC.Add(patE);
                                    }
                                }
                            }
                        }

                        // Groups are resolved first and expanded afterwards, so a group id listed
                        // twice is expanded only once.
                        List<Group> groups = new List<Group>();
                        string[] grps = request.csvGroupIds.Split(',');
                        foreach (string grpRow in grps)
                        {
                            string grp = grpRow;
                            if (!string.IsNullOrEmpty(grp))
                            {
                                int intGrp = -1;
                                if (int.TryParse(grp, out intGrp) && !groups.Any(a => a.GroupID == intGrp))
                                {
                                    Group groupE = sctx.DbContext.Groups
                                                        .Where(y => y.GroupID == intGrp)
                                                        .FirstOrDefault();
                                    if (groupE != null)
                                    {
                                        groups.Add(groupE);
                                    }
                                }
                            }
                        }

                        // Each group adds its own patients, and the patients of every site in
                        // PatientsOfSites, to patsToCC. Duplicates by PatientID are skipped, so a
                        // patient reached both directly and through a site is added once.
                        foreach (Group grp in groups)
                        {
                            foreach (Patient y in grp.Patients)
                            {
                                if (!patsToCC.Any(a => a.PatientID == y.PatientID))
                                {
                                    patsToCC.Add(y);
                                }
                            }

                            foreach (Site ss in grp.PatientsOfSites)
                            {
                                foreach (Patient y in ss.Patients)
                                {
                                    if (!patsToCC.Any(a => a.PatientID == y.PatientID))
                                    {
                                        patsToCC.Add(y);
                                    }
                                }
                            }

                            foreach (User y in grp.Users)
                            {
                                // Group users are split by role. A user with Specialist or
                                // CoordinatorAttr set joins specsToInvite under the same
                                // exclusions as listed specialists, including the sender. Any
                                // other user goes to coords.
                                if (y.Specialist || y.CoordinatorAttr)
                                {
                                    if (!specsToInvite.Any(a => a.UserID == y.UserID) && !atts.Any(a => a.UserID == y.UserID) && y.UserID != fromId)
                                    {
                                        specsToInvite.Add(y);
                                    }
                                }
                                else 
                                {
                                    // This branch checks only coords and atts, not fromId, so the
                                    // sender can be added to coords when neither role flag is set.
                                    if (!coords.Any(a => a.UserID == y.UserID) && !atts.Any(a => a.UserID == y.UserID))
                                    {
                                        coords.Add(y);
                                    }
                                }
                            }

                            // Users reached through the group's UsersOfSites sites are sorted with
                            // the same role rules as direct group users.
                            foreach (Site ss in grp.UsersOfSites)
                            {
                                foreach (User y in ss.Users)
                                {
                                    if (y.Specialist || y.CoordinatorAttr)
                                    {
                                        if (!specsToInvite.Any(a => a.UserID == y.UserID) && !atts.Any(a => a.UserID == y.UserID) && y.UserID != fromId)
                                        {
                                            specsToInvite.Add(y);
                                        }
                                    }
                                    else
                                    {
                                        if (!coords.Any(a => a.UserID == y.UserID) && !atts.Any(a => a.UserID == y.UserID))
                                        {
                                            coords.Add(y);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // From here on, recipients become address strings. A User's Email may hold
                    // several addresses separated by ';'. Each piece is trimmed and blank pieces
                    // are dropped, so "A; B;" yields "A" and "B".
                    List<string> attEmails = new List<string>();
                    List<string> attTxts = new List<string>();
                    foreach (User q in atts)
                    {
                        User r = q;
                        if (!string.IsNullOrEmpty(r.Email))
                        {
                            string[] emls = r.Email.Split(';');
                            foreach (string rrow in emls)
                            {
                                string rr = rrow;
                                if (!string.IsNullOrEmpty(rr))
                                {
                                    string trim = rr.Trim();
                                    if (!attEmails.Contains(trim))
                                    {
                                        attEmails.Add(trim);
                                    }
                                }
                            }
                        }

                        foreach (PhoneNumber pn in r.PhoneNumbers)
                        {
                            // Only phone numbers typed exactly "Mobile" that have a non-empty
                            // Domain become text addresses.
                            if (pn.PhoneNumberType == "Mobile" && !string.IsNullOrEmpty(pn.Domain))
                            {
                                // Every non-digit is stripped from Number and the result is joined
                                // to Domain with '@'. For example, "(555) 010-2000" becomes
                                // "5550102000" before the '@'.
                                string trim = string.Concat(new string(pn.Number.Where(n => Char.IsDigit(n)).ToArray()), "@", pn.Domain);
                                if (!attTxts.Contains(trim))
                                {
                                    attTxts.Add(trim);
                                }
                            }
                        }
                    }

                    List<string> specEmails = new List<string>();
                    List<string> specTxts = new List<string>();
                    foreach (User q in specsToInvite)
                    {
                        User r = q;
                        if (!string.IsNullOrEmpty(r.Email))
                        {
                            string[] emls = r.Email.Split(';');
                            foreach (string rrow in emls)
                            {
                                string rr = rrow;
                                if (!string.IsNullOrEmpty(rr))
                                {
                                    string trim = rr.Trim();
                                    // Specialist emails skip any address already in attEmails.
                                    // Someone who is both the current user and an invited
                                    // specialist is therefore reached by email through the author
                                    // message instead.
                                    if (!specEmails.Contains(trim) && !attEmails.Contains(trim))
                                    {
                                        specEmails.Add(rr.Trim());
                                    }
                                }
                            }
                        }

                        foreach (PhoneNumber pn in r.PhoneNumbers)
                        {
                            if (pn.PhoneNumberType == "Mobile" && !string.IsNullOrEmpty(pn.Domain))
                            {
                                string trim = string.Concat(new string(pn.Number.Where(n => Char.IsDigit(n)).ToArray()), "@", pn.Domain);
                                if (!specEmails.Contains(trim) && !specTxts.Contains(trim))
                                {
                                    specTxts.Add(trim);
                                }
                            }
                        }
                    }

                    // Patient addresses are filtered against every attendee and specialist list as
                    // well as their own. Someone already reached as an attendee or specialist is
                    // not emailed or texted again as a patient.
                    List<string> patEmails = new List<string>();
                    List<string> patTxts = new List<string>();
                    foreach (Patient q in patsToCC)
                    {
                        if (!string.IsNullOrEmpty(q.Email))
                        {
                            string[] emls = q.Email.Split(';');
                            foreach (string rrow in emls)
                            {
                                string rr = rrow;
                                if (!string.IsNullOrEmpty(rr))
                                {
                                    string trim = rr.Trim();
                                    if (!attEmails.Contains(trim) && !attTxts.Contains(trim) && !specEmails.Contains(trim) && !specTxts.Contains(trim) && !patEmails.Contains(trim))
                                    {
                                        patEmails.Add(trim);
                                    }
                                }
                            }
                        }

                        foreach (PhoneNumber pn in q.PhoneNumbers)
                        {
                            if (pn.PhoneNumberType == "Mobile" && !string.IsNullOrEmpty(pn.Domain))
                            {
                                string trim = string.Concat(new string(pn.Number.Where(n => Char.IsDigit(n)).ToArray()), "@", pn.Domain);
                                if (!attEmails.Contains(trim) && !attTxts.Contains(trim) && !specEmails.Contains(trim) && !specTxts.Contains(trim) && !patEmails.Contains(trim) && !patTxts.Contains(trim))
                                {
                                    patTxts.Add(trim);
                                }
                            }
                        }
                    }

                    // coords covers group users without a specialist or coordinator flag. Their
                    // addresses are filtered against the attendee, specialist and patient lists
                    // and their own, extending the same precedence one level further.
                    List<string> coordEmails = new List<string>();
                    List<string> coordTxts = new List<string>();
                    foreach (User q in coords)
                    {
                        User r = q;
                        if (!string.IsNullOrEmpty(r.Email))
                        {
                            string[] emls = r.Email.Split(';');
                            foreach (string rrow in emls)
                            {
                                string rr = rrow;
                                if (!string.IsNullOrEmpty(rr))
                                {
                                    string trim = rr.Trim();
                                    if (!attEmails.Contains(trim) && !attTxts.Contains(trim) && !specEmails.Contains(trim) && !specTxts.Contains(trim) && !patEmails.Contains(trim) && !coordEmails.Contains(trim))
                                    {
                                        coordEmails.Add(trim);
                                    }
                                }
                            }
                        }

                        foreach (PhoneNumber pn in r.PhoneNumbers)
                        {
                            if (pn.PhoneNumberType == "Mobile" && !string.IsNullOrEmpty(pn.Domain))
                            {
                                string trim = string.Concat(new string(pn.Number.Where(n => Char.IsDigit(n)).ToArray()), "@", pn.Domain);
                                if (!attEmails.Contains(trim) && !attTxts.Contains(trim) && !specEmails.Contains(trim) && !specTxts.Contains(trim) && !patEmails.Contains(trim) && !patTxts.Contains(trim) && !coordEmails.Contains(trim) && !coordTxts.Contains(trim))
                                {
                                    coordTxts.Add(trim);
                                }
                            }
                        }
                    }

                    if (request.SendNotifications)
                    {
                        // Free-form attendees: every parenthesised run is removed before
                        // splitting, so "A (Dr B), C" becomes "A , C". The non-greedy pattern
                        // stops at the first ')', so "(x) A (y)" keeps " A ". A null csvAttendees
                        // makes Regex.Replace throw, which ends in the outer catch and a false
                        // result.
                        string aa = System.Text.RegularExpressions.Regex.Replace(request.csvAttendees, "\\(.*?\\)", "");
                        string[] ccs2 = aa.Split(',');
                        foreach (string ccrow in ccs2)
                        {
                            string cc = ccrow;
                            if (!string.IsNullOrEmpty(cc))
                            {
                                // Each comma-separated entry may itself hold several ';'-separated
                                // addresses. Every piece is trimmed and checked on its own.
                                string[] ccs = cc.Split(';');
                                foreach (string rrow in ccs)
                                {
                                    string rr = rrow;
                                    if (!string.IsNullOrEmpty(rr))
                                    {
                                        string trim = rr.Trim();
                                        // An entry already in any of the eight lists is skipped.
                                        // An entry that appears anywhere inside the sender's Email
                                        // string is also skipped, so with a sender Email of "A;B"
                                        // the entry "B" is dropped. When from has no Email,
                                        // nothing is excluded on that ground.
                                        if (!attEmails.Contains(trim) && !attTxts.Contains(trim) && !specEmails.Contains(trim) && !specTxts.Contains(trim) && !patEmails.Contains(trim) && !patTxts.Contains(trim) && !coordEmails.Contains(trim) && !coordTxts.Contains(trim) && (string.IsNullOrEmpty(from.Email) || !from.Email.Contains(trim)))
                                        {
                                            patEmails.Add(trim);
                                            //Add majority of these to patEmails as that is what they used to get
                                        }
                                    }
                                }
                            }
                        }
                    }

                    var log = SecondOpinionBus.Instance.Log;

                    // autId and meetingId are used only in the log prefixes of the sends. If
                    // reading either value throws, for example when iCal is null, the text "error"
                    // is used instead.
                    string autId = "";
                    string meetingId = "";
                    try
                    {
                        autId = request.iCal.ID == null ? "" : request.iCal.ID;
                    }
                    catch (Exception ex)
                    {
                        autId = "error";
                    }

                    try
                    {
                        meetingId = request.MeetingID == null ? "" : request.MeetingID;
                    }
                    catch (Exception ex)
                    {
                        meetingId = "error";
                    }

                    // A reminder empties every list except the two patient lists. Reminders
                    // therefore reach only patients, the free-form attendees stored with them, and
                    // the sender. The author sends below then get empty recipient lists.
                    if (request.IsReminder)
                    {
                        attEmails = new List<string>();
                        attTxts = new List<string>();
                        specEmails = new List<string>();
                        specTxts = new List<string>();
                        coordEmails = new List<string>();
                        coordTxts = new List<string>();
                    }

                    // Every list is sorted with the default string comparer before any send, so
                    // recipients are passed to MailSender in that order.
                    attEmails = attEmails.OrderBy(x => x).ToList();
                    attTxts = attTxts.OrderBy(x => x).ToList();
                    specEmails = specEmails.OrderBy(x => x).ToList();
                    specTxts = specTxts.OrderBy(x => x).ToList();
                    patEmails = patEmails.OrderBy(x => x).ToList();
                    patTxts = patTxts.OrderBy(x => x).ToList();
                    coordEmails = coordEmails.OrderBy(x => x).ToList();
                    coordTxts = coordTxts.OrderBy(x => x).ToList();

                    // sent1, sent2 and sent3 collect the addresses MailSender reports in succeeded
                    // for specialists, patients and coords. They are used only to build the
                    // summaries sent to the sender and the author.
                    List<string> sent1 = new List<string>();
                    List<string> sent2 = new List<string>();
                    List<string> sent3 = new List<string>();
                    // Specialist emails carry altMessage, with the calendar item's Subject as the
                    // subject.
                    MailSender.MailRequest mailRequest = new MailSender.MailRequest
                    {
                        HTMLMessageString = request.altMessage,
                        Recipients = specEmails,
                        SuccessfullSendLogPrefix = "MailTo for specialist email for Schedule Appointment ID (" + autId + ") with Meeting ID (" + meetingId + ")",
                        SubjectOverride = request.iCal.Subject,
                    };
                    // Non-reminder emails carry the calendar item. IsCancel is copied onto
                    // request.iCal before it is attached, so the same object, marked as a
                    // cancellation or not, goes with every email send below.
                    if (!request.IsReminder)
                    {
                        request.iCal.IsCancel = request.IsCancel;
                        mailRequest.CalendarInfo = request.iCal;
                    }
                    var succeeded = MailSender.SendMail(mailRequest);
                    
                    sent1.AddRange(succeeded.succeeded);
                    
                    // Patient emails carry altMessage2. Unlike the other email sends, they set no
                    // SubjectOverride.
                    mailRequest = new MailSender.MailRequest
                    {
                        HTMLMessageString = request.altMessage2,
                        Recipients = patEmails,
                        SuccessfullSendLogPrefix = "MailTo for patient email for Schedule Appointment ID (" + autId + ") with Meeting ID (" + meetingId + ")",
                    };
                    if (!request.IsReminder)
                    {
                        request.iCal.IsCancel = request.IsCancel;
                        mailRequest.CalendarInfo = request.iCal;
                    }
                    succeeded = MailSender.SendMail(mailRequest);
                    
                    sent2.AddRange(succeeded.succeeded);

                    // Coord emails carry altMessage5 and are logged as user email.
                    mailRequest = new MailSender.MailRequest
                    {
                        HTMLMessageString = request.altMessage5,
                        Recipients = coordEmails,
                        SuccessfullSendLogPrefix = "MailTo for user email for Schedule Appointment ID (" + autId + ") with Meeting ID (" + meetingId + ")",
                        SubjectOverride = request.iCal.Subject,
                    };
                    if (!request.IsReminder)
                    {
                        request.iCal.IsCancel = request.IsCancel;
                        mailRequest.CalendarInfo = request.iCal;
                    }
                    succeeded = MailSender.SendMail(mailRequest);
                    
                    sent3.AddRange(succeeded.succeeded);
                    
                    // Text sends reuse each group's message body but never carry calendar info or
                    // a subject override. Their successes join the same sent lists as that group's
                    // emails.
                    succeeded = MailSender.SendMail(new MailSender.MailRequest
                    {
                        HTMLMessageString = request.altMessage,
                        Recipients = specTxts,
                        SuccessfullSendLogPrefix = "MailTo for specialist txt for Schedule Appointment ID (" + autId + ") with Meeting ID (" + meetingId + ")",
                    });

                    sent1.AddRange(succeeded.succeeded);

                    succeeded = MailSender.SendMail(new MailSender.MailRequest
                    {
                        HTMLMessageString = request.altMessage2,
                        Recipients = patTxts,
                        SuccessfullSendLogPrefix = "MailTo for patient txt for Schedule Appointment ID (" + autId + ") with Meeting ID (" + meetingId + ")",
                    });

                    sent2.AddRange(succeeded.succeeded);

                    succeeded = MailSender.SendMail(new MailSender.MailRequest
                    {
                        HTMLMessageString = request.altMessage5,
                        Recipients = coordTxts,
                        SuccessfullSendLogPrefix = "MailTo for user txt for Schedule Appointment ID (" + autId + ") with Meeting ID (" + meetingId + ")",
                    });

                    sent3.AddRange(succeeded.succeeded);

                    // fromEmails, fromTxts and allSent track the sender's own messages. The sender
                    // block runs only when the first specialist id resolved to a user.
                    List<string> fromEmails = new List<string>();
                    List<string> fromTxts = new List<string>();
                    List<string> allSent = new List<string>();
                    if (fromId > 0)
                    {
                        if (!string.IsNullOrEmpty(from.Email))
                        {
                            string[] emls = from.Email.Split(';');
                            foreach (string rrow in emls)
                            {
                                string rr = rrow;
                                if (!string.IsNullOrEmpty(rr))
                                {
                                    string trim = rr.Trim();
                                    // Sender addresses already in attEmails are skipped. When the
                                    // sender is also the current user, their email comes through
                                    // the author message, unless a reminder emptied attEmails.
                                    if (!fromEmails.Contains(trim) && !attEmails.Contains(trim))
                                    {
                                        fromEmails.Add(trim);
                                    }
                                }
                            }
                        }

                        foreach (PhoneNumber pn in from.PhoneNumbers)
                        {
                            if (pn.PhoneNumberType == "Mobile" && !string.IsNullOrEmpty(pn.Domain))
                            {
                                string trim = string.Concat(new string(pn.Number.Where(n => Char.IsDigit(n)).ToArray()), "@", pn.Domain);
                                if (!fromEmails.Contains(trim) && !fromTxts.Contains(trim))
                                {
                                    fromTxts.Add(trim);
                                }
                            }
                        }

                        // The sender's texts go out first, so their successes are in allSent
                        // before the sender's summary is built.
                        succeeded = MailSender.SendMail(new MailSender.MailRequest
                        {
                            HTMLMessageString = request.altMessage,
                            Recipients = fromTxts,
                            SuccessfullSendLogPrefix = "MailTo for specialist txt for Schedule Appointment ID (" + autId + ") with Meeting ID (" + meetingId + ")",
                        });
                        allSent.AddRange(succeeded.succeeded);

                        List<string> preferedSendsFrom = attEmails.Concat(attTxts).ToList();
                        // The sender's summary merges the specialist successes, the sender's text
                        // successes and every sender email address; Union drops duplicates. It
                        // passes these together with the patient and coord successes, and gives
                        // the attendee addresses as the preferred list.
                        string postEmailAppend = GetAllEmailsSentAsString(sent1.Union(allSent).ToList<string>().Union(fromEmails).ToList<string>(), sent2, sent3, preferedSendsFrom);
                        // The string returned by GetAllEmailsSentAsString is appended to
                        // altMessage after two HTML line breaks.
                        string popMessage2 = request.altMessage + "<br /><br />" + postEmailAppend;
                        mailRequest = new MailSender.MailRequest
                        {
                            HTMLMessageString = popMessage2,
                            Recipients = fromEmails,
                            SuccessfullSendLogPrefix = "MailTo for specialist email for Schedule Appointment ID (" + autId + ") with Meeting ID (" + meetingId + ")",
                            SubjectOverride = request.iCal.Subject,
                        };
                        if (!request.IsReminder)
                        {
                            request.iCal.IsCancel = request.IsCancel;
                            mailRequest.CalendarInfo = request.iCal;
                        }
                        succeeded = MailSender.SendMail(mailRequest);
                        // The sender's email successes also go into allSent, so they appear in the
                        // author summary built next.
                        allSent.AddRange(succeeded.succeeded);
                    }

                    var prefered = attEmails.Concat(attTxts).ToList();
                    // The author summary is built the same way but does not add fromEmails
                    // directly. The sender appears in it only through successes recorded in
                    // allSent.
                    string postEmailAppend2 = GetAllEmailsSentAsString(sent1.Union(allSent).ToList<string>(), sent2, sent3, prefered);
                    string popMessage = request.altMessage + "<br /><br />" + postEmailAppend2;
                    // The current user gets altMessage with the summary appended, plus the
                    // calendar item unless this is a reminder.
                    mailRequest = new MailSender.MailRequest
                    {
                        HTMLMessageString = popMessage,
                        Recipients = attEmails,
                        SuccessfullSendLogPrefix = "MailTo for author email for Schedule Appointment ID (" + autId + ") with Meeting ID (" + meetingId + ")",
                        SubjectOverride = request.iCal.Subject,
                    };
                    if (!request.IsReminder)
                    {
                        request.iCal.IsCancel = request.IsCancel;
                        mailRequest.CalendarInfo = request.iCal;
                    }
                    // The results of the two author sends are not added to any list.
                    succeeded = MailSender.SendMail(mailRequest);

                    // The author's texts carry altMessage5 with no summary.
                    succeeded = MailSender.SendMail(new MailSender.MailRequest
                    {
                        HTMLMessageString = request.altMessage5,
                        Recipients = attTxts,
                        SuccessfullSendLogPrefix = "MailTo for author txt for Schedule Appointment ID (" + autId + ") with Meeting ID (" + meetingId + ")",
                    });

                    // Reaching this line returns true whatever addresses MailSender left out of
                    // its succeeded lists. Partial delivery shows only in which addresses made it
                    // into the success lists and summaries.
                    return true;
                }
                catch (Exception ex)
                {
                    // Any exception not caught locally lands here: a failed lookup, a null CSV
                    // field, or an error thrown by a send. It is logged at Info level with
                    // message, inner exception and stack trace, and false is returned. Messages
                    // already sent before the exception are not undone.
                    var log = SecondOpinionBus.Instance.Log;
                    log.Info("Error sending mail: " + Environment.NewLine + "Error: " + ex.Message + Environment.NewLine 
                        + "InnerException: " + ex.InnerException + Environment.NewLine 
                        + "Stacktrace: " + ex.StackTrace);
                }
                return false;
            }
        }
    }
}
