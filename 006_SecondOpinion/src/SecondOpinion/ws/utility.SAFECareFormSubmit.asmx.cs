/*
 * Saves a submitted SAFE-CARE form and returns the IDs of the records it touched. When a document
 * is given, it supplies the patient and referral. Otherwise they are loaded by ID, and if the
 * current user cannot access any of them the call returns null before anything is written. Answers
 * are split by section ID: pInfo updates or creates the patient, rInfo updates the referral, which
 * is created whenever none is found, and iInfo fills the form and its document. Image answers copy
 * other documents into this referral, an ExamProvider answer sets the document and referral
 * author, and a mentor review flag records the reviewer and adds a consultation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Services;
using System.Data.Entity;
using System.Data;
using System.Data.SqlClient;
using System.Data.Entity.Validation;
using myLFLib;
using System.Drawing.Imaging;
using System.Web.Services.Protocols;
using PayPal;
using SecondOpinion.Bus;
using SecondOpinion.Dal;
using SecondOpinion.DataModel;
using System.Web.Script.Services;
using System.IO.IsolatedStorage;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using S3DSEncDec;
using System.Runtime.Serialization.Json;
using ICSharpCode.SharpZipLib.Zip;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        [WebMethod(EnableSession = true)]
        public SafeCareResponse Submit_SAFECareForm(MAIDRequestClass request)
        {
            // Unauthenticated callers get null rather than an error response.
            if (!UserIsAuthenticated())
            {
                return null;
            }

            // The response starts with the request IDs. Each is replaced once the matching record
            // has been saved or updated.
            var returnMessage = new SafeCareResponse(){DocumentId = request.DocumentId, PatientId = request.PatientId, ReferralId = request.ReferralId};
			using (var dbScope = new UnitOfWorkScope())
			{
                // A document ID of -1 means no document. When a document is found, its patient and
                // referral win over the IDs in the request, which are looked up only to fill what
                // the document left null.
                var document = request.DocumentId != -1 ? dbScope.DbContext.Documents.FirstOrDefault(x => x.DocumentID == request.DocumentId) : null;
                Patient patient = document?.Patient;
                Referral referral = document?.Referral;
                // All three access checks come before any record is added, so a refused call
                // leaves the database unchanged.
                if (patient != null && !Bus.UserHasAccessToPatient(CurrentUser, patient))
                {
                    return null;
                }
                // The existing form is found through its document. Without a document it stays
                // null, and a new form may be created below.
                var saFECareForm = document != null ? dbScope.DbContext.SAFECareForms.FirstOrDefault(x => x.Document.DocumentID == document.DocumentID) : null;
                if (request.PatientId != -1 && patient == null)
                {
                    patient = dbScope.DbContext.Patients.FirstOrDefault(x => x.PatientID == request.PatientId);
                    if (patient != null && !Bus.UserHasAccessToPatient(CurrentUser, patient))
                    {
                        return null;
                    }
                }

                if (request.ReferralId != -1 && referral == null)
                {
                    referral = dbScope.DbContext.Referrals.FirstOrDefault(x => x.ReferralID == request.ReferralId);
                    if (referral != null && referral.Patient != null && !Bus.UserHasAccessToPatient(CurrentUser, referral.Patient))
                    {
                        return null;
                    }
                }

				List<MAIDRequestClass.MAIDAnswers> patientAnswers = request.Answers.Where(x => x.SectionId == "pInfo").ToList();
                // Patient answers create a patient when none was resolved, on the site given by
                // request.SiteId and with the current user as author. An existing patient only
                // gets its UpdatedDt refreshed.
                if (patientAnswers != null && patientAnswers.Count > 0)
                {
                    if (patient == null)
                    {
                        patient = new Patient();
                        patient.Site = dbScope.DbContext.Sites.FirstOrDefault(x => x.SiteID == request.SiteId); 
                        patient.Author = CurrentUser;
                        patient.UpdatedDt = patient.CreatedDt = DateTime.Now;
                        patient.DateOfBirth = new DateTime(1850, 09, 01);
                        dbScope.DbContext.Add(patient);
                    }
                    else
                    {
                        patient.UpdatedDt = DateTime.Now;
                    }

                    // The answers are passed with the site's date format, and the patient returned
                    // by the helper is the one used from here on.
                    patient = UpdateMAIDDatabaseInfoDynamically<Patient>(patient, patientAnswers, dbScope, patient.Site.DateFormat);
                    returnMessage.PatientId = patient.PatientID;
                }

                List<MAIDRequestClass.MAIDAnswers> referralAnswers = request.Answers.Where(x => x.SectionId == "rInfo").ToList();
				// A referral always exists after this step, even with no rInfo answers. A new one
				// gets the summary SAFE-CARE and is not Ready. It is tied to the document only if
				// the document has no referral yet.
				if (referral == null)
				{
					referral = new Referral();
					referral.Summary = "SAFE-CARE";
					referral.UpdatedDt = referral.CreatedDt = DateTime.Now;
                    referral.Author = CurrentUser;
                    referral.Ready = false;
					dbScope.DbContext.Add(referral);

					if (document != null)
					{
						if(document.Referral == null)
						{
							document.Referral = referral;
						}
					}
				}
				else
				{
					referral.UpdatedDt = DateTime.Now;
				}

				// With no patient or site, the date format passed is null.
				referral = UpdateMAIDDatabaseInfoDynamically<Referral>(referral, referralAnswers, dbScope, patient?.Site?.DateFormat);
                returnMessage.ReferralId = referral.ReferralID;
				// Patient, specialty and urgency are set after the answers are applied, so they
				// override any answer for those fields. The specialty is the one named Forensic,
				// or null if no specialty has that name.
				referral.Patient = patient;
				referral.Specialty = dbScope.DbContext.Specialties.FirstOrDefault(x => x.Name == "Forensic");
                referral.Urgency = 1;

				// Body is copied straight from its answer.
				var body = referralAnswers.FirstOrDefault(x => x.DbFieldId == "Body");
				if (body != null)
				{
					referral.Body = body.Value;
				}

				// Saving here gives a new patient its ID, which the image copies below use in
				// their file path.
				dbScope.DbContext.SaveChanges();

				// iInfo answers are split into form fields and Images answers. The form work runs
				// when either list has entries.
				List<MAIDRequestClass.MAIDAnswers> informationAnswers = request.Answers.Where(x => x.SectionId == "iInfo" && x.DbFieldId != "Images").ToList();
                List<MAIDRequestClass.MAIDAnswers> informationImageAnswers = request.Answers.Where(x => x.SectionId == "iInfo" && x.DbFieldId == "Images").ToList();
                if ((informationAnswers != null && informationAnswers.Count > 0) || (informationImageAnswers != null && informationImageAnswers.Count > 0))
                {
                    // A new form needs a document. When none exists, one is created with the given
                    // document type, named after that type, and saved at once so the form can
                    // point to it.
                    if (saFECareForm == null)
                    {
                        saFECareForm = new SAFECareForm();
                        if (document == null)
                        {
                            document = new Document();
							document.CreatedDt = DateTime.UtcNow;
							document.Referral = referral;
							document.Patient = patient;
							document.Author = CurrentUser;
							document.DocumentType = Bus.Dal.GetDocumentTypeByDocumentTypeGUID("e7f41b61-b310-4582-bc09-053615a49cd2", "Referral");
                            document.FileName = document.DocumentType.Name;

                            document.Tags = "";

                            document.Description = document.FileName;
                            dbScope.DbContext.Add(document);
							dbScope.DbContext.SaveChanges();
                        }

                        saFECareForm.Document = document;
                        dbScope.DbContext.Add(saFECareForm);
                    }

                    saFECareForm.Document.UpdatedDt = DateTime.UtcNow;

                    // A DoNothing value in any Images answer skips all image handling. Otherwise
                    // each value is parsed as a document ID, -1 is skipped, and a value that is
                    // not a number makes int.Parse throw.
                    if (!informationImageAnswers.Any(x => x.Value == "DoNothing"))
                    {
                        foreach (MAIDRequestClass.MAIDAnswers images in informationImageAnswers)
                        {
                            var imageDocId = int.Parse(images.Value);
                            if (imageDocId != -1)
                            {
                                var imageDocument = dbScope.DbContext.Documents.Where(y => y.DocumentID == imageDocId).FirstOrDefault();
                                if (imageDocument != null)
                                {
                                    // An image is copied only when it is not already on this
                                    // referral and the user can access its patient. copyFile's
                                    // result becomes the file name in this patient's storage. The
                                    // new record keeps the source's fields but points at this
                                    // referral and patient. For example, the values 12 and -1 copy
                                    // document 12 once and ignore -1.
                                    if ((imageDocument.Referral == null || imageDocument.Referral.ReferralID != referral.ReferralID) && Bus.UserHasAccessToPatient(CurrentUser, imageDocument.Patient))
                                    {
                                        var newFileName = copyFile(Bus.GetDocumentPathName(imageDocument.Patient.PatientID, imageDocument.FileName), Bus.GetDocumentPathName(patient.PatientID, Guid.NewGuid().ToString("N")));
                                        var newDoc = new Document();
                                        newDoc.CreatedDt = imageDocument.CreatedDt;
                                        newDoc.UpdatedDt = imageDocument.UpdatedDt;
                                        newDoc.Referral = referral;
                                        newDoc.Patient = patient;
                                        newDoc.Author = imageDocument.Author;
                                        newDoc.DocumentType = imageDocument.DocumentType;
                                        newDoc.FileName = newFileName;
                                        newDoc.Tags = imageDocument.Tags;
                                        newDoc.Description = imageDocument.Description;
                                        newDoc.Comments = imageDocument.Comments;
                                        newDoc.CommFile = imageDocument.CommFile;
                                        newDoc.CSToolPixelSpacing = imageDocument.CSToolPixelSpacing;
                                        newDoc.CSToolState = imageDocument.CSToolState;
                                        newDoc.DraftDtTm = imageDocument.DraftDtTm;
                                        newDoc.isDraft = imageDocument.isDraft;
                                        newDoc.IsExternalLink = imageDocument.IsExternalLink;
                                        newDoc.isPublicViewable = imageDocument.isPublicViewable;
                                        newDoc.LaunchingUserID = imageDocument.LaunchingUserID;
                                        newDoc.LowResFileName = imageDocument.LowResFileName;
                                        newDoc.Notes = imageDocument.Notes;
                                        newDoc.QuarentinedDocTypeGUID = imageDocument.QuarentinedDocTypeGUID;
                                        newDoc.ShouldHide = imageDocument.ShouldHide;
                                        dbScope.DbContext.Add(newDoc);
                                        dbScope.DbContext.SaveChanges();
                                    }
                                }
                            }
                        }

                        dbScope.DbContext.SaveChanges();
                    }

                    // Form fields are applied after the images and saved, and the form's document
                    // ID is returned.
                    saFECareForm = UpdateMAIDDatabaseInfoDynamically<SAFECareForm>(saFECareForm, informationAnswers, dbScope, saFECareForm.Document.Patient?.Site?.DateFormat);
                    dbScope.DbContext.SaveChanges();
                    returnMessage.DocumentId = saFECareForm.Document.DocumentID;

                    var examProvider = informationAnswers.Where(x => x.DbFieldId == "ExamProvider").FirstOrDefault();
                    if (examProvider != null)
                    {
                        var epAsInt = -1;
                        // A numeric ExamProvider makes that user the author of the document and of
                        // its referral. An ID that matches no user sets both authors to null, and
                        // a non-numeric value changes nothing.
                        if (int.TryParse(examProvider.Value, out epAsInt))
                        {
                            document.Author = dbScope.DbContext.Users.Where(x => x.UserID == epAsInt).FirstOrDefault();
                            document.UpdatedDt = DateTime.UtcNow;
                            document.Referral.Author = document.Author;
                            document.Referral.UpdatedDt = DateTime.Now;
                            dbScope.DbContext.SaveChanges();
                        }
                    }

                    var mentorReviewSubmit = informationAnswers.Where(x => x.DbFieldId == "isMentorReviewSubmit").FirstOrDefault();
                    // Only the exact string "true" starts a mentor review. The form is read again
                    // by document ID, the current user and the UTC time are stored as reviewer,
                    // and each such submission adds a new consultation document and consultation.
                    if(mentorReviewSubmit != null && mentorReviewSubmit.Value == "true")
                    {
                        var safeCare = dbScope.DbContext.SAFECareForms.Where(x => x.Document.DocumentID == document.DocumentID).FirstOrDefault();
                        if(safeCare != null)
                        {
                            safeCare.MRAuthorUserID = CurrentUser.UserID;
                            safeCare.MRAuthorDateTime = DateTime.UtcNow;
                            dbScope.DbContext.SaveChanges();

                            returnMessage.MRAuthorName = Bus.GetUserFullName(CurrentUser);
                            returnMessage.MRAuthorDateTime = DateTime.UtcNow;
                            returnMessage.MRSpecialistID = CurrentUser.UserID;

                            var consultationDoc = new Document();
                            consultationDoc.FileName = consultationDoc.Description = "Consultation";
                            consultationDoc.Patient = patient;
                            consultationDoc.Referral = referral;
                            consultationDoc.Author = CurrentUser;
                            // The consultation document's type is looked up by GUID and is null if
                            // no type has that GUID.
                            consultationDoc.DocumentType = dbScope.DbContext.DocumentTypes.Where(x => x.GUID == "9fd8fd0c-44f8-4788-ac35-0d4eb673780c").FirstOrDefault();//Consultation Form
                            consultationDoc.UpdatedDt = consultationDoc.CreatedDt = DateTime.UtcNow;
                            dbScope.DbContext.Add(consultationDoc);
                            dbScope.DbContext.SaveChanges();

                            var consultation = new Consultation();
                            consultation.Document = consultationDoc;
                            consultation.Referral = referral;
                            consultation.Locked = false;
                            consultation.Complete = false;
                            // The review fields are HTML-encoded before being joined into the
                            // consultation body, so their text shows as text and not as markup.
                            // The consultation starts unlocked and incomplete.
                            consultation.Body = "<br/>" +
                                "<div><b>Physical Abuse Agreement: </b>" + HttpUtility.HtmlEncode(safeCare.MRPhysicalAbuseAgreement) + "</div>" +
                                "<div><b>Physical Abuse Conclusion: </b>" + HttpUtility.HtmlEncode(safeCare.MRPhysicalAbuseConclusion) + "</div>" +
                                "<div><b>Sexual Abuse Agreement: </b>" + HttpUtility.HtmlEncode(safeCare.MRSexualAbuseAgreement) + "</div>" +
                                "<div><b>Sexual Abuse Conclusion: </b>" + HttpUtility.HtmlEncode(safeCare.MRSexualAbuseConclusion) + "</div>" +
                                "<div><b>Comments: </b>" + HttpUtility.HtmlEncode(safeCare.MRComments) + "</div>";
                            consultation.UpdatedDt = consultation.CreatedDt = DateTime.Now;
                            dbScope.DbContext.Add(consultation);
                            dbScope.DbContext.SaveChanges();

                            // The client gets the new consultation document's ID.
                            returnMessage.MRConsultationDocumentID = consultationDoc.DocumentID;
						}
                    }         

                    // IsFinal is set only when the iInfo answers include a SexualMaturity field,
                    // whatever its value.
                    if (informationAnswers.Any(x => x.DbFieldId == "SexualMaturity"))
                    {
                        returnMessage.IsFinal = true;
                    }
                }
            }

			// Access failures and unauthenticated calls return null. Every other path returns this
			// message.
			return returnMessage;
		}
    }
}
