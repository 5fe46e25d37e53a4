using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System;
using System.IO;
using System.Net.Mail;
using System.Web.Script.Serialization;
using System.Configuration;
using System.Text.RegularExpressions;
using System.Data.Entity;
using System.Threading.Tasks;
using System.Data.SqlClient;
using SecondOpinion.Bus;
using log4net;
using SecondOpinion.SignalRHubs;
using Microsoft.AspNet.SignalR;
using Newtonsoft.Json;
using System.Net.Mime;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        #region Chat History
        [WebMethod]
        public SessionlessTopicResponseClass Chat_ToggleTopicStatus(SessionlessToggleTopicStatusRequestClass request)
        {
            Topic topic;
            Patient patient;

            string currentUserRole = "";

            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                /* Update status on topic */
                topic = scope.DbContext.Topics.Single(x => x.TopicID == request.TopicID);
                patient = scope.DbContext.Patients.Single(x => x.PatientID == topic.Patient.PatientID);
                topic.IsComplete = request.Completed == true;

                var user = scope.DbContext.Users.Where(x => x.Email == request.CurrentUserEmail).FirstOrDefault();
                if (user != null)
                    topic.Patient.LastViewedBy = user.FirstName + " " + user.LastName;

                if (request.Completed != null && request.Completed == true)
                {
                    topic.CloseDate = DateTime.Now;
                }
                else
                {
                    topic.CloseDate = null;
                }

                scope.DbContext.SaveChanges();

                var affectedUser = scope.DbContext.Users.Single(x => x.Email == request.CurrentUserEmail);
                currentUserRole = affectedUser.Roles;

                var connectionsInThisTopic = scope.DbContext.SigRConnections.Where(x=> x.ChatTopicGroup != null).ToList();

                SessionlessTopicResponseClass res = new SessionlessTopicResponseClass(topic);

                /* foreach connected client trying to see this topic */
                foreach (var conn in connectionsInThisTopic)
                {
                    int chatTopicGroupInt = -1;
                    try
                    {
                        chatTopicGroupInt = int.Parse(conn.ChatTopicGroup);
                    }
                    catch(Exception e) { }

                    if (chatTopicGroupInt != -1)
                    {
                        var topicForConnection = scope.DbContext.Topics.FirstOrDefault(x => x.TopicID == chatTopicGroupInt);
                        if (topicForConnection != null)
                        {
                            if (topicForConnection.Patient.PatientID == topic.Patient.PatientID)
                            {
                                IHubContext hubContext = GlobalHost.ConnectionManager.GetHubContext<ReviewHub>();
                                hubContext.Clients.Client(conn.ConnectionId).Chat_UpdateTopicStatus(res);
                            }
                        }
                    }
                }

                // notify other users not in the connection table for this topic, like patient or managers
                SendSignalRForMessagingTopicDashboard(topic, scope, currentUserRole);

                // ack.
                return res;

            } // using
        }

#if false // left out: Save_TopicMessages is built from utility.SchedulerPatientAccess
        [WebMethod]
        public TopicMessagesResponseClass Save_TopicMessages(SessionlessSave_TopicMessagesRequestClass request)
        {
            TopicMessagesResponseClass result;
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                User topicMessageSender = scope.DbContext.Users.Single(x => x.Email == request.SenderEmail);
                Topic topic = scope.DbContext.Topics.Single(x => x.TopicID == request.TopicID);

                var topicMessage = new TopicMessage();
                topicMessage.Message = request.Message;
                topicMessage.Author = topicMessageSender;
                topic.Messages.Add(topicMessage);

                // use the message date as the created date of the topic for sorting the topic by it's latest activity.
                topic.CreatedDate = topicMessage.TopicMessageDate;

                // NOTE: Setup for CC of commenter.
                if (!String.IsNullOrEmpty(request.CCPatient))
                {
                    // Select Patient
                    topic.CCPatient = request.CCPatient;
                    /* Find new Patients and send email / alert. */
                    topic.CCPatientsArray.SetNewEmailStatus(request.CCPatient);
                    topic.CCPatientsArray.SetEmail(request.CCPatient);
                }
                if (!String.IsNullOrEmpty(request.CCPhysician))
                {
                    topic.CCReferrer = request.CCPhysician;
                    /* Find new PCPS and send email / alert. */

                    topic.CCReferrersArray.SetNewEmailStatus(request.CCPhysician);
                    topic.CCReferrersArray.SetEmail(request.CCPhysician);

                }
                else if (request.CCPhysician == "")
                {
                    topic.CCReferrer = "";
                    topic.CCReferrerNewEmail = "";
                }

                scope.DbContext.SaveChanges();

                result = new TopicMessagesResponseClass(topicMessage, _Bus);

                // send notifications to all connected users in this topic's chat
                if (request.DeleteMessage == false)
                {
                    string sitePrefixLink = Uri.UriSchemeHttps + Uri.SchemeDelimiter + SecondOpinionUIConfig.SITE_HOST_FULLNAME + "/signin.aspx?returnUrl=";

                    var currentUserRoles = request.CurrentUserRolesSemicolen;

                    var connectionsInThisTopic = scope.DbContext.SigRConnections.Where(x => x.ChatTopicGroup != null).ToList();
                    var topicIdString = topic.TopicID.ToString();
                    topic = scope.DbContext.Topics.FirstOrDefault(x => x.TopicID == topic.TopicID);
                    /* Update the dashboard if this is the first message added or if the user is a coordinator */
                    SendSignalRForMessagingTopicDashboard(topic, scope, currentUserRoles);

                    SessionlessTopicResponseClass res = new SessionlessTopicResponseClass(topic);

                    /* foreach connected client trying to see this topic */
                    foreach (var conn in connectionsInThisTopic)
                    {
                        int chatTopicGroupInt = int.Parse(conn.ChatTopicGroup);
                        var topicForConnection = scope.DbContext.Topics.FirstOrDefault(x => x.TopicID == chatTopicGroupInt);
                        if (topicForConnection != null)
                        {
                            if (topicForConnection.Patient.PatientID == topic.Patient.PatientID)
                            {
                                IHubContext hubContext = GlobalHost.ConnectionManager.GetHubContext<ReviewHub>();

                                hubContext.Clients.Client(conn.ConnectionId).Chat_AddTopic(res);
                            }
                        }
                    }


                    // If this is going to be a topic with only the description, we have to update the dashboards for patient user, managers as well
                    if (topic.Messages != null && topic.Messages.Count == 1 && topic.Messages.First().Message == topic.Description)
                    {
                        topicMessage = topic.Messages.First();
                    }

                    if (topicMessage != null)
                    {
                        topicMessage = scope.DbContext.TopicMessages.FirstOrDefault(x => x.TopicMessageID == topicMessage.TopicMessageID);

                        var hubContext = GlobalHost.ConnectionManager.GetHubContext<ReviewHub>();

                        var connections = scope.DbContext.SigRConnections.Where(x => x.ChatTopicGroup == topicIdString).ToList();

                        TopicMessagesResponseClass resTM = new TopicMessagesResponseClass(topicMessage, _Bus);

                        foreach (var conn in connections)
                        {
                            hubContext.Clients.Client(conn.ConnectionId).Chat_AddMessage(resTM);
                        }

                        SendMessagingNotifications(topic, topicMessage, sitePrefixLink, currentUserRoles);
                    }
                }

            }

            return result;
        }
#endif

        public class SessionlessToggleTopicStatusRequestClass
        {
            public int TopicID { get; set; }
            public bool? Completed { get; set; }
            public string CurrentUserEmail { get; set; }
        }

        public class SessionlessSave_TopicMessagesRequestClass
        {
            public int TopicID { get; set; }
            public string Message { get; set; }
            public string SenderEmail { get; set; }
            public bool DeleteMessage { get; set; }
            public string CCPatient { get; set; }
            public string CCPhysician { get; set; }
            public string CurrentUserRolesSemicolen { get; set; }
        }

        [WebMethod]
        public bool AssociateFilesWithPatient(int topicId)
        {
            bool isAssociated = false;
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                var topic = scope.DbContext.Topics.FirstOrDefault(x => x.TopicID == topicId);

                // filter the latest uploaded file by the date added to string 

                // 7 days from the date the file is uploaded.
                int daysFilterLength = 7;

                var dateStampLowerBound = DateTime.Now.AddDays((daysFilterLength * -1));

                var imageDocumentsList = topic.Patient.ImageDocuments.Where(
                    x =>
                        x.CreatedDate.Date >= dateStampLowerBound.Date
                        && x.PatientAssociatedFilenames == null
                        ).ToList();

                int idxImg = -1;
                foreach (var img in imageDocumentsList)
                {
                    idxImg++;

                    if (Regex.IsMatch(img.NewDocumentName, "(?:VisibleID_ImageNamed)_([0-9]+)_(?:storedas)_(.*)\\.(.*)$"))
                    {
                        string imgNewDocumentName = Regex.Replace(img.NewDocumentName, "(?:VisibleID_ImageNamed)_([0-9]+)_(?:storedas)_(.*)\\.(.*)$", match => AssociateFilesWithPatient(match, topicId));

                        imgNewDocumentName = imgNewDocumentName.Substring(imgNewDocumentName.IndexOf("_") + 1);
                        imgNewDocumentName = Regex.Replace(imgNewDocumentName, @"[^\w\ \(\)-]", "-");

                        // we make a copy of the file and create a relationship to the patient and a relationship to the files.
                        var topicIdAsString = topic.TopicID;
                        string newFolderLocation = img.ImageFileLocation + "\\" + topicIdAsString;

                        // make a directory for the topic images if it doesn't exist.
                        if (!Directory.Exists(newFolderLocation))
                        {
                            Directory.CreateDirectory(newFolderLocation);
                        }

                        // if copy exists do not copy file again!
                        if (!File.Exists(newFolderLocation + "\\" + img.NewDocumentName))
                        {
                            // we try to open the file and if we can the file is not use and it can be moved so safe to attach.
                            try
                            {
                                Stream fileToBeCopyFrom = System.IO.File.Open(img.ImageFileLocation + "\\" + img.NewDocumentName, FileMode.Open, FileAccess.Read, FileShare.None);
                                string namForClone = img.ImageFileLocation + "\\" + topicIdAsString + "\\" + img.NewDocumentName;

                                lock (img)
                                {
                                    using (var fileStream = new FileStream(namForClone, FileMode.Create))
                                    {
                                        fileToBeCopyFrom.CopyTo(fileStream);
                                    }
                                }

                                fileToBeCopyFrom.Close();
                            }
                            catch (IOException e)
                            {
                                continue;
                            }
                        }
                        lock (img)
                        {
                            img.PatientAssociatedFilenames = "Patient-Filename: (" + imgNewDocumentName + ") / " + topicIdAsString + "\\" + img.NewDocumentName + ".FileLocation: Specialist-Files-uploaded-by-" + ConfigurationManager.AppSettings["server"].ToString();

                            scope.DbContext.SaveChanges();
                        }
                        isAssociated = true;

                    }
                }

            } // using

            return isAssociated;
        }

