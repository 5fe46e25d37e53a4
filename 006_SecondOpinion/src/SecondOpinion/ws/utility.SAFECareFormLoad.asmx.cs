/*
 * Loads a SAFE-CARE form's data as a flat list of answers, each tagged with a field ID and a
 * section ID (iInfo, pInfo or rInfo). The method first builds the exam provider list for the site
 * found from the request. When a document is given, it then adds the stored form's fields, mentor
 * review details and image links, and takes the patient and referral from that document. Patient
 * and referral fields follow, each only when the current user can access the patient. A final
 * SectionIndex answer records how many of those two sections were filled, starting from -1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services;
using log4net;
using SecondOpinion.Bus;
using System.Web;
using System.Drawing.Imaging;
using System.Web.UI.WebControls;
using System.Web.UI;
using SecondOpinion.DataModel;
using System.Net.Mail;
using System.Drawing.Text;
using System.Reflection;
using System.DirectoryServices;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        [WebMethod(EnableSession = true)]
        public SafeCareResponseClass Get_SAFECareFormData(MAIDRequestClass request)
        {
            // Starts at -1 and gains one for the patient section and one for the referral section,
            // so SectionIndex ends as -1, 0 or 1. With both sections loaded it is 1.
            int ansIndex = -1;

            SafeCareResponseClass ret = new SafeCareResponseClass();

            // The response echoes the request IDs. A loaded document later replaces the patient
            // and referral IDs with its own.
            ret.DocumentId = request.DocumentId;
            ret.PatientId = request.PatientId;
            ret.ReferralId = request.ReferralId;

            ret.Answers = new List<SafeCareResponseClass.Answeres>();

            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                // Providers are users of the resolved site other than those with the patientuser,
                // supersiteadmin or serviceadmin role. Each is named "Last, First" and the list is
                // sorted by that text.
                ret.ExamProviders = new List<SafeCareResponseClass.ExamProviderInfoClass>();
                // CU keeps the current user for the access checks below. When it is null, the
                // provider list stays empty and no document, patient or referral answers are
                // added.
                User CU = CurrentUser;

                if (CurrentUser != null)
                {

                    ///Identifies site
                    var usingSiteId = 0;
                    // The site comes from the first positive ID in the order site, patient,
                    // document. If none is positive, usingSiteId stays 0, and only users linked to
                    // a site with ID 0 are listed.
                    if (request.SiteId > 0)
                    {
                        usingSiteId = request.SiteId;
                    }
                    else if (request.PatientId > 0)
                    {
                        var dbPat = (from x in scope.DbContext.Patients where x.PatientID == request.PatientId select x).FirstOrDefault();
                        usingSiteId = dbPat.Site.SiteID;
                    }
                    else if (request.DocumentId > 0)
                    {
                        var dbDoc = (from x in scope.DbContext.Documents where x.DocumentID == request.DocumentId select x).FirstOrDefault();
                        usingSiteId = dbDoc.Patient.Site.SiteID;
                    }

                    /// Exam provider list
                    ret.ExamProviders = (from x in scope.DbContext.Users where x.Roles != "patientuser" && x.Roles != "supersiteadmin" && x.Roles != "serviceadmin" && x.Sites.Any(y => y.SiteID == usingSiteId) select new SafeCareResponseClass.ExamProviderInfoClass { Name = x.LastName + ", " + x.FirstName, Id = x.UserID }).OrderBy(x => x.Name).ToList();
                }

                // Default date format, replaced by the site's format when a document is loaded.
                var dateFormat = "MM/dd/yyyy";
                
                if (request.DocumentId != -1)
                {
                    var dbDocument = (from x in scope.DbContext.Documents where x.DocumentID == request.DocumentId select x).FirstOrDefault();
                    // A user without access to the document's patient gets the response built so
                    // far. That response lacks the SectionIndex answer, which only the normal path
                    // adds at the end.
                    if (CU == null || !Bus.UserHasAccessToPatient(CU, dbDocument.Patient))
                    {
                        return ret;
                    }
                    ret.PatientId = dbDocument.Patient.PatientID;
                    // Overwriting the request IDs makes the patient and referral sections below
                    // load the document's own patient and referral, not the ones the caller sent.
                    // A document without a referral gives -1, which skips the referral section.
                    request.PatientId = ret.PatientId;
                    request.ReferralId = (dbDocument.Referral == null) ? -1 : dbDocument.Referral.ReferralID;
                    ret.ReferralId = request.ReferralId;

                    // The document's author is sent as the selected exam provider, as a user ID
                    // string.
                    ret.Answers.Add(new SafeCareResponseClass.Answeres { DbFieldId = "ExamProvider", Value = dbDocument.Author.UserID.ToString(), SectionId = "iInfo" });

                    var dbSF = (from x in scope.DbContext.SAFECareForms where x.Document.DocumentID == dbDocument.DocumentID select x).FirstOrDefault();
                    // Form dates use the patient's site format, or MM/dd/yyyy when the site has
                    // none.
                    dateFormat = (String.IsNullOrEmpty(dbSF.Document.Patient.Site.DateFormat)) ? "MM/dd/yyyy" : dbSF.Document.Patient.Site.DateFormat;

                    // Mentor review details are sent only when an author ID is stored and still
                    // matches a user.
                    if (dbSF.MRAuthorUserID > 0)
                    {
                        var mrAuthor = scope.DbContext.Users.Where(x => x.UserID == dbSF.MRAuthorUserID).FirstOrDefault();
                        if (mrAuthor != null)
                        {
                            ret.MRAuthorName = Bus.GetUserFullName(mrAuthor);
                            // SpecifyKind marks the stored time as UTC without shifting it, so
                            // serialization treats it as UTC.
                            ret.MRAuthorDateTime = DateTime.SpecifyKind(dbSF.MRAuthorDateTime, DateTimeKind.Utc);
                            ret.MRSpecialistID = dbSF.MRAuthorUserID;
                        }
                    }

                    //Fills the list of all images attached to conversation
                    if (dbSF.Document.Referral != null)
                    {
                        // Documents of three types on the referral are taken in creation order.
                        // Each one that docIsImage accepts adds an Images answer holding its
                        // resolved URL, with size=t in the URL replaced by size=l.
                        var docs = dbSF.Document.Referral.Documents.Where(x => x.DocumentType.GUID == "e79ebfe1-080e-4c94-b9e1-de242919cc82" || x.DocumentType.GUID == "8796565b-dc2f-47ea-a1b9-3db50ea4af6a" || x.DocumentType.GUID == "bccb038e-8dd2-431a-aaad-99e125e352dc").ToList();
                        docs = docs.OrderBy(x => x.CreatedDt).ToList();

                        foreach (var doc in docs)
                        {
                            if (docIsImage(doc))
                            {
                                var imgUrl = ResolveUrl(GetImageUrl(doc)).Replace("size=t", "size=l");
                                ret.Answers.Add(new SafeCareResponseClass.Answeres { DbFieldId = "Images", Value = imgUrl, SectionId = "iInfo" });
                            }
                        }
                    }

                    //Save each field of SAFECareForm data in of the answers
                    System.Type type = dbSF.GetType();
                    // Every public property of the form, apart from Document and Images, becomes
                    // an iInfo answer named after the property.
                    PropertyInfo[] properties = type.GetProperties();

                    foreach (PropertyInfo propertyInfo in properties)
                    {
                        var val = "";

                        // A property whose value is null throws on ToString. The empty catch drops
                        // just that property, and the loop goes on with the rest.
                        try 
                        { 
                            if (propertyInfo.Name != "Document" && propertyInfo.Name != "Images")
                            {
                                if (propertyInfo.PropertyType == typeof(DateTime)) //we are displaying a datetime - using standard format (or site-specific same)
                                {
                                    val = propertyInfo.GetValue(dbSF, null).ToString();
                                    // DateTime values are turned to text, parsed back, then
                                    // rewritten in the site format. DateTime.MinValue, the default
                                    // of an unset DateTime, becomes an empty string.
                                    var valDt = DateTime.Parse(val);
                                    if (valDt == DateTime.MinValue)
                                        val = "";
                                    else
                                    {
                                        // A time of exactly midnight, to the minute, shows the
                                        // date only. Any other time gets " HH:mm" appended, so a
                                        // value at 14:05 ends in 14:05.
                                        if (valDt.Hour == 0 && valDt.Minute == 0)
                                            val = valDt.ToString(dateFormat);
                                        else
                                            val = valDt.ToString(dateFormat + " HH:mm");
                                    }
                                }
                                else
                                {
                                    val = propertyInfo.GetValue(dbSF, null).ToString();
                                }
                                ret.Answers.Add(new SafeCareResponseClass.Answeres { DbFieldId = propertyInfo.Name, Value = val, SectionId = "iInfo" });
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }


                if (request.PatientId != -1)
                {
                    var dbPatient = (from x in scope.DbContext.Patients where x.PatientID == request.PatientId select x).FirstOrDefault();
                    // Patient fields are added only when the patient exists and the current user
                    // can access it.
                    if (dbPatient != null && CU != null && Bus.UserHasAccessToPatient(CU, dbPatient))
                    {
                        dateFormat = (String.IsNullOrEmpty(dbPatient.Site.DateFormat)) ? "MM/dd/yyyy" : dbPatient.Site.DateFormat;
                        ret.Answers.Add(new SafeCareResponseClass.Answeres { DbFieldId = "VisibleID", Value = dbPatient.VisibleID, SectionId = "pInfo" });
                        ret.Answers.Add(new SafeCareResponseClass.Answeres { DbFieldId = "FirstName", Value = dbPatient.FirstName, SectionId = "pInfo" });
                        ret.Answers.Add(new SafeCareResponseClass.Answeres { DbFieldId = "LastName", Value = dbPatient.LastName, SectionId = "pInfo" });
                        ret.Answers.Add(new SafeCareResponseClass.Answeres { DbFieldId = "Gender", Value = dbPatient.Gender, SectionId = "pInfo" });
                        ret.Answers.Add(new SafeCareResponseClass.Answeres { DbFieldId = "Race", Value = dbPatient.Race, SectionId = "pInfo" });
                        ansIndex++;
                    }
                }

                if (request.ReferralId != -1)
                {
                    var dbReferral = (from x in scope.DbContext.Referrals where x.ReferralID == request.ReferralId select x).FirstOrDefault();
                    // Access to the referral is judged by access to the referral's patient.
                    if (dbReferral != null && CU != null && Bus.UserHasAccessToPatient(CU, dbReferral.Patient))
                    {
                        ret.Answers.Add(new SafeCareResponseClass.Answeres { DbFieldId = "Summary", Value = dbReferral.Summary, SectionId = "rInfo" });
                        ret.Answers.Add(new SafeCareResponseClass.Answeres { DbFieldId = "HERegBody_ExtenderContentEditable", Value = dbReferral.Body, SectionId = "rInfo" });
                        Dictionary<int, string> urgencyList = new Dictionary<int, string>();
                        DropDownList dummyURL = new DropDownList();
                        // The site's urgency list maps the stored urgency number to its display
                        // text. The drop-down argument is not read afterwards. An urgency number
                        // missing from the list makes the dictionary indexer throw.
                        forms.referral_form.InitUrgencyList(dbReferral.Patient.Site.SiteID, ref urgencyList, ref dummyURL);
                        ret.Answers.Add(new SafeCareResponseClass.Answeres { DbFieldId = "UrgencyCategory", Value = urgencyList[dbReferral.Urgency], SectionId = "rInfo" });
                        ansIndex++;
                        var comma = "";
                        // Assigned doctors are joined as "First Last" separated by commas, and the
                        // trailing ", " is trimmed, so two doctors give "A B, C D". No Reviewers
                        // answer is added when there are no doctors.
                        if (dbReferral.Doctors!= null && dbReferral.Doctors.Count > 0) {
                            foreach (var refDr in dbReferral.Doctors)
                            {
                                comma += refDr.User.FirstName + " " + refDr.User.LastName + ", ";
                            }
                            var ids = comma.TrimEnd(' ');
                            comma = ids.TrimEnd(',');
                            ret.Answers.Add(new SafeCareResponseClass.Answeres { DbFieldId = "Reviewers", Value = comma, SectionId = "iInfo" });                            
                        }
                    }
                }
            }
            // SectionIndex carries no section ID and is added after the database scope has closed.
            ret.Answers.Add(new SafeCareResponseClass.Answeres { DbFieldId = "SectionIndex", Value = ansIndex.ToString() });

            return ret;
        }

    }
}
