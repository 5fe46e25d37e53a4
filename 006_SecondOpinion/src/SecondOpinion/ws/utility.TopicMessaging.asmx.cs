/*
 * Provides the topic messaging endpoints. Reads of topics, topic messages and print info are
 * filtered by the current user's access to the topic's patient. Broadcast messages are visible
 * only to their author. Save_Topic stores a topic and its first message, turning bare URLs into
 * anchors and rewriting file references before the message is stored. It then starts a background
 * task that refreshes the SignalR dashboard and sends email and text notifications.
 * Save_BroadcastTopicMessage runs Save_Topic once for each listed patient and records which
 * patients received the broadcast.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using MiteRen.Dal;
using MiteRen.DataModel;
using MiteRen.Bus;
using System.Security.Cryptography;
using System.IO;
using PayPal;
using System.Web.Script.Serialization;
using System.Web.UI;
using log4net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Threading;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        #region Messaging Helper Functions

        /// <summary>
        /// Regex match evaluator for one file reference: group 1 is the community file's
        /// description and group 2 its numeric id. If the file and topic exist and copyObj
        /// succeeds, the newest patient-level document of the given type pointing at that file is
        /// found, and the reference becomes an HTML link to the upload form for that document. In
        /// every other case the matched text is returned unchanged. For a matching document with id
        /// 812 the link query is "?id=812&amp;tabIndex=3&amp;tn=Document_812".
        /// </summary>
        private string AssociateFilesWithPatient(Match match, int topicId)
        {
            string text = match.Value;
            string newURLText = text;

            var commFileName = match.Groups[1].Value;
            var idStr = match.Groups[2].Value;
            // Group 2 must parse as an int, or int.Parse throws.
            int commFileId = int.Parse(idStr);

            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                // Both the id and the description must match, so an altered name with a valid id
                // is left as plain text.
                var commFile = scope.DbContext.CommunityFiles.Where(x => x.CommunityFileID == commFileId && x.Description == commFileName).FirstOrDefault();
                if (commFile != null)
                {
                    var topic = scope.DbContext.Topics.Where(x => x.TopicID == topicId).FirstOrDefault();
                    if (topic != null)
                    {
                        // copyObj only reports success; the document it produced is found by the
                        // query that follows.
                        bool success = copyObj(new copyObjSubmitRequest() { copyingId = commFile.CommunityFileID, copyingIdType = "CommunityFile", toId = topic.Patient.PatientID, toIdType = "Patient" });
                        if (success)
                        {
                            // Ordering by DocumentID descending picks the most recent copy when
                            // the same file has been copied to the patient more than once.
                            var document = scope.DbContext.Documents.Where(x => x.Patient != null && x.Patient.PatientID == topic.Patient.PatientID && x.DocumentType.ParentIDType == "Patient"
                                                        && x.CommFile != null && x.CommFile.CommunityFileID == commFileId
                                                        && x.DocumentType.GUID == "b70cfc4f-ed90-44a6-b4b1-aaa90105d9ad").OrderByDescending(x => x.DocumentID).FirstOrDefault();
                            if (document != null)
                            {
                                // The link is built from the current request's scheme and
                                // authority, so this must run while a request is in progress.
                                string url = HttpContext.Current.Request.Url.Scheme + "://" + HttpContext.Current.Request.Url.Authority + "/forms/uploadfile-form.aspx?id=" + document.DocumentID + "&tabIndex=3&tn=Document_" + document.DocumentID;

                                newURLText = "File: <a href=\"" + url + "\" target=\"_blank\">" + commFileName + "</a>";
                            }
                        }
                    }
                }
            }
            return newURLText;
        }

        /// <summary>
        /// Wraps each bare http or https address in an anchor that opens in a new tab, with the
        /// address as both href and link text. The lookbehind skips addresses inside an opening a
        /// tag, and the lookahead skips those followed directly by a closing a tag.
        /// </summary>
        private string AdjustTextWithAnchoredURLS(string text)
        {
            Regex regex = new Regex(@"(?<!<a[^>]*)(\bhttps?://\S+\b)(?!<\/a>)");
            var newText = regex.Replace(text, match =>
            {
                string url = match.Value;
                // If the matched text itself contains a complete anchor element, it is returned
                // untouched rather than wrapped a second time.
                if(IsAnchorTagAlreadyPresent(url))
                {
                    return match.Value;
                }
                else
                {
                    return "<a href=\"" + url + "\" target=\"_blank\">" + url + "</a>";
                }
                
            });

            return newText;
        }

        /// <summary>
        /// True when the text holds a full a element whose content lies on one line, since "." in
        /// this pattern does not match a newline.
        /// </summary>
        private bool IsAnchorTagAlreadyPresent(string text)
        {
            Regex regex = new Regex(@"<a\b[^>]*>(.*?)<\/a>");
            return regex.IsMatch(text);
        }

        #endregion

        #region Messaging API

        /// <summary>
        /// Get_TopicPrintInfo
        /// </summary>
        /// <returns>TopicPrintInfoResponseClass</returns>
        [WebMethod(EnableSession = true)]
        public TopicPrintInfoResponseClass Get_TopicPrintInfo(Get_TopicMessagesRequestClass request)
        {
            // An empty print-info object is returned when the topic does not exist or the user has
            // no access to its patient.
            var response = new TopicPrintInfoResponseClass();

            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                Topic topic = scope.DbContext.Topics.Where(x => x.TopicID == request.TopicId).FirstOrDefault();
                if (topic != null && Bus.UserHasAccessToPatient(CurrentUser, topic.Patient))
                {
                    response = new TopicPrintInfoResponseClass(topic, Bus);
                }
            }
            return response;
        }

        /// <summary>
        /// Get_BroadcastPrintInfo
        /// </summary>
        /// <returns>BroadcastPrintInfoResponseClass</returns>
        [WebMethod(EnableSession = true)]
        public BroadcastPrintInfoResponseClass Get_BroadcastPrintInfo(Get_TopicMessagesRequestClass request)
        {
            // TopicId from the shared request class is used here as a BroadcastMessageID; only
            // broadcasts written by the current user are found, and others yield an empty object.
            var response = new BroadcastPrintInfoResponseClass();

            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                BroadcastMessage msg = scope.DbContext.BroadcastMessages.Where(x => x.BroadcastMessageID == request.TopicId && x.Author != null && x.Author.UserID == CurrentUser.UserID).FirstOrDefault();
                if (msg != null)
                {
                    response = new BroadcastPrintInfoResponseClass(msg, Bus);
                }
            }
            return response;
        }

        /// <summary>
        /// Get_TopicMessages
        /// </summary>
        /// <returns>List of TopicMessages</returns>
        [WebMethod(EnableSession = true)]
        public List<TopicMessagesResponseClass> Get_TopicMessages(Get_TopicMessagesRequestClass request)
        {
            var response = new List<TopicMessagesResponseClass>();

            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                // Messages come back oldest first by UpdatedDt. Every message belongs to the same
                // topic and patient, so the access filter keeps either all of them or none.
                var topicMessages = scope.DbContext.TopicMessages.Where(x => x.Topic.TopicID == request.TopicId).OrderBy(x => x.UpdatedDt).ToList();
                response = topicMessages.Where(x => Bus.UserHasAccessToPatient(CurrentUser, x.Topic.Patient)).Select(x => new TopicMessagesResponseClass(x, Bus)).ToList();
            }
            return response;
        }

        /// <summary>
        /// Get_BroadcastedMessages
        /// </summary>
        /// <returns>List of BroadcastedMessages</returns>
        [WebMethod(EnableSession = true)]
        public List<BroadcastedMessagesResponseClass> Get_BroadcastedMessages(Get_TopicMessagesRequestClass request)
        {
            var response = new List<BroadcastedMessagesResponseClass>();

            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                // Returns only the current user's broadcasts, oldest first by UpdatedDt.
                var broadcastMessages = scope.DbContext.BroadcastMessages.Where(x => x.Author != null && x.Author.UserID == CurrentUser.UserID).OrderBy(x => x.UpdatedDt).ToList();
                response = broadcastMessages.Select(x => new BroadcastedMessagesResponseClass(x, Bus)).ToList();
            }
            return response;
        }

        /// <summary>
        /// Get_PatientTopics
        /// </summary>
        /// <returns>List of Topics</returns>
        [WebMethod(EnableSession = true)]
        public List<TopicResponseClass> Get_PatientTopics(Get_PatientTopicsRequestClass request)
        {
            var response = new List<TopicResponseClass>();

            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                // All topics share the requested patient, so the access filter in memory returns
                // either the whole list or an empty one.
                var topics = scope.DbContext.Topics.Where(x => x.Patient.PatientID == request.PatientId).OrderBy(x => x.UpdatedDt).ToList();
                response =  topics.Where(x => Bus.UserHasAccessToPatient(CurrentUser, x.Patient)).Select(x => new TopicResponseClass(x)).ToList();
            }
            return response;
        }

        /// <summary>
        /// Save_Topic
        /// </summary>
        /// <returns>Newly Created Topic</returns>
        [WebMethod(EnableSession = true)]
        public TopicResponseClass Save_Topic(Save_TopicRequestClass request)
        {
            // An empty response is returned unless the patient exists and both title and
            // description are non-empty; Save_BroadcastTopicMessage relies on the empty
            // Description to tell that no topic was made.
            TopicResponseClass response = new TopicResponseClass();

            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                var patient = scope.DbContext.Patients.FirstOrDefault(x => x.PatientID == request.PatientId);

                // patient, title and description are required
                if (patient != null && !String.IsNullOrEmpty(request.Title) && !String.IsNullOrEmpty(request.Description))
                {
                    DateTime curDT = DateTime.Now;

                    Topic topic = new Topic();
                    topic.Patient = patient;
                    topic.UpdatedDt = topic.CreatedDt = curDT;
                    // The author is reloaded through this scope's context, while the first message
                    // below is given CurrentUser directly.
                    topic.Author = scope.DbContext.Users.FirstOrDefault(x => x.UserID == CurrentUser.UserID);                    
                    topic.Title = request.Title;
                    topic.Description = request.Description;
                    // Topics created for a broadcast are stored with IsComplete true; ordinary
                    // topics take the request's flag, which defaults to false for a plain bool.
                    topic.IsComplete = request.IsBroadcast;
                    scope.DbContext.Add(topic);
                    // This commit assigns TopicID, which the file association and the notification
                    // links need.
                    scope.DbContext.SaveChanges();
                    // The response is built from the raw description, before the message text is
                    // rewritten.
                    response = new TopicResponseClass(topic);

                    string descr = request.Description;
                    // URLs are anchored before file references are rewritten, so the file links
                    // added next are not wrapped again.
                    descr = AdjustTextWithAnchoredURLS(descr);
                    descr = AdjustTextWithFilesAndAssociateFilesWithPatient(descr, topic.TopicID);

                    TopicMessage topicMsg = new TopicMessage();
                    topicMsg.Topic = topic;
                    topicMsg.Author = CurrentUser;
                    topicMsg.UpdatedDt = topicMsg.CreatedDt = curDT;
                    topicMsg.Message = descr;
                    scope.DbContext.Add(topicMsg);
                    scope.DbContext.SaveChanges();

                    // send notifications
                    var sitePrefixLink = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/");
                    // A null message marks this as a new topic for the notification logic. The
                    // site prefix is the request's absolute URI with its path and query replaced
                    // by "/", leaving only the scheme, host and a slash; it is computed here
                    // because the task that uses it runs outside the request.
                    SendSignalRForMessaging(topic, null, sitePrefixLink);
                    
                }
            }
            return response;
        }

        /// <summary>
        /// Save_BroadcastTopicMessage
        /// </summary>
        /// <returns>Newly Created Topic</returns>
        [WebMethod(EnableSession = true)]
        public TopicResponseClass Save_BroadcastTopicMessage(Save_BroadcastTopicMessageRequestClass request)
        {
            // The original description is kept for the per-patient topics, because Save_Topic
            // anchors URLs itself; only the stored broadcast text is anchored here. The response
            // is the topic created for request.PatientId, or an empty object if that patient got
            // none.
            TopicResponseClass response = new TopicResponseClass();

            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                string originalDescription = request.Description;
                request.Description = AdjustTextWithAnchoredURLS(request.Description);

                BroadcastMessage message = new BroadcastMessage();
                message.Author = CurrentUser;
                message.CreatedDt = message.UpdatedDt = DateTime.Now;
                message.Message = request.Description;
                message.Patients = new List<Patient>();
                message.Title = request.Title;

                // Each id is a string and must parse as an int. Every Save_Topic call saves its
                // own topic and starts its own notifications before the broadcast record is
                // written after the loop.
                foreach (var id in request.PatientIds)
                {
                    int idAsInt = int.Parse(id);

                    var patient = scope.DbContext.Patients.FirstOrDefault(y => y.PatientID == idAsInt);

                    if (patient != null)
                    {
                        var topicRequest = new Save_TopicRequestClass()
                        {
                            Description = originalDescription,
                            PatientId = patient.PatientID,
                            Title = request.Title,
                            IsBroadcast = true
                        };
                        var createdTopic = Save_Topic(topicRequest);

                        // A non-empty Description means Save_Topic accepted the request, so only
                        // patients that actually received a topic are linked to the broadcast.
                        if (!string.IsNullOrEmpty(createdTopic.Description))
                        {
                            message.Patients.Add(patient);
                        }

                        if (idAsInt == request.PatientId)
                        {
                            response = createdTopic;
                        }
                    }
                }

                // The broadcast and its collected patients are saved once, after every patient has
                // been processed.
                scope.DbContext.Add(message);
                scope.DbContext.SaveChanges();
            }

            return response;
        }

        /// <summary>
        /// The roles are read before the task starts, and the task body uses only that captured
        /// value. The work runs as a long-running task with its own scope, and the topic is
        /// reloaded by id so that its entities belong to that scope. Any exception is logged rather
        /// than passed back, and the web request returns without waiting for the task.
        /// </summary>
        private void SendSignalRForMessaging(Topic topic, TopicMessage topicMessage, string sitePrefixLink)
        {
            var currentUserRoles = CurrentUser.Roles;

            Task.Factory.StartNew(() =>
            {
                using (UnitOfWorkScope scope = new UnitOfWorkScope())
                {
                    try
                    {
                        topic = scope.DbContext.Topics.FirstOrDefault(x => x.TopicID == topic.TopicID);

                        SendSignalRForMessagingTopicDashboard(topic, scope, currentUserRoles);

                        SendMessagingNotifications(topic, topicMessage, sitePrefixLink, currentUserRoles);
                    }
                    catch (Exception ex)
                    {
                        Bus.Log.Error("SendMessagingNotifications", ex);
                    }
                }
            },
            CancellationToken.None,
            TaskCreationOptions.LongRunning,
            TaskScheduler.Default);
        }

        /// <summary>
        /// Sends out email and text notifications to users regarding messaging.
        /// </summary>
        private void SendMessagingNotifications(Topic topic, TopicMessage topicMessage, string sitePrefixLink, string currentUserRole)
        {
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                string emailMessage = "";

                List<string> emails = new List<string>();
                List<string> phoneNumbers = new List<string>();

                // The topic is reloaded again in this method's own scope before its patient, site
                // and messages are read.
                topic = scope.DbContext.Topics.FirstOrDefault(x => x.TopicID == topic.TopicID);

                // Recipients depend on the role: a patient user's action notifies the site's
                // opted-in users, and any other user's action notifies the patient.
                if (currentUserRole == "patientuser")
                {
                    // if this is a new topic then we need to use the site description message
                    if (topicMessage == null)
                    {
                        // A new topic started by a patient user notifies only the site users who
                        // have AutomaticallyReceiveOptInText set.
                        var users = topic.Patient.Site.Users.Where(x => x.AutomaticallyReceiveOptInText == true).ToList();

                        foreach (User u in users)
                        {
                            emails = AddUniqueEmailToList(u.Email, emails);
                            phoneNumbers = AddUniquePhoneNumbersToList(u.PhoneNumbers, phoneNumbers);
                        }
                        emailMessage = "A new message topic has been added.";
                    }
                    // if this is NOT a new topic we need to send to all individuals Radiologists who've sent a message (and not patients).
                    else
                    {
                        var users = topic.Patient.Site.Users.Where(x => x.AutomaticallyReceiveOptInText == true).ToList();

                        foreach (User u in users)
                        {
                            emails = AddUniqueEmailToList(u.Email, emails);
                            phoneNumbers = AddUniquePhoneNumbersToList(u.PhoneNumbers, phoneNumbers);
                        }

                        // On a reply, the patient is added when the message author does not have
                        // the "patientuser" role.
                        if (!topicMessage.Author.Roles.Contains("patientuser"))
                        {
                            emails = AddUniqueEmailToList(topic.Patient.Email, emails);
                            phoneNumbers = AddUniquePhoneNumbersToList(topic.Patient.PhoneNumbers, phoneNumbers);
                        }

                        foreach (var x in topic.Messages)
                        {
                            // Earlier non-patient authors are added unless they match an opted-in
                            // user by email while not having status "Disabled". For example, an
                            // author sharing an opted-in user's email but marked "Disabled" fails
                            // that match and is added here.
                            if (!x.Author.Roles.Contains("patientuser")
                                && !users.Any(y => x.Author.Email == y.Email && x.Author.Status != "Disabled"))
                            {
                                emails = AddUniqueEmailToList(x.Author.Email, emails);
                                phoneNumbers = AddUniquePhoneNumbersToList(x.Author.PhoneNumbers, phoneNumbers);
                            }
                        }

                        emailMessage = "A new message has been added.";
                    }
                }
                else
                {
                    emails = AddUniqueEmailToList(topic.Patient.Email, emails);
                    phoneNumbers = AddUniquePhoneNumbersToList(topic.Patient.PhoneNumbers, phoneNumbers);
                    emailMessage = "A new message has been added.";
                }

                // link to reviewex2.aspx?topicid=#
                string topicLink = sitePrefixLink + "reviewex2.aspx?topicid=" + topic.TopicID.ToString();
                // The contact block uses the site Description, with its line breaks turned into
                // <br />, or the site Name when Description is empty, followed by the site phone
                // number.
                string contactInfo = "If you have questions or need more information please contact:<br/>" + (string.IsNullOrEmpty(topic.Patient.Site.Description) ? topic.Patient.Site.Name : topic.Patient.Site.Description.Replace(Environment.NewLine, "<br />")) + "<br />" + topic.Patient.Site.PhoneNumber;

                string emailMessageToSend = emailMessage + "<br/><br/>";
                emailMessageToSend += topicLink + "<br/><br/>";
                emailMessageToSend += contactInfo;


                // The text version carries only the notice and the topic link, without the contact
                // block.
                string textMessageToSend = emailMessage + " " + topicLink;

                // The HTML email with notice, link and contact block goes to the collected email
                // addresses.
                MailSender.MailRequest request = new MailSender.MailRequest()
                {
                    HTMLMessageString = emailMessageToSend,
                    Recipients = emails,
                    SuccessfullSendLogPrefix = "MailTo for SendMessagingNotifications",
                };

                var response = MailSender.SendMail(request);

                // The same variable is reused for a second request that sends the short text to
                // the collected phone numbers.
                request = new MailSender.MailRequest()
                {
                    HTMLMessageString = textMessageToSend,
                    Recipients = phoneNumbers,
                    SuccessfullSendLogPrefix = "MailTo for SendMessagingNotifications",
                };

                var emailResponse = MailSender.SendMail(request);
            }
        }

        #endregion
    }
}
