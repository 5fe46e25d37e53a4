/*
 * Serves the BRISATRA intake form and the pre-operative questionnaire as session-enabled web
 * methods that trade flat lists of answers with the client, each answer being a field id and a
 * text value. The Get methods read database rows and flatten them into answers, many by reflecting
 * over every property of an entity. The Submit methods route answers back, again by reflection,
 * onto properties whose names equal the field ids. For the intake form, each answer's SectionId
 * ("pInfo", "rInfo" or "iInfo") picks the Patient, Referral or intake-form row it belongs to. An
 * id of -1 in a request means that entity is absent, and every call opens its own UnitOfWorkScope
 * and saves inside it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.IO;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Reflection;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;
using System.Net.Http;
using System.Web.Security;
using System.Drawing.Imaging;
using PayPal.PayPalAPIInterfaceService.Model;
using Microsoft.AspNet.SignalR;
using System.Web.UI.WebControls;
using System.Linq.Expressions;
using System.Web.UI;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using LanraZo.Web.FormInput;
using System.DirectoryServices;
using SecondOpinion.forms;

namespace SecondOpinion.ws
{
	public partial class utility : System.Web.Services.WebService
    {
        #region Public Methods

        #region BRISATRA

        /// <summary>
        /// Builds the intake form answer list for a document, patient and referral. When a document
        /// is given, its patient and referral ids overwrite both the request and the result, so the
        /// later blocks load the document's own records instead of the ids the caller sent. A
        /// request with all three ids at -1 comes back with only the SectionIndex answer.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public BRISATRAIntakeFormDataRequestClass Get_BRISATRAIntakeFormData(BRISATRAIntakeFormDataRequestClass request)
        {
            // Starts at -1 and becomes 0 only when the patient block finds a patient; it is
            // returned as the SectionIndex answer, so the client gets "-1" without a patient and
            // "0" with one.
            int currentSectionIndex = -1;
            BRISATRAIntakeFormDataRequestClass result = new BRISATRAIntakeFormDataRequestClass();
            result.DocumentId = request.DocumentId;
            result.PatientId = request.PatientId;
            result.ReferralId = request.ReferralId;
            result.Answers = new List<BRISATRAIntakeFormDataRequestClass.BRISATRAIntakeFormAnswers>();
            

            using (var unitOfWork = new UnitOfWorkScope())
            {
                #region If we have a document id
                if(request.DocumentId != -1)
                {
                    var document = unitOfWork.DbContext.Documents.FirstOrDefault(x => x.DocumentID == request.DocumentId);

                    // Writing to the request as well as the result is what makes the patient and
                    // referral blocks below use the document's ids; a document without a referral
                    // yields -1, which skips the referral block.
                    request.PatientId = result.PatientId = document.Patient.PatientID;
                    request.ReferralId = result.ReferralId = document.Referral == null ? -1 : document.Referral.ReferralID;

                    // First, retrieve all intake form fields and populate 
                    var data = unitOfWork.DbContext.BRISATRAIntakeForms.FirstOrDefault(x => x.Document.DocumentID == document.DocumentID);
                    Type t = data.GetType();
                    PropertyInfo[] props = t.GetProperties();

                    // Every public property of the intake row becomes an "iInfo" answer named
                    // after that property, with its value as text; for example, a property Foo
                    // holding 3 gives DbFieldId "Foo" and Value "3".
                    foreach (var prop in props)
                    {
                        string fieldValue = "";
                        try
                        {
                            // A null property value makes ToString throw, and the empty catch
                            // below swallows it, so null fields produce no answer at all rather
                            // than an empty one.
                            fieldValue = prop.GetValue(data, null).ToString();
                            if (prop.Name != "Document")
                            {
                                result.Answers.Add(new BRISATRAIntakeFormDataRequestClass.BRISATRAIntakeFormAnswers()
                                {
                                    DbFieldId = prop.Name,
                                    Value = fieldValue,
                                    SectionId = "iInfo"
                                });
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }


                }
                #endregion

                #region If we have a patient id
                if (request.PatientId != -1)
                {
                    // Ten fixed patient fields are sent under "pInfo"; these are the same ten
                    // names the update helper accepts for Patient on submit.
                    var patient = unitOfWork.DbContext.Patients.FirstOrDefault(x => x.PatientID == request.PatientId);
                    if (patient != null)
                    {
                        result.Answers.Add(new BRISATRAIntakeFormDataRequestClass.BRISATRAIntakeFormAnswers()
                        {
                            DbFieldId = "VisibleID",
                            Value = patient.VisibleID,
                            SectionId = "pInfo"
                        });
                        result.Answers.Add(new BRISATRAIntakeFormDataRequestClass.BRISATRAIntakeFormAnswers()
                        {
                            DbFieldId = "FirstName",
                            Value = patient.FirstName,
                            SectionId = "pInfo"
                        });
                        result.Answers.Add(new BRISATRAIntakeFormDataRequestClass.BRISATRAIntakeFormAnswers()
                        {
                            DbFieldId = "MiddleName",
                            Value = patient.MiddleName,
                            SectionId = "pInfo"
                        });
                        result.Answers.Add(new BRISATRAIntakeFormDataRequestClass.BRISATRAIntakeFormAnswers()
                        {
                            DbFieldId = "LastName",
                            Value = patient.LastName,
                            SectionId = "pInfo"
                        });
                        result.Answers.Add(new BRISATRAIntakeFormDataRequestClass.BRISATRAIntakeFormAnswers()
                        {
                            DbFieldId = "Gender",
                            Value = patient.Gender,
                            SectionId = "pInfo"
                        });
                        // Sent as a short date string in the server's current culture; on submit,
                        // the update helper parses it back with DateTime.TryParse.
                        result.Answers.Add(new BRISATRAIntakeFormDataRequestClass.BRISATRAIntakeFormAnswers()
                        {
                            DbFieldId = "DateOfBirth",
                            Value = patient.DateOfBirth.ToShortDateString(),
                            SectionId = "pInfo"
                        });
                        result.Answers.Add(new BRISATRAIntakeFormDataRequestClass.BRISATRAIntakeFormAnswers()
                        {
                            DbFieldId = "Examiner",
                            Value = patient.Examiner,
                            SectionId = "pInfo"
                        });
                        result.Answers.Add(new BRISATRAIntakeFormDataRequestClass.BRISATRAIntakeFormAnswers()
                        {
                            DbFieldId = "InsuranceMemberID",
                            Value = patient.InsuranceMemberID,
                            SectionId = "pInfo"
                        });
                        result.Answers.Add(new BRISATRAIntakeFormDataRequestClass.BRISATRAIntakeFormAnswers()
                        {
                            DbFieldId = "Email",
                            Value = patient.Email,
                            SectionId = "pInfo"
                        });
                        // The flag is sent as "True" or "False", which Convert.ChangeType turns
                        // back into a bool on submit.
                        result.Answers.Add(new BRISATRAIntakeFormDataRequestClass.BRISATRAIntakeFormAnswers()
                        {
                            DbFieldId = "UseFrench",
                            Value = patient.UseFrench ? "True" : "False",
                            SectionId = "pInfo"
                        });

                        currentSectionIndex++;
                    }
                }
                #endregion

                #region If we have a referral id
                // Runs for the document's referral or for the one named in the request, and sends
                // the summary and body as plain text answers.
                if (request.ReferralId != -1)
                {
                    var referral = unitOfWork.DbContext.Referrals.FirstOrDefault(x => x.ReferralID == request.ReferralId);
                    if (referral != null)
                    {
                        result.Answers.Add(new BRISATRAIntakeFormDataRequestClass.BRISATRAIntakeFormAnswers()
                        {
                            DbFieldId = "Summary",
                            Value = referral.Summary,
                            SectionId = "rInfo"
                        });
                        // The referral body goes out under an editor control's id instead of the
                        // property name.
                        result.Answers.Add(new BRISATRAIntakeFormDataRequestClass.BRISATRAIntakeFormAnswers()
                        {
                            DbFieldId = "HERegBody_ExtenderContentEditable",
                            Value = referral.Body,
                            SectionId = "rInfo"
                        });

                        // InitUrgencyList fills this map, from urgency number to display text, for
                        // the patient's site; the StatList drop-down is only needed as an argument
                        // to that call.
                        Dictionary<int, string> UrgencyList = new Dictionary<int, string>();
                        DropDownList StatList = new DropDownList();

                        referral_form.InitUrgencyList(referral.Patient.Site.SiteID, ref UrgencyList, ref StatList);

                        // The stored urgency number is turned into its display text, so
                        // referral.Urgency must be a key in the site's list; on submit, the first
                        // character of this text is parsed back into the number.
                        result.Answers.Add(new BRISATRAIntakeFormDataRequestClass.BRISATRAIntakeFormAnswers()
                        {
                            DbFieldId = "UrgencyCategory",
                            Value = UrgencyList[referral.Urgency],
                            SectionId = "rInfo"
                        });
                    }
                }
                #endregion
            }

            // Added after all sections and with no SectionId, so the intake submit does not route
            // it into any entity.
            result.Answers.Add(new BRISATRAIntakeFormDataRequestClass.BRISATRAIntakeFormAnswers()
            {
                DbFieldId = "SectionIndex",
                Value = currentSectionIndex.ToString()
            });

            return result;
        }

        /// <summary>
        /// Saves a submitted intake form: it finds or creates the document, patient and referral,
        /// then writes each section's answers onto its entity. A section with no answers is left
        /// untouched, so a client can submit one section at a time. The returned ids let later
        /// submits target the records created here.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public BRISATRAIntakeFormDataRequestBaseClass Submit_BRISATRAIntakeForm(BRISATRAIntakeFormDataRequestClass request)
        {
            BRISATRAIntakeFormDataRequestBaseClass result = new BRISATRAIntakeFormDataRequestBaseClass()
            {
                DocumentId = request.DocumentId,
                PatientId = request.PatientId,
                ReferralId = request.ReferralId
            };

            using (var unitOfWork = new UnitOfWorkScope())
            {
                #region Main entities that are needed  -  Get or Create

                Patient patient = null;
                Referral referral = null;
                Document doc = null;
                BRISATRAIntakeForm data = null;

                // Records reached through the document take precedence; the request's PatientId
                // and ReferralId are used only for whichever of the two the document did not
                // supply.
                if (request.DocumentId != -1)
                {
                    doc = unitOfWork.DbContext.Documents.FirstOrDefault(x => x.DocumentID == request.DocumentId);
                    if (doc != null)
                    {
                        patient = doc.Patient;
                        referral = doc.Referral;

                        data = unitOfWork.DbContext.BRISATRAIntakeForms.FirstOrDefault(x => x.Document.DocumentID == doc.DocumentID);
                    }
                }

                if (request.PatientId != -1 && patient == null)
                {
                    patient = unitOfWork.DbContext.Patients.FirstOrDefault(x => x.PatientID == request.PatientId);
                }
                if (request.ReferralId != -1 && referral == null)
                {
                    referral = unitOfWork.DbContext.Referrals.FirstOrDefault(x => x.ReferralID == request.ReferralId);
                }

                #endregion

                #region Patient section

                var patientAnswers = request.Answers.Where(x => x.SectionId == "pInfo").ToList();

                // A new patient is created only when patient answers arrive and no existing
                // patient was found; its site comes from request.SiteId.
                if (patientAnswers != null && patientAnswers.Count > 0)
                {
                    if (patient == null)
                    {
                        patient = new Patient();
                        patient.Site = unitOfWork.DbContext.Sites.FirstOrDefault(x => x.SiteID == request.SiteId);
                        patient.Author = CurrentUser;
                        patient.UpdatedDt = patient.CreatedDt = DateTime.Now;

                        unitOfWork.DbContext.Add(patient);
                    }
                    else
                    {
                        patient.UpdatedDt = DateTime.Now;
                    }

                    // The helper saves before returning, so the id of a newly added patient is
                    // read only after that save.
                    patient = UpdateBRISATRAIntakeFormDatabaseInfoDynamically<Patient>(patient, patientAnswers, unitOfWork);
                    result.PatientId = patient.PatientID;
                }

                #endregion

                #region Referral section

                var referralAnswers = request.Answers.Where(x => x.SectionId == "rInfo").ToList();

                if (referralAnswers != null && referralAnswers.Count > 0)
                {
                    if (referral == null)
                    {
                        // Sets the defaults for a referral created from this form: ready, summary
                        // "BRISATRA" and urgency 4. The helper below runs afterwards, so a Summary
                        // answer replaces the default summary, and an UrgencyCategory answer later
                        // replaces the urgency.
                        referral = new Referral();
                        referral.UpdatedDt = referral.CreatedDt = DateTime.Now;
                        referral.Author = CurrentUser;
                        referral.Ready = true;
                        referral.Summary = "BRISATRA";
                        referral.Urgency = 4;

                        unitOfWork.DbContext.Add(referral);
                        // A document that exists but has no referral is linked to the new one; a
                        // document that already has a referral keeps it.
                        if(doc != null && doc.Referral == null)
                        {
                            doc.Referral = referral;
                        }
                    }
                    else
                    {
                        referral.UpdatedDt = DateTime.Now;
                    }

                    referral = UpdateBRISATRAIntakeFormDatabaseInfoDynamically<Referral>(referral, referralAnswers, unitOfWork);

                    result.ReferralId = referral.ReferralID;

                    // Ties the referral to the patient resolved above, which is null if none was
                    // found or sent, and looks up its specialty by the name "Pain".
                    referral.Patient = patient;
                    referral.Specialty = unitOfWork.DbContext.Specialties.FirstOrDefault(x => x.Name == "Pain");

                    var urgencyCategoryString = referralAnswers.FirstOrDefault(x => x.DbFieldId == "UrgencyCategory");
                    if (urgencyCategoryString != null && !string.IsNullOrEmpty(urgencyCategoryString.Value))
                    {
                        int ucsInt = 0;
                        // Only the first character of the urgency text is parsed, so a value
                        // starting with "3" becomes 3; if that character is not a digit, TryParse
                        // leaves ucsInt at 0 and the urgency becomes 0.
                        int.TryParse(urgencyCategoryString.Value.Substring(0, 1), out ucsInt);

                        referral.Urgency = ucsInt;
                    }

                    var body = referralAnswers.FirstOrDefault(x => x.DbFieldId == "Body");
                    if(body != null)
                    {
                        referral.Body = body.Value;
                    }


                    // Saves the patient link, specialty and urgency, which were set after the
                    // helper's own save.
                    unitOfWork.DbContext.SaveChanges();
                }

                #endregion

                #region BRISATRAIntakeForm section

                var brisatraIntakeAnswers = request.Answers.Where(x => x.SectionId == "iInfo").ToList();

                if (brisatraIntakeAnswers != null && brisatraIntakeAnswers.Count > 0)
                {
                    // A missing intake row is created together with a new document when there is
                    // none; that document is saved at once so it exists before the row refers to
                    // it.
                    if (data == null)
                    {
                        data = new BRISATRAIntakeForm();
                        if(doc == null)
                        {
                            doc = new Document();
                            doc.CreatedDt = DateTime.Now;
                            doc.Referral = referral;
                            doc.Patient = patient;
                            doc.Author = CurrentUser;
                            // The document type is looked up by a fixed type GUID with the
                            // "Referral" kind; the type's name also becomes the file name and the
                            // description.
                            doc.DocumentType = Bus.Dal.GetDocumentTypeByDocumentTypeGUID("44ad216a-5886-4515-bf07-ba673f7288ad", "Referral");
                            doc.FileName = doc.DocumentType.Name;
                            doc.Tags = "";
                            doc.isPublicViewable = true;
                            doc.Description = doc.FileName;
                            unitOfWork.DbContext.Add(doc);
                            unitOfWork.DbContext.SaveChanges();
                        }
                        // A newly created intake row always starts its document as a draft, even
                        // when the document already existed; only the final check below clears the
                        // flag.
                        doc.isDraft = true;
                        doc.DraftDtTm = DateTime.Now;
                        data.Document = doc;
                        unitOfWork.DbContext.Add(data);
                    }

                    // update doc time
                    data.Document.UpdatedDt = DateTime.Now;

                    // No allow-list applies to the intake row, so any answer naming one of its
                    // properties is written, except the key BRISATRAIntakeFormID.
                    data = UpdateBRISATRAIntakeFormDatabaseInfoDynamically<BRISATRAIntakeForm>(data, brisatraIntakeAnswers, unitOfWork);
                    unitOfWork.DbContext.SaveChanges();

                    result.DocumentId = data.Document.DocumentID;

                    #region Final form check
                    // If this submission includes a BothersomeNotAtAll answer, whatever its value,
                    // the form is marked final and its document stops being a draft.
                    if (brisatraIntakeAnswers.Any(x => x.DbFieldId == "BothersomeNotAtAll"))
                    {
                        result.IsFinal = true;
                        doc.isDraft = false;
                        unitOfWork.DbContext.SaveChanges();
                    }
                    #endregion

                    #region Cornerstone Viewer state
                    // When the viewer answer is present, copies the Cornerstone tool state and
                    // pixel spacing from the back pain diagram document onto the form's own
                    // document.
                    if (brisatraIntakeAnswers.Any(x => x.DbFieldId == "cStoneViewer1"))
                    {
                        // BackPainDiagramDocumentID may itself have just been written from this
                        // submission's answers by the helper above.
                        var imgDoc = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == data.BackPainDiagramDocumentID).FirstOrDefault();
                        if (imgDoc != null)
                        {
                            data.Document.CSToolState = imgDoc.CSToolState;
                            data.Document.CSToolPixelSpacing = imgDoc.CSToolPixelSpacing;

                            unitOfWork.DbContext.SaveChanges();
                        }
                    }
                    #endregion
                }

                #endregion
            }

            return result;
        }

        /// <summary>
        /// Dynamically updates DB object
        /// </summary>
        private T UpdateBRISATRAIntakeFormDatabaseInfoDynamically<T>(T dbTable, List<BRISATRAIntakeFormDataRequestClass.BRISATRAIntakeFormAnswers> answeres, UnitOfWorkScope unitOfWork)
        {
            // Writes answers onto the entity properties whose names equal the field ids, then
            // saves; a null entity is returned unchanged without saving.
            if (dbTable != null)
            {
                Type objType = dbTable.GetType();

                // Patient and Referral updates are limited to these allow-lists, so no other
                // Patient or Referral property can be set through answers. Any other type accepts
                // every property except its key, which is the type name plus "ID", for example
                // "BRISATRAIntakeFormID".
                HashSet<string> allowedFields = null;
                if (typeof(T) == typeof(Patient))
                {
                    allowedFields = new HashSet<string> { "VisibleID", "FirstName", "MiddleName", "LastName", "Gender", "DateOfBirth", "Examiner", "InsuranceMemberID", "Email", "UseFrench" };
                }
                else if (typeof(T) == typeof(Referral))
                {
                    allowedFields = new HashSet<string> { "Summary", "Body" };
                }

                foreach (var answer in answeres)
                {
                    // GetProperty matches names case-sensitively, and a field id that matches no
                    // public property is ignored.
                    PropertyInfo prop = objType.GetProperty(answer.DbFieldId);

                    if (prop != null && (allowedFields != null ? allowedFields.Contains(answer.DbFieldId) : answer.DbFieldId != typeof(T).Name + "ID"))
                    {
                        // DateTime properties are filled through DateTime.TryParse; text that
                        // fails to parse leaves the property as it was instead of throwing.
                        if (prop.PropertyType == typeof(DateTime))
                        {
                            if (answer.Value.GetType() != typeof(DateTime))
                            {
                                DateTime date;
                                if (DateTime.TryParse(answer.Value, out date))
                                {
                                    prop.SetValue(dbTable, date, null);
                                }                                    
                            }
                            else
                            {
                                prop.SetValue(dbTable, answer.Value, null);
                            }
                        }
                        else
                        {
                            // Other property types go through Convert.ChangeType, for example
                            // "True" to bool or "12" to int; text that cannot be converted throws
                            // and stops the remaining answers.
                            prop.SetValue(dbTable, Convert.ChangeType(answer.Value, prop.PropertyType), null);
                        }
                    }
                }
                // Saves once per call, after all answers are applied, so callers can read
                // generated keys afterwards.
                unitOfWork.DbContext.SaveChanges();
            }
            return dbTable;
        }

        #endregion

        /// <summary>
        /// Reads a pre-op questionnaire for a document and returns its fields plus four patient
        /// display values. Without a document id it returns null, because the questionnaire is
        /// reached only through its document. IsFinal is the inverse of the document's draft flag.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public PreOpQuestionnaireRequestClass Get_PreOpQuestionnaire(PreOpQuestionnaireRequestClass request)
        {
            if(request.DocumentId == -1)
            {
                return null;
            }

            using (var unitOfWork = new UnitOfWorkScope())
            {
                var document = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == request.DocumentId).FirstOrDefault();
                var data = unitOfWork.DbContext.PreOPQuestionnaires.Where(x => x.Document.DocumentID == document.DocumentID).FirstOrDefault();

                PreOpQuestionnaireRequestClass result = new PreOpQuestionnaireRequestClass();
                result.DocumentId = document.DocumentID;
                result.PatientId = document.Patient.PatientID;
                result.ReferralId = document.Referral == null ? -1 : document.Referral.ReferralID;
                result.IsFinal = !document.isDraft;
                result.Answers = new List<PreOpQuestionnaireRequestClass.PreOpQAnswers>();

                // First, retrieve all PreOpQ fields and populate 
                Type t = data.GetType();
                PropertyInfo[] props = t.GetProperties();

                // As with the intake form, each property with a non-null value becomes an answer
                // named after it; null values throw on ToString and are skipped by the empty
                // catch.
                foreach (var prop in props)
                {
                    string fieldValue = "";
                    try
                    {
                        fieldValue = prop.GetValue(data, null).ToString();
                        if (prop.Name != "Document")
                        {
                            // A stored SectionIndex of 0 is reported as "-1"; other values pass
                            // through unchanged, and Submit stores -1 once the form is final.
                            if (prop.Name == "SectionIndex")
                            {
                                if (fieldValue == "0")
                                {
                                    fieldValue = "-1";
                                }
                            }
                            result.Answers.Add(new PreOpQuestionnaireRequestClass.PreOpQAnswers()
                            {
                                DbFieldId = prop.Name,
                                Value = fieldValue
                            });
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                // Second, retrieve patient fields
                result.Answers.Add(new PreOpQuestionnaireRequestClass.PreOpQAnswers()
                {
                    DbFieldId = "txtPatientName",
                    Value = Bus.GetPatientFullNameAndVisibleId(document.Patient, true)
                });

                // The date format falls back to MM/dd/yyyy when the site has none; for example, a
                // birth date of 5 March 1990 becomes "03/05/1990".
                string dateFormat = string.IsNullOrEmpty(data.Document.Patient.Site.DateFormat) ? "MM/dd/yyyy" : data.Document.Patient.Site.DateFormat;
                // A birth date of 1 September 1850 is shown as "DOB Not Available" instead of a
                // formatted date.
                string patientDOBStr = data.Document.Patient.DateOfBirth == new DateTime(1850, 09, 01) ? "DOB Not Available" : data.Document.Patient.DateOfBirth.ToString(dateFormat);
                result.Answers.Add(new PreOpQuestionnaireRequestClass.PreOpQAnswers()
                {
                    DbFieldId = "txtPatientDOB",
                    Value = patientDOBStr
                });
                result.Answers.Add(new PreOpQuestionnaireRequestClass.PreOpQAnswers()
                {
                    DbFieldId = "txtHospitalIdentificationNumber",
                    Value = data.Document.Patient.VisibleID
                });
                result.Answers.Add(new PreOpQuestionnaireRequestClass.PreOpQAnswers()
                {
                    DbFieldId = "txtMedicareNumber",
                    Value = data.Document.Patient.SPatientID
                });

                return result;
            }
        }

        /// <summary>
        /// Saves a pre-op questionnaire, creating the document and questionnaire row when
        /// DocumentId is -1. The request's final flag sets the document's draft state, and the
        /// returned ids are read from the saved document, not from the request.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public PreOpQuestionnaireRequestBaseClass Submit_PreOpQuestionnaire(PreOpQuestionnaireRequestClass request)
        {
            PreOpQuestionnaireRequestBaseClass result = new PreOpQuestionnaireRequestBaseClass()
            {
                DocumentId = request.DocumentId,
                PatientId = request.PatientId,
                ReferralId = request.ReferralId
            };

            using (var unitwork = new UnitOfWorkScope())
            {
                Document document = null;
                // The patient is looked up from the request even when an existing document is
                // loaded, but it is used only for a new document.
                Patient patient = unitwork.DbContext.Patients.Where(x => x.PatientID == request.PatientId).FirstOrDefault();
                DateTime dtn = DateTime.Now;

                PreOPQuestionnaire q = null;

                if (request.DocumentId == -1)
                {
                    Referral r = null;
                    // A referral is looked up only for an id above -1; without one, r stays null
                    // and the document is tied to the patient alone.
                    if(request.ReferralId > -1)
                    {
                        r = unitwork.DbContext.Referrals.Where(x => x.ReferralID == request.ReferralId).FirstOrDefault();
                    }
                    document = new Document();
                    document.CreatedDt = dtn;
                    document.Referral = r;
                    document.Patient = patient;
                    document.Author = CurrentUser;
                    // The same type GUID is looked up with the "Referral" kind when a referral is
                    // attached and with the "Patient" kind otherwise; the type's name becomes the
                    // file name and the description.
                    document.DocumentType = r == null ? Bus.Dal.GetDocumentTypeByDocumentTypeGUID("4e65e070-83e1-4ede-ad0c-2d207c463702", "Patient") : Bus.Dal.GetDocumentTypeByDocumentTypeGUID("4e65e070-83e1-4ede-ad0c-2d207c463702", "Referral");
                    document.FileName = document.DocumentType.Name;
                    document.Tags = "";
                    document.Description = document.FileName;
                    unitwork.DbContext.Add(document);

                    q = unitwork.DbContext.Create<PreOPQuestionnaire>();
                    q.Document = document;
                    unitwork.DbContext.Add(q);
                    // Saved here so the new document and questionnaire exist, and the document has
                    // its id, before the answers are applied.
                    unitwork.DbContext.SaveChanges();
                }
                else
                {
                    document = unitwork.DbContext.Documents.Where(x => x.DocumentID == request.DocumentId).FirstOrDefault();
                    q = unitwork.DbContext.PreOPQuestionnaires.Where(x => x.Document.DocumentID == document.DocumentID).FirstOrDefault();
                }

                document.UpdatedDt = dtn;
                // Each submit can move the draft state either way, following request.IsFinal.
                document.isDraft = !request.IsFinal;

                result.DocumentId = document.DocumentID;
                result.PatientId = document.Patient.PatientID;
                result.ReferralId = document.Referral == null ? -1 : document.Referral.ReferralID;
                result.IsFinal = !document.isDraft;

                Type t = q.GetType();
                foreach (var aa in request.Answers)
                {
                    PropertyInfo prop = t.GetProperty(aa.DbFieldId);

                    // The questionnaire's key property is never written from answers.
                    if (prop != null && aa.DbFieldId != typeof(PreOPQuestionnaire).Name + "ID")
                    {
                        // SectionIndex only moves forward: a stored 2 with incoming "3" becomes 3,
                        // while incoming "1" keeps 2. The incoming text must be an integer,
                        // because int.Parse throws otherwise.
                        if (aa.DbFieldId == "SectionIndex")
                        {
                            int existingIndex = (int)prop.GetValue(q, null);
                            if(int.Parse(aa.Value) > existingIndex)
                            {
                                prop.SetValue(q, Convert.ChangeType(aa.Value, prop.PropertyType), null);
                            }
                        }
                        else
                        {
                            prop.SetValue(q, Convert.ChangeType(aa.Value, prop.PropertyType), null);
                        }
                    }
                }
                // Finalising resets SectionIndex to -1, overriding any value just written, and
                // stamps DateCompleted as text in the patient's date format taken from
                // getDateFormat.
                if (result.IsFinal == true)
                {
                    q.SectionIndex = -1;
                    string dateFormatMask = getDateFormat(document.Patient.PatientID, "Patient");
                    q.DateCompleted = DateTime.Now.ToString(dateFormatMask);
                }
                unitwork.DbContext.SaveChanges();
            }

            return result;
        }
        #endregion


        #region Private methods

        /// <summary>
        /// Returns the sites in allUserSites whose parent is s, matched by SiteID, as ResourceInfo
        /// entries with the site's PatientFolderGUID as the id and its name as the title. Only
        /// direct children are returned; sites without a parent and deeper descendants are left
        /// out.
        /// </summary>
        private List<ResourceInfo> getDirectDescendents(Site s, IEnumerable<Site> allUserSites)
		{
			List<ResourceInfo> returnList = new List<ResourceInfo>();
			returnList = allUserSites.Where(x => x.ParentSite != null && x.ParentSite.SiteID == s.SiteID).Select(x =>
				new ResourceInfo
				{
					id = x.PatientFolderGUID,
					title = x.Name
				}
			).ToList();
			return returnList;
		}

		#endregion
	}
}
