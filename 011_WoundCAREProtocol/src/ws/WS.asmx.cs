/*
 * Exposes a session-enabled ASMX script service with two web methods. AddNewQAComment writes a QA
 * comment onto one record, picked by a table name and a document ID. GetConsents lists the
 * consents of the patient behind a document. Each method opens its own UnitOfWorkScope and queries
 * that scope's DbContext. The write path stamps the session user's ID and a UTC time on the record
 * before SaveChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;
using SecondOpinion;

namespace WoundCAREProtocol.ws
{
    [WebService(Namespace = "http://webservices.example/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class ws : System.Web.Services.WebService
    {
        /// <summary>
        /// Request body for AddNewQAComment: Table selects the kind of record to update, and
        /// DocumentID selects the row.
        /// </summary>
        public class AddNewQACommentQACommentRequest
        {
            public int DocumentID { get; set; }
            public string Table { get; set; }
            public string Comment { get; set; }
        }

        /// <summary>
        /// Loads the user from the data layer on every read, using the UserID held in session.
        /// Returns null when the session holds no UserID.
        /// </summary>
        private User CurrentUser
        {
            get
            {
                if (Session["UserID"] != null)
                {
                    return SecondOpinionBus.Instance.Dal.GetUserByUserID(Convert.ToInt32(Session["UserID"]));
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// EnableSession makes Session available here, so CurrentUser can read the UserID.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool AddNewQAComment(AddNewQACommentQACommentRequest request)
        {
            // The user ID is read once, before any database work, and then written as QAAuther on
            // whichever record is updated.
            int userid = CurrentUser.UserID;
            // Table must exactly match one of four case-sensitive strings. Any other value falls
            // through to return false without opening a scope.
            switch (request.Table)
            {
                case "Registration":
                    using (UnitOfWorkScope uow = new UnitOfWorkScope())
                    {
                        // Takes the first registration with that DocumentID. When none exists,
                        // control leaves the using block and reaches break.
                        Registration reg = uow.DbContext.Registrations.Where(r => r.DocumentID == request.DocumentID).FirstOrDefault();
                        if (reg != null)
                        {

                            // DateTime.Now is converted to UTC, so the stored time does not depend
                            // on the server's time zone.
                            reg.QACreatedDt = System.DateTime.Now.ToUniversalTime();
                            reg.QAComment = request.Comment;
                            reg.QAAuther = userid;
                            // Saving inside the using block commits the change before the scope is
                            // disposed, and true is returned only after the save.
                            uow.DbContext.SaveChanges();
                            return true;
                        }
                    }
                    // Reached only when no row matched, so the method ends with false.
                    break;
                case "DischargeInfoAlt":
                    using (UnitOfWorkScope uow = new UnitOfWorkScope())
                    {
                        DischargeInfoAlternative dc = uow.DbContext.DischargeInfoAlternatives.Where(r => r.DocumentID == request.DocumentID).FirstOrDefault();
                        if (dc != null)
                        {

                            dc.QACreatedDt = System.DateTime.Now.ToUniversalTime();
                            dc.QAComment = request.Comment;
                            dc.QAAuther = userid;
                            uow.DbContext.SaveChanges();
                            return true;
                        }
                    }
                    break;
                case "WoundHistory":
                    using (UnitOfWorkScope uow = new UnitOfWorkScope())
                    {
                        WHistory wh = uow.DbContext.WHistories.Where(r => r.DocumentID == request.DocumentID).FirstOrDefault();
                        if (wh != null)
                        {
                            wh.QACreatedDt = System.DateTime.Now.ToUniversalTime();
                            wh.QAComment = request.Comment;
                            wh.QAAuther = userid;
                            uow.DbContext.SaveChanges();
                            return true;
                        }
                    }
                    break;
                case "WoundCharacteristics":
                    using (UnitOfWorkScope uow = new UnitOfWorkScope())
                    {
                        WCharacteristics wc = uow.DbContext.WCharacteristicss.Where(r => r.DocumentID == request.DocumentID).FirstOrDefault();
                        if (wc != null)
                        {

                            wc.QACreatedDt = System.DateTime.Now.ToUniversalTime();
                            wc.QAComment = request.Comment;
                            wc.QAAuther = userid;
                            uow.DbContext.SaveChanges();
                            return true;
                        }
                    }
                    break;
            }
            // False covers both an unknown Table value and a missing row for the DocumentID.
            return false;
        }

        #region get

        public class ConsentsRequest
        {
            public int DocumentId { get; set; }
        }

        public class ConsentsInfo
        {
            public string Title { get; set; }
            public int DocumentID { get; set; }
            public DateTime CreatedDt { get; set; }
            public string sCreatedDt { get; set; }
        }
        /// <summary>
        /// The constructor gives Consents an empty list, so an untouched response still serializes
        /// a list rather than null.
        /// </summary>
        public class ConsentsResp
        {
            public List<ConsentsInfo> Consents { get; set; }
            public int PatientID { get; set; }
            public ConsentsResp()
            {
                Consents = new List<ConsentsInfo>();
            }

        }
        [WebMethod(EnableSession = true)]
        public ConsentsResp GetConsents(ConsentsRequest request)
        {
            ConsentsResp resp = new ConsentsResp();

            using (SecondOpinion.UnitOfWorkScope uow = new SecondOpinion.UnitOfWorkScope())
            {
                // Resolves the document to its patient. With no matching document, FirstOrDefault
                // yields 0, and consents are then looked up for PatientID 0.
                int PatientID = uow.DbContext.Documents.Where(d => d.DocumentID == request.DocumentId).Select(d => d.Patient.PatientID).FirstOrDefault();
                resp.PatientID = PatientID;
                // Gathers consents from every document of that patient, not only the requested
                // one, so each item carries its own DocumentID.
                resp.Consents = uow.DbContext.Consents.Where(c => c.Document.Patient.PatientID == PatientID).Select(c => new ConsentsInfo() { Title = c.ConsentTitle, DocumentID = c.Document.DocumentID, CreatedDt = c.CreatedDt }).ToList();
                foreach (var row in resp.Consents)
                {
                    // Formatting runs in memory on the rows already loaded by ToList. A time of
                    // 3:05 PM renders as 15:05, and "/" becomes the current culture's date
                    // separator.
                    row.sCreatedDt = row.CreatedDt.ToString("MM/dd/yyyy HH:mm");
                }
            }
            return resp;
        }
        #endregion

    }
}
