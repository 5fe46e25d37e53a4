/*
 * Emails a user a link to validate their email address, either after registration or after an
 * email change. It builds an HTML message from the user's HTML-encoded names, the site title from
 * the bus, and a link carrying the user's registration token. It then hands the message to
 * MailSender, with every semicolon-separated address in user.Email as a recipient.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;

namespace SecondOpinion
{
    public static class EmailValidationLink
    {
        public static void SendValidationLink(User user, bool isNewRegistration = true)
        {
            ISecondOpinionBus bus = SecondOpinionBus.Instance;
            // The token is appended to the query string as is, and no slash is inserted between
            // ServerURL and the page name.
            string UrlLink = SecondOpinion.services.BaseSOService.ServerURL + "EmailValidationRequired.aspx?token=" + user.registrationToken;

            string TopMessageAccess = "";
            if (isNewRegistration)
            {
                TopMessageAccess = "You've recently registered for an account on the ";
            }
            else
            {
                TopMessageAccess = "You've recently changed your email address on the ";
            }
            string Message = "Hi " + HttpUtility.HtmlEncode(user.FirstName) + " " + HttpUtility.HtmlEncode(user.LastName) + ", <br /><br />" + TopMessageAccess + bus.GetSOETitle() + " website.<br />Click the link below to validate your email address.<br />" + UrlLink + "<br /><br />Please ignore this email if you did not make this request.";
            string[] Emails = user.Email.Split(';');
            List<string> targetEmails = new List<string>();
            if (Emails.Length > 0)
            {
                targetEmails = Emails.ToList();
            }
            MailSender.MailRequest requestItem = new MailSender.MailRequest
            {
                HTMLMessageString = Message,
                Recipients = targetEmails,
                SuccessfullSendLogPrefix = "Validation email for UserID (" + user.UserID.ToString() + ")"
            };
            MailSender.SendMail(requestItem);
        } // end SendValidationLink()
    }
} // end SecondOpinion