#if false // left out: AssociateFilesWithPatient(Match, int) is built from utility.TopicMessaging
        public string AssociateFilesWithPatient(Match match, int topicId)
        {
            return match.Value;
        }
#endif
        #endregion

        #region Query Topic Chat
        public class TopicResponseClassForList : BaseResponse
        {
            public int TopicID { get; set; }
            public string Title { get; set; }
            public DateTime CreatedDate { get; set; }
            public int PatientID { get; set; }
            public string CCReferrerCombinedList { get; set; }
            public string CCPatientCombinedList { get; set; }
            public string RecipientSpecialistEmailCombinedList { get; set; }
            public string CoordinatorCommunicationStatus { get; set; }
            public string CommunicationStatus { get; set; }

            public bool IsNew { get; set; }


            public TopicResponseClassForList() { }
            public TopicResponseClassForList(Topic topic)
            {
                TopicID = topic.TopicID;
                Title = topic.Title;
                CreatedDate = topic.CreatedDt;
                PatientID = topic.Patient.PatientID;

                if (topic.CCReferrerNewEmail == "New")
                {
                    IsNew = true;
                }

                CCReferrerCombinedList = topic.CCReferrer;
                var cc_pcp_email_list = string.Join(",", topic.CCReferrersArray.GetEmailsListForUsersWithNewEmail());
                if (!string.IsNullOrEmpty(cc_pcp_email_list))
                {
                    CCReferrerCombinedList += ", " + cc_pcp_email_list;
                }
                CCPatientCombinedList = topic.CCPatient;
                var cc_patient_email_list = string.Join(",", topic.CCPatientsArray.GetEmailsListForUsersWithNewEmail());
                if (!string.IsNullOrEmpty(cc_patient_email_list))
                {
                    CCPatientCombinedList += ", " + cc_patient_email_list;
                }

                RecipientSpecialistEmailCombinedList = string.Join(",", topic.RecipientSpecialistsArray.GetEmailsListForUsersWithNewEmail());
                CoordinatorCommunicationStatus = topic.CoordinatorCommunicationStatus;
                CommunicationStatus = topic.CommunicationStatus;
            }
        }
        public class SessionlessTopicResponseClass : BaseResponse
        {
            public int TopicID { get; set; }
            public string Title { get; set; }
            public string Description { get; set; }
            public List<TopicMessagesResponseClass> Messages { get; set; }
            public DateTime CreatedDate { get; set; }
            public string CCReferrerCombinedList { get; set; }
            public string PatientEmail { get; set; }
            public string CCPatientCombinedList { get; set; }
            public int PatientID { get; set; }
            public string Patient { get; set; }
            public string Author { get; set; }
            public EmailResponseClass[] RecipientSpecialists { get; set; }
            public EmailResponseClass[] CCReferrers { get; set; }
            public EmailResponseClass[] CCPatients { get; set; }
            public string ERNotes { get; set; }
            public bool IsNew { get; set; }
            public string CommunicationStatus { get; set; }
            public string CoordinatorCommunicationStatus { get; set; }

            public bool IgnoreNotificationsForPatient { get; set; } = false;

            public SessionlessTopicResponseClass() { }
            public SessionlessTopicResponseClass(Topic topic)
            {
                TopicID = topic.TopicID;
                Title = topic.Title;
                Description = topic.Description;

                ERNotes = topic.ERNotes;
                if (topic.CCReferrerNewEmail == "New")
                {
                    IsNew = true;
                }

                if (topic.Messages != null)
                {
                    Messages = new List<TopicMessagesResponseClass>();
                    foreach (var item in topic.Messages.OrderByDescending(x => x.CreatedDt))
                    {
                        TopicMessagesResponseClass m = new TopicMessagesResponseClass(item, SecondOpinionBus.Instance);

                        Messages.Add(m);
                    }
                }
                CreatedDate = topic.CreatedDt;

                CCReferrerCombinedList = topic.CCReferrer;
                var cc_pcp_email_list = string.Join(",", topic.CCReferrersArray.GetEmailsListForUsersWithNewEmail());
                if (!string.IsNullOrEmpty(cc_pcp_email_list))
                {
                    CCReferrerCombinedList += ", " + cc_pcp_email_list;
                }

                PatientID = topic.Patient.PatientID;
                Patient = topic.Patient.LastName + ", " + topic.Patient.FirstName + " " + topic.Patient.MiddleName;

                PatientEmail = topic.Patient.Email;


                if (topic.Author != null)
                {
                    Author = topic.Author.LastName + ", " + topic.Author.FirstName + " ";

                    if (topic.Author.MiddleInitial != null)
                        Author += topic.Author.MiddleInitial;
                }

                CCPatientCombinedList = topic.CCPatient;
                var cc_patient_email_list = string.Join(",", topic.CCPatientsArray.GetEmailsListForUsersWithNewEmail());
                if (!string.IsNullOrEmpty(cc_patient_email_list))
                {
                    CCPatientCombinedList += ", " + cc_patient_email_list;
                }

                RecipientSpecialists = topic.RecipientSpecialistsArray.GetEmailsListForUsersWithNewEmail().Select(x => new EmailResponseClass(x)).ToArray();
                CCReferrers = topic.CCReferrersArray.GetEmailsListForUsersWithNewEmail().Select(x => new EmailResponseClass(x)).ToArray();

                CCPatients = topic.CCPatientsArray.GetEmailsListForUsersWithNewEmail().Select(x => new EmailResponseClass(x)).ToArray();

                CommunicationStatus = topic.CommunicationStatus;
                CoordinatorCommunicationStatus = topic.CoordinatorCommunicationStatus;

                this.IgnoreNotificationsForPatient = topic.IgnoreNotificationsForPatient == null ? false : topic.IgnoreNotificationsForPatient.Value;
            }
        }
#if false // left out: Get_TopicMessages is built from utility.TopicMessaging
        [WebMethod]
        public TopicMessagesResponseClass[] Get_TopicMessages(SessionlessGet_TopicMessagesRequestClass request)
        {
            TopicMessagesResponseClass[] result;
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                List<TopicMessagesResponseClass> topicResponseList = new List<TopicMessagesResponseClass>();
                if (!request.TopicID.IsNullOrEmpty())
                {
                    // filter by topic and then 
                    var transformerQuery = scope.DbContext.TopicMessages.Where(x => x.Topic.TopicID == request.TopicID);

                    if (request.LastChatEntry != null)
                    {
                        transformerQuery = transformerQuery.Where(x => x.TopicMessageDate >= request.LastChatEntry);
                    }

                    var topicMsgList = transformerQuery.OrderByDescending(x => x.TopicMessageDate).ToList();

                    topicMsgList.Each(x => topicResponseList.Add(new TopicMessagesResponseClass(x, _Bus)));
                }

                result = topicResponseList.ToArray();
            }

            return result;
        }
#endif

        public class GetPatientTopicsRequest
        {
            public int PatientID { get; set; }
            public int? ExcludeTopicID { get; set; }
            public string CombinedCCRs { get; set; }
            public string CombinedCCPs { get; set; }
        }
        public class SessionlessGet_TopicMessagesRequestClass
        {
            public int TopicID { get; set; }
            public DateTime? LastChatEntry { get; set; }
        }

        public class SessionlessSave_TopicRequestClass
        {
            public string CommunicationStatus { get; set; }
            public string CoordinatorCommunicationStatus { get; set; }
            public int PatientId { get; set; }
            public string Message { get; set; }
            public string Title { get; set; }
            public string AuthorEmail { get; set; }
            public string CC { get; set; }
            public string RecipientSpecialists { get; set; }
            public string CCPatient { get; set; }

            /// <summary>
            /// Semi-colen delimited
            /// </summary>
            public string CurrentUserRoles { get; set; }

            public bool IgnorePatientNotifications { get; set; }
        }
        public class SessionlessGet_PatientTopicsRequestClass
        {
            public int PatientId { get; set; }
            public int? ExcludeTopicID { get; set; }
            public string CombinedCCRs { get; set; }
            public string CombinedCCPs { get; set; }
            public string[] Roles { get; set; }
            public string ERNotes { get; set; }
        }
