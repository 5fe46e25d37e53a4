/*
 * Builds an access-log report for one document or community file chosen by the query string's id
 * and idType. Page_Load first shows the denial text, turns the request into an ObjectInfo, and
 * asks GetDisplayText to load the object and check the current session user's access. Only when
 * that returns a DisplayText is the header replaced and LoadList run, binding the audit entries
 * whose Action is "Open" to the ListView. For a community file, the audits of every document
 * linked to that file are listed. Each audit becomes an AccessLogInfo row, which opens its own
 * unit of work to resolve the viewer's name and patient id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LanraZo.Web.FormInput;

namespace SecondOpinion.reports
{
    public class AccessLog : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected HtmlGenericControl docInfo;
        protected ListView lstvAccesLog;

        /// <summary>
        /// Shown until the access check passes; if anything in Page_Load throws or access fails,
        /// this text stays.
        /// </summary>
        private string accessDeniedText = "Access denied";

        [Serializable]
        private class AccessLogInfo
        {
            public string Name { get; set; }
            public string Username { get; set; }
            public string ViewDateTime { get; set; }

            public AccessLogInfo(Audit m)
            {
                Username = m.CUUsername;
                // The audit time is moved to local time and given a 12-hour clock with AM/PM, then
                // the local zone abbreviation is appended.
                ViewDateTime = m.CreatedDt.ToLocalTime().ToString("MM/dd/yyyy hh:mm tt") + " " +
                    TimeZoneAbbreviation.TimeZoneAbbr(TimeZoneInfo.Local);

                if (m.CUID > 0)
                {
                    // A new scope per row, so each of N audits costs its own user and patient
                    // queries. It is opened while LoadList's scope is still open, because rows are
                    // built inside it.
                    using (UnitOfWorkScope db = new UnitOfWorkScope())
                    {
                        User user = db.DbContext.Users.Where(x => x.UserID == m.CUID).FirstOrDefault();
                        if (user != null)
                        {
                            Name = user.LastName + ", " + user.FirstName;
                            // A patient is matched through its PatientUser link; when found, the
                            // name becomes "Last, First (VisibleID)".
                            Patient patient = db.DbContext.Patients.Where(x => x.PatientUser.UserID == user.UserID).FirstOrDefault();
                            if (patient != null)
                            {
                                Name = Name + " (" + patient.VisibleID + ")";
                            }
                        }
                    }
                    
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Set before any lookup so that a thrown exception, swallowed by the catch below,
                // still leaves the page showing denial.
                docInfo.InnerText = accessDeniedText;
            ObjectInfo objectInfo = GetObjectInfo();
            DisplayText displayText = GetDisplayText(objectInfo);
            // Null means the object was not found, idType matched neither case, or the user lacks
            // access; the list is then never loaded.
            if (displayText != null)
            {
                // A community file gives only the generated and description lines. A document
                // gives three lines, or four when it has a referral.
                if (string.IsNullOrEmpty(displayText.referral) && string.IsNullOrEmpty(displayText.patient))
                {
                    // InnerHtml is used because the parts hold <br /> joins; database text in them
                    // was HTML-encoded in GetDisplayText.
                    docInfo.InnerHtml = displayText.generated + "<br />" + displayText.description;
                }
                else
                {
                    if (string.IsNullOrEmpty(displayText.referral))
                    {
                        docInfo.InnerHtml = displayText.generated + "<br />" +
                            displayText.patient + "<br />" + displayText.description;
                    }
                    else
                    {
                        docInfo.InnerHtml = displayText.generated + "<br />" + displayText.patient + "<br />" +
                            displayText.referral + "<br />" + displayText.description;
                    }
                }
                LoadList(objectInfo);
            }
            }
            catch(Exception)
            {
                
            }
        }

        /// <summary>
        /// Loads the object named by objectInfo and returns display lines only if it exists and
        /// CurrentUser may see it; otherwise it returns null.
        /// </summary>
        private DisplayText GetDisplayText(ObjectInfo objectInfo)
        {
            DisplayText displayText = null;
            using (UnitOfWorkScope db = new UnitOfWorkScope())
            {
                string patient = "";
                string description = "";
                string referral = "";
                // Any idType other than these two values matches no case and leaves displayText
                // null.
                switch (objectInfo.ObjectIdType)
                {
                    case "Document":
                        Document document = db.DbContext.Documents.Where(x => x.DocumentID == objectInfo.ObjectId).FirstOrDefault();
                        if (document != null)
                        {
                            // For documents, access is decided by the document's patient, not by
                            // the document itself.
                            if (SecondOpinionBus.Instance.UserHasAccessToPatient(CurrentUser, document.Patient))
                            {
                                patient = HttpUtility.HtmlEncode("Patient: " + document.Patient.FirstName + " " + document.Patient.LastName
                                        + " (" + document.Patient.VisibleID + ")");
                                description = "Document: " + HttpUtility.HtmlEncode(document.Description) + " (" +
                                                document.CreatedDt.ToString("MM/dd/yyyy hh:mm tt") + " " +
                                                TimeZoneAbbreviation.TimeZoneAbbr(TimeZoneInfo.Local) + ")";
                                referral = "";
                                if (document.Referral != null)
                                {
                                    referral = "Referral: " + HttpUtility.HtmlEncode(document.Referral.Summary) + " (" +
                                                document.Referral.CreatedDt.ToString("MM/dd/yyyy hh:mm tt") + " " +
                                                TimeZoneAbbreviation.TimeZoneAbbr(TimeZoneInfo.Local) + ")";
                                }
                                displayText = new DisplayText(patient, referral, description);
                            }

                        }
                        break;
                    case "CommunityFile":
                        CommunityFile communityFile = db.DbContext.CommunityFiles.Where(x =>
                            x.CommunityFileID == objectInfo.ObjectId).FirstOrDefault();
                        // Community files are checked directly against the user, and carry no
                        // patient or referral line.
                        if (communityFile != null && SecondOpinionBus.Instance.UserHasAccessToCommunityFile(CurrentUser, communityFile))
                        {
                            description = "Community File: " + HttpUtility.HtmlEncode(communityFile.Description) + " (" +
                                                    communityFile.CreatedDt.ToString("MM/dd/yyyy hh:mm tt") + " " +
                                                    TimeZoneAbbreviation.TimeZoneAbbr(TimeZoneInfo.Local) + ")";
                            referral = "";
                            patient = "";
                            displayText = new DisplayText(patient, referral, description);
                        }
                        break;
                }
            }
            return displayText;
        }

        /// <summary>
        /// A missing id gives -1. A non-numeric id makes int.Parse throw, which Page_Load's catch
        /// absorbs, so the denial text remains.
        /// </summary>
        private ObjectInfo GetObjectInfo()
        {
            int objectId = -1;
            if (Request["id"] != null)
            {
                objectId = int.Parse(Request["id"].ToString());
            }
            string objectIdType = "";
            if (Request["idType"] != null)
            {
                objectIdType = Request["idType"].ToString();
            }

            return new ObjectInfo(objectId, objectIdType);
        }

        public class ObjectInfo
        {
            public int ObjectId { get; set; }
            public string ObjectIdType { get; set; }

            public ObjectInfo(int objectId, string objectIdType)
            {
                ObjectId = objectId;
                // A missing or empty idType defaults to "Document", so a bare ?id= link reports on
                // a document.
                ObjectIdType = string.IsNullOrEmpty(objectIdType) ? "Document" : objectIdType;
            }
        }

        public class DisplayText
        {
            public string generated { get; set; }
            public string patient { get; set; }
            public string referral { get; set; }
            public string description { get; set; }

            public DisplayText(string patient, string referral, string description)
            {
                // The timestamp is taken when the object is built, so it records the moment the
                // page was rendered.
                generated = "Generated: " +  DateTime.Now.ToString("MM/dd/yyyy hh:mm tt") + " " +
                                            TimeZoneAbbreviation.TimeZoneAbbr(TimeZoneInfo.Local);
                this.patient = patient;
                this.description = description;
                this.referral = referral;
            }
        }

        /// <summary>
        /// Fills the ListView with "Open" audits. ToList before Select runs the AccessLogInfo
        /// constructor in memory, not inside the database query.
        /// </summary>
        private void LoadList(ObjectInfo objectInfo)
        {
            IList<AccessLogInfo> list = null;
            using (UnitOfWorkScope db = new UnitOfWorkScope())
            {
                switch (objectInfo.ObjectIdType)
                {
                    case "Document":
                        list = db.DbContext.Audits.Where(m =>
                            m.Action == "Open" && m.ObjectType == "Document" && m.ObjectID == objectInfo.ObjectId)
                            .ToList().Select(m => new AccessLogInfo(m)).ToList();

                        break;
                    case "CommunityFile":
                        // Collects the ids of the documents attached to the community file. The
                        // audits are then matched by those ids, because audits record documents
                        // rather than community files.
                        List<int> docs = db.DbContext.Documents.Where(x => x.CommFile != null &&
                            x.CommFile.CommunityFileID == objectInfo.ObjectId).Select(x => x.DocumentID).ToList();

                        list = db.DbContext.Audits.Where(m =>
                            m.Action == "Open" &&
                            m.ObjectType == "Document" &&
                            docs.Contains(m.ObjectID))
                            .ToList().Select(m => new AccessLogInfo(m)).ToList();
                        break;
                }
            }
            // Page_Load calls this only after GetDisplayText matched one of the two types, so one
            // of the cases has set the list.
            lstvAccesLog.DataSource = list;
            lstvAccesLog.DataBind();
        }

        /// <summary>
        /// Read again on each use: it converts the session's UserID and loads that user through
        /// Dal, or returns null when the session has no UserID.
        /// </summary>
        private User CurrentUser
        {
            get
            {
                if (Session["UserID"] != null)
                {
                    int userID = Convert.ToInt32(Session["UserID"]);
                    return SecondOpinionBus.Instance.Dal.GetUserByUserID(userID);
                }
                else
                    return null;
            }
        }

    }
}
