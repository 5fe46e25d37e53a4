/*
 * Receives a site identifier, a sites value and a JSON list of contacts, and turns the contacts
 * into an HTML summary that is mailed to a fixed recipient list. It then flags the matching site
 * asset as having pending contacts and stores the raw JSON on it. The mail goes out before the
 * database update, so an exception while sending skips the update. Every outcome returns 200 OK,
 * with a boolean body reporting success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using SecondOpinion.DataModel;
using static SecondOpinion.RESTApi.v1.CRACRequest;

namespace SecondOpinion.RESTApi.Controllers
{
    public class SOPLogContactInfoUpdatedController: ApiController
    {
        public HttpResponseMessage Post(SOPLogContactInfoUpdateRequest request)
        {
            // Set to true only when mailing and the database step both finish without throwing, so
            // callers must read the body rather than the status code.
            bool result = false;
            try
            {
                List<string> addresses = new List<string>();
                addresses.Add("contact-updates@mail.example");

                // Each request value is HTML-encoded before going into the markup, and plain
                // newlines serve as separators until the final replace.
                var htmlstring = "<b>Updated Contact Info</b> \nDatagroupID: " + WebUtility.HtmlEncode(Convert.ToString(request.DatagroupID)) + "\nSites: " + WebUtility.HtmlEncode(Convert.ToString(request.Sites)) + "\n\n---------------------------\n";
                // A null or malformed ContactsJSON throws here, so no mail is sent, nothing is
                // saved and the body is false.
                var contactInformations = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ContactInformation>>(request.ContactsJSON);
                foreach (var contactInformation in contactInformations)
                {
                    // A deleted contact is framed by marker lines, and each of its fields is
                    // indented with four non-breaking-space entities.
                    if (contactInformation.Deleted)
                        htmlstring += "----DELETED----\n";
                    htmlstring += (contactInformation.Deleted ? "&nbsp&nbsp&nbsp&nbsp" : "") + "Firstname: " + WebUtility.HtmlEncode(contactInformation.Firstname) + "\n";
                    htmlstring += (contactInformation.Deleted ? "&nbsp&nbsp&nbsp&nbsp" : "") + "Lastname: " + WebUtility.HtmlEncode(contactInformation.Lastname) + "\n";
                    htmlstring += (contactInformation.Deleted ? "&nbsp&nbsp&nbsp&nbsp" : "") + "Email: " + WebUtility.HtmlEncode(contactInformation.Email) + "\n";
                    htmlstring += (contactInformation.Deleted ? "&nbsp&nbsp&nbsp&nbsp" : "") + "Phone: " + WebUtility.HtmlEncode(contactInformation.Phone) + "\n";
                    // The Phone Extra line is written only when that value has text.
                    if (!String.IsNullOrEmpty(contactInformation.PhoneExtra))
                        htmlstring += (contactInformation.Deleted ? "&nbsp&nbsp&nbsp&nbsp" : "") + "Phone Extra: " + WebUtility.HtmlEncode(contactInformation.PhoneExtra) + "\n";
                    if (contactInformation.Deleted)
                    {
                        htmlstring += "&nbsp&nbsp&nbsp&nbspDeleted Reason: " + WebUtility.HtmlEncode(contactInformation.DeletedReason) + "\n";
                        htmlstring += "----DELETED----\n";
                    }
                    htmlstring += "---------------------------\n";
                }
                // Doing this last turns every separator above into a line break in the HTML mail.
                htmlstring = htmlstring.Replace("\n", "<br/>");

                MailSender.MailRequest mailRequest = new MailSender.MailRequest
                {
                    HTMLMessageString = htmlstring,
                    Recipients = addresses,
                    SuccessfullSendLogPrefix = "SOPLogContactInfoUpdate sent RalsaBex"
                };
                MailSender.SendMail(mailRequest);

                using (var scope = new UnitOfWorkScope())
                {
                    // DatagroupID is matched against SiteCode and only the first match is changed.
                    // With no match nothing is saved, yet result still becomes true.
                    var siteCodeAsset = scope.DbContext.SOPSiteCodeAssets.Where(x => x.SiteCode == request.DatagroupID).FirstOrDefault();
                    if (siteCodeAsset != null)
                    {
                        siteCodeAsset.IsContactsPending = true;
                        // Stores the raw request JSON rather than the parsed list, so deleted
                        // entries are kept too.
                        siteCodeAsset.ContactsJSON = request.ContactsJSON;
                        scope.DbContext.SaveChanges();
                    }
                }
                result = true;
            }
            catch (Exception)
            {

            }

            return Request.CreateResponse(HttpStatusCode.OK, result);
        }
        /// <summary>
        /// Describes one element of ContactsJSON. The attributes map lowercase JSON keys such as
        /// "phone_extra" onto these properties, and a missing "deleted" key leaves Deleted false.
        /// </summary>
        public class ContactInformation
        {
            [Newtonsoft.Json.JsonPropertyAttribute("firstname")]
            public string Firstname { get; set; }
            [Newtonsoft.Json.JsonPropertyAttribute("lastname")]
            public string Lastname { get; set; }
            [Newtonsoft.Json.JsonPropertyAttribute("email")]
            public string Email { get; set; }
            [Newtonsoft.Json.JsonPropertyAttribute("phone")]
            public string Phone { get; set; }
            [Newtonsoft.Json.JsonPropertyAttribute("phone_extra")]
            public string PhoneExtra { get; set; }
            [Newtonsoft.Json.JsonPropertyAttribute("deleted")]
            public bool Deleted { get; set; }
            [Newtonsoft.Json.JsonPropertyAttribute("deletedreason")]
            public string DeletedReason { get; set; }
        }
    }
}