#if false // left out: Get_PatientTopics is built from utility.TopicMessaging
        [WebMethod]
        public TopicResponseClassForList[] Get_PatientTopics(SessionlessGet_PatientTopicsRequestClass request)
        {
            List<TopicResponseClassForList> result = new List<TopicResponseClassForList>();
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                // get the patient in question.
                if (!request.PatientId.IsNullOrEmpty())
                {
                    // list now ordered by the latest 
                    var patient = scope.DbContext.Patients.Single(x => x.PatientID == request.PatientId);
                    var myTopics = patient.Topics;

                    if (request.Roles.Contains(Roles.ReferringPhysician))
                    {
                        myTopics = myTopics.Where(x => x.CCReferrersArray.GetEmailList().Contains(request.CombinedCCRs.ToLower()));
                    }
                    else if (request.Roles.Contains(Roles.Patient))
                    {
                        myTopics = myTopics.Where(x => x.CCPatientsArray.GetEmailList().Contains(request.CombinedCCRs.ToLower()));
                    }

                    // exclude one topic
                    if (request.ExcludeTopicID != null)
                    {
                        myTopics = myTopics.Where(x => x.TopicID != request.ExcludeTopicID);
                    }
                    // then update any templates to reflect real values
                    myTopics.Each(x => x.ProcessTemplate(scope.DbContext));

                    var orderedTopics = myTopics.OrderByDescending(x => x.CreatedDate);

                    foreach (var item in orderedTopics)
                    {
                        result.Add(new TopicResponseClassForList(item));
                    }
                }

                return result.ToArray();
            }
        }
#endif
        [WebMethod]
        public SessionlessTopicResponseClass On_New_Topic(SessionlessSave_TopicRequestClass request)
        {
            SessionlessTopicResponseClass topicResponseClass;
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                /* #1 Create the new topic */
                var patient = scope.DbContext.Patients.Single(x => x.PatientID == request.PatientId);

                Topic topic = new Topic();
                topic.Title = request.Title;
                topic.CommunicationStatus = request.CommunicationStatus;
                topic.CoordinatorCommunicationStatus = request.CoordinatorCommunicationStatus;
            
                topic.Description = request.Message;
                topic.CreatedDt = topic.UpdatedDt = DateTime.Now;
                topic.CCReferrer = request.CC;
                topic.CCPatient = request.CCPatient;
                topic.Patient = patient;
                topic.RecipientSpecialists = request.RecipientSpecialists;
                topic.IgnoreNotificationsForPatient = request.IgnorePatientNotifications;

                patient.LastViewedBy = " ";
                var user = scope.DbContext.Users.Where(x => x.Email == request.AuthorEmail);
                if (user.Any())
                {
                    topic.Author = user.First();
                    patient.LastViewedBy = user.First().FirstName + " " + user.First().LastName;
                }

                scope.DbContext.Add(topic);
                scope.DbContext.SaveChanges();

                /* Find new Referrers and send email / alert, then update email address field. */
                    topic.CCReferrersArray.SetNewEmailStatus(request.CC);
                    topic.CCReferrersArray.SetEmail(request.CC);

                /* Find new Patients and send email / alert. */
                    topic.CCPatientsArray.SetNewEmailStatus(request.CCPatient);
                    topic.CCPatientsArray.SetEmail(request.CCPatient);

                /* Find new Specialists and send email / alert. */
                    topic.RecipientSpecialistsArray.SetNewEmailStatus(request.RecipientSpecialists);
                    topic.RecipientSpecialistsArray.SetEmail(request.RecipientSpecialists);

                // to optimize scope for closure - making a variable reference for the topic ID
                string topicIdAsString = topic.TopicID.ToString();

                // create files link array <Filename, File ID> for sending email
                Dictionary<string, int> filesToAttachToEmailDict = new Dictionary<string, int>();

                // get a listing of all the file names
                var filesWithGUID = request.Message.FindFileNamesOnInputOrOutput().Value;
                if (filesWithGUID != null)
                {
                    var dateStampLowerBound = DateTime.Now.AddDays(-1).Date; // if they manage to switch the patients between this time they get what they get
                    var dateStampUpperBound = DateTime.Now.AddDays(1).Date;

                    filesWithGUID.ForEach(commFileName =>
                    {
                        // attach if they are one of patients' most recent uploaded ImageDocuments
                        var imageDocument = 
                            patient
                            .ImageDocuments
                            .Where(x => 
                                x.NewDocumentName == commFileName 
                                && 
                                x.CreatedDate.Date <= dateStampUpperBound 
                                && 
                                x.CreatedDate.Date >= dateStampLowerBound
                                ).FirstOrDefault();

                        // get the patient images we need from the topic's body/message
                        if (imageDocument != null)
                        {
                            var commFileId = imageDocument.PatientImageDocumentId;

                            // update the relational mapping...
                            if (string.IsNullOrEmpty(imageDocument.PatientAssociatedFilenames))
                            {
                                imageDocument.PatientAssociatedFilenames = "Patient-Filename: (" + commFileName + ") / " + topicIdAsString + "\\" + imageDocument.NewDocumentName + ".FileLocation: Specialist-Files-uploaded-by-" + patient.Site.Name;
                            }

                            // ensure that patient images associations with this topic are not already on the email files to attach

                            if (filesToAttachToEmailDict.Where(x => x.Value == commFileId).Count() <= 0)
                            {
                                filesToAttachToEmailDict.Add(commFileName, commFileId);
                            }
                        }
                    });
                }

                scope.DbContext.SaveChanges();

                topicResponseClass = new SessionlessTopicResponseClass(topic);

                var specialistEmails = string.Join(",", topic.RecipientSpecialistsArray.GetEmailsListForUsersWithNewEmail());

                // send an email to all the cc-ed users, only the ones that haven't gotten an email so far.
                string sitePrefixLink = Uri.UriSchemeHttps + Uri.SchemeDelimiter + SecondOpinionUIConfig.SITE_HOST_FULLNAME + "/signin.aspx?returnUrl=";

                // Send report immediately, when a topic is first created
                if (!string.IsNullOrEmpty(topic.CCReferrerNewEmail))
                {
                    EmailManager.GetNewTopicCCEmailToReferringUser(
                    topicResponseClass,
                    specialistEmails,
                    filesToAttachToEmailDict,
                    sitePrefixLink);
                }

                if (!string.IsNullOrEmpty(topic.CCPatientNewEmail))
                {
                    EmailManager.GetNewTopicCCEmailToPatient(
                    topicResponseClass,
                    specialistEmails,
                    filesToAttachToEmailDict,
                    sitePrefixLink);

                    // Send report immediately, when a topic is first created
                    // If the user opens up their email client, the report is contained within the Topic Opened email.
                    if (topicResponseClass.IgnoreNotificationsForPatient == false)
                    {
                        EmailManager.GetTopicOpenedEmailToPatient(topicResponseClass);
                    }
                }

                if (topic.RecipientSpecialistsArray.ToList().Exists(x => x.IsNewEmail == "New"))
                {
                    EmailManager.GetNewReportEmailToReferringUserContainingIntakeForm(
                    topicResponseClass,
                    specialistEmails,
                    filesToAttachToEmailDict,
                    sitePrefixLink);
                }

                // notify coordinator that a new chat has been created as "ping" user
                var coordinators = scope.DbContext.Users.Where(x => x.CoordinatorAttr == true).ToList();
                coordinators
                .Where(x => x.UserID != topic.Author.UserID)
                .Each(x =>
                {
                    DynamicEmailMessage dynamicEmailMessage = new DynamicEmailMessage();

                    dynamicEmailMessage.Subject = SecondOpinionUIConfig.EMAIL_SUBJECTLINK + " main messaging dashboard - chat updated";

                    dynamicEmailMessage.Body = EmailManager.getTemplate(SecondOpinionUIConfig.NOTIFICATIONS_EMAIL_TEMPLATE_CHAT_UPDATE);

                    dynamicEmailMessage.Body = NGINX.RewriteClickableIDsTopic(dynamicEmailMessage.Body, topic);

                    dynamicEmailMessage.Body = NGINX.RewriteLink(dynamicEmailMessage.Body,
                        Uri.UriSchemeHttps + Uri.SchemeDelimiter + topic.GetBodyMessagingLink(sitePrefixLink, x.Roles));

                    dynamicEmailMessage.Body = dynamicEmailMessage.Body.Replace("{{defaultNonLinkSubject}}", dynamicEmailMessage.Subject + " - New chat started");

                    EmailManager.SendDynamicEmail(dynamicEmailMessage, x.Email, filesToAttachToEmailDict);
                });

                /* Update the dashboard if this is the first message added or if the user is a coordinator */
                SendSignalRForMessagingTopicDashboard(topic, scope, request.CurrentUserRoles);

                /* Let initiator know they can update
                 * The authorId is the coordinator
                 * The authorId is also the specialist / referrer
                 * The title is the patients name
                 * Use case:
                 * - patient issue for coordination
                 * - physician - consult only */
                var sigRConnection = scope.DbContext.SigRConnections.FirstOrDefault(x => x.User.Email == request.AuthorEmail);
                SessionlessTopicResponseClass topicForInitiator = new SessionlessTopicResponseClass(topic);
                if (sigRConnection != null)
                {
                    try
                    {
                        IHubContext hubContext = GlobalHost.ConnectionManager.GetHubContext<ReviewHub>();
                        hubContext.Clients.Client(sigRConnection.ConnectionId).Chat_AddTopic(topicForInitiator);
                    }
                    catch (Exception e)
                    {
                    }
                }

                return topicResponseClass;
            } // using
        }

        #endregion

        #region Dashboard Alerts
