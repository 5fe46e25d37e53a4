/*
 * Loads and saves MAID forms as flat lists of DbFieldId, Value and SectionId answers. The Submit
 * methods resolve the document, patient and referral from the request ids, checking the user's
 * access to each patient, then split the answers by SectionId: pInfo goes to the Patient, rInfo to
 * the Referral, and iInfo to the form row linked to a Document. Each answer is written by
 * reflection onto the property whose name equals DbFieldId. The Get methods reverse this, reading
 * the same rows into answers and ending with a SectionIndex answer. An id of -1 means none
 * throughout, and dates travel as text in the patient's site date format.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Reflection;
using SecondOpinion;
using SecondOpinion.DataModel;
using SecondOpinion.forms;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        /// <summary>
        /// Saves a clinical note. Returns null when the user is not signed in or lacks access to
        /// any patient it resolves. Otherwise the response echoes the request ids, replaced by the
        /// ids actually used. IsFinal comes back true only when iInfo answers were written.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public SafeCareResponse Submit_MAIDClinicalNote(MAIDRequestClass request)
        {
            if (!UserIsAuthenticated()) return null;
            // Because the response starts from the request ids, a request that writes nothing
            // hands its own ids straight back.
            SafeCareResponse response = new SafeCareResponse() { DocumentId = request.DocumentId, PatientId = request.PatientId, ReferralId = request.ReferralId };
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                Patient patient = null;
                Referral referral = null;
                Document document = null;
                MAIDClinicalNote values = null;
                // A document id other than -1 wins: its patient and referral are used, and the
                // request's PatientId and ReferralId are looked up only where the document gave
                // none. An unknown document id leaves everything null and falls through to those
                // lookups.
                if (request.DocumentId != -1)
                {
                    document = scope.DbContext.Documents.FirstOrDefault(x => x.DocumentID == request.DocumentId);
                    if (document != null)
                    {
                        // A document with no patient skips the access check here, and its patient
                        // may then come from the request id below.
                        if (document.Patient != null && !Bus.UserHasAccessToPatient(CurrentUser, document.Patient))
                        {
                            return null;
                        }
                        patient = document.Patient;
                        referral = document.Referral;
                        // The existing note row for this document, if any. When it stays null, the
                        // iInfo step below creates one.
                        values = scope.DbContext.MAIDClinicalNotes.FirstOrDefault(x => x.Document.DocumentID == document.DocumentID);
                    }
                }
                // Reached only when no patient came from a document.
                if (request.PatientId != -1 && patient == null)
                {
                    patient = scope.DbContext.Patients
                        .FirstOrDefault(x => x.PatientID == request.PatientId);
                    if (patient != null && !Bus.UserHasAccessToPatient(CurrentUser, patient))
                    {
                        return null;
                    }
                }
                if (request.ReferralId != -1 && referral == null)
                {
                    referral = scope.DbContext.Referrals
                        .FirstOrDefault(x => x.ReferralID == request.ReferralId);
                    // A referral without a patient is accepted without an access check.
                    if (referral != null && referral.Patient != null && !Bus.UserHasAccessToPatient(CurrentUser, referral.Patient))
                    {
                        return null;
                    }
                }
                // Answers is read without a null check, so the client has to send the array, even
                // if it is empty.
                List<MAIDRequestClass.MAIDAnswers> pInfo = request.Answers.Where(x => x.SectionId == "pInfo").ToList();
                if (pInfo != null && pInfo.Count > 0)
                {
                    // This step reads the site date format from the resolved patient, so pInfo
                    // answers need a patient found above.
                    patient.UpdatedDt = DateTime.Now;
                    // The entity that comes back replaces patient, and its id goes into the
                    // response.
                    patient = UpdateMAIDDatabaseInfoDynamically<Patient>(patient, pInfo, scope, patient.Site.DateFormat);
                    response.PatientId = patient.PatientID;
                }

                // The referral is never created or changed by this method; only its id, or -1, is
                // reported back.
                response.ReferralId = referral == null ? -1 : referral.ReferralID;
                // Images answers are kept out of the reflection update.
                List<MAIDRequestClass.MAIDAnswers> iInfo = request.Answers.Where(x => x.SectionId == "iInfo" && x.DbFieldId != "Images").ToList();
                if (iInfo != null && iInfo.Count > 0)
                {
                    // First save for this document: make the note row, and also the Document it
                    // links to if none exists yet.
                    if (values == null)
                    {
                        values = new MAIDClinicalNote();
                        if (document == null)
                        {
                            // A new Document takes whichever referral and patient were resolved,
                            // either of which may be null, and the current user as author.
                            document = new Document();
                            document.CreatedDt = DateTime.UtcNow;
                            document.Referral = referral;
                            document.Patient = patient;
                            document.Author = CurrentUser;
                            // The document type is looked up by a fixed GUID string, and FileName
                            // and Description start as the same fixed text.
                            document.DocumentType = Bus.Dal.GetDocumentTypeByDocumentTypeGUID("cb0f4bc0-546b-43b3-8e05-79b0eafdec6a", "Referral");
                            document.FileName = "Clinical Note";
                            document.Tags = "";
                            document.Description = document.FileName;
                            scope.DbContext.Add(document);
                            // Saved here, before the note row is added, so the document already
                            // exists in the database when the note is linked to it.
                            scope.DbContext.SaveChanges();
                        }
                        values.Document = document;
                        scope.DbContext.Add(values);
                        scope.DbContext.SaveChanges();
                    }
                    // UpdatedDt is refreshed on every iInfo save, whether the note row is new or
                    // existing.
                    values.Document.UpdatedDt = DateTime.UtcNow;
                    // When a NoteType answer is sent, its value is appended to the description, so
                    // a value X gives Clinical Note - X. Without one, the description keeps its
                    // current text.
                    MAIDRequestClass.MAIDAnswers noteType = iInfo.Where(x => x.DbFieldId == "NoteType").FirstOrDefault();
                    if (noteType != null)
                    {
                        values.Document.Description = "Clinical Note - " + noteType.Value;
                    }
                    // The date format is read through the note's own document and its patient, not
                    // through the local patient variable.
                    values = UpdateMAIDDatabaseInfoDynamically<MAIDClinicalNote>(values, iInfo, scope, values.Document.Patient.Site.DateFormat);
                    // A newly created document has its id only after this save, which is why the
                    // id is read into the response afterwards.
                    scope.DbContext.SaveChanges();
                    response.DocumentId = values.Document.DocumentID;
                    response.IsFinal = true;
                }
            }
            return response;
        }

        /// <summary>
        /// Writes each answer onto the property of dbTable whose name equals DbFieldId, then saves
        /// the whole unit of work once. Answers that name no property, a reference-type property
        /// other than string, a [Key] property, Locked or LockedBy are skipped without error. A
        /// null dbTable is returned unchanged and nothing is saved. The final save also inserts
        /// anything the caller added to the context beforehand.
        /// </summary>
        private T UpdateMAIDChecklistForPrescribedMedicationDatabaseInfoDynamically<T>(T dbTable, List<MAIDRequestClass.MAIDAnswers> answeres, UnitOfWorkScope unitOfWork, string dateFormat)
        {
            if (dbTable != null)
            {
                Type type = dbTable.GetType();
                foreach (MAIDRequestClass.MAIDAnswers answer in answeres)
                {
                    // Type.GetProperty(string) matches public properties only and is
                    // case-sensitive, so DbFieldId must match the property name exactly.
                    PropertyInfo information = type.GetProperty(answer.DbFieldId);
                    // The forms send only their answers: never the key, the lock or a linked entity.
                    if (information != null && (information.PropertyType.IsValueType || information.PropertyType == typeof(string))
                        && !Attribute.IsDefined(information, typeof(KeyAttribute)) && information.Name != "Locked" && information.Name != "LockedBy")
                    {
                        // DateTime values are parsed against the site date format, and the length
                        // of the text decides whether a time is expected.
                        if (information.PropertyType == typeof(DateTime))
                        {
                            if (answer.Value.GetType() != typeof(DateTime))
                            {
                                // An empty value leaves the date property as it was.
                                if (!String.IsNullOrEmpty(answer.Value))
                                {
                                    // MM/dd/yyyy is 10 characters long, and the same pattern plus
                                    // a space and HH:mm is 16. Text of any other length leaves the
                                    // property unchanged.
                                    if (answer.Value.Length == 10)
                                    {
                                        DateTime dateValue = DateTime.MinValue;
                                        // If parsing fails, TryParseExact sets dateValue to
                                        // DateTime.MinValue and that value is stored. The Get
                                        // methods later show MinValue as an empty field.
                                        DateTime.TryParseExact(answer.Value,
                                                                                dateFormat,
                                                                                System.Globalization.CultureInfo.InvariantCulture,
                                                                                System.Globalization.DateTimeStyles.None,
                                                                                out dateValue);
                                        information.SetValue(dbTable, dateValue, null);
                                    }
                                    else if (answer.Value.Length == 16)
                                    {
                                        DateTime dateValue = DateTime.MinValue;
                                        DateTime.TryParseExact(answer.Value,
                                                                                dateFormat + " HH:mm",
                                                                                System.Globalization.CultureInfo.InvariantCulture,
                                                                                System.Globalization.DateTimeStyles.None,
                                                                                out dateValue);
                                        information.SetValue(dbTable, dateValue, null);
                                    }
                                }
                            }
                            else
                            {
                                information.SetValue(dbTable, answer.Value, null);
                            }
                        }
                        else
                        {
                            // Other value types and strings go through Convert.ChangeType, so the
                            // text true becomes a bool and 12 becomes an int. Text that cannot be
                            // converted throws out of the method before the final save.
                            information.SetValue(dbTable, Convert.ChangeType(answer.Value, information.PropertyType), null);
                        }
                    }
                }
                // One save covers every property written above, plus anything the caller added
                // earlier, such as a new referral or checklist row, which gets its id here.
                unitOfWork.DbContext.SaveChanges();
            }
            return dbTable;
        }

        /// <summary>
        /// Saves the prescribed-medication checklist. Unlike the clinical note, it can also create
        /// or update the referral from rInfo answers, and a non-empty Signature answer leads to the
        /// lock toggle. Returns null when the user is not signed in or fails any access check.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public MAIDRequestBaseClass Submit_MAIDChecklistForPrescribedMedication(MAIDRequestClass request)
        {
            if (!UserIsAuthenticated()) return null;
            MAIDRequestBaseClass response = new MAIDRequestBaseClass() { DocumentId = request.DocumentId, PatientId = request.PatientId, ReferralId = request.ReferralId };
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                Patient patient = null;
                Referral referral = null;
                Document document = null;
                MAIDChecklistForPrescribedMedication values = null;
                // Resolution follows the same pattern as Submit_MAIDClinicalNote: the document
                // first, then the patient and referral from the request only where the document
                // gave none, with null returned on any failed access check.
                if (request.DocumentId != -1)
                {
                    document = scope.DbContext.Documents.FirstOrDefault(x => x.DocumentID == request.DocumentId);
                    if (document != null)
                    {
                        if (document.Patient != null && !Bus.UserHasAccessToPatient(CurrentUser, document.Patient))
                        {
                            return null;
                        }
                        patient = document.Patient;
                        referral = document.Referral;
                        values = scope.DbContext.MAIDChecklistForPrescribedMedications.FirstOrDefault(x => x.Document.DocumentID == document.DocumentID);
                    }
                }
                if (request.PatientId != -1 && patient == null)
                {
                    patient = scope.DbContext.Patients
                        .FirstOrDefault(x => x.PatientID == request.PatientId);
                    if (patient != null && !Bus.UserHasAccessToPatient(CurrentUser, patient))
                    {
                        return null;
                    }
                }
                if (request.ReferralId != -1 && referral == null)
                {
                    referral = scope.DbContext.Referrals
                        .FirstOrDefault(x => x.ReferralID == request.ReferralId);
                    if (referral != null && referral.Patient != null && !Bus.UserHasAccessToPatient(CurrentUser, referral.Patient))
                    {
                        return null;
                    }
                }

                // Answers must not be null. The resolved patient's site date format is used for
                // the pInfo, rInfo and iInfo updates, so a patient has to be found for any of them
                // to save.
                List<MAIDRequestClass.MAIDAnswers> pInfo = request.Answers.Where(x => x.SectionId == "pInfo").ToList();
                if (pInfo != null && pInfo.Count > 0)
                {
                    patient.UpdatedDt = DateTime.Now;
                    patient = UpdateMAIDChecklistForPrescribedMedicationDatabaseInfoDynamically<Patient>(patient, pInfo, scope, patient.Site.DateFormat);
                    response.PatientId = patient.PatientID;
                }

                List<MAIDRequestClass.MAIDAnswers> rInfo = request.Answers.Where(x => x.SectionId == "rInfo").ToList();
                if (rInfo != null && rInfo.Count > 0)
                {
                    // With no referral yet, a new one is created as Ready with the current user as
                    // author. It is also linked to an existing document that has no referral.
                    if (referral == null)
                    {
                        referral = new Referral();
                        referral.CreatedDt = referral.UpdatedDt = DateTime.Now;
                        referral.Author = CurrentUser;
                        referral.Ready = true;
                        scope.DbContext.Add(referral);
                        if (document != null && document.Referral == null)
                        {
                            document.Referral = referral;
                        }
                    }
                    else
                    {
                        referral.UpdatedDt = DateTime.Now;
                    }

                    // The helper saves the context, which inserts a new referral, so ReferralID on
                    // the next line already holds the stored id.
                    referral = UpdateMAIDChecklistForPrescribedMedicationDatabaseInfoDynamically<Referral>(referral, rInfo, scope, patient.Site.DateFormat);
                    response.ReferralId = referral.ReferralID;
                    // Patient and Specialty are set outside the reflection update, which skips
                    // reference properties like these. Specialty stays null if no specialty is
                    // named MAID.
                    referral.Patient = patient;
                    referral.Specialty = scope.DbContext.Specialties.FirstOrDefault(x => x.Name == "MAID");
                    MAIDRequestClass.MAIDAnswers answer = rInfo.Where(x => x.DbFieldId == "UrgencyCategory").FirstOrDefault();
                    if (answer != null && !String.IsNullOrEmpty(answer.Value))
                    {
                        // Urgency is the first character of the answer read as a number: text
                        // starting with 3 gives 3. A non-digit first character leaves 0, because
                        // TryParse sets its output to 0 on failure.
                        int urgency = 0;
                        Int32.TryParse(answer.Value.Substring(0, 1), out urgency);
                        referral.Urgency = urgency;
                    }

                    // Body is copied whenever a Body answer exists, even when its value is empty.
                    answer = rInfo.Where(x => x.DbFieldId == "Body").FirstOrDefault();
                    if (answer != null)
                    {
                        referral.Body = answer.Value;
                    }

                    // Saves the patient link, specialty, urgency and body that were set after the
                    // helper's own save.
                    scope.DbContext.SaveChanges();
                }

                // Unlike the clinical note, Images answers are not filtered out here.
                List<MAIDRequestClass.MAIDAnswers> iInfo = request.Answers.Where(x => x.SectionId == "iInfo").ToList();
                if (iInfo != null && iInfo.Count > 0)
                {
                    if (values == null)
                    {
                        // The new checklist row is added to the context but not saved here; the
                        // helper's save below inserts it.
                        values = new MAIDChecklistForPrescribedMedication();
                        if (document == null)
                        {
                            document = new Document();
                            document.CreatedDt = DateTime.UtcNow;
                            document.Referral = referral;
                            document.Patient = patient;
                            document.Author = CurrentUser;
                            // The document type comes from a fixed GUID, and its Name is used as
                            // both the file name and the description.
                            document.DocumentType = Bus.Dal.GetDocumentTypeByDocumentTypeGUID("20773a51-11e8-4dfb-8eb7-24ffed5362a6", "Referral");
                            document.FileName = document.DocumentType.Name;
                            document.Tags = "";
                            document.Description = document.FileName;
                            scope.DbContext.Add(document);
                            scope.DbContext.SaveChanges();
                        }
                        values.Document = document;
                        scope.DbContext.Add(values);
                    }


                    values.Document.UpdatedDt = DateTime.UtcNow;
                    // The checklist properties are written and saved before the signature check,
                    // so a signed submit also keeps its answers.
                    values = UpdateMAIDChecklistForPrescribedMedicationDatabaseInfoDynamically<MAIDChecklistForPrescribedMedication>(values, iInfo, scope, patient.Site.DateFormat);
                    scope.DbContext.SaveChanges();
                    response.DocumentId = values.Document.DocumentID;
                    response.IsFinal = true;
                    // The toggle is called with the row id only when a non-empty Signature is sent
                    // and Locked is still false. A second signed submit on a locked form therefore
                    // does not call it again.
                    MAIDRequestClass.MAIDAnswers answer = iInfo.Where(x => x.DbFieldId == "Signature").FirstOrDefault();
                    if (answer != null && !String.IsNullOrEmpty(answer.Value))
                    {
                        if (!values.Locked)
                        {
                            ToggleMAIDChecklistForPrescribedMedicationLock(values.MAIDChecklistForPrescribedMedicationID);
                        }
                    }
                }
            }
            return response;
        }

        /// <summary>
        /// Returns the signed-in user's first and last names joined by one space. An anonymous
        /// caller gets an object whose name is null, not a null response.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public FormSigningInfo GetSigningInfoForBiSpeechQ()
        {
            FormSigningInfo response = new FormSigningInfo();
            if (UserIsAuthenticated())
            {
                response.NameOfPersonFillingOutForm = CurrentUser.FirstName + " " + CurrentUser.LastName;
            }
            return response;
        }

        /// <summary>
        /// Behaves the same as GetSigningInfoForBiSpeechQ and is called for the checklist form.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public FormSigningInfo GetSigningInfoForMAIDChecklistForPrescribedMedication()
        {
            FormSigningInfo response = new FormSigningInfo();
            if (UserIsAuthenticated())
            {
                response.NameOfPersonFillingOutForm = CurrentUser.FirstName + " " + CurrentUser.LastName;
            }
            return response;
        }

        /// <summary>
        /// Loads checklist answers: iInfo from the document's checklist row, pInfo from the
        /// patient, then a final SectionIndex. Returns null when the user is not signed in. Returns
        /// only the echoed ids with an empty answer list when there is no current user or the user
        /// lacks access to the document's patient.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public utility.MAIDRequestClass Get_MAIDChecklistForPrescribedMedicationData(utility.MAIDRequestClass request)
        {
            if (!UserIsAuthenticated()) return null;
            // index counts the sections that were filled, starting at -1. Here it ends at -1
            // without an accessible patient and at 0 with one.
            int index = -1;
            MAIDRequestClass response = new MAIDRequestClass();
            response.DocumentId = request.DocumentId;
            response.PatientId = request.PatientId;
            response.ReferralId = request.ReferralId;
            response.Answers = new List<utility.MAIDRequestClass.MAIDAnswers>();
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                User CU = CurrentUser;
                // This default is used when the site's own date format is empty.
                string format = "MM/dd/yyyy";
                if (request.DocumentId != -1)
                {
                    var document = scope.DbContext.Documents
                   .FirstOrDefault(x => x.DocumentID == request.DocumentId);
                    if (CU == null || !Bus.UserHasAccessToPatient(CU, document.Patient))
                    {
                        return response;
                    }
                    // The request ids are overwritten from the document, so the patient lookup
                    // below uses the document's patient. ReferralId becomes -1 when the document
                    // has no referral.
                    response.PatientId = request.PatientId = document.Patient.PatientID;
                    response.ReferralId = request.ReferralId = document.Referral == null ? -1 : document.Referral.ReferralID;
                    var dbTable = scope.DbContext.MAIDChecklistForPrescribedMedications
                        .FirstOrDefault(x => x.Document.DocumentID == document.DocumentID);
                    // The date format comes from the site of the checklist document's patient.
                    format = string.IsNullOrEmpty(dbTable.Document.Patient.Site.DateFormat) ? "MM/dd/yyyy" : dbTable.Document.Patient.Site.DateFormat;
                    Type type = dbTable.GetType();
                    // Every public property except Document becomes an iInfo answer named after
                    // the property, which is the name Submit maps back onto the row.
                    PropertyInfo[] propertyInfos = type.GetProperties();
                    foreach (var propertyInfo in propertyInfos)
                    {
                        string stringValue = "";
                        try
                        {
                            if (propertyInfo.Name != "Document")
                            {
                                if (propertyInfo.PropertyType == typeof(DateTime))
                                {
                                    // A DateTime goes through ToString and Parse in the current
                                    // culture and is then reformatted. MinValue, which a failed
                                    // parse on submit stores, becomes empty. Midnight gives the
                                    // date only, 10 characters for MM/dd/yyyy, and any other time
                                    // adds HH:mm, giving the 16 characters Submit expects.
                                    stringValue = propertyInfo.GetValue(dbTable, null).ToString();
                                    DateTime date = DateTime.Parse(stringValue);
                                    if (date == DateTime.MinValue)
                                    {
                                        stringValue = "";
                                    }
                                    else
                                    {
                                        if (date.Hour == 0 && date.Minute == 0)
                                        {
                                            stringValue = date.ToString(format);
                                        }
                                        else
                                        {
                                            stringValue = date.ToString(format + " HH:mm");
                                        }
                                    }
                                }
                                else
                                {
                                    // A null property value throws here; the empty catch below
                                    // then drops that property from the answers instead of failing
                                    // the whole call.
                                    stringValue = propertyInfo.GetValue(dbTable, null).ToString();
                                }
                                response.Answers.Add(
                                    new utility.MAIDRequestClass.MAIDAnswers()
                                    {
                                        DbFieldId = propertyInfo.Name,
                                        Value = stringValue,
                                        SectionId = "iInfo"
                                    }
                                );
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                // Uses the document's patient when a document was read above, and otherwise the id
                // from the request.
                if (request.PatientId != -1)
                {
                    Patient patient = scope.DbContext.Patients
                        .FirstOrDefault(x => x.PatientID == request.PatientId);
                    if (patient != null && CU != null && Bus.UserHasAccessToPatient(CU, patient))
                    {
                        // The pInfo date of birth is formatted with this patient's site date
                        // format.
                        format = string.IsNullOrEmpty(patient.Site.DateFormat) ? "MM/dd/yyyy" : patient.Site.DateFormat;
                        response.Answers.Add(
                            new utility.MAIDRequestClass.MAIDAnswers()
                            {
                                DbFieldId = "VisibleID",
                                Value = patient.VisibleID,
                                SectionId = "pInfo"
                            }
                        );
                        response.Answers.Add(
                            new utility.MAIDRequestClass.MAIDAnswers()
                            {
                                DbFieldId = "FirstName",
                                Value = patient.FirstName,
                                SectionId = "pInfo"
                            }
                        );
                        response.Answers.Add(
                            new utility.MAIDRequestClass.MAIDAnswers()
                            {
                                DbFieldId = "MiddleName",
                                Value = patient.MiddleName,
                                SectionId = "pInfo"
                            }
                        );
                        response.Answers.Add(
                            new utility.MAIDRequestClass.MAIDAnswers()
                            {
                                DbFieldId = "LastName",
                                Value = patient.LastName,
                                SectionId = "pInfo"
                            }
                        );
                        response.Answers.Add(
                            new utility.MAIDRequestClass.MAIDAnswers()
                            {
                                DbFieldId = "Gender",
                                Value = patient.Gender,
                                SectionId = "pInfo"
                            }
                        );
                        // DateOfBirth is sent as the date only, whatever its time part holds.
                        response.Answers.Add(
                            new utility.MAIDRequestClass.MAIDAnswers()
                            {
                                DbFieldId = "DateOfBirth",
                                Value = patient.DateOfBirth.ToString(format),
                                SectionId = "pInfo"
                            }
                        );

                        response.Answers.Add(
                            new utility.MAIDRequestClass.MAIDAnswers()
                            {
                                DbFieldId = "Examiner",
                                Value = patient.Examiner,
                                SectionId = "pInfo"
                            }
                        );
                        response.Answers.Add(
                           new utility.MAIDRequestClass.MAIDAnswers()
                           {
                               DbFieldId = "InsuranceMemberID",
                               Value = patient.InsuranceMemberID,
                               SectionId = "pInfo"
                           }
                       );
                        index++;
                    }
                }
            }
            // SectionIndex has no SectionId and is always the last answer when the method gets
            // this far.
            response.Answers.Add(new utility.MAIDRequestClass.MAIDAnswers() { DbFieldId = "SectionIndex", Value = index.ToString() });
            return response;
        }

        /// <summary>
        /// Loads the MAID intake form in the same way as the checklist loader, reading iInfo from
        /// MAIDIntakeForms, adding Email to pInfo, and adding an rInfo section from the referral.
        /// With no referral id, it uses the patient's last MAID referral, so index here runs from
        /// -1 to 1.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public utility.MAIDRequestClass Get_MAIDFormData(utility.MAIDRequestClass request)
        {
            if (!UserIsAuthenticated()) return null;
            int index = -1;
            MAIDRequestClass response = new MAIDRequestClass();
            response.DocumentId = request.DocumentId;
            response.PatientId = request.PatientId;
            response.ReferralId = request.ReferralId;
            response.Answers = new List<utility.MAIDRequestClass.MAIDAnswers>();
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                User CU = CurrentUser;
                string format = "MM/dd/yyyy";
                if (request.DocumentId != -1)
                {
                    var document = scope.DbContext.Documents
                   .FirstOrDefault(x => x.DocumentID == request.DocumentId);
                    if (CU == null || !Bus.UserHasAccessToPatient(CU, document.Patient))
                    {
                        return response;
                    }
                    response.PatientId = request.PatientId = document.Patient.PatientID;
                    response.ReferralId = request.ReferralId = document.Referral == null ? -1 : document.Referral.ReferralID;
                    // Apart from the rInfo part and Email, the only difference from the checklist
                    // loader is that the row comes from MAIDIntakeForms.
                    var dbTable = scope.DbContext.MAIDIntakeForms
                        .FirstOrDefault(x => x.Document.DocumentID == document.DocumentID);
                    format = string.IsNullOrEmpty(dbTable.Document.Patient.Site.DateFormat) ? "MM/dd/yyyy" : dbTable.Document.Patient.Site.DateFormat;
                    Type type = dbTable.GetType();
                    PropertyInfo[] propertyInfos = type.GetProperties();
                    foreach (var propertyInfo in propertyInfos)
                    {
                        string stringValue = "";
                        try
                        {
                            if (propertyInfo.Name != "Document")
                            {
                                if (propertyInfo.PropertyType == typeof(DateTime))
                                {
                                    stringValue = propertyInfo.GetValue(dbTable, null).ToString();
                                    DateTime date = DateTime.Parse(stringValue);
                                    if (date == DateTime.MinValue)
                                    {
                                        stringValue = "";
                                    }
                                    else
                                    {
                                        if (date.Hour == 0 && date.Minute == 0)
                                        {
                                            stringValue = date.ToString(format);
                                        }
                                        else
                                        {
                                            stringValue = date.ToString(format + " HH:mm");
                                        }
                                    }
                                }
                                else
                                {
                                    stringValue = propertyInfo.GetValue(dbTable, null).ToString();
                                }
                                response.Answers.Add(
                                    new utility.MAIDRequestClass.MAIDAnswers()
                                    {
                                        DbFieldId = propertyInfo.Name,
                                        Value = stringValue,
                                        SectionId = "iInfo"
                                    }
                                );
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                if (request.PatientId != -1)
                {
                    Patient patient = scope.DbContext.Patients
                        .FirstOrDefault(x => x.PatientID == request.PatientId);
                    if (patient != null && CU != null && Bus.UserHasAccessToPatient(CU, patient))
                    {
                        format = string.IsNullOrEmpty(patient.Site.DateFormat) ? "MM/dd/yyyy" : patient.Site.DateFormat;
                        response.Answers.Add(
                            new utility.MAIDRequestClass.MAIDAnswers()
                            {
                                DbFieldId = "VisibleID",
                                Value = patient.VisibleID,
                                SectionId = "pInfo"
                            }
                        );
                        response.Answers.Add(
                            new utility.MAIDRequestClass.MAIDAnswers()
                            {
                                DbFieldId = "FirstName",
                                Value = patient.FirstName,
                                SectionId = "pInfo"
                            }
                        );
                        response.Answers.Add(
                            new utility.MAIDRequestClass.MAIDAnswers()
                            {
                                DbFieldId = "MiddleName",
                                Value = patient.MiddleName,
                                SectionId = "pInfo"
                            }
                        );
                        response.Answers.Add(
                            new utility.MAIDRequestClass.MAIDAnswers()
                            {
                                DbFieldId = "LastName",
                                Value = patient.LastName,
                                SectionId = "pInfo"
                            }
                        );
                        response.Answers.Add(
                            new utility.MAIDRequestClass.MAIDAnswers()
                            {
                                DbFieldId = "Gender",
                                Value = patient.Gender,
                                SectionId = "pInfo"
                            }
                        );
                        response.Answers.Add(
                            new utility.MAIDRequestClass.MAIDAnswers()
                            {
                                DbFieldId = "DateOfBirth",
                                Value = patient.DateOfBirth.ToString(format),
                                SectionId = "pInfo"
                            }
                        );

                        response.Answers.Add(
                            new utility.MAIDRequestClass.MAIDAnswers()
                            {
                                DbFieldId = "Examiner",
                                Value = patient.Examiner,
                                SectionId = "pInfo"
                            }
                        );
                        response.Answers.Add(
                           new utility.MAIDRequestClass.MAIDAnswers()
                           {
                               DbFieldId = "InsuranceMemberID",
                               Value = patient.InsuranceMemberID,
                               SectionId = "pInfo"
                           }
                       );
                        // Email is the one pInfo field that the checklist loader does not return.
                        response.Answers.Add(
                           new utility.MAIDRequestClass.MAIDAnswers()
                           {
                               DbFieldId = "Email",
                               Value = patient.Email,
                               SectionId = "pInfo"
                           }
                       );
                        index++;
                        // Only when neither the request nor the document gave a referral: the last
                        // MAID referral, in the order patient.Referrals returns them, is used and
                        // also written into the response.
                        if (request.ReferralId == -1)
                        {
                            if (patient.Referrals != null)
                            {
                                List<Referral> referrals = patient.Referrals.Where(x => x.Specialty.Name == "MAID").ToList();
                                if (referrals != null && referrals.Count > 0)
                                {
                                    response.ReferralId = request.ReferralId = referrals.Last().ReferralID;
                                }
                            }
                        }
                    }
                }
                // Sees the referral id found above as well as one that came from the request or
                // the document.
                if (request.ReferralId != -1)
                {
                    Referral referral = scope.DbContext.Referrals
                       .FirstOrDefault(x => x.ReferralID == request.ReferralId);
                    if (referral != null && CU != null && Bus.UserHasAccessToPatient(CU, referral.Patient))
                    {
                        response.Answers.Add(
                            new utility.MAIDRequestClass.MAIDAnswers()
                            {
                                DbFieldId = "Summary",
                                Value = referral.Summary,
                                SectionId = "rInfo"
                            }
                        );
                        // The referral body is returned under DbFieldId
                        // HERegBody_ExtenderContentEditable, not under Body, the name that Submit
                        // writes.
                        response.Answers.Add(
                            new utility.MAIDRequestClass.MAIDAnswers()
                            {
                                DbFieldId = "HERegBody_ExtenderContentEditable",
                                Value = referral.Body,
                                SectionId = "rInfo"
                            }
                        );

                        // InitUrgencyList fills urgencyMappings for the referral's site; the
                        // DropDownList it is also given is not read afterwards in this method.
                        Dictionary<int, string> urgencyMappings = new Dictionary<int, string>();
                        System.Web.UI.WebControls.DropDownList ddlUrgency = new System.Web.UI.WebControls.DropDownList();

                        forms.referral_form.InitUrgencyList(referral.Patient.Site.SiteID, ref urgencyMappings, ref ddlUrgency);

                        // The stored urgency number is turned back into its mapped text. On
                        // submit, the first character of that text is read as the number again.
                        response.Answers.Add(
                            new utility.MAIDRequestClass.MAIDAnswers()
                            {
                                DbFieldId = "UrgencyCategory",
                                Value = urgencyMappings[referral.Urgency],
                                SectionId = "rInfo"
                            }
                        );
                        // If both the patient and the referral sections are filled, index reaches
                        // 1. If only the patient section is filled it is 0, and if neither is
                        // filled it stays -1.
                        index++;
                    }
                }
            }
            // The section count goes out as text, for example -1, 0 or 1, in an answer that has no
            // SectionId.
            response.Answers.Add(new utility.MAIDRequestClass.MAIDAnswers() { DbFieldId = "SectionIndex", Value = index.ToString() });
            return response;
        }
    }
}
