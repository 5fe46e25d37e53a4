/*
 * Backs a multi-section follow-up form through session-enabled web methods: one loads saved
 * answers, one saves submitted answers, one finds a patient by visible ID. Every answer carries a
 * SectionId tag: "pInfo" maps to the Patient row, "rInfo" to the Referral and "iInfo" to the
 * BRISATRAFollowUpForm row tied to a Document. The load method turns those rows into tagged
 * answers. The submit method splits answers by the same tags and writes them back. Writing goes
 * through a reflection helper that copies each answer onto the property named by its DbFieldId.
 * The -1 ID acts as "none" throughout, and each entity is read or written only after
 * Bus.UserHasAccessToPatient approves its patient.
 */
using MiteRen;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using LanraZo;
using ExifMetadata;
using Newtonsoft.Json;
using log4net;
using LanraZo.Util;
using MiteRen.forms;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        /// <summary>
        /// Builds the answer list for the form: stored form fields under "iInfo", patient fields
        /// under "pInfo" and referral fields under "rInfo", all from rows the current user may
        /// access. If access to the document's patient is denied, it returns only the echoed IDs
        /// with an empty answer list.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public BRISATRAFollowUpFormDataRequestClass Get_BRISATRAFollowUpFormData(BRISATRAFollowUpFormDataRequestClass request)
        {
            // Stays -1 and is sent back as a "SectionIndex" answer with no SectionId, so it is not
            // picked up by any of the submit method's section filters.
            int SectionIndex = -1;
            var result = new BRISATRAFollowUpFormDataRequestClass();
            result.DocumentId = request.DocumentId;
            result.PatientId = request.PatientId;
            result.ReferralId = request.ReferralId;
            result.Answers = new List<BRISATRAFollowUpFormDataRequestClass.BRISATRAFollowUpFormAnswers>();

            using (var db = new UnitOfWorkScope()) {
                // The user row is loaded from the database because the access checks below take a
                // database user rather than the session user.
                var currentDbUser = db.DbContext.Users.FirstOrDefault(x => x.UserID == CurrentUser.UserID);
                if (request.DocumentId != -1) {
                    var document = db.DbContext.Documents.FirstOrDefault(x => x.DocumentID == request.DocumentId);
                    if (!Bus.UserHasAccessToPatient(currentDbUser, document.Patient)) {
                        return result;
                    }
                    // Overwriting the request IDs makes the patient and referral blocks below load
                    // the document's own patient and referral, not whatever IDs the caller sent; a
                    // document without a referral yields -1 so that block is skipped.
                    result.PatientId = request.PatientId = document.Patient.PatientID;
                    result.ReferralId = request.ReferralId = document.Referral == null ? -1 : document.Referral.ReferralID;

                    var data = db.DbContext.BRISATRAFollowUpForms.FirstOrDefault(x => x.Document.DocumentID == document.DocumentID);
                    // With no form row, the property list comes from the form type itself, so the
                    // loop below still runs over the form's properties.
                    Type t = data == null ? typeof(BRISATRAFollowUpForm) : data.GetType();
                    var propertyInfos = t.GetProperties();

                    foreach (var p in propertyInfos) {
                        var val = "";
                        try {
                            // When data is null, or a property value is null, this line throws and
                            // the empty catch skips that property. So a document without a form
                            // row adds no "iInfo" answers, and null fields are left out rather
                            // than sent as empty strings.
                            val = p.GetValue(data, null).ToString();
                            // The linked Document is not a form answer, so it is excluded even
                            // though its ToString already ran.
                            if (p.Name != "Document") {
                                result.Answers.Add(new BRISATRAFollowUpFormDataRequestClass.BRISATRAFollowUpFormAnswers {
                                    DbFieldId = p.Name,
                                    Value = val,
                                    SectionId = "iInfo"
                                });
                            }
                        }
                        catch (Exception) {
                        }
                    }
                }
                if (request.PatientId != -1) {
                    var dbPatient = db.DbContext.Patients.FirstOrDefault(x => x.PatientID == request.PatientId);
                    if (dbPatient != null && Bus.UserHasAccessToPatient(currentDbUser, dbPatient)) {
                        result.Answers.Add(new BRISATRAFollowUpFormDataRequestClass.BRISATRAFollowUpFormAnswers { DbFieldId = "VisibleID", Value = dbPatient.VisibleID, SectionId = "pInfo" });
                        result.Answers.Add(new BRISATRAFollowUpFormDataRequestClass.BRISATRAFollowUpFormAnswers { DbFieldId = "FirstName", Value = dbPatient.FirstName, SectionId = "pInfo" });
                        result.Answers.Add(new BRISATRAFollowUpFormDataRequestClass.BRISATRAFollowUpFormAnswers { DbFieldId = "MiddleName", Value = dbPatient.MiddleName, SectionId = "pInfo" });
                        result.Answers.Add(new BRISATRAFollowUpFormDataRequestClass.BRISATRAFollowUpFormAnswers { DbFieldId = "LastName", Value = dbPatient.LastName, SectionId = "pInfo" });
                        result.Answers.Add(new BRISATRAFollowUpFormDataRequestClass.BRISATRAFollowUpFormAnswers { DbFieldId = "Gender", Value = dbPatient.Gender, SectionId = "pInfo" });
                        // Date of birth is sent as a short date string in the server's culture,
                        // which the helper's DateTime.TryParse reads back on submit.
                        result.Answers.Add(new BRISATRAFollowUpFormDataRequestClass.BRISATRAFollowUpFormAnswers { DbFieldId = "DateOfBirth", Value = dbPatient.DateOfBirth.ToShortDateString(), SectionId = "pInfo" });
                        result.Answers.Add(new BRISATRAFollowUpFormDataRequestClass.BRISATRAFollowUpFormAnswers { DbFieldId = "Examiner", Value = dbPatient.Examiner, SectionId = "pInfo" });
                        result.Answers.Add(new BRISATRAFollowUpFormDataRequestClass.BRISATRAFollowUpFormAnswers { DbFieldId = "InsuranceMemberID", Value = dbPatient.InsuranceMemberID, SectionId = "pInfo" });
                    }
                }
                if (request.ReferralId != -1) {
                    var dbReferral = db.DbContext.Referrals.FirstOrDefault(x => x.ReferralID == request.ReferralId);
                    if (dbReferral != null && Bus.UserHasAccessToPatient(currentDbUser, dbReferral.Patient)) {
                        result.Answers.Add(new BRISATRAFollowUpFormDataRequestClass.BRISATRAFollowUpFormAnswers { DbFieldId = "Summary", Value = dbReferral.Summary, SectionId = "rInfo" });
                        // The referral body goes out under this editor-specific ID, while the
                        // submit method reads the body under the ID "Body".
                        result.Answers.Add(new BRISATRAFollowUpFormDataRequestClass.BRISATRAFollowUpFormAnswers { DbFieldId = "HERegBody_ExtenderContentEditable", Value = dbReferral.Body, SectionId = "rInfo" });

                        Dictionary<int, string> urgencyList = new Dictionary<int, string>();
                        DropDownList ddl = new DropDownList();
                        // The urgency labels depend on the patient's site. Only the filled
                        // dictionary is used below; the DropDownList just fills a parameter.
                        forms.referral_form.InitUrgencyList(dbReferral.Patient.Site.SiteID, ref urgencyList, ref ddl);

                        // The referral's stored Urgency number is the dictionary key; a number
                        // with no entry for this site makes the indexer throw
                        // KeyNotFoundException.
                        result.Answers.Add(new BRISATRAFollowUpFormDataRequestClass.BRISATRAFollowUpFormAnswers { DbFieldId = "UrgencyCategory", Value = urgencyList[dbReferral.Urgency], SectionId = "rInfo" });
                    }
                }
            }

            result.Answers.Add(new BRISATRAFollowUpFormDataRequestClass.BRISATRAFollowUpFormAnswers { DbFieldId = "SectionIndex", Value = SectionIndex.ToString() });

            return result;
        }

        /// <summary>
        /// Saves a submitted form in three passes (patient, referral, form data), creating any of
        /// the three rows that does not exist yet. The IDs in the result let the client send the
        /// same IDs on its next submit, so later calls update these rows instead of creating new
        /// ones. A failed access check returns the request's IDs unchanged without writing
        /// anything.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public BRISATRAFollowUpFormDataRequestBaseClass Submit_BRISATRAFollowUpForm(BRISATRAFollowUpFormDataRequestClass request)
        {
            var result = new BRISATRAFollowUpFormDataRequestBaseClass() { DocumentId = request.DocumentId, PatientId = request.PatientId, ReferralId = request.ReferralId };

            using (var db = new UnitOfWorkScope()) {
                Patient dbPatient = null;
                Referral dbReferral = null;
                Document document = null;
                BRISATRAFollowUpForm data = null;
                var currentDbUser = db.DbContext.Users.FirstOrDefault(x => x.UserID == CurrentUser.UserID);
                // Rows reached through the document take precedence: the ID lookups below only run
                // when the document left the patient or referral unset.
                if (request.DocumentId != -1) {
                    document = db.DbContext.Documents.FirstOrDefault(x => x.DocumentID == request.DocumentId);
                    if (document != null) {
                        if (document.Patient != null && !Bus.UserHasAccessToPatient(currentDbUser, document.Patient)) {
                            return result;
                        }
                        dbPatient = document.Patient;
                        dbReferral = document.Referral;
                        data = db.DbContext.BRISATRAFollowUpForms.FirstOrDefault(x => x.Document.DocumentID == document.DocumentID);
                    }
                }

                if (request.PatientId != -1 && dbPatient == null) {
                    dbPatient = db.DbContext.Patients.FirstOrDefault(x => x.PatientID == request.PatientId);
                    if (dbPatient != null && !Bus.UserHasAccessToPatient(currentDbUser, dbPatient)) {
                        return result;
                    }
                }
                if (request.ReferralId != -1 && dbReferral == null) {
                    dbReferral = db.DbContext.Referrals.FirstOrDefault(x => x.ReferralID == request.ReferralId);
                    if (dbReferral != null && dbReferral.Patient != null && !Bus.UserHasAccessToPatient(currentDbUser, dbReferral.Patient)) {
                        return result;
                    }
                }

                // Patient fields are written only when at least one "pInfo" answer was sent; a new
                // patient is attached to the site given by request.SiteId.
                var patientInfo = request.Answers.Where(x => x.SectionId == "pInfo").ToList();
                if (patientInfo != null && patientInfo.Count > 0) {
                    if (dbPatient == null) {
                        dbPatient = new Patient();
                        dbPatient.Site = db.DbContext.Sites.FirstOrDefault(x => x.SiteID == request.SiteId);
                        dbPatient.Author = CurrentUser;
                        dbPatient.CreatedDt = dbPatient.UpdatedDt = DateTime.Now;
                        db.DbContext.Add(dbPatient);
                    }
                    else {
                        dbPatient.UpdatedDt = DateTime.Now;
                    }

                    // The helper saves changes before returning, so a newly added patient has its
                    // stored ID by the time PatientId is read for the result.
                    dbPatient = UpdateBRISATRAFollowUpFormDatabaseInfoDynamically(dbPatient, patientInfo, db);

                    result.PatientId = dbPatient.PatientID;
                }

                var referralInfo = request.Answers.Where(x => x.SectionId == "rInfo").ToList();
                if (referralInfo != null && referralInfo.Count > 0) {
                    if (dbReferral == null) {
                        dbReferral = new Referral();
                        dbReferral.CreatedDt = dbReferral.UpdatedDt = DateTime.Now;
                        dbReferral.Author = CurrentUser;
                        // A referral created here starts with fixed defaults: Ready, summary
                        // "BRISATRA" and urgency 4. Submitted answers applied just below can
                        // overwrite them.
                        dbReferral.Ready = true;

                        dbReferral.Summary = "BRISATRA";
                        dbReferral.Urgency = 4;
                        db.DbContext.Add(dbReferral);

                        // Linking the new referral to an existing document that had none makes
                        // later loads of that document find the referral.
                        if (document != null && document.Referral == null) {
                            document.Referral = dbReferral;
                        }
                    }
                    else {
                        dbReferral.UpdatedDt = DateTime.Now;
                    }

                    dbReferral = UpdateBRISATRAFollowUpFormDatabaseInfoDynamically(dbReferral, referralInfo, db);
                    result.ReferralId = dbReferral.ReferralID;

                    // Patient and specialty are set after the helper's save, so they are stored by
                    // the SaveChanges at the end of this block.
                    dbReferral.Patient = dbPatient;
                    dbReferral.Specialty = db.DbContext.Specialties.FirstOrDefault(x => x.Name == "Pain"); ;

                    var urgencyValue = referralInfo.FirstOrDefault(x => x.DbFieldId == "UrgencyCategory");
                    if (urgencyValue != null && !string.IsNullOrEmpty(urgencyValue.Value)) {
                        int urgency = 0;
                        // Only the first character of the urgency answer is parsed: a value
                        // starting with "3" gives 3, and a value starting with a non-digit makes
                        // TryParse yield 0, which is then stored.
                        int.TryParse(urgencyValue.Value.Substring(0, 1), out urgency);
                        dbReferral.Urgency = urgency;
                    }

                    var referralInfoBody = referralInfo.FirstOrDefault(x => x.DbFieldId == "Body");
                    if (referralInfoBody != null) {
                        dbReferral.Body = referralInfoBody.Value;
                    }

                    db.DbContext.SaveChanges();
                }

                // Form answers need a Document to hang on. If neither a form row nor a document
                // exists, a document of the type found by that GUID is created and saved first, so
                // it has an ID before the form row refers to it.
                var sectionInfo = request.Answers.Where(x => x.SectionId == "iInfo").ToList();
                if (sectionInfo != null && sectionInfo.Count > 0) {
                    if (data == null) {
                        data = new BRISATRAFollowUpForm();

                        if (document == null) {
                            document = new Document();
                            document.CreatedDt = DateTime.Now;
                            document.Referral = dbReferral;
                            document.Patient = dbPatient;
                            document.Author = CurrentUser;

                            document.DocumentType = Bus.Dal.GetDocumentTypeByDocumentTypeGUID("a336b172-7d74-4729-98f7-740d4280ba7c", "Referral");
                            document.FileName = document.DocumentType.Name;
                            document.Tags = "";
                            document.isPublicViewable = true;
                            document.Description = document.FileName;
                            db.DbContext.Add(document);
                            db.DbContext.SaveChanges();
                        }
                        // Every save that creates a form row marks its document as a draft; only
                        // the check for "SatisfactionComments" below clears the flag.
                        document.isDraft = true;
                        document.DraftDtTm = DateTime.Now;

                        data.Document = document;

                        db.DbContext.Add(data);
                    }

                    data.Document.UpdatedDt = DateTime.Now;
                    data = UpdateBRISATRAFollowUpFormDatabaseInfoDynamically(data, sectionInfo, db);
                    db.DbContext.SaveChanges();
                    result.DocumentId = data.Document.DocumentID;

                    // A submit that includes the "SatisfactionComments" answer is treated as the
                    // last section: the document leaves draft state and the result reports
                    // IsFinal. In this branch a form row always came with a document, so document
                    // is set here.
                    if (sectionInfo.Any(x => x.DbFieldId == "SatisfactionComments")) {
                        result.IsFinal = true;
                        document.isDraft = false;
                        db.DbContext.SaveChanges();
                    }

                    // When the "cStoneViewer1" answer is present, tool state and pixel spacing are
                    // copied onto this form's document from the document whose ID is in the form's
                    // BackPainDiagramDocumentID field.
                    if (sectionInfo.Any(x => x.DbFieldId == "cStoneViewer1")) {
                        var backPainDiagramDoc = db.DbContext.Documents.Where(x => x.DocumentID == data.BackPainDiagramDocumentID).FirstOrDefault();
                        if (backPainDiagramDoc != null) {
                            data.Document.CSToolState = backPainDiagramDoc.CSToolState;
                            data.Document.CSToolPixelSpacing = backPainDiagramDoc.CSToolPixelSpacing;
                            db.DbContext.SaveChanges();
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Copies each answer onto the property of dbTable whose name equals DbFieldId, then saves
        /// once and returns the same instance. A null dbTable is returned as is, with no save.
        /// Answers naming no property, or a property of another kind, are skipped without error.
        /// </summary>
        private T UpdateBRISATRAFollowUpFormDatabaseInfoDynamically<T>(T dbTable, List<BRISATRAFollowUpFormDataRequestClass.BRISATRAFollowUpFormAnswers> answeres, UnitOfWorkScope unitOfWork)
        {
            if (dbTable != null) {
                Type t = dbTable.GetType();

                foreach (var answer in answeres) {
                    var prop = t.GetProperty(answer.DbFieldId);
                    // The form sends only its answers: never the key, the lock or a linked entity.
                    if (prop != null && (prop.PropertyType.IsValueType || prop.PropertyType == typeof(string))
                        && !Attribute.IsDefined(prop, typeof(KeyAttribute)) && prop.Name != "Locked" && prop.Name != "LockedBy") {
                        // DateTime properties are set only when the text parses, for example
                        // "3/14/1980" under a US culture; text that fails to parse leaves the
                        // stored date as it was.
                        if (prop.PropertyType == typeof(DateTime)) {
                            if (answer.Value.GetType() != typeof(DateTime)) {
                                DateTime Datetime;
                                if (DateTime.TryParse(answer.Value, out Datetime)) {
                                    prop.SetValue(dbTable, Datetime, null);
                                }
                            }
                            else {
                                prop.SetValue(dbTable, answer.Value, null);
                            }
                        }
                        else {
                            // Other types go through Convert.ChangeType: "12" for an int property
                            // sets 12. Text that cannot be converted, such as "abc", throws, and
                            // the exception leaves the method before SaveChanges runs.
                            prop.SetValue(dbTable, Convert.ChangeType(answer.Value, prop.PropertyType), null);
                        }
                    }
                }

                unitOfWork.DbContext.SaveChanges();
            }

            return dbTable;
        }

        /// <summary>
        /// Looks up a patient by visible ID within the requested site and the sites from
        /// getSitesRecursive, and returns the IDs of that patient, its first referral and that
        /// referral's first document. Any step that finds nothing leaves the later IDs at the
        /// response's defaults.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public GetPatientBRISATRAInfoByVisibleIdResponseClass GetPatientBRISATRAInfoByVisibleId(GetPatientIdByVisibleIdInSiteRequestClass request)
        {
            GetPatientBRISATRAInfoByVisibleIdResponseClass response = new GetPatientBRISATRAInfoByVisibleIdResponseClass();

            using (var db = new UnitOfWorkScope())
            {
                int pSite;
                List<int> MAIDSites = new List<int>();
                pSite = request.SiteId;

                // With a SiteId of zero or below, MAIDSites stays empty, so the site filter below
                // removes every patient and the response is returned without IDs.
                if (pSite > 0)
                {
                    Site site = db.DbContext.Sites.Where(x => x.SiteID == pSite).FirstOrDefault();
                    var childSites = MiteRenBus.Instance.getSitesRecursive(site);
                    childSites.Add(site);
                    MAIDSites = childSites.Select(x => x.SiteID).ToList();
                }

                List<Patient> patienIDs = db.DbContext.Patients.Where(x => x.VisibleID == request.VisibleId).ToList();

                // ToList never returns null, so this block always runs; an empty list simply
                // leaves patient null.
                if (patienIDs != null)
                {
                    Patient patient = null;
                    patienIDs = patienIDs.Where(x => MAIDSites.Contains(x.Site.SiteID)).Select(x => x).ToList();
                    var accessiblePatientIDs = db.DbContext.Users.FirstOrDefault(x => x.UserID == CurrentUser.UserID);
                    // Several patients can share a visible ID across these sites; the first one
                    // the current user may access is chosen and the rest are ignored.
                    foreach (var id in patienIDs)
                    {
                        if (Bus.UserHasAccessToPatient(accessiblePatientIDs, id))
                        {
                            patient = id;
                            break;
                        }
                    }

                    if (patient != null)
                    {
                        response.PatientId = patient.PatientID;

                        // Only the first referral found for the patient is used, and for it only
                        // the first linked document, with no ordering given to either query.
                        var referral = db.DbContext.Referrals.Where(x => x.Patient != null && x.Patient.PatientID == patient.PatientID).FirstOrDefault();
                        if (referral != null)
                        {
                            response.ReferralId = referral.ReferralID;
                            var document = db.DbContext.Documents.Where(x => x.Referral != null && x.Referral.ReferralID == referral.ReferralID).FirstOrDefault();
                            if (document != null)
                            {
                                response.DocumentId =  document.DocumentID;
                            }
                        }
                    }
                }
            }

            return response;
        }
    }
}