#if false // left out: SendSignalRForMessagingTopicDashboard is built from utility.SchedulerPatientAccess
        public void SendSignalRForMessagingTopicDashboard(Topic topic, UnitOfWorkScope scope, string currentUserRoles)
        {
            /* Select coordinators in the same site as the patient */
            var coordinators = scope.DbContext.Users.Where(x => x.CoordinatorAttr == true)
                .Where(x => x.UserID != topic.Author.UserID).ToList();

            coordinators.Each(x =>
            {
                var sigRConcurrentConnection = scope.DbContext.SigRConnections.FirstOrDefault(y => y.Users.Any(z => z.UserID == x.UserID));

                // if coordinator is not being viewed, mark as coordinator has new messages
                if (sigRConcurrentConnection == null)
                {
                    topic.CoordinatorNotificationNew = "New";
                }
                else
                {
                    topic.CoordinatorNotificationNew = "Existing";
                }
                topic.Save();

                try
                {
                    IHubContext hubContext = GlobalHost.ConnectionManager.GetHubContext<ReviewHub>();

                    TopicResponseClassForList topicResponse = new TopicResponseClassForList(topic);

                    hubContext.Clients.Client(x.MessagingGroup).Chat_TopicUpdated_Coordinators(topicResponse);
                }
                catch (Exception e)
                {
                }
            });

            // updating the patient's dashboards notification
            var pUsers = topic.Patient.getPatientPortalUsers();

            foreach (User us in pUsers)
            {
                try
                {
                    var res = new TopicResponseClassForList(topic);

                    IHubContext hubContext = GlobalHost.ConnectionManager.GetHubContext<ReviewHub>();
                    hubContext.Clients.Client(us.MessagingGroup).Chat_TopicUpdated_Patients(res);
                }
                catch (Exception e)
                {
                }
            }

            // updating the other referrer's dashboards that might have these patients in their topic's
            var refUsers = topic.Patient.getReferrerUsers();

            foreach (User us in refUsers)
            {
                try
                {
                    var res = new TopicResponseClassForList(topic);

                    IHubContext hubContext = GlobalHost.ConnectionManager.GetHubContext<ReviewHub>();
                    hubContext.Clients.Client(us.MessagingGroup).Chat_TopicUpdated_Referrers(res);
                }
                catch (Exception e)
                {
                }
            }
        }
#endif
        #endregion

        #region Email Task Scheduling
#if false // left out: SendMessagingNotifications is built from utility.TopicMessaging
        public void SendMessagingNotifications(Topic topic, TopicMessage topicMessage, string sitePrefixLink, string currentUserRoles)
        {
            string emailSpecialistList = string.Join(" ; ", 
                topic.RecipientSpecialistsArray.Select(x => x.DisplayNameEmail));

            topic.Save();

            if (topicMessage != null)
            {
                /* Send email report immediately, when 1st message inside a topic is created that contains a report trigger send the new report to referring physician */
                if (topic.Messages.Count == 1 && topicMessage.Date < DateTime.Now.AddMinutes(1) &&  topicMessage.hasMessageReport())
                {
                    var topicResponseClass = new SessionlessTopicResponseClass(topic);

                    EmailManager.GetNewTopicCCEmailToReferringUserWithFirstMessageReport(
                            topicResponseClass,
                            topicMessage,
                            emailSpecialistList,
                            null,
                            sitePrefixLink);
                }
                if(topic.Messages.Count == 1 && topicMessage.Date < DateTime.Now.AddMinutes(1)) return;

                /* Find participants in chat history, notify chat messages in their team */
                // find coordinators of this topic and the patient
                var coordinators = topic
                    .Author
                    .SitesArray
                    .Distinct()
                    .SelectMany(x => x.TransformerUsers)
                    .Where(x => x.UserID != topicMessage.Author.UserID)
                    .Where(x => x.CoordinatorAttr == true)
                    .Distinct()
                    .ToList();

                // **** send email to coordinator count
                // we need to ensure that the coordinator has not gotten an email 
                /* if not, send email */
                coordinators.Each(x =>
                {
                    DynamicEmailMessage dynamicEmailMessage = new DynamicEmailMessage();

                    dynamicEmailMessage.Subject = SecondOpinionUIConfig.EMAIL_SUBJECTLINK + " new notification:  " + " - topic chat updated";

                    dynamicEmailMessage.Body = EmailManager.getTemplate(SecondOpinionUIConfig.NOTIFICATIONS_EMAIL_TEMPLATE_CHAT_UPDATE);
                    dynamicEmailMessage.Body = NGINX.RewriteClickableTopicChatLink(dynamicEmailMessage.Body, topic, sitePrefixLink, x.RolesWithoutViewer);

                    dynamicEmailMessage.Body = NGINX.RewriteClickableIDsTopic(dynamicEmailMessage.Body, topic);
                    dynamicEmailMessage.Body = NGINX.RewriteLink(dynamicEmailMessage.Body,
                        Uri.UriSchemeHttps + Uri.SchemeDelimiter + topic.GetBodyChatDirectLink(sitePrefixLink, x.RolesWithoutViewer));

                    // rewrite defaultIdMessagelinkstring * 
                    dynamicEmailMessage.Body = dynamicEmailMessage.Body.Replace("{{defaultNonLinkSubject}}", dynamicEmailMessage.Subject + " - Sent chat message: ");

                    var messageAuthor = x.LastName + ", " + x.FirstName + " (" + x.RolesWithoutViewer + ")" + " at " + DateTime.Now.ToString();
                    dynamicEmailMessage.Body = dynamicEmailMessage.Body.Replace("{{defaultNonLinkMessageBody}}", "<br />** " + messageAuthor + "<br />** " + topicMessage.Message);

                    /* Send the Email */
                    EmailManager.SendDynamicEmail(dynamicEmailMessage, x.Email, null);
                });  // each

                // Find patients and if they are not the message author, send the email
                var patients = topic.Patient.AllExistingAccountsWithMessagingEnabled;

                patients.Each(x =>
                {
                    if (x.LoweredEmail != topicMessage.Author.LoweredEmail)
                    {
                        DynamicEmailMessage dynamicEmailMessage = new DynamicEmailMessage();

                        dynamicEmailMessage.Subject = SecondOpinionUIConfig.EMAIL_SUBJECTLINK + " new notification:  " + " - topic chat updated";

                        dynamicEmailMessage.Body = EmailManager.getTemplate(SecondOpinionUIConfig.NOTIFICATIONS_EMAIL_TEMPLATE_CHAT_UPDATE);
                        dynamicEmailMessage.Body = NGINX.RewriteClickableTopicChatLink(dynamicEmailMessage.Body, topic, sitePrefixLink, x.RolesWithoutViewer);

                        dynamicEmailMessage.Body = NGINX.RewriteClickableIDsTopic(dynamicEmailMessage.Body, topic);

                        dynamicEmailMessage.Body = NGINX.RewriteLink(dynamicEmailMessage.Body,
                            Uri.UriSchemeHttps + Uri.SchemeDelimiter + topic.GetBodyChatDirectLink(sitePrefixLink, x.RolesWithoutViewer));

                        // rewrite defaultIdMessagelinkstring * 
                        dynamicEmailMessage.Body = dynamicEmailMessage.Body.Replace("{{defaultNonLinkSubject}}", dynamicEmailMessage.Subject + " - Sent chat message: ");

                        var messageAuthor = x.LastName + ", " + x.FirstName + " (" + x.RolesWithoutViewer + ")" + " at " + DateTime.Now.ToString();
                        dynamicEmailMessage.Body = dynamicEmailMessage.Body.Replace("{{defaultNonLinkMessageBody}}", "<br />** " + messageAuthor + "<br />** " + topicMessage.Message);


                        EmailManager.SendDynamicEmail(dynamicEmailMessage, x.Email, null);
                    }
                }); // each

                // **** send email to references each with new email count         
                // send email to users
                var specialists = topic.RecipientSpecialistsArray;
                var specialistsEmails = specialists.Where(x => x.LoweredEmail != topicMessage.Author.LoweredEmail)
                    .Where(x => x.IsNewEmail == "New").ToList();
                specialistsEmails.Each(x =>
                {

                    DynamicEmailMessage dynamicEmailMessage = new DynamicEmailMessage();

                    dynamicEmailMessage.Subject = SecondOpinionUIConfig.EMAIL_SUBJECTLINK + " new notification:  " + " - topic chat updated";

                    dynamicEmailMessage.Body = EmailManager.getTemplate(SecondOpinionUIConfig.NOTIFICATIONS_EMAIL_TEMPLATE_CHAT_UPDATE);

                    dynamicEmailMessage.Body = NGINX.RewriteClickableIDsTopic(dynamicEmailMessage.Body, topic);

                    dynamicEmailMessage.Body = NGINX.RewriteLink(dynamicEmailMessage.Body,
                        Uri.UriSchemeHttps + Uri.SchemeDelimiter +
                          topic.GetBodyChatReferrerNotProductNotificationLink(sitePrefixLink, x.RolesWithoutViewer)
                        );

                    // rewrite defaultIdMessagelinkstring * 
                    dynamicEmailMessage.Body = dynamicEmailMessage.Body.Replace("{{defaultNonLinkSubject}}", dynamicEmailMessage.Subject + " - Sent chat message: ");

                    var messageAuthor = x.LastName + ", " + x.FirstName + " (" + x.RolesWithoutViewer + ")" + " at " + DateTime.Now.ToString();
                    dynamicEmailMessage.Body = dynamicEmailMessage.Body.Replace("{{defaultNonLinkMessageBody}}", "<br />** " + messageAuthor + "<br />** ");

                    EmailManager.SendDynamicEmail(dynamicEmailMessage, x.Email, null);
                    
                }); //each

                specialistsEmails.ToList().Each(x => x.IsNewEmail = "Existing");
                topic.RecipientSpecialistsArray = specialists;
                topic.RecipientSpecialistsArray.GetEmailsListForUsersWithNewEmail();

                // **** send email to CCPatients each with new email count
                var ccPatients = topic.CCPatientsArray;
                var ccPatientsNewEmails = ccPatients.Where(x => x.LoweredEmail != topicMessage.Author.LoweredEmail)
                    .Where(x => x.IsNewEmail == "New").ToList();

                ccPatientsNewEmails.Each(x =>
                {
                    DynamicEmailMessage dynamicEmailMessage = new DynamicEmailMessage();

                    dynamicEmailMessage.Subject = SecondOpinionUIConfig.EMAIL_SUBJECTLINK + " new notification:  " + " - topic chat updated";

                    dynamicEmailMessage.Body = EmailManager.getTemplate(SecondOpinionUIConfig.NOTIFICATIONS_EMAIL_TEMPLATE_CHAT_UPDATE);
                    dynamicEmailMessage.Body = NGINX.RewriteClickableTopicChatLink(dynamicEmailMessage.Body, topic, sitePrefixLink, x.RolesWithoutViewer);

                    dynamicEmailMessage.Body = NGINX.RewriteClickableIDsTopic(dynamicEmailMessage.Body, topic);

                    dynamicEmailMessage.Body = NGINX.RewriteLink(dynamicEmailMessage.Body,
                        Uri.UriSchemeHttps + Uri.SchemeDelimiter + topic.GetBodyChatDirectLink(sitePrefixLink, x.RolesWithoutViewer)
                        );

                    // rewrite defaultIdMessagelinkstring * 
                    dynamicEmailMessage.Body = dynamicEmailMessage.Body.Replace("{{defaultNonLinkSubject}}", dynamicEmailMessage.Subject + " - Sent chat message: ");

                    var messageAuthor = x.LastName + ", " + x.FirstName + " (" + x.RolesWithoutViewer + ")" + " at " + DateTime.Now.ToString();
                    dynamicEmailMessage.Body = dynamicEmailMessage.Body.Replace("{{defaultNonLinkMessageBody}}", "<br />** " + messageAuthor + "<br />** ");

                    EmailManager.SendDynamicEmail(dynamicEmailMessage, x.Email, null);

                }); //each

                ccPatientsNewEmails.ToList().Each(x => x.IsNewEmail = "Existing");
                topic.CCPatientsArray = ccPatients;
                topic.CCPatientsArray.GetEmailsListForUsersWithNewEmail();

                // **** send email to CCReferrers each with new email count
                var ccReferrers = topic.CCReferrersArray;
                var ccReferrersNewEmails = ccReferrers.Where(x => x.LoweredEmail != topicMessage.Author.LoweredEmail)
                    .Where(x => x.IsNewEmail == "New").ToList();

                ccReferrersNewEmails.Each(x =>
                {
                    try
                    {
                        DynamicEmailMessage dynamicEmailMessage = new DynamicEmailMessage();

                        dynamicEmailMessage.Subject = SecondOpinionUIConfig.EMAIL_SUBJECTLINK + " new notification:  " + " - topic chat updated";

                        dynamicEmailMessage.Body = EmailManager.getTemplate(SecondOpinionUIConfig.NOTIFICATIONS_EMAIL_TEMPLATE_CHAT_UPDATE);
                        dynamicEmailMessage.Body = NGINX.RewriteClickableTopicChatLink(dynamicEmailMessage.Body, topic, sitePrefixLink, x.RolesWithoutViewer);

                        dynamicEmailMessage.Body = NGINX.RewriteClickableIDsTopic(dynamicEmailMessage.Body, topic);

                        dynamicEmailMessage.Body = NGINX.RewriteLink(dynamicEmailMessage.Body,
                            Uri.UriSchemeHttps + Uri.SchemeDelimiter + topic.GetBodyChatReferrerNotProductNotificationLink(sitePrefixLink, x.RolesWithoutViewer)
                            );

                        // rewrite defaultIdMessagelinkstring * 
                        dynamicEmailMessage.Body = dynamicEmailMessage.Body.Replace("{{defaultNonLinkSubject}}", dynamicEmailMessage.Subject + " - Sent chat message: ");

                        var messageAuthor = x.LastName + ", " + x.FirstName + " (" + x.RolesWithoutViewer + ")" + " at " + DateTime.Now.ToString();
                        dynamicEmailMessage.Body = dynamicEmailMessage.Body.Replace("{{defaultNonLinkMessageBody}}", "<br />** " + messageAuthor + "<br />** ");

                        EmailManager.SendDynamicEmail(dynamicEmailMessage, x.Email, null);
                    }
                    catch(Exception e)
                    {
                    }
                }); //each

                ccReferrersNewEmails.ToList().Each(x => x.IsNewEmail = "Existing");
                topic.CCReferrersArray = ccReferrers;
                topic.CCReferrersArray.GetEmailsListForUsersWithNewEmail();

                topic.Save();
            } // if topic


        }
