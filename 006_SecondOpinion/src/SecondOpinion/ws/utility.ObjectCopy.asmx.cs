/*
 * Web service endpoints on the session-enabled utility class. copyObj turns a community file or
 * community form into a new Document on a referral or patient. It numbers the description by how
 * many copies are already there, may build a form draft by reflection, then saves, sends a
 * notification and writes an audit entry. The other methods log a document preview, and add or
 * remove the current user's SigRConnection rows keyed by dashboard tab, form, chat topic or the
 * fixed "bstrapaccount" group. The rest hand callout work to CalloutListFactoryController and
 * CalloutDispatcher or read a meeting's scheduled callout text, and most methods open a
 * UnitOfWorkScope of their own and save through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.ComponentModel;
using log4net;
using System.Reflection;
using SecondOpinion.DataModel;
using SecondOpinion.Bus;
using SecondOpinion.ZoomCallout;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns true only after a Document has been saved and audited. It returns false when
        /// authentication or canMove fails, when the source or target id finds no row, when a
        /// form's document type is missing, or when the type strings match no branch.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool copyObj(copyObjSubmitRequest request)
        {
            // Both checks run before the scope is opened, so a refused call touches no data.
            if (!UserIsAuthenticated()) { return false; }
            if (!canMove()) { return false; }

            // All lookups, the new Document and any draft work share this scope, so they are saved
            // together by the SaveChanges calls below.
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {

                //Audit
                int siteID = 0;
                // Audit values start at these defaults; only siteID and siteName are changed
                // below, and only from the source object.
                string siteName = "";
                int patientID = 0;
                string patientVisibleID = "";
                int referralID = -1;
                string referralVisibleID = "";
                bool copied = false;

                // get the site and path info for the patient
                CommunityFile comm = null;
                // The type string is compared exactly and case-sensitively. Any other value leaves
                // both comm and commForm null, so neither copy branch runs and the method returns
                // false.
                if (request.copyingIdType== "CommunityFile")
                {
                    comm = scope.DbContext.CommunityFiles.Where(c => c.CommunityFileID == request.copyingId).FirstOrDefault();
                    if (comm != null)
                    {
                        if (comm.Site != null)
                        {
                            siteID = comm.Site.SiteID;
                        }
                        else
                        {
                            // A file with no Site is stored with siteID -1 and siteName "My" in
                            // the audit entry.
                            siteID = -1;
                        }
                        siteName = comm.Site == null ? "My" : comm.Site.Name;
                    }
                }
                CommunityForm commForm = null;
                if (request.copyingIdType == "CommunityForm")
                {
                    // A form is found the same way as a file, but only when copyingIdType is
                    // exactly "CommunityForm".
                    commForm = scope.DbContext.CommunityForms.Where(c => c.CommunityFormID == request.copyingId).FirstOrDefault();
                    if (commForm != null)
                    {
                        siteID = commForm.Site.SiteID;
                        siteName = commForm.Site.Name;
                    }
                } 


                //copy to a referral
                Document doc = new Document();
                // A target is only used when the source row was found; a missing source falls
                // through to the final return false.
                if (request.toIdType == "Referral" && (comm != null || commForm != null))
                {
                    Referral referral = scope.DbContext.Referrals.Where(r => r.ReferralID == request.toId).FirstOrDefault();
                    // An unknown referral id ends the call before anything is added to the
                    // context.
                    if (referral == null) { return false; }

                    //copied from a file
                    if (request.copyingIdType == "CommunityFile")
                    {
                        String newDescription = comm.Description;
                        List<Document> docList;
                        DocumentType docType;
                        // The document type depends on whether the file is an external link. Each
                        // GUID is looked up for the target type, here "Referral".
                        if (comm.IsExternalLink)
                        {
                            docType = Bus.Dal.GetDocumentTypeByDocumentTypeGUID("13ed4019-279e-48f9-9e40-0d7fc42b25c1", request.toIdType);
                        }
                        else
                        {
                            docType = Bus.Dal.GetDocumentTypeByDocumentTypeGUID("b70cfc4f-ed90-44a6-b4b1-aaa90105d9ad", request.toIdType);
                        }
                        // If there is a description weed out any duplicate file descriptions and add (#) to them
                        docList = referral.Documents.Where<Document>(n => n.CommFile == comm).ToList<Document>();
                        // Copies are counted by link to the same community file. With two earlier
                        // copies of a file described "Consent", Count is 2, copyNum is 3 and the
                        // new description is "Consent (3)".
                        if (docList != null && docList.Count > 0)
                        {
                            int copyNum = docList.Count() + 1;
                            newDescription = newDescription + " (" + copyNum + ")";
                        }

                        //copy the File to the target
                        doc.FileName = comm.Name;
                        doc.CreatedDt = DateTime.Now;
                        doc.UpdatedDt = DateTime.Now;
                        doc.Author = CurrentUser;
                        doc.Patient = referral.Patient;
                        doc.Referral = referral;
                        doc.Tags = null;
                        doc.Notes = comm.Notes;
                        doc.Description = newDescription;
                        doc.LaunchingUserID = 0;
                        // Setting CommFile is what lets later copies of the same file be found and
                        // counted by the filter above.
                        doc.CommFile = comm;
                        doc.DocumentType = docType;
                        doc.isPublicViewable = true; //for Referral
                        doc.IsExternalLink = comm.IsExternalLink;
                        scope.DbContext.Add(doc);
                    }
                    // copied from a form
                    else if (commForm != null)
                    {
                        // Set some entries differently for drafted forms
                        DocumentType docType;
                        // A form's document type must match both the form's GUID and the parent
                        // type "Referral". If no such type exists the copy is refused with false.
                        docType = scope.DbContext.DocumentTypes.Where(x => x.GUID == commForm.DocumentTypeGUID && x.ParentIDType == "Referral").FirstOrDefault();
                        if (docType == null) { return false; }
                        // Try to clarify the doc file description based upon the number of copies
                        String newDescription = docType.Name;
                        // Unlike files, forms are counted by DocumentType, so any document of that
                        // type on the referral counts. With one already there, the description
                        // becomes "<type name> (2)".
                        List<Document> docList = referral.Documents.Where<Document>(n => n.DocumentType == docType).ToList<Document>();
                        if (docList != null && docList.Count > 0)
                        {
                            int copyNum = docList.Count() + 1;
                            newDescription = newDescription + " (" + copyNum + ")";
                        }
                        // A form copy has no file of its own, so the type name serves as both file
                        // name and base description.
                        doc.FileName = docType.Name;
                        doc.CreatedDt = DateTime.Now;
                        doc.UpdatedDt = DateTime.Now;
                        doc.Author = CurrentUser;
                        doc.Patient = referral.Patient;
                        doc.Referral = referral;
                        doc.Description = newDescription;
                        doc.LaunchingUserID = 0;
                        doc.DocumentType = docType;
                        doc.isPublicViewable = true; //for Referral
                        // Form copies start as drafts; file copies never set isDraft here.
                        doc.isDraft = true;
                        scope.DbContext.Add(doc);

                        //create form, do this in all save instances
                        Type formClass = Type.GetType("SecondOpinion.forms." + docType.FormClass);
                        if (formClass != null)
                        {
                            // The form class needs a public parameterless constructor and a public
                            // CreateDraft method that takes the document and the scope.
                            ConstructorInfo ci = formClass.GetConstructor(Type.EmptyTypes);
                            object f = ci.Invoke(new object[0]);
                            MethodInfo mi = formClass.GetMethod("CreateDraft");
                            // The same scope is passed in, so work CreateDraft does through it is
                            // written by the SaveChanges that follows.
                            mi.Invoke(f, new object[] { doc, scope });
                        }
                    }
                    else
                    {
                        return false;
                    }

                    // The save must happen before the notification call, so the Document already
                    // exists in the database when it is handed over.
                    scope.DbContext.SaveChanges();
                    // This is called for file copies as well as form copies; the called method
                    // receives the document and decides what to send.
                    SendPatientNotificationForDraftableForm(doc, scope, Bus, CurrentUser);
                    copied = true;
                }

                //copy to a Patient
                else if (request.toIdType == "Patient" && (comm != null || commForm != null))
                {
                    Patient patient = scope.DbContext.Patients.Where(p => p.PatientID == request.toId).FirstOrDefault();
                    // An unknown patient id returns false before anything is added.
                    if (patient == null) { return false; }

                    if (request.copyingIdType == "CommunityFile")
                    {
                        DocumentType docType;
                        String newDescription = comm.Description;
                        List<Document> docList;
                        if (comm.IsExternalLink)
                        {
                            // The same two GUIDs as the referral path are used, but each is
                            // resolved for "Patient", so a different DocumentType row may come
                            // back.
                            docType = Bus.Dal.GetDocumentTypeByDocumentTypeGUID("13ed4019-279e-48f9-9e40-0d7fc42b25c1", request.toIdType);
                        }
                        else
                        {
                            docType = Bus.Dal.GetDocumentTypeByDocumentTypeGUID("b70cfc4f-ed90-44a6-b4b1-aaa90105d9ad", request.toIdType);
                        }

                        // If there is a description weed out any duplicate file descriptions and add (#) to them
                        docList = patient.Documents.Where<Document>(n => n.CommFile == comm).ToList<Document>();
                        // Only the patient's documents linked to this community file are counted.
                        // For example, no prior copies leaves the description unchanged.
                        if (docList != null && docList.Count > 0)
                        {
                            int copyNum = docList.Count() + 1;
                            newDescription = newDescription + " (" + copyNum + ")";
                        }

                        //copy the File to the target
                        doc.FileName = comm.Name;
                        doc.CreatedDt = DateTime.Now;
                        doc.UpdatedDt = DateTime.Now;
                        doc.Author = CurrentUser;
                        doc.Patient = patient;
                        doc.Tags = null;
                        doc.Notes = comm.Notes;
                        doc.Description = newDescription;
                        doc.LaunchingUserID = 0;
                        // Keeping the CommFile link lets later copies to this patient get the next
                        // number.
                        doc.CommFile = comm;
                        doc.DocumentType = docType;
                        doc.isPublicViewable = true;
                        doc.IsExternalLink = comm.IsExternalLink;
                        scope.DbContext.Add(doc);
                    }
                    else if (commForm != null) // copy from a form
                    {
                        // Set some entries differently for drafted forms
                        DocumentType docType;
                        // A form copied to a patient needs a type row whose ParentIDType is
                        // "Patient"; otherwise the result is false.
                        docType = scope.DbContext.DocumentTypes.Where(x => x.GUID == commForm.DocumentTypeGUID && x.ParentIDType == "Patient").FirstOrDefault();
                        if (docType == null) { return false; }
                        // Try to clarify the doc file description based upon the number of copies
                        String newDescription = docType.Name;
                        // Matching by DocumentType counts every document of that type on the
                        // patient, not only earlier copies of this form.
                        List<Document> docList = patient.Documents.Where<Document>(n => n.DocumentType == docType).ToList<Document>();
                        if (docList != null && docList.Count > 0)
                        {
                            int copyNum = docList.Count() + 1;
                            newDescription = newDescription + " (" + copyNum + ")";
                        }
                        doc.FileName = docType.Name;
                        doc.CreatedDt = DateTime.Now;
                        doc.UpdatedDt = DateTime.Now;
                        doc.Author = CurrentUser;
                        doc.Patient = patient;
                        doc.Description = newDescription;
                        doc.LaunchingUserID = 0;
                        doc.DocumentType = docType;
                        doc.isPublicViewable = true;
                        doc.isDraft = true;
                        scope.DbContext.Add(doc);

                        //create form, do this in all save instances
                        Type formClass = Type.GetType("SecondOpinion.forms." + docType.FormClass);
                        // As in the referral path, a FormClass that cannot be resolved skips draft
                        // creation without failing the copy.
                        if (formClass != null)
                        {
                            ConstructorInfo ci = formClass.GetConstructor(Type.EmptyTypes);
                            object f = ci.Invoke(new object[0]);
                            MethodInfo mi = formClass.GetMethod("CreateDraft");
                            mi.Invoke(f, new object[] { doc, scope });
                        }
                    }
                    else
                    {
                        return false;
                    }

                    // The save comes before the notification so the new document is stored first.
                    scope.DbContext.SaveChanges();
                    SendPatientNotificationForDraftableForm(doc, scope, Bus, CurrentUser);
                    copied = true;
                }

                // For success also add an audit entry
                if (copied)
                {
                    // Audit entry for the copy action
                    Bus.AuditEntry(new AuditParams()
                    {
                        Action = "Copy",
                        Source = "Review",
                        CUID = CurrentUser.UserID,
                        CUUsername = CurrentUser.UserName,
                        SiteID = siteID,
                        SiteName = siteName,
                        PatientID = patientID,
                        PatientVisibleID = patientVisibleID,
                        ReferralID = referralID,
                        ReferralVisibleID = referralVisibleID,
                        ObjectType = request.copyingIdType,
                        ObjectID = request.copyingId,
                        ObjectAddtnl = "Copty to " + request.toIdType + ":" + request.toId
                    });
                    // The audit entry is written only after a successful save. ObjectAddtnl
                    // records the target as its type and id, for example "Patient:42".
                    return true;
                }
                else
                {
                    // fail out
                    return false;
                }
            }
        }

        /// <summary>
        /// Writes an "Open" audit entry for a previewed document, with site and patient taken from
        /// the document's Patient. Referral fields fall back to 0 and "" when there is no referral.
        /// An unknown ObjectID writes nothing.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public void PreviewDocumentAuditEntry(PreviewDocumentAuditEntryRequest request)
        {
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                Document document = scope.DbContext.Documents.Where(x => x.DocumentID == request.ObjectID).FirstOrDefault();
                if (document != null)
                {
                    Bus.AuditEntry(new AuditParams()
                    {
                        Action = "Open",
                        Source = "Form",
                        CUID = CurrentUser.UserID,
                        CUUsername = CurrentUser.UserName,
                        SiteID = document.Patient.Site.SiteID,
                        SiteName = document.Patient.Site.Name,
                        PatientID = document.Patient.PatientID,
                        PatientVisibleID = document.Patient.VisibleID,
                        ReferralID = document.Referral != null ? document.Referral.ReferralID : 0,
                        ReferralVisibleID = document.Referral != null ? document.Referral.SecondaryID : "",
                        ObjectType = "Document",
                        ObjectID = request.ObjectID,
                        ObjectAddtnl = document.FileName
                    });
                }
            }
        }

        /// <summary>
        /// Ties a connection id to a dashboard tab for the current user. All SigRConnections are
        /// loaded and then filtered in memory by user and connection id; with no match, a new row
        /// is added to the user's collection.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public void registerDashGroup(string tab, string conId)
        {
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                IList<SigRConnection> prevSigRs = scope.DbContext.SigRConnections.ToList().Where(s => s.User != null && s.User.UserID == CurrentUser.UserID && s.ConnectionId == conId).ToList();
                if (prevSigRs.Count < 1)
                {
                    //simply register new conn
                    CurrentUser.SigRConnections.Add(new SigRConnection
                    {
                        ConnectionId = conId,
                        DashGroup = tab,
                        updatedDate = DateTime.Now
                    });
                }
                else
                {
                    // Existing rows only move to the new tab when FormGroup is null, so a
                    // connection already tied to a form keeps its row unchanged.
                    foreach (SigRConnection sig in prevSigRs)
                    {
                        if (sig.FormGroup == null)
                        {
                            sig.DashGroup = tab;
                            sig.updatedDate = DateTime.Now;
                        }
                    }
                }
                // Saving goes through the scope whether a row was added or updated, or nothing
                // changed at all.
                scope.SaveChanges();
            }
        }

        /// <summary>
        /// Stores client metadata on the user's connection for one form. The connection must match
        /// both formId and conId, and nothing is saved when no row matches.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public void updateConnectionMetaData(string formId, string conId, string metaData)
        {
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                //locate conn for this form and user
                SigRConnection conn = CurrentUser.SigRConnections.Where(s => s.FormGroup == formId && s.ConnectionId == conId).FirstOrDefault();
                if (conn != null)
                {
                    conn.MetaData = metaData;
                    conn.updatedDate = DateTime.Now;
                    scope.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Adds at most one form row per user per form. If any row for formId already exists, a new
        /// conId is not recorded. For example, a second tab opening the same form keeps the first
        /// connection id.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public void registerFormGroup(string formId, string conId)
        {
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                if (!CurrentUser.SigRConnections.Any(s => s.User != null && s.User.UserID == CurrentUser.UserID && s.FormGroup == formId))
                {
                    //simply register new conn
                    CurrentUser.SigRConnections.Add(new SigRConnection
                    {
                        ConnectionId = conId,
                        FormGroup = formId,
                        updatedDate = DateTime.Now
                    });
                    // The save happens only when a row was added.
                    scope.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Removes every row the current user has for formId, whatever connection id each one
        /// holds.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public void unregisterFormGroup(string formId)
        {
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                IList<SigRConnection> prevSigRs = CurrentUser.SigRConnections.ToList().Where(s =>
                    s.User != null && s.User.UserID == CurrentUser.UserID && s.FormGroup == formId ).ToList();
                foreach (SigRConnection prev in prevSigRs)
                {
                    // Rows are taken from a list copied with ToList, so removing them does not
                    // change the sequence being looped over.
                    scope.DbContext.Remove(prev);
                }
                scope.SaveChanges();
            }
        }


        /// <summary>
        /// Works like unregisterFormGroup but matches ChatTopicGroup, removing all of the user's
        /// rows for that topic.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public void unregisterChatTopicGroup(string topicId)
        {
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                IList<SigRConnection> prevSigRs = CurrentUser.SigRConnections.ToList().Where(s =>
                    s.User != null && s.User.UserID == CurrentUser.UserID && s.ChatTopicGroup == topicId).ToList();
                foreach (SigRConnection prev in prevSigRs)
                {
                    scope.DbContext.Remove(prev);
                }
                scope.SaveChanges();
            }
        }

        /// <summary>
        /// Adds one chat topic row per user per topic. An existing row for topicId keeps its
        /// original connection id and nothing is saved.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public void registerChatTopicGroup(string topicId, string conId)
        {
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                if (!CurrentUser.SigRConnections.Any(s => s.User != null && s.User.UserID == CurrentUser.UserID && s.ChatTopicGroup == topicId))
                {
                    //simply register new conn
                    CurrentUser.SigRConnections.Add(new SigRConnection
                    {
                        ConnectionId = conId,
                        ChatTopicGroup = topicId,
                        updatedDate = DateTime.Now
                    });
                    scope.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Uses the fixed FormGroup value "bstrapaccount", so each user has at most one such row
        /// however many connections call this.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public void RegisterBStrapAccount(string conId)
        {
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                if (!CurrentUser.SigRConnections.Any(s => s.User != null && s.User.UserID == CurrentUser.UserID && s.FormGroup == "bstrapaccount"))
                {
                    //simply register new conn
                    CurrentUser.SigRConnections.Add(new SigRConnection
                    {
                        ConnectionId = conId,
                        FormGroup = "bstrapaccount",
                        updatedDate = DateTime.Now
                    });
                    scope.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Removes every "bstrapaccount" row the current user has, then saves.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public void unregisterBStrapAccount()
        {
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                IList<SigRConnection> prevSigRs = CurrentUser.SigRConnections.ToList().Where(s =>
                    s.User != null && s.User.UserID == CurrentUser.UserID && s.FormGroup == "bstrapaccount").ToList();
                foreach (SigRConnection prev in prevSigRs)
                {
                    scope.DbContext.Remove(prev);
                }
                scope.SaveChanges();
            }
        }

        /// <summary>
        /// Returns null rather than an empty list when the user is not authenticated, so callers
        /// must handle null. No scope is opened here.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public List<CalloutInfo> GetZoomCalloutList()
        {

            if (UserIsAuthenticated())
                return CalloutListFactoryController.GetCalloutList();
            else
                return null;
        }

        /// <summary>
        /// Returns silently for unauthenticated users. Otherwise it passes the meeting id and
        /// endpoint to CalloutDispatcher.TryCallout and reports no result back.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public void TryZoomCallout(TryZoomCalloutRequestClass request)
        {
            if (!UserIsAuthenticated()) { return; }
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {   
                CalloutDispatcher.TryCallout(request.MeetingID, request.Endpoint);
            }
        }

        /// <summary>
        /// Returns "" when the user is not authenticated, when no VMeeting has the id, or when the
        /// meeting has no SchedAppt. Otherwise it returns that appointment's ZCallout.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string GetScheduledZoomCallout(ScheduledZoomCalloutRequestClass request)
        {
            if (!UserIsAuthenticated()) { return ""; }
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                var meeting = scope.DbContext.VMeetings.Where(x => x.id == request.MeetingID).FirstOrDefault();

                if (meeting != null)
                {
                    return (meeting.SchedAppt == null) ? "" : meeting.SchedAppt.ZCallout;
                }
            }
            return "";
        }

    }
}
