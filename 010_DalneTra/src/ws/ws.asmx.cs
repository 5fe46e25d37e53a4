/*
 * An ASP.NET script web service that uses session state and exposes two web methods over a
 * unit-of-work database scope. AddNewQAComment maps a table name sent by the client to one entity
 * set and finds the first row for the given DocumentID. On that row it overwrites the QA comment,
 * the UTC timestamp and the author ID, which comes from the session user. GetConsents resolves a
 * document to its patient and returns every consent recorded on any of that patient's documents,
 * each with a preformatted date string. Each request opens and disposes its own scope, so no
 * database state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;
using System.Web.SessionState;
using Newtonsoft.Json;
using System.Data;
using System.Data.Entity;
using System.Xml.Serialization;

namespace DalneTra.ws
{
    /// <summary>
    /// ScriptService lets browser script call these methods with JSON as well as SOAP, and the
    /// Namespace URI names the service in its SOAP contract.
    /// </summary>
    [WebService(Namespace = "http://protocolservice.example/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class ws : WebService
    {
        /// <summary>
        /// Reads the user ID from session and loads the matching user through the SecondOpinion
        /// DAL. Nothing is cached, so each read of this property makes a new GetUserByUserID call.
        /// </summary>
        private SecondOpinion.User CurrentUser
        {
            get{
                
                // The result is null when the session holds no "UserID", for example before
                // sign-in or after the session expires.
                if(Session["UserID"] != null)
                {
                    return SecondOpinion.SecondOpinionBus.Instance.Dal.GetUserByUserID(Convert.ToInt32(Session["UserID"]));
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// The request body for AddNewQAComment; Table is compared exactly, and case-sensitively,
        /// with the case labels in the method's switch.
        /// </summary>
        public class AddNewQACommentQACommentRequest
        {
            public int DocumentID { get; set; }
            public string Table { get; set; }
            public string Comment { get; set; }

        }
        /// <summary>
        /// EnableSession is needed because CurrentUser reads the Session collection, which is not
        /// loaded for web methods that leave it off.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool AddNewQAComment(AddNewQACommentQACommentRequest request)
        {
            // The author ID is read once, before any scope is opened, and stored as QAAuther on
            // whichever row gets updated.
            var userID = CurrentUser.UserID;
                
            // Every case opens its own UnitOfWorkScope, which the using block disposes on both
            // return and break. A null or unknown Table matches no label and goes to default.
            switch (request.Table)
            {
                case "Registration":
                    using (var unit = new UnitOfWorkScope())
                    {
                        // FirstOrDefault returns null when no row has this DocumentID. When
                        // several rows share it, only the first one the query returns gets the
                        // comment.
                        var row = unit.DbContext.Registrations.Where(r => r.DocumentID == request.DocumentID).FirstOrDefault();
                        if (row != null)
                        {
                            // DateTime.Now.ToUniversalTime turns the server's local time into UTC.
                            // All three QA fields are overwritten, so any earlier comment on the
                            // row is replaced, not appended.
                            row.QACreatedDt = DateTime.Now.ToUniversalTime();
                            row.QAComment = request.Comment;
                            row.QAAuther = userID;
                            // SaveChanges runs before the return. The return inside the using
                            // block still disposes the scope afterwards.
                            unit.DbContext.SaveChanges();
                            return true;
                        }
                    }
                    // Reached only when no row matched; control leaves the switch and the method
                    // returns false.
                    break;
                // This case and each one after it repeats the same find-and-stamp steps against a
                // different entity set; only the label and the DbSet change.
                case "PatientInformation":
                    using (var unit = new UnitOfWorkScope())
                    {
                        var row = unit.DbContext.Informations.Where(r => r.DocumentID == request.DocumentID).FirstOrDefault();
                        if (row != null)
                        {
                            row.QACreatedDt = DateTime.Now.ToUniversalTime();
                            row.QAComment = request.Comment;
                            row.QAAuther = userID;
                            unit.DbContext.SaveChanges();
                            return true;
                        }
                    }
                    break;
                case "PatientPlanOfCare":
                    using (var unit = new UnitOfWorkScope())
                    {
                        var row = unit.DbContext.PatientCarePlans.Where(r => r.DocumentID == request.DocumentID).FirstOrDefault();
                        if (row != null)
                        {
                            row.QACreatedDt = DateTime.Now.ToUniversalTime();
                            row.QAComment = request.Comment;
                            row.QAAuther = userID;
                            unit.DbContext.SaveChanges();
                            return true;
                        }
                    }
                    break;
                case "PhysicalExamination":
                    using (var unit = new UnitOfWorkScope())
                    {
                        var row = unit.DbContext.PhysicalExams.Where(r => r.DocumentID == request.DocumentID).FirstOrDefault();
                        if (row != null)
                        {
                            row.QACreatedDt = DateTime.Now.ToUniversalTime();
                            row.QAComment = request.Comment;
                            row.QAAuther = userID;
                            unit.DbContext.SaveChanges();
                            return true;
                        }
                    }
                    break;
                case "PatientSocialHistory":
                    using (var unit = new UnitOfWorkScope())
                    {
                        var row = unit.DbContext.SocialHistories.Where(r => r.DocumentID == request.DocumentID).FirstOrDefault();
                        if (row != null)
                        {
                            row.QACreatedDt = DateTime.Now.ToUniversalTime();
                            row.QAComment = request.Comment;
                            row.QAAuther = userID;
                            unit.DbContext.SaveChanges();
                            return true;
                        }
                    }
                    break;
                case "PatientReviewOfSystems":
                    using (var unit = new UnitOfWorkScope())
                    {
                        var row = unit.DbContext.ReviewOfSystems.Where(r => r.DocumentID == request.DocumentID).FirstOrDefault();
                        if (row != null)
                        {
                            row.QACreatedDt = DateTime.Now.ToUniversalTime();
                            row.QAComment = request.Comment;
                            row.QAAuther = userID;
                            unit.DbContext.SaveChanges();
                            return true;
                        }
                    }
                    break;
                case "PatientMedicalHistory":
                    using (var unit = new UnitOfWorkScope())
                    {
                        var row = unit.DbContext.MedicalHistories.Where(r => r.DocumentID == request.DocumentID).FirstOrDefault();
                        if (row != null)
                        {
                            row.QACreatedDt = DateTime.Now.ToUniversalTime();
                            row.QAComment = request.Comment;
                            row.QAAuther = userID;
                            unit.DbContext.SaveChanges();
                            return true;
                        }
                    }
                    break;
                case "PatientDevelopmentalHistory":
                    using (var unit = new UnitOfWorkScope())
                    {
                        var row = unit.DbContext.DevelopmentalHistories.Where(r => r.DocumentID == request.DocumentID).FirstOrDefault();
                        if (row != null)
                        {
                            row.QACreatedDt = DateTime.Now.ToUniversalTime();
                            row.QAComment = request.Comment;
                            row.QAAuther = userID;
                            unit.DbContext.SaveChanges();
                            return true;
                        }
                    }
                    break;
                case "PatientAnoRectalExam":
                    using (var unit = new UnitOfWorkScope())
                    {
                        var row = unit.DbContext.AnoRectalExams.Where(r => r.DocumentID == request.DocumentID).FirstOrDefault();
                        if (row != null)
                        {
                            row.QACreatedDt = DateTime.Now.ToUniversalTime();
                            row.QAComment = request.Comment;
                            row.QAAuther = userID;
                            unit.DbContext.SaveChanges();
                            return true;
                        }
                    }
                    break;
                case "MalePatientGenitalExam":
                    using (var unit = new UnitOfWorkScope())
                    {
                        var row = unit.DbContext.MaleGenitalExams.Where(r => r.DocumentID == request.DocumentID).FirstOrDefault();
                        if (row != null)
                        {
                            row.QACreatedDt = DateTime.Now.ToUniversalTime();
                            row.QAComment = request.Comment;
                            row.QAAuther = userID;
                            unit.DbContext.SaveChanges();
                            return true;
                        }
                    }
                    break;
                case "InfoRegardingIncident":
                    using (var unit = new UnitOfWorkScope())
                    {
                        var row = unit.DbContext.IncidentInfos.Where(r => r.DocumentID == request.DocumentID).FirstOrDefault();
                        if (row != null)
                        {
                            row.QACreatedDt = DateTime.Now.ToUniversalTime();
                            row.QAComment = request.Comment;
                            row.QAAuther = userID;
                            unit.DbContext.SaveChanges();
                            return true;
                        }
                    }
                    break;
                case "GenitalExamAssess":
                    using (var unit = new UnitOfWorkScope())
                    {
                        var row = unit.DbContext.GenitalExamAssessments.Where(r => r.DocumentID == request.DocumentID).FirstOrDefault();
                        if (row != null)
                        {
                            row.QACreatedDt = DateTime.Now.ToUniversalTime();
                            row.QAComment = request.Comment;
                            row.QAAuther = userID;
                            unit.DbContext.SaveChanges();
                            return true;
                        }
                    }
                    break;
                // The label is spelled "FemalPatientGenitalExam", and a caller must send that
                // exact string to reach FemaleGenitalExams.
                case "FemalPatientGenitalExam":
                    using (var unit = new UnitOfWorkScope())
                    {
                        var row = unit.DbContext.FemaleGenitalExams.Where(r => r.DocumentID == request.DocumentID).FirstOrDefault();
                        if (row != null)
                        {
                            row.QACreatedDt = DateTime.Now.ToUniversalTime();
                            row.QAComment = request.Comment;
                            row.QAAuther = userID;
                            unit.DbContext.SaveChanges();
                            return true;
                        }
                    }
                    break;
                case "DischargeInfoAlt":
                    using (var unit = new UnitOfWorkScope())
                    {
                        var row = unit.DbContext.DischargeInfoAlternatives.Where(r => r.DocumentID == request.DocumentID).FirstOrDefault();
                        if (row != null)
                        {
                            row.QACreatedDt = DateTime.Now.ToUniversalTime();
                            row.QAComment = request.Comment;
                            row.QAAuther = userID;
                            unit.DbContext.SaveChanges();
                            return true;
                        }
                    }
                    break;
                // The label is spelled "ChildIntervw", and a caller must send that exact string to
                // reach ChildInterviews.
                case "ChildIntervw":
                    using (var unit = new UnitOfWorkScope())
                    {
                        var row = unit.DbContext.ChildInterviews.Where(r => r.DocumentID == request.DocumentID).FirstOrDefault();
                        if (row != null)
                        {
                            row.QACreatedDt = DateTime.Now.ToUniversalTime();
                            row.QAComment = request.Comment;
                            row.QAAuther = userID;
                            unit.DbContext.SaveChanges();
                            return true;
                        }
                    }
                    break;
                case "AnogenitalExamination":
                    using (var unit = new UnitOfWorkScope())
                    {
                        var row = unit.DbContext.AnogenitalExams.Where(r => r.DocumentID == request.DocumentID).FirstOrDefault();
                        if (row != null)
                        {
                            row.QACreatedDt = DateTime.Now.ToUniversalTime();
                            row.QAComment = request.Comment;
                            row.QAAuther = userID;
                            unit.DbContext.SaveChanges();
                            return true;
                        }
                    }
                    break;
                case "PlanOfCareAlt":
                    using (var unit = new UnitOfWorkScope())
                    {
                        var row = unit.DbContext.PlanOfCareAlternatives.Where(r => r.DocumentID == request.DocumentID).FirstOrDefault();
                        if (row != null)
                        {
                            row.QACreatedDt = DateTime.Now.ToUniversalTime();
                            row.QAComment = request.Comment;
                            row.QAAuther = userID;
                            unit.DbContext.SaveChanges();
                            return true;
                        }
                    }
                    break;
                // Unlike the cases above, this one inserts a row when none exists, so a comment is
                // always stored for CapturedImages.
                case "CapturedImages":
                    using (var unit = new UnitOfWorkScope())
                    {
                        var row = unit.DbContext.CapturedImagesInfos.Where(r => r.DocumentID == request.DocumentID).FirstOrDefault();
                        // The new CapturedImagesInfo is given the request's DocumentID and
                        // registered with Add, so the following SaveChanges inserts it with the QA
                        // fields already set.
                        if(row == null)
                        {
                            row = new CapturedImagesInfo();
                            row.DocumentID = request.DocumentID;
                            unit.DbContext.Add(row);
                        }
                            row.QACreatedDt = DateTime.Now.ToUniversalTime();
                            row.QAComment = request.Comment;
                            row.QAAuther = userID;
                            unit.DbContext.SaveChanges();
                            // This case returns true on every path, so it needs no break; the
                            // return ends the section, as C# requires.
                            return true;
                        
                    }
                // Unknown table names, including null, fall through here to the final false.
                default: break;
            }
            // False means either that the table name was not recognized or that no row existed for
            // the DocumentID. CapturedImages can never produce this result.
            return false;
        }

        /// <summary>
        /// Names the document whose patient's consents are wanted.
        /// </summary>
        public class ConsentsRequest
        {
            public int DocumentId { get; set; }
        }

        /// <summary>
        /// One consent entry. CreatedDt is filled by the query, and sCreatedDt is the same value
        /// formatted afterwards for display.
        /// </summary>
        public class ConsentsInfo
        {
            public string Title { get; set; }
            public int DocumentID { get; set; }
            public DateTime CreatedDt { get; set; }
            public string sCreatedDt { get; set; }
        }

        public class ConsentsResp
        {
            public List<ConsentsInfo> Consents { get; set; }
            public int PatientID { get; set; }

            /// <summary>
            /// Starts with an empty list, so a response built here serializes Consents as an empty
            /// array, not null.
            /// </summary>
            public ConsentsResp()
            {
                Consents = new List<ConsentsInfo>();
            }
        }

        [WebMethod(EnableSession = true)]
        public ConsentsResp GetConsents(ConsentsRequest request)
        {
            var resp = new ConsentsResp();
            using (var unit = new SecondOpinion.UnitOfWorkScope())
            {
                // Follows the document to its patient. FirstOrDefault on an int projection yields
                // 0 when no document has this ID, and the consent query below then filters on
                // patient 0.
                int pid = (from d in unit.DbContext.Documents 
                           where d.DocumentID == request.DocumentId
                           select d.Patient.PatientID).FirstOrDefault();

                // The resolved patient ID goes back to the caller, so a 0 here also shows that the
                // document was not found.
                resp.PatientID = pid;

                // The filter is on the patient, not the requested document, so the list holds
                // consents from all of the patient's documents. Each entry's DocumentID tells
                // which document it came from.
                resp.Consents = (from c in unit.DbContext.Consents
                                 where c.Document.Patient.PatientID == pid
                                 select new ConsentsInfo
                                 {
                                     Title = c.ConsentTitle,
                                     DocumentID = c.Document.DocumentID,
                                     CreatedDt = c.CreatedDt
                                 }).ToList();
                // Formatting is done after ToList, in memory, because the format string is applied
                // to objects that have already been loaded, not inside the translated query.
                foreach(var cons in resp.Consents)
                {
                        // The pattern gives month/day/year with a 24-hour clock. The "/" is the
                        // current culture's date separator, and the stored value is formatted as
                        // is, with no time-zone conversion.
                        cons.sCreatedDt = cons.CreatedDt.ToString("MM/dd/yyyy HH:mm");
                }
            }
            // The scope is already disposed here, but the list has been fully loaded and
            // formatted, so the response does not depend on it.
            return resp;
        }
    }
}