#endif
        #endregion

        #region Medical Aide In Dying Form

        public class SessionlessSendMessageAboutFileUploadedRequestClass
        {
            public int TopicId { get; set; }
            public string FileName { get; set; }
            public int FileId { get; set; }
            public string SenderEmail { get; set; }
        }
        public class SessionlessPreOpQuestionnaireSummaryAndRecommendationsSubmitRequestClass
        {
            public string Pqq { get; set; }
        }
        public class SessionlessPreOpQuestionnaireSummaryAndRecommendationsRequestClass
        {
            public int DocId { get; set; }
        }
        public class SessionlessGetPatientIdByVisibleIdRequestClass
        {
            public string VisibleId { get; set; }
            public string ExcludeReferral { get; set; }
            public string[] Roles { get; set; }
            public string CurrentUserEmail { get; set; }
        }

        public class SessionlessFindUncompleteConsultationByCurrentUserInReferralRequestClass
        {
            public int PatientId { get; set; }
            public string[] Roles { get; set; }
            public string CurrentUserEmail { get; set; }
        }

        public class SessionlessMAIDRequestClass
        {
            public int DocId { get; set; }
        }

        public class SessionlessGetPatientIdByVisibleIdInSiteRequestClass
        {
            public string CurrentUserEmail { get; set; }
            public string[] Roles { get; set; }
            public string Site { get; set; }
            public string VisibleId { get; set; }
        }

        public class SessionlessPreOpQuestionnaireRequestClass
        {
            public int DocId { get; set; }
        }
        public class MAIDresponse
        {
            public int RequestedReferralID { get; set; }
            public int DocID { get; set; }
            public int? PatientID { get; set; }
            public string Creator { get; set; }
            public string Patient { get; set; }
            public string DateUpdated { get; set; }
            public string VisibleID { get; set; }
            public string MaskedVisibleID { get; set; }
            public int SiteID { get; set; }
            public string SiteName { get; set; }
            public MaidPatient MAIDToken { get; set; }
        }
        public class SessionlessSANEFormDataRequestClass
        {
            public int DocId { get; set; }
        }
        public class SANEResponse
        {
            public int? PatientID { get; set; }
            public string PatientFirstName { get; set; }
            public string PatientLastName { get; set; }
            public string PatientMiddleInitial { get; set; }
            public int DocID { get; set; }
            public string VisibleID { get; set; }
            public string MaskedVisibleID { get; set; }
            public int? RequestedReferralID { get; set; }
            public string SANEToken { get; set; }
        }
        public class SessionlessBRISATRAFollowUpFormDataRequestClass
        {
            public int DocId { get; set; }
        }
        public class BRISATRAFollowUpResponse
        {
            public int? PatientID { get; set; }
            public string PatientFirstName { get; set; }
            public string PatientLastName { get; set; }
            public string PatientMiddleInitial { get; set; }
            public int DocID { get; set; }
            public string VisibleID { get; set; }
            public string MaskedVisibleID { get; set; }
            public int? RequestedReferralID { get; set; }
        }
        public class SessionlessBRISATRAIntakeFormDataRequestClass
        {
            public int DocId { get; set; }
        }
        public class BRISATRAIntakeResponse
        {
            public int? PatientID { get; set; }
            public string PatientFirstName { get; set; }
            public string PatientLastName { get; set; }
            public string PatientMiddleInitial { get; set; }
            public int DocID { get; set; }
            public string VisibleID { get; set; }
            public string MaskedVisibleID { get; set; }
            public int? RequestedReferralID { get; set; }
        }
        public class PreOpQuestionnaireResponse
        {
            public int? PatientID { get; set; }
            public string PatientFirstName { get; set; }
            public string PatientLastName { get; set; }
            public string PatientMiddleInitial { get; set; }
            public int DocID { get; set; }
            public string VisibleID { get; set; }
            public string MaskedVisibleID { get; set; }
            public int? RequestedReferralID { get; set; }
        }

        private Patient FindPatientByIdInSpecificSite(SessionlessGetPatientIdByVisibleIdInSiteRequestClass request)
        {
            Patient result = null;

            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                result = scope.DbContext.Patients.SingleOrDefault(x => x.VisibleID == request.VisibleId);

                // If patient not found, return null (referral not found)
                if (result == null)
                    return null;

                // If correct referral found...
                else
                {
                    // Collect all the sites...
                    List<int> MAIDSites = scope.DbContext.Sites.Select(x => x.SiteID).ToList();

                    // Filter out the patients that are not related to one of them...
                    var filteredByInSite = scope.DbContext.Patients.Where(x =>
                        // Only the patients which have site attribute equal to user's site...
                        x.Site != null && MAIDSites.Any(y => y == x.Site.SiteID));

                    /* Traverse the patients... */
                    foreach (Patient patient in filteredByInSite)
                    {
                        // If valid, the passed-in VisibleID is the same as one of the patient's VisibleIDs...
                        if (patient.VisibleID.Equals(request.VisibleId, StringComparison.InvariantCultureIgnoreCase))
                        {
                            result = patient;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        private Patient FindPatientById(SessionlessGetPatientIdByVisibleIdRequestClass request)
        {
            Patient result = null;

            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                result = scope.DbContext.Patients.SingleOrDefault(x => x.VisibleID == request.VisibleId);

                // If patient not found, return null (referral not found)
                if (result == null)
                    return null;

                // If correct referral found...
                else
                {
                    // Collect all the sites...
                    List<int> MAIDSites = scope.DbContext.Sites.Select(x => x.SiteID).ToList();

                    // Filter out the patients that are not related to one of them...
                    var filteredByInSite = scope.DbContext.Patients.Where(x =>
                        // Only the patients which have site attribute equal to user's site...
                        x.Site != null && MAIDSites.Any(y => y == x.Site.SiteID));

                    /* Traverse the patients... */
                    foreach (Patient patient in filteredByInSite)
                    {
                        // If valid, the passed-in VisibleID is the same as one of the patient's VisibleIDs...
                        if (patient.VisibleID.Equals(request.VisibleId, StringComparison.InvariantCultureIgnoreCase))
                        {
                            result = patient;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        #region Find Uncomplete Referral By Current User and UserRole
        /* Function: Accept patient VisibleID and find referral id with docs in uncomplete state */
        [WebMethod]
        public MAIDresponse FindPatientVisibleIdInRef(SessionlessGetPatientIdByVisibleIdRequestClass request)
        {
            MAIDresponse res = null;
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                var currentUserLoggedInId = scope.DbContext.Users.Single(x => x.Email == request.CurrentUserEmail).UserID;

                var patient = FindPatientById(request);
                if (request.Roles.Contains(Roles.Coordinator) && request.ExcludeReferral != null)
                {
                    // Get Active Referrals
                    var activeNonRejectedReferrals = patient
                        .Referrals
                        .Where(x =>
                            x.ReferralDoctors.Where(y => y.ReferralDoctorRoleType == "Specialist"
                            || y.ReferralDoctorRoleType == "Second Specialist"
                            || y.ReferralDoctorRoleType == "Additional Specialist" 
                            && y.Doctor.Status == "A").Any())
                        .ToList();

                    // Get uncomplete docs
                    var uncompleteDocs = patient.getUncompleteDocs().ToList();

                    foreach (var referral in activeNonRejectedReferrals)
                    {
                        // Check if users are currently not able to access the referral based on site access
                        if ((request.CurrentUserEmail.ToLower() == SecondOpinionUIConfig.ADMIN_LOGIN &&
                            referral.ReferralDoctors.FirstOrDefault(y => y.ReferralDoctorRoleType == "Specialist").Doctor.Site == null) ||

                            (referral.ReferralDoctors.FirstOrDefault(y => y.ReferralDoctorRoleType == "Specialist").Doctor.Site != null))
                        {
                            foreach (var document in uncompleteDocs)
                            {
                                if (document.RequestedReferralID == referral.ReferralID)
                                {
                                    res = new MAIDresponse();
                                    res.SiteID = 0;
                                    res.RequestedReferralID = referral.ReferralID;
                                    res.Creator = referral.Author.FirstName + " " + referral.Author.LastName;
                                    res.PatientID = (int)document.CreatorID;
                                    res.Patient = referral.Patient.FirstName + " " + referral.Patient.LastName;
                                    res.DateUpdated = document.UpdateDate.ToString();
                                    res.DocID = document.DocumentID.Value;
                                    res.VisibleID = referral.VisibleID.ToUpper();
                                    res.MaskedVisibleID = referral.MaskedVisibleID.ToUpper();

                                    if (res != null)
                                    {
                                        if (!res.VisibleID.Equals(request.ExcludeReferral.ToString(), StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            break;
                                        }
                                    }
                                }
                            } // foreach
                        }
                    }

                    /* if that result is null, maybe he was a coordinator of the site where the patient used to be a part */
                    if (res == null)
                    {
                        IQueryable<ReferralDoctors> referralDoctors = scope.DbContext.ReferralDoctors;

                        var referralAuthor =
                            scope.DbContext.Users.Where(x => x.UserID == currentUserLoggedInId).SelectMany(x => x.Sites)
                                .Distinct().Select(x => x.ParentSite);

                        var distinctListOfParentSites = referralAuthor.Select(x => x.SiteID).ToList();

                        foreach (var item in referralDoctors)
                        {
                            var isCoordinationParentSite =
                                item.Referral.Patient.Doctors.Where(x => x.ReferralDoctorRoleType == "Specialist" ||
                                x.ReferralDoctorRoleType == "Second Specialist" ||
                                x.ReferralDoctorRoleType == "Additional Specialist")
                                .Where(x => x.Doctor.DoctorID == currentUserLoggedInId)
                                .SelectMany(x => x.Doctor.Site.ParentSite.Sites).Select(x => x.ParentSite)
                                .Where(x => x.ParentSite != null).Select(x => x.ParentSite.SiteID);

                            /* we need to only include the patients under the coordinator site */
                            var isCoordinationForThisSite = distinctListOfParentSites.Intersect(isCoordinationParentSite);

                            /* are they a specialist of this particular referral? */
                            if (item.ReferralDoctorRoleType == "Specialist" ||
                                item.ReferralDoctorRoleType == "Second Specialist" ||
                                item.ReferralDoctorRoleType == "Additional Specialist")
                            {
                                var doc = item.Referral.ImageDocuments.Where(x => x.DocumentID != null)
                                    .ToList().OrderByDescending(x => x.CreateTS).ThenByDescending(x => x.UpdateDate).LastOrDefault();

                                if (doc != null)
                                {
                                    // Check if users are currently not able to access the referral based on site access
                                    if ((request.CurrentUserEmail.ToLower() == SecondOpinionUIConfig.ADMIN_LOGIN &&
                                        item.Referral.ReferralDoctors.FirstOrDefault(y => y.ReferralDoctorRoleType == "Specialist").Doctor.Site == null) ||

                                        /* let's do isCoordinationForThisSite.Any() as an extra safety layer (coordATTR shouldn't be enough to access...) */
                                        (item.Referral.ReferralDoctors.FirstOrDefault(y => y.ReferralDoctorRoleType == "Specialist").Doctor.Site != null &&
                                        isCoordinationForThisSite.Any() &&
                                        isCoordinationForThisSite.ToList().Contains(
                                            item.Referral.ReferralDoctors.FirstOrDefault(y => y.ReferralDoctorRoleType == "Specialist").Doctor.Site.ParentSite.SiteID) &&
                                            (doc.ImageFilename != null && doc.ImageFilename.Length == 0) && doc.CreatorID == 0))
                                    {
                                        res = new MAIDresponse();
                                        res.SiteID = item.Referral.ReferralDoctors.FirstOrDefault(y => y.ReferralDoctorRoleType == "Specialist").Doctor.Site.ParentSite.SiteID;
                                        res.RequestedReferralID = item.ReferralID;
                                        res.Creator = item.Referral.Author.FirstName + " " + item.Referral.Author.LastName;
                                        res.PatientID = (int)doc.CreatorID;
                                        res.Patient = item.Referral.Patient.FirstName + " " + item.Referral.Patient.LastName;
                                        res.DateUpdated = doc.UpdateDate.ToString();
                                        res.DocID = doc.DocumentID.Value;
                                        res.VisibleID = item.Referral.VisibleID.ToUpper();
                                        res.MaskedVisibleID = item.Referral.MaskedVisibleID.ToUpper();
                                    }
                                }
                            }
                        }
                    }
                }
                else if ((request.Roles.Contains(Roles.Specialist) || request.Roles.Contains(Roles.PACAdmin)) && request.ExcludeReferral != null)
                {
                    var referral = scope.DbContext.ReferralDoctors.Where(x => x.Doctor.DoctorID == currentUserLoggedInId).Where(x => x.Referral.Patient.PatientID == patient.PatientID).Select(x => x.Referral).FirstOrDefault();

                    var doc = referral.ImageDocuments.Where(x => x.DocumentID != null).Distinct()
                        .ToList().OrderByDescending(x => x.CreateTS).ThenByDescending(x => x.UpdateDate).FirstOrDefault();

                    if (doc != null)
                    {
                        res = new MAIDresponse();
                        res.SiteID = 0;
                        res.RequestedReferralID = referral.ReferralID;
                        res.Creator = referral.Author.FirstName + " " + referral.Author.LastName;
                        res.PatientID = (int)doc.CreatorID;
                        res.Patient = referral.Patient.FirstName + " " + referral.Patient.LastName;
                        res.DateUpdated = doc.UpdateDate.ToString();
                        res.DocID = doc.DocumentID.Value;
                        res.VisibleID = referral.VisibleID.ToUpper();
                        res.MaskedVisibleID = referral.MaskedVisibleID.ToUpper();
                    }
                }
            }

            return res;
        }
        #endregion

        /* Function: Accept patient VisibleID and find referral id with docs in uncomplete state */
        [WebMethod]
        public MAIDresponse GetPatientVisibleId(SessionlessGetPatientIdByVisibleIdRequestClass request)
        {
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                var currentUserLoggedInId = scope.DbContext.Users.Single(x => x.Email == request.CurrentUserEmail).UserID;

                var patient = FindPatientById(request);

                if (request.Roles.Contains(Roles.Coordinator) && request.ExcludeReferral != null)
                {
                    // The patient I'm working on
                    // Get active referrals for this patient
                    var referral =
                        patient
                        .Referrals
                        .Where(x =>
                            x.ReferralDoctors.Where(y =>
                                y.ReferralDoctorRoleType == "Specialist"
                                || y.ReferralDoctorRoleType == "Second Specialist"
                                || y.ReferralDoctorRoleType == "Additional Specialist"
                                && y.Doctor.Status == "A"
                                ).Any())
                        .ToList().FirstOrDefault();

                    if (referral != null)
                    {
                        var doc = referral.ImageDocuments.Where(x => x.DocumentID != null)
                            .ToList().OrderByDescending(x => x.CreateTS).ThenByDescending(x => x.UpdateDate).FirstOrDefault();

                        if (doc != null)
                        {
                            if (doc.ImageFilename == null || doc.ImageFilename.Length == 0)
                            {
                                var res = new MAIDresponse();
                                res.SiteID = 0;
                                res.DocID = doc.DocumentID.Value;
                                res.RequestedReferralID = referral.ReferralID;
                                res.Creator = referral.Author.FirstName + " " + referral.Author.LastName;
                                res.PatientID = (int)doc.CreatorID;
                                res.Patient = referral.Patient.FirstName + " " + referral.Patient.LastName;
                                res.DateUpdated = doc.UpdateDate.ToString();
                                res.VisibleID = referral.VisibleID.ToUpper();
                                res.MaskedVisibleID = referral.MaskedVisibleID.ToUpper();

                                return res;
                            }
                        }
                    }
                    else
                    {
                        IQueryable<ReferralDoctors> referralDoctors = scope.DbContext.ReferralDoctors;

                        var referralAuthor = scope.DbContext.Users.Where(x => x.UserID == currentUserLoggedInId).SelectMany(x => x.Sites).Distinct().Select(x => x.ParentSite);

                        var distinctListOfParentSites = referralAuthor.Select(x => x.SiteID).ToList();

                        foreach (var item in referralDoctors)
                        {
                            var isCoordinationParentSite =
                                item.Referral.Patient.Doctors.Where(x => x.ReferralDoctorRoleType == "Specialist" ||
                                x.ReferralDoctorRoleType == "Second Specialist" ||
                                x.ReferralDoctorRoleType == "Additional Specialist")
                                .Where(x => x.Doctor.DoctorID == currentUserLoggedInId)
                                .SelectMany(x => x.Doctor.Site.ParentSite.Sites).Select(x => x.ParentSite)
                                .Where(x => x.ParentSite != null).Select(x => x.ParentSite.SiteID);

                            /* we need to only include the patients under the coordinator site */
                            var isCoordinationForThisSite = distinctListOfParentSites.Intersect(isCoordinationParentSite);

                            /* are they a specialist of this particular referral? */
                            if (item.ReferralDoctorRoleType == "Specialist" ||
                                item.ReferralDoctorRoleType == "Second Specialist" ||
                                item.ReferralDoctorRoleType == "Additional Specialist")
                            {
                                var doc = item.Referral.ImageDocuments.Where(x => x.DocumentID != null)
                                    .ToList().OrderByDescending(x => x.CreateTS).ThenByDescending(x => x.UpdateDate).LastOrDefault();

                                if (doc != null)
                                {
                                    /* let's do isCoordinationForThisSite.Any() as an extra safety layer (coordATTR shouldn't be enough to access...) */
                                    if ((item.Referral.ReferralDoctors.FirstOrDefault(y => y.ReferralDoctorRoleType == "Specialist").Doctor.Site != null &&
                                        isCoordinationForThisSite.Any() &&
                                        isCoordinationForThisSite.ToList().Contains(
                                            item.Referral.ReferralDoctors.FirstOrDefault(y => y.ReferralDoctorRoleType == "Specialist").Doctor.Site.ParentSite.SiteID) &&
                                            (doc.ImageFilename == null || doc.ImageFilename.Length == 0) && doc.CreatorID == 0))
                                    {
                                        var res = new MAIDresponse();
                                        res.SiteID = item.Referral.ReferralDoctors.FirstOrDefault(y => y.ReferralDoctorRoleType == "Specialist").Doctor.Site.ParentSite.SiteID;
                                        res.DocID = doc.DocumentID.Value;
                                        res.RequestedReferralID = item.ReferralID;
                                        res.Creator = item.Referral.Author.FirstName + " " + item.Referral.Author.LastName;
                                        res.PatientID = (int)doc.CreatorID;
                                        res.Patient = item.Referral.Patient.FirstName + " " + item.Referral.Patient.LastName;
                                        res.DateUpdated = doc.UpdateDate.ToString();
                                        res.VisibleID = item.Referral.VisibleID.ToUpper();
                                        res.MaskedVisibleID = item.Referral.MaskedVisibleID.ToUpper();

                                        return res;
                                    }
                                }
                            }
                        }
                    }
                }
                else if ((request.Roles.Contains(Roles.Specialist) || request.Roles.Contains(Roles.PACAdmin)) && request.ExcludeReferral != null)
                {
                    var referral = 
                        scope.DbContext.ReferralDoctors
                        .Where(x => x.Doctor.DoctorID == currentUserLoggedInId)
                        .Where(x => x.Referral.Patient.PatientID == patient.PatientID)
                        .Select(x => x.Referral)
                        .FirstOrDefault();

                    var doc = referral.ImageDocuments.Where(x => x.DocumentID != null).Distinct()
                        .ToList().OrderByDescending(x => x.CreateTS).ThenByDescending(x => x.UpdateDate).FirstOrDefault();

                    if (doc != null)
                    {
                        var res = new MAIDresponse();
                        res.SiteID = 0;
                        res.DocID = doc.DocumentID.Value;
                        res.RequestedReferralID = referral.ReferralID;
                        res.Creator = referral.Author.FirstName + " " + referral.Author.LastName;
                        res.PatientID = (int)doc.CreatorID;
                        res.Patient = referral.Patient.FirstName + " " + referral.Patient.LastName;
                        res.DateUpdated = doc.UpdateDate.ToString();
                        res.VisibleID = referral.VisibleID.ToUpper();
                        res.MaskedVisibleID = referral.MaskedVisibleID.ToUpper();

                        return res;
                    }

                    // ... fallback
                    var fallbackRes = new MAIDresponse();
                    fallbackRes.SiteID = 0;
                    fallbackRes.DocID = 0;
                    fallbackRes.RequestedReferralID = referral.ReferralID;
                    fallbackRes.Creator = referral.Author.FirstName + " " + referral.Author.LastName;
                    fallbackRes.PatientID = 0;
                    fallbackRes.Patient = referral.Patient.FirstName + " " + referral.Patient.LastName;
                    fallbackRes.DateUpdated = DateTime.Now.ToString();
                    fallbackRes.VisibleID = referral.VisibleID.ToUpper();
                    fallbackRes.MaskedVisibleID = referral.MaskedVisibleID.ToUpper();

                    return fallbackRes;
                }
            }

            return null;
        }

        /* Function: Accept patient VisibleID and find referral id with docs in uncomplete state */
        [WebMethod]
        public MAIDresponse GetPatientVisibleIdInSite(SessionlessGetPatientIdByVisibleIdInSiteRequestClass request)
        {
            MAIDresponse res = null;
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                var patient = FindPatientByIdInSpecificSite(request);

                /* here for admin, we'll make up a result for the visible id the patient provides
                 * with generated siteId, patientId, and referralId */
                if (request.Roles.Any(x => x.Contains("Administrator")))
                {
                    int usingSiteId = int.Parse(request.Site.ToString());

                    var userSendingRequest = scope.DbContext.Users.Single(x => x.Email == request.CurrentUserEmail);

                    var patientInSiteId = scope.DbContext.Patients.Single(x => x.Site.SiteID == usingSiteId);

                    var referralDataByPatient = scope.DbContext.Referrals.OrderByDescending(x => x.ReferralID).ToList().FirstOrDefault(x => x.Patient.PatientID == patientInSiteId.PatientID);

                    if (referralDataByPatient.StatusDescription == null || referralDataByPatient.StatusDescription.Length == 0)
                    {
                        res = new MAIDresponse();
                        res.SiteID = usingSiteId;
                        res.DocID = -1;
                        res.RequestedReferralID = referralDataByPatient.ReferralID;
                        res.Creator = userSendingRequest.FirstName + " " + userSendingRequest.LastName;
                        res.PatientID = patientInSiteId.PatientID;
                        res.Patient = patientInSiteId.FirstName + " " + patientInSiteId.LastName;
                        res.DateUpdated = DateTime.Now.ToString();
                        res.VisibleID = referralDataByPatient.VisibleID.ToUpper();
                        res.MaskedVisibleID = referralDataByPatient.MaskedVisibleID.ToUpper();
                    }
                }
                else if (request.Roles.Any(x => x.Contains(Roles.Coordinator)) && request.Site != null)
                {
                    int usingSiteId = int.Parse(request.Site.ToString());

                    var userSendingRequest = scope.DbContext.Users.Single(x => x.Email == request.CurrentUserEmail);

                    // patient has site
                    if (patient != null && patient.Site != null)
                    {
                        var referral = patient.Referrals.BackActiveReferral();

                        if (referral != null)
                        {
                            var doc = referral.ImageDocuments.Where(x => x.DocumentID != null)
                                .ToList().OrderByDescending(x => x.CreateTS).FirstOrDefault();

                            if (doc != null && (doc.StatusDescription == null || doc.StatusDescription.Length == 0))
                            {
                                res = new MAIDresponse();
                                res.SiteID = usingSiteId;
                                res.DocID = doc.DocumentID == null ? 0 : doc.DocumentID.Value;
                                res.RequestedReferralID = referral.ReferralID;
                                res.Creator = patient.Doctors.BackActiveDoctor() == null ? "" : patient.Doctors.BackActiveDoctor().User.FirstName + " " + patient.Doctors.BackActiveDoctor().User.LastName;
                                res.PatientID = patient.PatientID;
                                res.Patient = patient.FirstName + " " + patient.LastName;
                                res.DateUpdated = doc.UpdateDate.ToString();
                                res.VisibleID = patient.VisibleID.ToUpper();
                                res.MaskedVisibleID = referral.MaskedVisibleID.ToUpper();
                            }
                        }
                    }
                }
            }

            return res;
        }
        /* Function: Return the parameters that are needed to build the summary link with appropriate permission to view */
        [WebMethod]
        public PreOpQuestionnaireSummaryAndRecommendationsResponse PreOpQuestionnaireSummaryAndRecommendations(SessionlessPreOpQuestionnaireSummaryAndRecommendationsRequestClass request)
        {
            PreOpQuestionnaireSummaryAndRecommendationsResponse result = new PreOpQuestionnaireSummaryAndRecommendationsResponse();
            result.RequestedReferralID = 0;
            result.PatientID = 0;
            result.DocID = 0;

            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {

                /* grab the image document id to look up the historical pqq reference: */
                var doc = scope.DbContext.ImageDocuments.Where(x => x.RelatedDocumentID == request.DocId).ToList()
                    .OrderBy(x => x.CreateTS).ThenByDescending(x => x.UpdateDate).LastOrDefault();


                if (doc != null)
                {
                    if (doc.RequestedReferralID != null)
                    {
                        result.DocID = doc.DocumentID.Value;
                        result.RequestedReferralID = (int)doc.RequestedReferralID;
                        result.PatientID = (int)doc.CreatorID;
                        result.PqqToken = scope.DbContext.EncryptionPatients.Single(x => x.PatientID == doc.CreatorID);
                    }

                }
            }

            return result;
        }
        /* Function: Return the MAID form data */
        [WebMethod]
        public MAIDresponse MedicalAidInDying(SessionlessMAIDRequestClass request)
        {
            MAIDresponse result = new MAIDresponse();
            result.RequestedReferralID = 0;
            result.PatientID = 0;
            result.DocID = 0;

            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {

                /* grab the image document id to look up the historical pqq reference: */
                var doc = scope.DbContext.ImageDocuments.Where(x => x.RelatedDocumentID == request.DocId).ToList()
                    .OrderBy(x => x.CreateTS).ThenByDescending(x => x.UpdateDate).LastOrDefault();


                if (doc != null)
                {
                    if (doc.RequestedReferralID != null)
                    {
                        result.DocID = doc.DocumentID.Value;
                        result.RequestedReferralID = (int)doc.RequestedReferralID;
                        result.PatientID = (int)doc.CreatorID;
                        result.MAIDToken = scope.DbContext.MaidPatients.Single(x => x.PatientID == doc.CreatorID);
                    }

                }
            }

            return result;
        }


        /* Function: Return the SAFE Patient Info and Lab Marker form data */
        [WebMethod]
        public SANEResponse SANE_Patient_Info_And_Lab_Marker(SessionlessSANEFormDataRequestClass request)
        {
            SANEResponse result = new SANEResponse();
            result.RequestedReferralID = 0;
            result.PatientID = 0;
            result.DocID = 0;

            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {

                /* grab the image document id to look up the historical pqq reference: */
                var doc = scope.DbContext.ImageDocuments.Where(x => x.RelatedDocumentID == request.DocId).ToList()
                    .OrderBy(x => x.CreateTS).ThenByDescending(x => x.UpdateDate).LastOrDefault();


                if (doc != null || request.DocId == 0 || request.DocId == 1)
                {
                    if ((doc != null && doc.RequestedReferralID != null) || request.DocId == 0 || request.DocId == 1)
                    {
                        result.DocID = request.DocId == 0 || request.DocId == 1 ? 0 : doc.DocumentID.Value;
                        result.RequestedReferralID = request.DocId == 0 || request.DocId == 1 ? 0 : (int)doc.RequestedReferralID;
                        result.PatientID = request.DocId == 0 || request.DocId == 1 ? 0 : (int)doc.CreatorID;
                        result.PatientID = result.PatientID == 0 || result.PatientID == 1 ? 0 : result.PatientID;
                        result.PatientFirstName = result.PatientID == 0 ? "" : scope.DbContext.Patients.Single(x => x.PatientID == doc.CreatorID).FirstName;
                        result.PatientLastName = result.PatientID == 0 ? "" : scope.DbContext.Patients.Single(x => x.PatientID == doc.CreatorID).LastName;
                        result.PatientMiddleInitial = result.PatientID == 0 ? "" : scope.DbContext.Patients.Single(x => x.PatientID == doc.CreatorID).MiddleName;
                        result.SANEToken = result.PatientID == 0 ? "" : scope.DbContext.SanePatients.Single(x => x.PatientID == doc.CreatorID).ReferralToken.ToString();
                    }

                }
            }

            return result;
        }


        /* Function: Return the NB ISAEC Follow Up Form data */
        [WebMethod]
        public BRISATRAFollowUpResponse BRISATRA_Follow_Up(SessionlessBRISATRAFollowUpFormDataRequestClass request)
        {
            BRISATRAFollowUpResponse result = new BRISATRAFollowUpResponse();
            result.RequestedReferralID = 0;
            result.PatientID = 0;
            result.DocID = 0;

            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {

                /* grab the image document id to look up the historical pqq reference: */
                var doc = scope.DbContext.ImageDocuments.Where(x => x.RelatedDocumentID == request.DocId).ToList()
                    .OrderBy(x => x.CreateTS).ThenByDescending(x => x.UpdateDate).LastOrDefault();


                if (doc != null)
                {
                    if (doc.RequestedReferralID != null)
                    {
                        result.DocID = doc.DocumentID.Value;
                        result.RequestedReferralID = (int)doc.RequestedReferralID;
                        result.PatientID = (int)doc.CreatorID;

                        var brisaTraFollowUpForm = doc.Father.BRISATRAFollowUpForms.First();

                        var p = brisaTraFollowUpForm.Document.Patient;

                        result.PatientFirstName = p.FirstName;
                        result.PatientLastName = p.LastName;
                        result.PatientMiddleInitial = p.MiddleName;                   
                    }
                }
            }

            return result;
        }
        [WebMethod]
        public BRISATRAFollowUpResponse BRISATRA_Follow_Up_ByPatientId(SessionlessBRISATRAFollowUpFormDataRequestClass request)
        {
            BRISATRAFollowUpResponse result = new BRISATRAFollowUpResponse();
            result.RequestedReferralID = 0;
            result.PatientID = 0;
            result.DocID = 0;

            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                var doc = scope.DbContext.ImageDocuments.Where(x => x.CreatorID == request.DocId).ToList()
                    .OrderBy(x => x.CreateTS).ThenByDescending(x => x.UpdateDate).LastOrDefault();

                if (doc != null)
                {
                    result.DocID = doc.DocumentID.Value;
                    result.RequestedReferralID = (int)doc.RequestedReferralID;
                    result.PatientID = request.DocId;

                    var brisaTraFollowUpForm = doc.Father.BRISATRAFollowUpForms.First();

                    var p = brisaTraFollowUpForm.Document.Patient;

                    result.PatientFirstName = p.FirstName;
                    result.PatientLastName = p.LastName;
                    result.PatientMiddleInitial = p.MiddleName;
                }
            }

            return result;
        }

        /* Function: Return the NB ISAEC Intake Form data */
        [WebMethod]
        public BRISATRAIntakeResponse BRISATRA_Intake_Form(SessionlessBRISATRAIntakeFormDataRequestClass request)
        {
            BRISATRAIntakeResponse result = new BRISATRAIntakeResponse();
            result.RequestedReferralID = 0;
            result.PatientID = 0;
            result.DocID = 0;

            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                /* grab the image document id to look up the historical pqq reference: */
                var doc = scope.DbContext.ImageDocuments.Where(x => x.RelatedDocumentID == request.DocId).ToList()
                    .OrderBy(x => x.CreateTS).ThenByDescending(x => x.UpdateDate).LastOrDefault();


                if (doc != null)
                {
                    if (doc.RequestedReferralID != null)
                    {
                        result.DocID = doc.DocumentID.Value;
                        result.RequestedReferralID = (int)doc.RequestedReferralID;
                        result.PatientID = (int)doc.CreatorID;

                        var brisaTraIntakeForm = doc.Father.BRISATRAIntakeForms.First();

                        var p = brisaTraIntakeForm.Document.Patient;

                        result.PatientFirstName = p.FirstName;
                        result.PatientLastName = p.LastName;
                        result.PatientMiddleInitial = p.MiddleName;
                    }
                }
            }

            return result;
        }

        [WebMethod]
        public SANEResponse SANE_Patient_Info_And_Lab_Marker_Patient(SessionlessSANEFormDataRequestClass request)
        {
            SANEResponse result = new SANEResponse();
            result.RequestedReferralID = 0;
            result.PatientID = 0;
            result.DocID = 0;

            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                var patientId = request.DocId;

                try
                {
                    result.SANEToken = scope.DbContext.SanePatients.Single(x => x.PatientID == patientId).ReferralToken.ToString();
                    result.PatientID = patientId;

                    var p = scope.DbContext.Patients.SingleOrDefault(x => x.PatientID == patientId);

                    if (p != null)
                    {
                        result.PatientFirstName = p.FirstName;
                        result.PatientLastName = p.LastName;
                        result.PatientMiddleInitial = p.MiddleName;
                    }
                }
                catch (Exception e)
                {
                    result.PatientID = -1;
                }
            }
           
            return result;
        }


        [WebMethod]
        public PreOpQuestionnaireResponse PreOp_Questionnaire(SessionlessPreOpQuestionnaireRequestClass request)
        {
            PreOpQuestionnaireResponse result = new PreOpQuestionnaireResponse();
            result.RequestedReferralID = 0;
            result.PatientID = 0;
            result.DocID = 0;

            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {

                /* grab the image document id to look up the historical pqq reference: */
                var doc = scope.DbContext.ImageDocuments.Where(x => x.RelatedDocumentID == request.DocId).ToList()
                    .OrderBy(x => x.CreateTS).ThenByDescending(x => x.UpdateDate).LastOrDefault();


                if (doc != null)
                {
                    if (doc.RequestedReferralID != null)
                    {
                        result.DocID = doc.DocumentID.Value;
                        result.RequestedReferralID = (int)doc.RequestedReferralID;
                        result.PatientID = (int)doc.CreatorID;

                        var pqq = doc.Father.PreOpQuestionnaireForms.First();

                        var p = pqq.Document.Patient;

                        result.PatientFirstName = p.FirstName;
                        result.PatientLastName = p.LastName;
                        result.PatientMiddleInitial = p.MiddleName;
                    }

                }
            }

            return result;
        }
        #endregion
    }
}
