/*
 * Sends notification mail about referrals and consultations, and exposes a web method that pushes
 * a consultation-complete toggle through SignalR. Each private sender loads its referral or
 * consultation inside a UnitOfWorkScope. It builds an HTML body with a reference link and the
 * acting user's contact details, then collects recipients as mobile gateway addresses
 * (digits@domain) plus semicolon-separated emails. It removes blanks and exact duplicates and
 * hands the list to MailSender.SendMail. The public unassignment method builds its body first and
 * routes it through sendNotifications as altMessage. Links are derived from HttpContext.Current,
 * so every sender needs a live HTTP request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;
using SecondOpinion.ws;
using SecondOpinion.SignalRHelpers;
using Newtonsoft.Json;
using Microsoft.AspNet.SignalR;
using System.Web.SessionState;
using System.Web.Configuration;
using log4net;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        /// <summary>
        /// Session state is enabled for this call. When the user is not authenticated or no
        /// consultation has the given ID, the method does nothing and the caller gets no error.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public void signalRforToggleConsultationCompleteExposed(string target, bool isComplete, int ConsultationID)
        {
            // The SignalR helper is called inside the scope, so the consultation entity it
            // receives is used while the scope is still open.
            using (var unitOfWork = new UnitOfWorkScope())
            {
                if (UserIsAuthenticated())
                {
                    var consultation = unitOfWork.DbContext.Consultations.Where(c => c.ConsultationID == ConsultationID).FirstOrDefault();
                    if (consultation != null)
                        SignalRHelper.signalRforToggleConsultationComplete(target, isComplete, consultation);
                }
            }
        }

        /// <summary>
        /// Returns false when the referral is missing or not Ready. Otherwise it sends and returns
        /// true whatever the mail response says. Recipients are the referral's doctors whose users
        /// are not listed in request.Specialists.
        /// </summary>
        private bool sendSpecialistsNotification(NotificationsRequest request)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                var referral = unitOfWork.DbContext.Referrals.Where(r => r.ReferralID == request.ObjectID).FirstOrDefault();

                if (referral != null)
                {
                    if (referral.Ready)
                    {
                        string[] specArr;
                        IList<User> specList, users;
                        User author;
                        // If reading CurrentUser throws, the referral's author signs the message
                        // instead, so the contact block always names a user.
                        try
                        {
                            author = CurrentUser;
                        }
                        catch (Exception e)
                        {
                            author = referral.Author;
                        }
                        // Only the first phone of type "Mobile" is shown; with none, the phone
                        // line is left out of the contact block.
                        PhoneNumber phone = author.PhoneNumbers.Where(p => p.PhoneNumberType == "Mobile").FirstOrDefault();
                        string authorMessage = author.FirstName + " " + author.LastName + "<br />";
                        string authorPhoneMessage = phone == null ? "" : phone.PhoneNumberType + ": " + phone.Number + "<br />";
                        string authorEmailMessage = string.IsNullOrEmpty(author.Email) ? "" : author.Email + "<br />";
                        string contactMessage = "<br /><br />If you have questions or need more information please contact: <br />";

                        string authorMessageWhole = authorMessage + authorPhoneMessage + authorEmailMessage;

                        string siteMessage = "";
                        string referralIDFallback = "";

                        string siteURLFallback = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/");
                        string token = "";

                        // Only a positive referral ID gets the site name, site phone and a deep
                        // link. For other IDs, siteMessage and token stay empty.
                        if (referral.ReferralID > 0)
                        {
                            siteMessage = referral.Patient.Site.Name + "<br />" +
                                referral.Patient.Site.PhoneNumber;
                            token = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/") +
                                                            "reviewex2.aspx?navigate=1&idtype=referral&id=" + referral.ReferralID.ToString();
                        }
                        // Picks token if set, else referralIDFallback, else the site root.
                        // referralIDFallback is never assigned here, so an empty token always
                        // yields the site root URL.
                        string referralMessage = "Reference: " + (string.IsNullOrEmpty(token) ? (string.IsNullOrEmpty(referralIDFallback) ? siteURLFallback : referralIDFallback) : token);

                        string htmlMessage = "A new or updated referral has been added to your dashboard.<br />";
                        htmlMessage += "<br />" + referralMessage;
                        htmlMessage += contactMessage + (string.IsNullOrEmpty(siteMessage) ? "" : siteMessage + "<br />") + authorMessageWhole;

                        // A non-empty altMessage replaces the whole generated body, including the
                        // reference and contact blocks.
                        if (!string.IsNullOrEmpty(request.altMessage))
                        {
                            htmlMessage = request.altMessage;
                        }

                        // request.Specialists must be non-null and hold comma-separated integer
                        // user IDs. Empty entries and "0" are skipped, so "12,0,,7" loads users 12
                        // and 7. A non-numeric entry makes Int32.Parse throw.
                        specArr = request.Specialists.Split(',');
                        specList = new List<User>();
                        foreach (string specID in specArr)
                        {
                            if (!string.IsNullOrEmpty(specID) && specID != "0")
                            {
                                specList.Add(Bus.Dal.GetUserByUserID(Int32.Parse(specID)));
                            }
                        }

                        // Keeps only doctors whose user ID is not among the parsed IDs, comparing
                        // by UserID rather than by object identity.
                        users = referral.Doctors.Where(d => !specList.Any(u => u.UserID == d.User.UserID)).Select(d => d.User).ToList();

                        var PhoneNumbers = new List<string>();
                        foreach (var user in users)
                        {
                            foreach (var phoneNumber in user.PhoneNumbers)
                            {
                                // A mobile number counts only when it has a gateway domain.
                                // Numbers without one are not mailed.
                                if (phoneNumber.PhoneNumberType == "Mobile" && !string.IsNullOrEmpty(phoneNumber.Domain))
                                {
                                    PhoneNumbers.Add(new String(phoneNumber.Number.Where(n => Char.IsDigit(n)).ToArray()) + "@" + phoneNumber.Domain);
                                }
                            }
                            // A null Email becomes "", whose split yields one empty entry; the
                            // filtering loop below drops it.
                            var emailList = user.Email ?? "";
                            var mailArr = emailList.Split(';').ToList();
                            PhoneNumbers.AddRange(mailArr);
                        }
                        // Flattens entries that contain ';' and drops empty strings and exact
                        // repeats. List.Contains compares case-sensitively, so addresses that
                        // differ only in case are both kept.
                        List<string> emails = new List<string>();
                        foreach (var item in PhoneNumbers)
                        {
                            if (item.Contains(";"))
                            {
                                var emailArr = item.Split(';');
                                foreach (var email in emailArr)
                                {
                                    if (!string.IsNullOrEmpty(email))
                                    {
                                        if (!emails.Contains(email))
                                        {
                                            emails.Add(email);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(item))
                                {
                                    if (!emails.Contains(item))
                                    {
                                        emails.Add(item);
                                    }
                                }
                            }
                        }

                        // The log prefix carries the referral ID so successful sends can be traced
                        // back to the request.
                        var mailRequest = new MailSender.MailRequest
                        {
                            HTMLMessageString = htmlMessage,
                            Recipients = emails,
                            SuccessfullSendLogPrefix = "MailTo for Specialists, Referral ID (" + request.ObjectID.ToString() + ")"
                        };

                        // The response is not inspected, so a failed send still returns true.
                        var mailResponse = MailSender.SendMail(mailRequest);

                        return true;

                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the "removed themselves" message and dispatches it through sendNotifications with
        /// type "UnassignedFromReferral". There is no fallback here, so CurrentUser must resolve. A
        /// positive referral ID also needs Patient.Site loaded.
        /// </summary>
        public void sendUnassignedFromReferralNotification(Referral referral, Doctor unassignedUser)
        {
            NotificationsRequest request = new NotificationsRequest();
            User author = CurrentUser;
            PhoneNumber phone = author.PhoneNumbers.Where(p => p.PhoneNumberType == "Mobile").FirstOrDefault();
            string authorMessage = author.FirstName + " " + author.LastName + "<br />";
            string authorPhoneMessage = phone == null ? "" : phone.PhoneNumberType + ": " + phone.Number + "<br />";
            string authorEmailMessage = string.IsNullOrEmpty(author.Email) ? "" : author.Email + "<br />";
            string contactMessage = "<br /><br />If you have questions or need more information please contact: <br />";

            string authorMessageWhole = authorMessage + authorPhoneMessage + authorEmailMessage;

            string siteMessage = "";
            string referralIDFallback = "";

            string siteURLFallback = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/");
            string token = "";

            if (referral.ReferralID > 0)
            {
                siteMessage = referral.Patient.Site.Name + "<br />" +
                    referral.Patient.Site.PhoneNumber;
                token = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/") +
                                                "reviewex2.aspx?navigate=1&idtype=referral&id=" + referral.ReferralID.ToString();
            }
            // As in the other builders, referralIDFallback stays empty, so the reference is the
            // deep link for positive IDs and the site root otherwise.
            string referralMessage = "Reference: " + (string.IsNullOrEmpty(token) ? (string.IsNullOrEmpty(referralIDFallback) ? siteURLFallback : referralIDFallback) : token);

            // The name comes from the removed doctor's user, while the contact block below names
            // the acting user.
            string htmlMessage = "User " + unassignedUser.User.FirstName + " " + unassignedUser.User.LastName + " has removed themselves from the referral.<br />";
            htmlMessage += "<br />" + referralMessage;
            htmlMessage += contactMessage + (string.IsNullOrEmpty(siteMessage) ? "" : siteMessage + "<br />") + authorMessageWhole;

            // The body travels in altMessage so the private sender can mail it unchanged.
            request.altMessage = htmlMessage;
            request.Type = "UnassignedFromReferral";
            request.ObjectID = referral.ReferralID;

            this.sendNotifications(request);
        }

        /// <summary>
        /// Reloads the referral by request.ObjectID. It mails coordinators of the referral's
        /// patient site who pass the access check, plus the referral author. Unlike the other
        /// senders it does not check Ready.
        /// </summary>
        private bool sendUnassignedFromReferralNotification(NotificationsRequest request)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                var referral = unitOfWork.DbContext.Referrals.Where(x => x.ReferralID == request.ObjectID).FirstOrDefault();

                if (referral != null)
                {

                    // The site ID is bound with let so the query compares each coordinator's sites
                    // against one value.
                    var members = (from x in unitOfWork.DbContext.Users
                                   let referralSiteID = referral.Patient.Site.SiteID
                                   where x.CoordinatorAttr && x.Sites.Any(xs => xs.SiteID == referralSiteID)
                                   select x).ToList();

                    var PhoneNumbers = new List<string>();
                    foreach (var user in members)
                    {
                        // filter users by site access
                        if (Bus.UserHasAccessToSite(user, referral.Patient.Site, false))
                        {
                            foreach (var en in user.PhoneNumbers)
                            {
                                var phoneNumber = en;
                                if (phoneNumber.PhoneNumberType == "Mobile" && !string.IsNullOrEmpty(phoneNumber.Domain))
                                {
                                    PhoneNumbers.Add(new String(phoneNumber.Number.Where(n => Char.IsDigit(n)).ToArray()) + "@" + phoneNumber.Domain);
                                }
                            }
                            var emailList = user.Email ?? "";
                            var mailArr = emailList.Split(';').ToList();
                            PhoneNumbers.AddRange(mailArr);
                        }
                    }
                    // The author's mobile gateway address is added without the site access check
                    // applied to coordinators.
                    foreach (var en in referral.Author.PhoneNumbers)
                    {
                        var phoneNumber = en;
                        if (phoneNumber.PhoneNumberType == "Mobile" && !string.IsNullOrEmpty(phoneNumber.Domain))
                        {
                            PhoneNumbers.Add(new String(phoneNumber.Number.Where(n => Char.IsDigit(n)).ToArray()) + "@" + phoneNumber.Domain);
                        }
                    }

                    // The author's Email is added whole; if it holds several addresses separated
                    // by ';', the loop below splits them.
                    if (!string.IsNullOrEmpty(referral.Author.Email))
                    {
                        PhoneNumbers.Add(referral.Author.Email);
                    }
                    // Used as-is, so a request without altMessage sends an empty or null body.
                    var htmlMessage = request.altMessage;

                    // Same flatten-and-deduplicate pass as in the specialists sender; repeats of
                    // the author who is also a coordinator collapse here.
                    List<string> emails = new List<string>();
                    foreach (var item in PhoneNumbers)
                    {
                        if (item.Contains(";"))
                        {
                            var emailArr = item.Split(';');
                            foreach (var email in emailArr)
                            {
                                if (!string.IsNullOrEmpty(email))
                                {
                                    if (!emails.Contains(email))
                                    {
                                        emails.Add(email);
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(item))
                            {
                                if (!emails.Contains(item))
                                {
                                    emails.Add(item);
                                }
                            }
                        }
                    }

                    var mailRequest = new MailSender.MailRequest
                    {
                        HTMLMessageString = htmlMessage,
                        Recipients = emails,
                        SuccessfullSendLogPrefix = "MailTo for Unassigned From Referral, Referral ID (" + request.ObjectID.ToString() + ")"
                    };

                    var mailResponse = MailSender.SendMail(mailRequest);

                    // Returns true only when there was at least one recipient and the mail
                    // response reports at least one successful send.
                    if (mailRequest.Recipients != null && mailRequest.Recipients.Count > 0)
                    {
                        if (mailResponse.succeeded != null && mailResponse.succeeded.Count > 0)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false when the consultation is missing or its referral is not Ready. Otherwise
        /// it sends and returns true regardless of the mail response. Recipients are active site
        /// coordinators assigned as doctors on the referral, plus the referral author.
        /// </summary>
        private bool sendConsultationCompleteNotification(NotificationsRequest request)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {

                var cons = unitOfWork.DbContext.Consultations.Where(c => c.ConsultationID == request.ObjectID).FirstOrDefault();
                if (cons != null)
                {
                    if (cons.Referral.Ready)
                    {
                        string mailServer = Bus.GetSMTPHost();
                        int port = Bus.GetSMTPPort();
                        string username = Bus.GetSMTPUsername();
                        string pass = Bus.GetSMTPEncryptedPassword();
                        string subject = Bus.GetSMTPSubject();
                        string footer = Bus.GetSMTPEmailFooter();

                        // Same author fallback as the specialists sender: the referral author
                        // signs when CurrentUser throws.
                        User author;
                        try
                        {
                            author = CurrentUser;
                        }
                        catch (Exception e)
                        {
                            author = cons.Referral.Author;
                        }
                        PhoneNumber phone = author.PhoneNumbers.Where(p => p.PhoneNumberType == "Mobile").FirstOrDefault();
                        string authorMessage = author.FirstName + " " + author.LastName + "<br />";
                        string authorPhoneMessage = phone == null ? "" : phone.PhoneNumberType + ": " + phone.Number + "<br />";
                        string authorEmailMessage = string.IsNullOrEmpty(author.Email) ? "" : author.Email + "<br />";
                        string contactMessage = "<br /><br />If you have questions or need more information please contact: <br />";

                        string authorMessageWhole = authorMessage + authorPhoneMessage + authorEmailMessage;

                        string siteMessage = "";
                        string referralIDFallback = "";

                        string siteURLFallback = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/");
                        string token = "";

                        // The link and site block use the consultation's referral ID, not the
                        // consultation ID.
                        if (cons.Referral.ReferralID > 0)
                        {
                            siteMessage = cons.Referral.Patient.Site.Name + "<br />" +
                                cons.Referral.Patient.Site.PhoneNumber;
                            token = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/") +
                                                            "reviewex2.aspx?navigate=1&idtype=referral&id=" + cons.Referral.ReferralID.ToString();
                        }
                        string referralMessage = "Reference: " + (string.IsNullOrEmpty(token) ? (string.IsNullOrEmpty(referralIDFallback) ? siteURLFallback : referralIDFallback) : token);

                        string htmlMessage = "A new or updated consultation has been added to your dashboard.<br />";
                        htmlMessage += "<br />" + referralMessage;
                        htmlMessage += contactMessage + (string.IsNullOrEmpty(siteMessage) ? "" : siteMessage + "<br />") + authorMessageWhole;

                        // A non-empty altMessage overrides the generated consultation text
                        // entirely.
                        if (!string.IsNullOrEmpty(request.altMessage))
                        {
                            htmlMessage = request.altMessage;
                        }

                        // Narrows users to coordinators with status "Active" who belong to the
                        // referral patient's site.
                        IList<User> members = unitOfWork.DbContext.Users.Where(u => u.CoordinatorAttr && u.Status == "Active" && u.Sites.Any(us => cons.Referral.Patient.Site.SiteID == us.SiteID)).ToList();
                        IList<User> bdrList = members;

                        bdrList = members.Where(x => x.Sites != null && x.Sites.Any(t => t.SiteID == cons.Referral.Patient.Site.SiteID)).ToList();

                        if (bdrList != null)
                        {
                            // Keeps only members who have a Doctor record linked to this referral.
                            // Because this joins users to doctors, one user can appear more than
                            // once; the deduplication pass removes repeated addresses.
                            bdrList = (from u in bdrList
                                       from d in unitOfWork.DbContext.Doctors
                                       where d.User.UserID == u.UserID && d.Referrals.Any(r => r.ReferralID == cons.Referral.ReferralID)
                                       select u).ToList();
                        }

                        var PhoneNumbers = new List<string>();
                        // Iterates over a copy of the list.
                        foreach (var user in bdrList.ToList())
                        {
                            // filter users by site access
                            if (Bus.UserHasAccessToSite(user, cons.Referral.Patient.Site, false))
                            {
                                foreach (var en in user.PhoneNumbers)
                                {
                                    var phoneNumber = en;
                                    if (phoneNumber.PhoneNumberType == "Mobile" && !string.IsNullOrEmpty(phoneNumber.Domain))
                                    {
                                        PhoneNumbers.Add(new String(phoneNumber.Number.Where(n => Char.IsDigit(n)).ToArray()) + "@" + phoneNumber.Domain);
                                    }
                                }
                                var emailList = user.Email ?? "";
                                var mailArr = emailList.Split(';').ToList();
                                PhoneNumbers.AddRange(mailArr);
                            }
                        }
                        // The author is added after the coordinators, so the author is mailed even
                        // without a Doctor record on the referral.
                        if (!string.IsNullOrEmpty(cons.Referral.Author.Email))
                        {
                            PhoneNumbers.Add(cons.Referral.Author.Email);
                        }
                        foreach (var en in cons.Referral.Author.PhoneNumbers)
                        {
                            var phoneNumber = en;
                            if (phoneNumber.PhoneNumberType == "Mobile" && !string.IsNullOrEmpty(phoneNumber.Domain))
                            {
                                PhoneNumbers.Add(new String(phoneNumber.Number.Where(n => Char.IsDigit(n)).ToArray()) + "@" + phoneNumber.Domain);
                            }
                        }

                        // Splits ';'-joined entries and drops blanks and exact, case-sensitive
                        // duplicates before sending.
                        List<string> emails = new List<string>();
                        foreach (var item in PhoneNumbers)
                        {
                            if (item.Contains(";"))
                            {
                                var emailArr = item.Split(';');
                                foreach (var email in emailArr)
                                {
                                    if (!string.IsNullOrEmpty(email))
                                    {
                                        if (!emails.Contains(email))
                                        {
                                            emails.Add(email);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(item))
                                {
                                    if (!emails.Contains(item))
                                    {
                                        emails.Add(item);
                                    }
                                }
                            }
                        }

                        // The log prefix carries the consultation ID from the request rather than
                        // the referral ID.
                        var mailRequest = new MailSender.MailRequest
                        {
                            HTMLMessageString = htmlMessage,
                            Recipients = emails,
                            SuccessfullSendLogPrefix = "MailTo for Consultation Complete, Consultation ID (" + request.ObjectID.ToString() + ")"
                        };

                        var mailResponse = MailSender.SendMail(mailRequest);

                        return true;

                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Uppercases the first character of each name and joins them, so ("jane", "doe") gives
        /// "JD". An empty name contributes nothing, and a null name throws on Length.
        /// </summary>
        private string GetInitials(string firstName, string lastName)
        {
            string initials = "";
            string fn = "";
            string ln = "";
            fn = firstName.Length >= 1 ? firstName.Substring(0, 1).ToUpper() : "";
            ln = lastName.Length >= 1 ? lastName.Substring(0, 1).ToUpper() : "";
            initials = fn + ln;
            return initials;
        }

    }
}
