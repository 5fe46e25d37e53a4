/*
 * Builds and sends an HTML email saying that a referral is ready, and adds helpers that filter
 * email lists against user and patient records. sendReferralReadyNotification loads the referral
 * named by the request's ObjectID. It builds a message with a link back to that referral and the
 * sender's contact details. It then gathers recipients from active users on a fixed email domain,
 * the referral's active doctors, mobile gateway addresses and any extra addresses in the request,
 * de-duplicates them and passes them to MailSender. The three list helpers each open their own
 * unit-of-work scope and are not called by the notification method.
 */
using MiteRen;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Security;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LanraZo.Util;
using System.Xml.Serialization;
using Newtonsoft.Json;


namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns true once the mail request has been handed to MailSender, and false when no
        /// referral has the requested ID or the referral is not marked Ready; the MailSender
        /// response does not affect the result.
        /// </summary>
        private bool sendReferralReadyNotification(NotificationsRequest request)
        {
            var log = MiteRenBus.Instance.Log;
            // The scope owns the DbContext, and every navigation property used below (Author,
            // Patient.Site, Doctors, PhoneNumbers) is read while it is still open.
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                Referral referral = scope.DbContext.Referrals.Where(r => r.ReferralID == request.ObjectID).FirstOrDefault();
                if ((referral != null) && referral.Ready)
                {


                    // get SMTP info
                    string smtpHost = Bus.GetSMTPHost();
                    int smtpPort = Bus.GetSMTPPort();
                    string smtpUsername = Bus.GetSMTPUsername();
                    string encryptedPassword = Bus.GetSMTPEncryptedPassword();
                    string subject = Bus.GetSMTPSubject();
                    string emailFooter = Bus.GetSMTPEmailFooter();


                    User currentUser;
                    try
                    {
                        currentUser = CurrentUser;
                    }
                    catch (Exception e)
                    {
                        // When reading CurrentUser throws, the referral's author becomes the
                        // sender whose contact details appear in the message.
                        currentUser = referral.Author;
                    }

                    // get the selected users email and phone
                    string message = "";
                    message = "A new or updated referral has been added to your dashboard.<br />";
                    // Only the first phone of type "Mobile" is shown; with none, the phone part of
                    // the sender block is empty.
                    var phone = currentUser.PhoneNumbers.Where(p => p.PhoneNumberType == "Mobile").FirstOrDefault();
                    string senderinfo = currentUser.FirstName + " " + currentUser.LastName;
                    string senderemail = string.IsNullOrEmpty(currentUser.Email) ? "" : currentUser.Email + "<br />";
                    senderinfo += "<br />";
                    string senderphone = phone == null ? "" : phone.PhoneNumberType + ": " + phone.Number + "<br />";
                    string senderPif = "<br /><br />If you have questions or need more information please contact: <br />";
                    // The sender block is the name and a break, then phone and email, each
                    // preceded by "&nbsp&nbsp"; a user with no mobile phone and no email yields
                    // just the name, a break and two "&nbsp&nbsp" pairs.
                    string senderextra = senderinfo + "&nbsp&nbsp" + senderphone + "&nbsp&nbsp" + senderemail;

                    string recipinfo = "";
                    string refsite = "";
                    // serverUrl is the site root: the request's absolute URI with its path and
                    // query replaced by "/", leaving the scheme and host followed by one slash.
                    string serverUrl = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/");
                    string refLink = "";
                    if (referral.ReferralID > 0)
                    {
                        // For a positive ID, the recipient line shows the patient's site name and
                        // phone, and the link targets reviewex2.aspx on the site root with
                        // navigate=1, idtype=referral and the ID, for example id=42.
                        recipinfo = referral.Patient.Site.Name + "<br />&nbsp&nbsp" + referral.Patient.Site.PhoneNumber;
                        refLink = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/") + "reviewex2.aspx?navigate=1&idtype=referral&id=" + referral.ReferralID.ToString();
                    }
                    // The reference shows refLink when one was built and otherwise falls back to
                    // the server root.
                    string messageParts = "Reference: " + (string.IsNullOrEmpty(refLink) ? (string.IsNullOrEmpty(refsite) ? serverUrl : refsite) : refLink);

                    message = message + "<br />" + messageParts;

                    message = message + senderPif + ((string.IsNullOrEmpty(recipinfo) ? "" : recipinfo + "<br />") + senderextra);
                    // A non-empty altMessage replaces the whole composed body, including the link
                    // and the contact details.
                    if (!string.IsNullOrEmpty(request.altMessage))
                    {
                        message = request.altMessage;
                    }
                    // All users are loaded into memory before filtering by status; recipients are
                    // then the active users whose Email contains a fixed domain substring.
                    List<User> allActiveUsersForEmailDomain = scope.DbContext.Users.ToList().Where(u => u.Status == UserStatus.Active).ToList();
                    List<User> emailList = allActiveUsersForEmailDomain.Where(u => u.Email.Contains("@staff-mail.example")).ToList();
                    if (emailList != null)
                    {
                        // Users are split by RestrictedSpecialist so that the restricted group can
                        // be narrowed to this referral below.
                        var regPhys = emailList.Where(u => u.RestrictedSpecialist == false).ToList();
                        var specs = emailList.Where(u => u.RestrictedSpecialist == true).ToList();


                        List<Doctor> docs = scope.DbContext.Doctors.ToList();
                        if (docs != null && docs.Count > 0)
                        {
                            // A restricted specialist is kept only if some Doctor record belongs
                            // to that user and that doctor is attached to this referral. When the
                            // Doctors table is empty this filter is skipped, and all restricted
                            // specialists on the domain remain.
                            var allSpecsWithLinkedDocs = specs.SelectMany(u => docs, (u, d) => new { u, d }).Where(a => a.d.User == a.u && referral.Doctors.Contains(a.d)).Select(a => a.u).Distinct().ToList();
                            specs = allSpecsWithLinkedDocs;
                        }
                        // Union merges both groups and drops users that appear in both.
                        emailList = regPhys.Union(specs).ToList();
                    }

                    List<string> phoneEmails = new List<string>();
                    foreach (var user in emailList)
                    {
                        foreach (PhoneNumber phone2 in user.PhoneNumbers)
                        {
                            if (phone2.PhoneNumberType == "Mobile" && !string.IsNullOrEmpty(phone2.Domain))
                            {
                                // Mobile numbers that have a Domain become gateway addresses made
                                // of the digits only, then "@" and the domain; "(555) 010-2000"
                                // with domain d gives 5550102000@d.
                                phoneEmails.Add(new string(phone2.Number.Where(n => char.IsDigit(n)).ToArray()) + "@" + phone2.Domain);
                            }
                        }

                        string emailAdd = user.Email;
                        // The Email field can hold several addresses separated by ';'. Every piece
                        // is added, including empty ones, which the final pass drops.
                        List<string> emailList2 = emailAdd.Split(';').ToList();
                        phoneEmails.AddRange(emailList2);
                    }

                    // Active doctors on the referral are added whether or not they passed the
                    // domain filter, so their addresses can appear twice until de-duplication.
                    var referralDoctors = referral.Doctors.Where(s => s.User.Status == UserStatus.Active).Select(s => s.User).ToList();
                    foreach (var user in referralDoctors)
                    {
                        foreach (PhoneNumber phone2 in user.PhoneNumbers)
                        {
                            if (phone2.PhoneNumberType == "Mobile" && !string.IsNullOrEmpty(phone2.Domain))
                            {
                                phoneEmails.Add(new string(phone2.Number.Where(n => char.IsDigit(n)).ToArray()) + "@" + phone2.Domain);
                            }
                        }

                        string emailAdd = user.Email;
                        List<string> emailList2 = emailAdd.Split(';').ToList();
                        phoneEmails.AddRange(emailList2);
                    }

                    if (request.addtlEmails != null)
                    {
                        // Extra addresses from the request are split on ';' and empty pieces are
                        // skipped.
                        string[] addtlemails = request.addtlEmails.Split(';');
                        foreach (string email in addtlemails)
                        {
                            if (!string.IsNullOrEmpty(email))
                            {
                                phoneEmails.Add(email);
                            }
                        }
                    }

                    List<string> emails = new List<string>();

                    // The final pass splits any entry that still contains ';', drops empty strings
                    // and keeps the first occurrence of each address. List.Contains compares
                    // strings case-sensitively, so addresses that differ only in case both stay.
                    foreach (string email in phoneEmails)
                    {
                        if (email.Contains(";"))
                        {
                            string[] eAll = email.Split(';');

                            foreach (string e in eAll)
                            {
                                if (!string.IsNullOrEmpty(e))
                                {
                                    if (!emails.Contains(e))
                                    {
                                        emails.Add(e);
                                    }
                                }
                            }
                        }
                        else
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

                    // The log prefix carries the referral ID so that the success log entry can be
                    // traced to this referral.
                    MailSender.MailRequest mailRequest = new MailSender.MailRequest
                    {
                        HTMLMessageString = message,
                        Recipients = emails,
                        SuccessfullSendLogPrefix = "MailTo for Referral Ready, Referral ID (" + request.ObjectID.ToString() + ")"
                    };

                    MailSender.SuccessTrackerResponse response = MailSender.SendMail(mailRequest);


                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the distinct addresses from all that belong to users flagged Specialist or
        /// CoordinatorAttr. An empty input skips the query and returns an empty list.
        /// </summary>
        private List<string> getDistinctSpecialists(List<string> all)
        {
            List<string> specs = new List<string>();
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                if (all.Count > 0)
                {
                    specs = scope.DbContext.Users.Where(sp => (sp.Specialist == true || sp.CoordinatorAttr == true) && (all.Any(spe => spe == sp.Email))).Select(sp => sp.Email).ToList();
                    specs = specs.Distinct().ToList();
                }
            }
            return specs;
        }

        /// <summary>
        /// Returns the distinct entries of all that equal some patient's Email; an empty input
        /// returns an empty list without querying.
        /// </summary>
        private List<string> getDistinctPatients(List<string> all)
        {
            List<string> pats = new List<string>();
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                if (all.Count > 0)
                {
                    pats = scope.DbContext.Patients.Where(sp => (all.Any(spe => spe == sp.Email))).Select(sp => sp.Email).ToList();
                    pats = pats.Distinct().ToList();
                }
            }
            return pats;
        }

        /// <summary>
        /// Removes one occurrence of each removeBy entry from removeFrom, changing the caller's
        /// list in place, then returns the distinct remainder. An address listed twice in
        /// removeFrom but once in removeBy therefore still appears in the result.
        /// </summary>
        private List<string> removeEmailsFromListByAnotherList(List<string> removeFrom, List<string> removeBy)
        {
            List<string> newList = new List<string>();

            foreach (string b in removeBy)
            {
                removeFrom.Remove(b);
            }
            return removeFrom.Distinct().ToList();
        }
    }
}
