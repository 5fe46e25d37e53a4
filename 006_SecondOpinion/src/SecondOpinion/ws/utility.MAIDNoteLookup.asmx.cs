/*
 * Web service methods that resolve a patient visible ID, referral or document into internal IDs,
 * or into a flat list of form answers built from a MAID clinical note and patient details. Each
 * method opens its own UnitOfWorkScope and re-reads the session user through that context before
 * querying. The two visible-ID lookups and the clinical note method pass each patient they report
 * through Bus.UserHasAccessToPatient. The consultation lookup instead filters by document author.
 * Lookups that match nothing leave the response at its defaults, or return -1, rather than
 * signalling an error.
 */
using LanraZo.Util;
using Newtonsoft.Json;
using SecondOpinion.Bus;
using SecondOpinion.Dal;
using SecondOpinion.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Web.Services;
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json.Linq;
using System.IO.Compression;
using System.Drawing.Imaging;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Security.AccessControl;
using System.DirectoryServices;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        #region Rest API
        
        /// <summary>
        /// Resolves a visible ID to the first accessible patient on the MAID site tree, then to
        /// that patient's first referral whose specialty is named "MAID", then to that referral's
        /// first document. Each ID is set as it is found and the chain stops at the first miss, so
        /// a response can carry a PatientId with no ReferralId.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public GetPatientMAIDInfoByVisibleIdResponseClass GetPatientMAIDInfoByVisibleId(GetPatientIdByVisibleIdRequestClass request)
        {
            GetPatientMAIDInfoByVisibleIdResponseClass response = new GetPatientMAIDInfoByVisibleIdResponseClass();
            using (UnitOfWorkScope uow = new UnitOfWorkScope())
            {
                // When the configured site is zero or negative, MAIDSites stays empty, the filter
                // below drops every patient, and the response comes back with no IDs set.
                int pSite = Bus.GetReviewBar_MAID_PSite();
                List<int> MAIDSites = new List<int>();
                if (pSite > 0)
                {
                    Site MAIDsite = uow.DbContext.Sites.Where(x => x.SiteID == pSite).FirstOrDefault();
                    // The root is added to the returned list so its own ID is among the allowed
                    // sites; for example, a root of 5 with sub-sites 7 and 9 yields IDs 7, 9 and
                    // 5.
                    IList<Site> subsites = SecondOpinionBus.Instance.getSitesRecursive(MAIDsite);
                    subsites.Add(MAIDsite);
                    MAIDSites = subsites.Select(x => x.SiteID).ToList();
                }
                // Several patients can share a visible ID across sites, so all are loaded and then
                // narrowed to the MAID sites. The first one the current user may access wins, in
                // whatever order the query returned them.
                List<Patient> maidPatients = uow.DbContext.Patients.Where(x => x.VisibleID == request.VisibleId).ToList();
                if (maidPatients != null)
                {
                    Patient patient = null;
                    maidPatients = maidPatients.Where(x => MAIDSites != null && MAIDSites.Contains(x.Site.SiteID)).ToList();
                    User CU = uow.DbContext.Users.Where(x => x.UserID == this.CurrentUser.UserID).FirstOrDefault();
                    foreach (Patient p in maidPatients)
                    {
                        if (Bus.UserHasAccessToPatient(CU, p))
                        {
                            patient = p;
                            break;
                        }
                    }

                    if (patient != null)
                    {
                        response.PatientId = patient.PatientID;
                        // Only the first matching referral and its first document are used; with
                        // several MAID referrals, which one is reported depends on query order.
                        Referral referral = uow.DbContext.Referrals.Where(x => x.Patient != null && x.Patient.PatientID == patient.PatientID && x.Specialty != null && x.Specialty.Name == "MAID").FirstOrDefault();
                        if (referral != null)
                        {
                            response.ReferralId = referral.ReferralID;
                            Document document = uow.DbContext.Documents.Where(x => x.Referral != null && x.Referral.ReferralID == referral.ReferralID).FirstOrDefault();
                            if (document != null)
                            {
                                response.DocumentId = document.DocumentID;
                            }
                        }
                    }
                }
            }
            return response;
        }
        
        /// <summary>
        /// Returns the document ID of an incomplete consultation in the given referral whose
        /// document the current user authored. It returns -1 when there is no session user or no
        /// such consultation. No patient access check is made; matching on authorship alone limits
        /// the result.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public int FindUncompleteConsultationByCurrentUserInReferral(FindUncompleteConsultationByCurrentUserInReferralRequestClass request)
        {
            int documentId = -1;
            if (this.CurrentUser != null)
            {
                using (UnitOfWorkScope uow = new UnitOfWorkScope())
                {
                    // If the same author has several incomplete consultations in one referral,
                    // only the first one returned is reported.
                    Consultation consultation = uow.DbContext.Consultations.Where(x => x.Complete == false && x.Referral.ReferralID==request.ReferralId && x.Document.Author.UserID==this.CurrentUser.UserID).FirstOrDefault();

                    if (consultation != null)
                    {
                        documentId = consultation.Document.DocumentID;
                    }
                }
            }
            return documentId;
        }

        /// <summary>
        /// The site is fixed by request.SiteId, so at most one patient is considered. PatientId is
        /// set only when that patient exists and passes the access check; otherwise it keeps its
        /// default.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public GetPatientSAFECareInfoByVisibleIdResponseClass GetPatientSAFECareInfoByVisibleId(GetPatientIdByVisibleIdRequestClass request)
        {
            GetPatientSAFECareInfoByVisibleIdResponseClass response = new GetPatientSAFECareInfoByVisibleIdResponseClass();
            using (UnitOfWorkScope uow = new UnitOfWorkScope())
            {
                Patient patient = uow.DbContext.Patients.Where(x => x.VisibleID == request.VisibleId && x.Site != null && x.Site.SiteID == request.SiteId).FirstOrDefault();
                if (patient != null)
                {
                    User CU = uow.DbContext.Users.Where(x => x.UserID == this.CurrentUser.UserID).FirstOrDefault();
					// A denied patient is cleared so the block below leaves PatientId unset.
					if (!Bus.UserHasAccessToPatient(CU, patient))
					{
						patient = null;
					}
                    if (patient != null)
                    {
                        response.PatientId = patient.PatientID;
                    }
                }
            }
            return response;
        }

        /// <summary>
        /// Builds form answers in two parts. When DocumentId is not -1, each property of that
        /// document's MAID clinical note becomes a string answer in section "iInfo". When PatientId
        /// is not -1, six patient demographic fields follow in section "pInfo". The request IDs are
        /// echoed into the response first and overwritten from the document when one is loaded.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public SafeCareResponseClass Get_MAIDClinicalNoteData(MAIDRequestClass request)
        {
            SafeCareResponseClass response = new SafeCareResponseClass();
            response.DocumentId = request.DocumentId;
            response.PatientId = request.PatientId;
            response.ReferralId = request.ReferralId;
            response.Answers = new List<SafeCareResponseClass.Answeres>();

            using (UnitOfWorkScope uow = new UnitOfWorkScope())
            {
                if (this.CurrentUser != null)
                {
                    int siteId = 0;

                    if (request.SiteId > 0)
                    {
                        siteId = request.SiteId;
                    }
                    else if (request.PatientId > 0)
                    {
                        Patient patient = uow.DbContext.Patients.Where(x => x.PatientID == request.PatientId).FirstOrDefault();
                        siteId = patient.Site.SiteID;
                    }
                    else if (request.DocumentId > 0)
                    {
                        Document document = uow.DbContext.Documents.Where(x => x.DocumentID == request.DocumentId).FirstOrDefault();
                        siteId = document.Patient.Site.SiteID;
                    }
                }

                // This is the default date format; the note's site format replaces it when
                // non-empty, and so does the patient's site format later.
                string dateFormat = "MM/dd/yyyy";
                User CU = this.CurrentUser == null ? null : uow.DbContext.Users.Where(x => x.UserID == this.CurrentUser.UserID).FirstOrDefault();
                if (request.DocumentId != -1)
                {
                    Document document = uow.DbContext.Documents.Where(x => x.DocumentID == request.DocumentId).FirstOrDefault();

                    // Without a session user, or without access to the document's patient, the
                    // response returns with only the echoed IDs and no answers.
                    if (CU == null || !Bus.UserHasAccessToPatient(CU, document.Patient))
                    {
                        return response;
                    }

                    // The request IDs are overwritten too, so the patient block below reads the
                    // document's patient rather than the one the caller sent. A document without a
                    // referral reports -1.
                    response.PatientId = request.PatientId = document.Patient.PatientID;

                    response.ReferralId = request.ReferralId = document.Referral == null ? -1 : document.Referral.ReferralID;

                    MAIDClinicalNote note = uow.DbContext.MAIDClinicalNotes.Where(x => x.Document.DocumentID == document.DocumentID).FirstOrDefault();

                    if (note != null && !string.IsNullOrEmpty(note.Document.Patient.Site.DateFormat))
                    {
                        dateFormat = note.Document.Patient.Site.DateFormat;
                    }

                    // When no note exists for the document, properties is empty and no iInfo
                    // answers are added, though patient answers below can still be.
                    Type t = note == null ? null : note.GetType();
                    System.Reflection.PropertyInfo[] properties = t == null ? new System.Reflection.PropertyInfo[0] : t.GetProperties();
                    // Every public property except the Document navigation becomes one answer
                    // named after the property. A property whose read or conversion throws, such
                    // as a null value reaching ToString, is dropped by the empty catch and
                    // produces no answer.
                    foreach (var prop in properties)
                    {
                        string Value = "";
                        try
                        {
                            if (prop.Name != "Document")
                            {
                                // Nullable date properties do not match this type test and take
                                // the plain ToString branch. Exact DateTime values go through
                                // ToString and DateTime.Parse: MinValue becomes an empty string,
                                // and a value at exactly midnight prints the date only. A value at
                                // 14:30 gets " HH:mm" appended, giving the date followed by 14:30.
                                if (prop.PropertyType == typeof(DateTime))
                                {
                                    Value = prop.GetValue(note, null).ToString();
                                    DateTime dt = DateTime.Parse(Value);
                                    if (dt == DateTime.MinValue)
                                        Value = "";
                                    else
                                    {
                                        if (dt.Hour == 0 && dt.Minute == 0)
                                        {
                                            Value = dt.ToString(dateFormat);
                                        }
                                        else
                                        {
                                            Value = dt.ToString(dateFormat + " HH:mm");
                                        }
                                    }
                                }
                                else
                                    Value = prop.GetValue(note, null).ToString();
                                response.Answers.Add(new SafeCareResponseClass.Answeres{ DbFieldId=prop.Name,Value=Value,SectionId="iInfo"});
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
                // Runs after the note block, using the PatientId the document may have replaced,
                // and makes its own access check. The patient's site date format, when set,
                // overrides the note's before DateOfBirth is formatted.
                if(request.PatientId != -1)
                {
                    Patient patient = uow.DbContext.Patients.Where(x => x.PatientID == request.PatientId).FirstOrDefault();
                    if (patient != null && CU != null && Bus.UserHasAccessToPatient(CU, patient))
                    {
                        if (!string.IsNullOrEmpty(patient.Site.DateFormat))
                        {
                            dateFormat = patient.Site.DateFormat;
                        }

                        response.Answers.Add(new SafeCareResponseClass.Answeres { DbFieldId = "VisibleID", Value = patient.VisibleID,SectionId="pInfo" });
                        response.Answers.Add(new SafeCareResponseClass.Answeres { DbFieldId = "FirstName", Value = patient.FirstName, SectionId = "pInfo" });
                        response.Answers.Add(new SafeCareResponseClass.Answeres { DbFieldId = "MiddleName", Value = patient.MiddleName, SectionId = "pInfo" });
                        response.Answers.Add(new SafeCareResponseClass.Answeres { DbFieldId = "LastName", Value = patient.LastName, SectionId = "pInfo" });
                        response.Answers.Add(new SafeCareResponseClass.Answeres { DbFieldId = "DateOfBirth", Value = patient.DateOfBirth.ToString(dateFormat), SectionId = "pInfo" });
                        response.Answers.Add(new SafeCareResponseClass.Answeres { DbFieldId = "InsuranceMemberID", Value = patient.InsuranceMemberID, SectionId = "pInfo" });
                    }
                }
            }
            return response;
        }

        #endregion
    }
}
