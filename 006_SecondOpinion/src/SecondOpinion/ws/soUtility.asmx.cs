/*
 * Implements part of a session-enabled web service for patient vitals. getPatientVitals checks
 * that the current user may see the patient, then returns that patient's vitals within a requested
 * date range, oldest first. A separate path builds an HTML alert with a link to the patient's
 * vitals page and mails it to the specialists with access to the patient's site and to the
 * patient's own notification contacts. Each database-touching method opens its own
 * UnitOfWorkScope, and the Patient overload of sendVitalNotification reloads the patient inside
 * its own scope.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Xml.XPath;
using System.Net.Mail;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Web.Http;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Formatting;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Web.Services;
using SecondOpinion.Dal;
using SecondOpinion.DataModel;
using SecondOpinion.Bus;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService

    {
        private string GenerateVitalNotification(Vital v)
        {
            // The link root comes from the proxy's configured URL: replacing its path and query
            // with "/" leaves only scheme, host and port, so a proxy URL ending in "/ws/x.asmx"
            // gives a root ending in "/".
            var proxy = new SecondOpinion.MiviVan.utility();
            var targetPage = new Uri(proxy.Url);
            var root = targetPage.AbsoluteUri.Replace(targetPage.PathAndQuery, "/");
            var pathUrl = root + @"reviewex2.aspx?id=" + v.Patient.PatientID.ToString() + @"&idtype=Patient&navigate=1";
            pathUrl += @"&vitalmanager=1";

            var nstrs = new NotificationStrings();
            var nib = "<br /><br />" + nstrs.MoreInfo + "<br />";
            // Uses the site Description when it is non-empty, with line breaks turned into HTML
            // breaks, otherwise the site Name; the phone number follows on its own line.
            var siteString = (string.IsNullOrEmpty(v.Patient.Site.Description) ? v.Patient.Site.Name : v.Patient.Site.Description.Replace(Environment.NewLine, "<br />")) + "<br />" + v.Patient.Site.PhoneNumber;
            var HtmlMessageString = "Vitals for patient "+ v.Patient.VisibleID+" require attention.<br />";
            HtmlMessageString += "<br />Click the following link to view patient vitals: " + pathUrl;
            HtmlMessageString += nib + (string.IsNullOrEmpty(siteString) ? "" : ("" + siteString + "<br />"));
            return HtmlMessageString;
        }

        /// <summary>
        /// Send email/pager notification to the site users
        /// </summary>
        /// <param name="PatientID">ID of the patient making the request</param>
        /// <param name="HTMLMessageString">The generate html encoded message for the vitals</param>
        /// <returns>A boolean representing success in sending the notifications</returns>
        private bool sendVitalNotification(int PatientID, string HTMLMessageString)
        {
            // Looks up the patient by ID and returns false when none matches; otherwise it
            // delegates and returns true whatever the mail outcome.
            using (var scope = new UnitOfWorkScope())
            {
                var p = scope.DbContext.Patients.Where(s => s.PatientID == PatientID).FirstOrDefault();
                if (p == null)
                {
                    return false;
                }
                sendVitalNotification(p, HTMLMessageString);
                return true;
            }
        }

        /// <summary>
        /// Send email/pager notification for a patient to the site users
        /// </summary>
        /// <param name="patient">The patient object</param>
        /// <param name="HTMLMessageString">The generate html encoded message for the vitals</param>
        /// <returns>A boolean representing success in sending the notifications</returns>
        private bool sendVitalNotification(Patient patient, string HTMLMessageString)
        {
            using (var scope = new UnitOfWorkScope())
            {
                // Reloads the patient inside this scope so that Site, NotificationPhoneNumbers and
                // NotificationEmails are read through this scope's context.
                patient = scope.DbContext.Patients.Where(s => s.PatientID == patient.PatientID).FirstOrDefault();
                // Loads every user into memory, then keeps only those flagged Specialist; site
                // access is checked per user below.
                var users = scope.DbContext.Users.ToList().Where(i => i.Specialist).ToList(); 
                var dpNumbers = new List<string>();

                // Get email addresses of all users at site
                foreach (var user in users)
                {
                    if (Bus.UserHasAccessToSite(user, patient.Site, false))
                    {
                        foreach (var pn in user.PhoneNumbers)
                        {
                            if (pn.PhoneNumberType == "Mobile" && string.IsNullOrEmpty(pn.Domain) == false)
                            {
                                // Builds an email-to-SMS address from the digits of the number
                                // plus its domain, so "(555) 123-4567" with domain d becomes
                                // "5551234567@d". Only Mobile numbers with a domain are used.
                                dpNumbers.Add(new string(pn.Number.Where(n => char.IsDigit(n)).ToArray()) + "@" + pn.Domain);
                            }
                        }
                        string userEmail = user.Email;
                        // One Email field may hold several addresses separated by ';'; empty
                        // pieces from trailing separators are dropped in the final pass.
                        List<string> emailSplits = userEmail.Split(';').ToList();
                        dpNumbers.AddRange(emailSplits);
                    }
                }

                // Add dpNumbers of patient
                var patDpNumbers = patient.NotificationPhoneNumbers.Select(s => s).ToList();
                foreach (var pn in patDpNumbers)
                {
                    if (pn.PhoneNumberType == "Mobile" && string.IsNullOrEmpty(pn.Domain) == false)
                    {
                        dpNumbers.Add(new string(pn.Number.Where(n => char.IsDigit(n)).ToArray()) + "@" + pn.Domain);
                    }
                }

                // Add emailSplits to email list
                var patEmails = patient.NotificationEmails.Select(s => s).ToList();
                foreach (var e in patEmails)
                {
                    string patEmailEndFix = e.EmailAddress;
                    List<string> sep = patEmailEndFix.Split(';').ToList();
                    dpNumbers.AddRange(sep);
                }

                // Merges every collected entry into one list, splitting any remaining ';'-joined
                // entries, skipping empty strings and dropping exact duplicates. The comparison is
                // case-sensitive, so "A@x" and "a@x" both stay.
                List<string> finalDpList = new List<string>();
                foreach (var nr in dpNumbers)
                { 
                    if (nr.Contains(";")) 
                    {
                        string[] splitted = nr.Split(';');
                        foreach (var s in splitted) 
                        {
                            if (string.IsNullOrEmpty(s) == false)
                            {
                                if (!finalDpList.Contains(s))
                                {
                                    finalDpList.Add(s);
                                }
                            }
                        }
                        
                    }
                    else 
                    {
                        if (string.IsNullOrEmpty(nr) == false)
                        {
                            if (!finalDpList.Contains(nr))
                            {
                                finalDpList.Add(nr);
                            }
                        }
                    }
                }

                var mailrequest = new MailSender.MailRequest
                {
                    HTMLMessageString = HTMLMessageString,
                    Recipients = finalDpList,
                    SuccessfullSendLogPrefix = "MailTo for Vitals, Patient ID (" + patient.PatientID.ToString() + ")"
                };
                // The send result is not inspected; the method returns true once the request has
                // been issued.
                MailSender.SuccessTrackerResponse smr = MailSender.SendMail(mailrequest);
            }
            return true;
        }

        /// <summary>
        /// Returns true when no usable bounds are set. With a valid end, both bounds are inclusive
        /// and only the vital's calendar date is compared: for DateFrom day 1 and DateTo day 3 at
        /// midnight, a vital created at 23:00 on day 3 passes. With only a valid start, there is no
        /// upper bound.
        /// </summary>
        private bool isInDateRange(Vital v, DateRange dateRange)
        {
            bool inrange = true;
            if (dateRange.isValidEnd)
            {
                inrange = v.CreatedDt.Date >= dateRange.DateFrom && v.CreatedDt.Date <= dateRange.DateTo;
            }
            else if(dateRange.isValidStart)
            {
                inrange = v.CreatedDt.Date >= dateRange.DateFrom;
            }
            return inrange;
        }

        /// <summary>
        /// Returns a list of vitals given a patient
        /// </summary>
        /// <param name="request">Input request</param>
        /// <returns>List of vitals</returns>
        [WebMethod(EnableSession = true)]
        public List<VitalValues> getPatientVitals(PatientVitalsRequest request)
        {
            var vitals1 = new List<VitalValues>();
            using (var scope = new UnitOfWorkScope())
            {
                User user = CurrentUser;
                Patient patient = scope.DbContext.Patients.Where(p => p.PatientID == request.patientID).FirstOrDefault();
                // Returns an empty list, not an error, when there is no session user, the patient
                // ID matches nothing, or access is denied.
                if (user == null || patient == null || !Bus.UserHasAccessToPatient(user, patient)) return vitals1;
                // The patient's vitals are materialised first so that the isInDateRange filter
                // runs in memory rather than in the query.
                var vitals = scope.DbContext.Vitals.Where(v => v.Patient.PatientID == request.patientID).ToList();
                // Each matching vital is wrapped in a VitalValues and the result is sorted
                // ascending by its dt value.
                vitals1 = vitals.Where(v => isInDateRange(v, request.VitalsHistory))
                    .Select(v => new VitalValues(v))
                    .ToList()
                    .OrderBy(x => x.dt)
                    .ToList();
            }
            return vitals1;
        }


    }
}
