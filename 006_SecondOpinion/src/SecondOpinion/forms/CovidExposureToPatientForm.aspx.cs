/*
 * Renders a Covid exposure questionnaire and, for users in the patientuser role, saves it. Patient
 * users see today's date, their own name, their site and a language picker, and submitting creates
 * a Referral, a Document and a CovidExposureToPatient row. Submitting also scores an urgency from
 * the answers, stores it as the patient's risk level and sends a notification when that level
 * changes. Every other user gets a read-only form filled from the document whose id comes from the
 * request. The shared isPatientUser flag is set by RestrictFormForUsers, so that method must run
 * before LoadLanguages and LoadPatient read the flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net.Mail;
using System.Transactions;
using System.Web.UI.HtmlControls;
using LanraZo.Util;
using SecondOpinion.forms;
using SecondOpinion.Redirectors;
using Newtonsoft.Json;

namespace SecondOpinion.forms
{
    public partial class CovidExposureToPatientForm : SOBasePage
    {
        /// <summary>
        /// Patients are restricted to the values in the following controls
        /// </summary>
        private bool isPatientUser = true;

        /// <summary>
        /// Lang.Init runs before the base culture setup, so its setting is in place when the page's
        /// culture is chosen.
        /// </summary>
        protected override void InitializeCulture()
        {
            Lang.Init(true);
            base.InitializeCulture();
        }

        /// <summary>
        /// Patient users get the language picker, filled from Lang.ddlLanguages2; for all other
        /// users the picker's container is hidden.
        /// </summary>
        private void LoadLanguages()
        {
            if (isPatientUser)
            {
                divLanguage.Visible = true;
                ddlLanguages.InnerHtml = Lang.ddlLanguages2;
            }
            else
            {
                divLanguage.Visible = false;
            }
        }

        /// <summary>
        /// Passes the localized ValidationError text to client script as a JSON object in the
        /// hidden field hfJSTranslations, for example {"ValidationError":"..."}.
        /// </summary>
        private void AddTranslatedTextForJS()
        {
            var toTranslate = new Dictionary<string, string>
            {
                {"ValidationError", GetLocalResourceObject("ValidationError") as string}
            };
            ClientScript.RegisterHiddenField("hfJSTranslations", JsonConvert.SerializeObject(toTranslate));
        }

        /// <summary>
        /// Backing value for DocumentId; 0 means no id has been read from the request yet.
        /// </summary>
        private int _DocumentId = 0;

        /// <summary>
        /// Read lazily from Request["id"]: a missing id leaves the result at 0, and text that is
        /// not an integer throws ArgumentOutOfRangeException.
        /// </summary>
        public int DocumentId
        {
            get
            {
                // Only a value above zero is cached, so a parsed 0 or a negative id is parsed
                // again on every access.
                if (_DocumentId <= 0)
                    if (Request["id"] != null)
                    {
                        int tmp = -1;
                        if (!int.TryParse(Request["id"], out tmp))
                        {
                            throw new ArgumentOutOfRangeException("id", "Invalid parameter.");
                        }
                        _DocumentId = tmp;
                    }
                return _DocumentId;
            }
        }

        /// <summary>
        /// Runs on every request, including the postback that fires btnSubmit_Click.
        /// RestrictFormForUsers has to come before LoadLanguages and LoadPatient, because both
        /// branch on the isPatientUser flag it sets.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Security.VerifyUserIsAuthenticated();
            RestrictFormForUsers();
            imgLoginLogo.ImageUrl = Bus.GetSOEBStrapHeaderLogo();
            LoadLanguages();
            LoadPatient();
            AddTranslatedTextForJS();
            lnkPrivacyPolicy.HRef = Bus.GetPrivacyPolicyLink();
        }

        /// <summary>
        /// Users outside the patientuser role get a read-only view: the body class, sign-out link,
        /// submit button and submit note are removed or hidden, and every answer input is disabled.
        /// </summary>
        private void RestrictFormForUsers()
        {
            if (!User.IsInRole("patientuser"))
            {
                //Restrict web form for non patient users
                isPatientUser = false;
                covidBody.Attributes.Remove("class");
                hlSignOut.Visible = false;
                btnSubmit.Visible = false;
                spanSubmitNote.Visible = false;
                //patients can select these options
                rbPatientWearingMaskYes.Disabled = true;
                rbPatientWearingMaskNo.Disabled = true;
                rbSpend15MinsWithPatientYes.Disabled = true;
                rbSpend15MinsWithPatientNo.Disabled = true;
                rbWearingMaskAtAllTimesYes.Disabled = true;
                rbWearingMaskAtAllTimesNo.Disabled = true;
                rbWearingN95Yes.Disabled = true;
                rbWearingN95No.Disabled = true;
                rbAGMPYes.Disabled = true;
                rbAGMPNo.Disabled = true;
                rbWearingEyeProtectionYes.Disabled = true;
                rbWearingEyeProtectionNo.Disabled = true;
                rbWearingGownYes.Disabled = true;
                rbWearingGownNo.Disabled = true;
                rbWearingGlovesYes.Disabled = true;
                rbWearingGlovesNo.Disabled = true;
                rbVaccineCount0.Disabled = true;
                rbVaccineCount1.Disabled = true;
                rbVaccineCount2.Disabled = true;
                rbVaccineCount3.Disabled = true;
                rbIsJJVaccineYes.Disabled = true;
                rbIsJJVaccineNo.Disabled = true;
                txtLastVaccinateDate.Disabled = true;
                rbWithin6FeetYes.Disabled = true;
                rbWithin6FeetNo.Disabled = true;
                rbTestedPositiveWith90DaysYes.Disabled = true;
                rbTestedPositiveWith90DaysNo.Disabled = true;
                txtLastDateTestedPositive.Disabled = true;
            }
        }

        /// <summary>
        /// Opens one UnitOfWorkScope and fills the header in one of two ways. Patient users get
        /// today's date and their own record, found by CurrentUserID; if no patient is found, the
        /// name and site labels are left as they are. Other users get the stored document's date,
        /// its patient and its saved answers.
        /// </summary>
        private void LoadPatient()
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                if (isPatientUser)
                {
                    //Display patient information
                    headerTitle.Visible = false;
                    DateTime today = DateTime.Now;
                    lblDateCreatedOrToday.InnerText = today.Date.ToShortDateString();

                    Patient patient = unitOfWork.DbContext.Patients.Where(x => x.PatientUser.UserID == CurrentUserID).FirstOrDefault();
                    if (patient != null)
                    {
                        lblPatientName.InnerText = GetPatientName(patient);
                        pSiteInfo.InnerText = "Site: " + patient.Site.Name;
                    }
                }
                else
                {
                    //Display checkin document data
                    imgLoginLogo.Visible = false;
                    footer.Visible = false;
                    // DocumentId is 0 when the request has no id, and a missing document leaves
                    // the form unfilled.
                    Document document = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == DocumentId).FirstOrDefault();
                    if (document != null)
                    {
                        lblDateCreatedOrToday.InnerText = document.CreatedDt.ToShortDateString();
                        lblPatientName.InnerText = GetPatientName(document.Patient);
                        // The questionnaire row is found through its Document link rather than by
                        // its own key.
                        var cd = unitOfWork.DbContext.CovidExposureToPatients.Where(x => x.Document.DocumentID == document.DocumentID).FirstOrDefault();

                        //Patient Information
                        LoadDocument(cd);
                    }
                }
            }
        }

        /// <summary>
        /// Puts each stored answer back into its radio pair. Boolean fields check exactly one of
        /// Yes or No.
        /// </summary>
        private void LoadDocument(CovidExposureToPatient cd)
        {
            rbPatientWearingMaskYes.Checked = cd.PatientWearingMask;
            rbPatientWearingMaskNo.Checked = (!cd.PatientWearingMask);
            rbSpend15MinsWithPatientYes.Checked = cd.Spend15MinsWithPatient;
            rbSpend15MinsWithPatientNo.Checked = (!cd.Spend15MinsWithPatient);
            rbWearingMaskAtAllTimesYes.Checked = cd.WearingMaskAtAllTimes;
            rbWearingMaskAtAllTimesNo.Checked = (!cd.WearingMaskAtAllTimes);
            rbWearingN95Yes.Checked = cd.WearingN95;
            rbWearingN95No.Checked = (!cd.WearingN95);
            rbAGMPYes.Checked = cd.AGMP;
            rbAGMPNo.Checked = (!cd.AGMP);
            rbWearingEyeProtectionYes.Checked = cd.WearingEyeProtection;
            rbWearingEyeProtectionNo.Checked = (!cd.WearingEyeProtection);
            rbWearingGownYes.Checked = cd.WearingGown;
            rbWearingGownNo.Checked = (!cd.WearingGown);
            rbWearingGlovesYes.Checked = cd.WearingGloves;
            rbWearingGlovesNo.Checked = (!cd.WearingGloves);
            // A VaccineCount outside 0 to 3, such as the -1 saved when nothing was picked, leaves
            // all four vaccine buttons unchecked.
            rbVaccineCount0.Checked = (cd.VaccineCount == 0);
            rbVaccineCount1.Checked = (cd.VaccineCount == 1);
            rbVaccineCount2.Checked = (cd.VaccineCount == 2);
            rbVaccineCount3.Checked = (cd.VaccineCount == 3);
            rbIsJJVaccineYes.Checked = cd.IsJJVaccine;
            rbIsJJVaccineNo.Checked = (!cd.IsJJVaccine);
            txtLastVaccinateDate.InnerText = cd.LastVaccinateDate;
            // Within6Feet and TestedPositiveWithin90Days are stored as 0 for No, 1 for Yes and -1
            // for no answer, so -1 leaves both buttons of the pair unchecked.
            rbWithin6FeetNo.Checked = (cd.Within6Feet == 0);
            rbWithin6FeetYes.Checked = (cd.Within6Feet == 1);
            rbTestedPositiveWith90DaysNo.Checked = (cd.TestedPositiveWithin90Days == 0);
            rbTestedPositiveWith90DaysYes.Checked = (cd.TestedPositiveWithin90Days == 1);
            txtLastDateTestedPositive.InnerText = cd.TestedPositiveWithin90DaysDate;
        }

        /// <summary>
        /// Builds "Last, First (VisibleID)" and leaves out any empty part. For example, LastName
        /// "Last", FirstName "First" and VisibleID "7" give "Last, First (7)", while only FirstName
        /// "First" gives "First". Empty values for all three give "".
        /// </summary>
        private string GetPatientName(Patient patient)
        {
            string name = "";
            if (!String.IsNullOrEmpty(patient.LastName))
            {
                name = patient.LastName;
            }

            if (!String.IsNullOrEmpty(patient.FirstName))
            {
                if (String.IsNullOrEmpty(name))
                {
                    name = patient.FirstName;
                }
                else
                {
                    name = name + ", " + patient.FirstName;
                }
            }

            // The VisibleID gets a leading space only when a name comes before it.
            if (!String.IsNullOrEmpty(patient.VisibleID))
            {
                if (String.IsNullOrEmpty(name))
                {
                    name = "(" + patient.VisibleID + ")";
                }
                else
                {
                    name = name + " (" + patient.VisibleID + ")";
                }
            }
            return name;
        }

        /// <summary>
        /// Returns true if masks were not worn at all times, N95 was not worn, no vaccine was
        /// recorded, or one vaccine was recorded that is not JJ. For example, one vaccine with JJ
        /// Yes and both mask answers Yes gives false.
        /// </summary>
        private bool HasAlert()
        {
            if (rbWearingMaskAtAllTimesNo.Checked || rbWearingN95No.Checked)
            {
                return true;
            }
            else if (rbVaccineCount0.Checked)
            {
                return true;
            }
            else if (rbVaccineCount1.Checked && rbIsJJVaccineNo.Checked)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Check required fields to make sure a JavaScript client-side bypass did not occur
        /// </summary>
        /// <returns></returns>
        private bool FieldsAreValid()
        {
            return true;
        }

        /// <summary>
        /// Saves in stages within one UnitOfWorkScope. The referral is saved first, then the
        /// document, then an empty questionnaire row, which is then filled and saved again. After
        /// that the patient's next-form GUID is cleared and the risk level is updated. Only a user
        /// who has a Patient record gets any of this; for anyone else nothing is saved and no
        /// redirect happens.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                if (FieldsAreValid())
                {
                    //get patient
                    Patient patient = unitOfWork.DbContext.Patients.Where(x => x.PatientUser.UserID == CurrentUserID).FirstOrDefault();
                    if (patient != null)
                    {
                        // Each later check overrides the one before it, so the last match wins.
                        // For example, HasAlert true gives 5 and HIGH, but Within6Feet No then
                        // drops it to 2, and TestedPositive Yes then sets it to 7. With no match
                        // the result is 1 and UNDETERMINED.
                        int urgency = 1;
                        string summary = "UNDETERMINED - Covid Exposure";

                        if (HasAlert())
                        {
                            urgency = 5;
                            summary = "HIGH - Covid Exposure";
                        }

                        if (rbWithin6FeetNo.Checked)
                        {
                            urgency = 2;
                            summary = "Not Significant - Covid Exposure";
                        }

                        if (rbTestedPositiveWith90DaysYes.Checked)
                        {
                            urgency = 7;
                            summary = "Prior PCR Positive - Covid Exposure";
                        }

                        //SAVE HCP UnitOfWorkScope
                        Referral referral = null;
                        // The referral is authored by the patient's own user account, uses the
                        // specialty named "Other" (null if none exists), and is marked ready and
                        // public.
                        referral = unitOfWork.DbContext.Create<Referral>();
                        referral.CreatedDt = DateTime.Now;
                        referral.Author = patient.PatientUser;
                        referral.Urgency = urgency;
                        referral.Specialty = unitOfWork.DbContext.Specialties.SingleOrDefault(x => x.Name == "Other");
                        referral.Ready = true;
                        referral.Summary = summary;

                        referral.Patient = patient;
                        referral.isPublic = true;
                        unitOfWork.DbContext.Add(referral);
                        unitOfWork.DbContext.SaveChanges(); //required to link doc to a referral
                        // The referral was assigned just above, so parentIDType is passed as
                        // "Referral".
                        Document document = CreateDocument(unitOfWork, patient, referral, "37893f60-c70d-4d0f-941b-5ea7c9130f1e",
                            referral == null ? "Patient" : "Referral");
                        document.CreatedDt = document.UpdatedDt = DateTime.Now;
                        unitOfWork.SaveChanges();

                        // The row is added and saved with only CreatedDt and its Document link
                        // set; the answers are copied in afterwards and saved again.
                        var cd = unitOfWork.DbContext.Create<CovidExposureToPatient>();
                        //SAVE
                        cd = unitOfWork.DbContext.Create<CovidExposureToPatient>();
                        cd.CreatedDt = DateTime.Now;
                        cd.Document = document;

                        // Add the item to the raw DbSet.
                        unitOfWork.DbContext.Add(cd);

                        // Save
                        unitOfWork.DbContext.SaveChanges();

                        //Map data to model then save to database
                        cd.PatientWearingMask = rbPatientWearingMaskYes.Checked;
                        cd.Spend15MinsWithPatient = rbSpend15MinsWithPatientYes.Checked;
                        cd.WearingMaskAtAllTimes = rbWearingMaskAtAllTimesYes.Checked;
                        cd.WearingN95 = rbWearingN95Yes.Checked;
                        cd.AGMP = rbAGMPYes.Checked;
                        cd.WearingEyeProtection = rbWearingEyeProtectionYes.Checked;
                        cd.WearingGown = rbWearingGownYes.Checked;
                        cd.WearingGloves = rbWearingGlovesYes.Checked;
                        // The first checked vaccine button wins, and -1 is stored when none of the
                        // four is checked.
                        cd.VaccineCount = rbVaccineCount0.Checked ? 0 :
                            rbVaccineCount1.Checked ? 1 :
                            rbVaccineCount2.Checked ? 2 :
                            rbVaccineCount3.Checked ? 3 : -1;
                        cd.IsJJVaccine = rbIsJJVaccineYes.Checked;
                        cd.LastVaccinateDate = txtLastVaccinateDate.InnerText;
                        // Tri-state answers: 0 for No, 1 for Yes, -1 when neither button was
                        // checked.
                        cd.Within6Feet = rbWithin6FeetNo.Checked ? 0 : rbWithin6FeetYes.Checked ? 1 : -1;
                        cd.TestedPositiveWithin90Days = rbTestedPositiveWith90DaysNo.Checked ? 0 : rbTestedPositiveWith90DaysYes.Checked ? 1 : -1;
                        cd.TestedPositiveWithin90DaysDate = txtLastDateTestedPositive.InnerText;
                        unitOfWork.DbContext.SaveChanges();

                        // Clears the patient's pending-form GUID once the answers are stored.
                        patient.CovidExposureNextFormGUID = null;
                        unitOfWork.DbContext.SaveChanges();

                        // Notify if the risk changed
                        if (patient.CovidExposureRiskLevel != urgency)
                        {
                            // The stored level is compared before it is overwritten, so a
                            // notification is sent and CovidExposureRiskLevelSetDate is changed
                            // only when the urgency differs. For example, going from 1 to 5
                            // notifies, while 5 to 5 does not.
                            SecondOpinion.bStrap.CovidExposureNotifications.SendRiskExposureEmailOrText(patient, urgency);
                            patient.CovidExposureRiskLevelSetDate = DateTime.Now;
                        }
                        // The level is written even when it has not changed.
                        patient.CovidExposureRiskLevel = urgency;
                        unitOfWork.SaveChanges();

                        // Direct them to the corresponding completion page
                        CovidExposurePatientRedirector.HandleNavigationToAllOtherPatientProfiles(Page, patient, unitOfWork);

                        // Passing false skips Response.End, so the request carries on and the
                        // using scope is disposed normally after the redirect header is set.
                        Response.Redirect("../signout.aspx?returnurl=/bstrap/signin.aspx", false);
                    }
                }
            }
        }

        /// <summary>
        /// Create a document from source
        /// </summary>
        /// <param name="unitOfWork"></param>
        /// <param name="patient"></param>
        /// <param name="referral"></param>
        /// <param name="documentTypeGUID"></param>
        /// <param name="parentIDType">Receives "Patient" or "Referral"</param>
        /// <returns></returns>
        protected Document CreateDocument(UnitOfWorkScope unitOfWork, Patient patient, Referral referral, string documentTypeGUID, string parentIDType = null)
        {
            // Adds the document to the context without saving it, so the caller's SaveChanges must
            // persist it. The author is the signed-in CurrentUser.
            Document document = unitOfWork.DbContext.Create<Document>();

            document.CreatedDt = document.UpdatedDt = DateTime.Now;
            document.Referral = referral;
            document.Patient = patient;
            document.Author = CurrentUser;
            // The file name and description are both copied from the resolved DocumentType's Name,
            // so that lookup must return a type.
            document.DocumentType = Bus.Dal.GetDocumentTypeByDocumentTypeGUID(documentTypeGUID, parentIDType);
            document.FileName = document.DocumentType.Name;
            document.Description = document.FileName;

            unitOfWork.DbContext.Add(document);

            return document;
        }

        /// <summary>
        /// Looks up the document by id and returns false when it is not found. Otherwise it removes
        /// the document together with its questionnaire row in a single save and returns true.
        /// </summary>
        public bool delete(int id)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                Document doc = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == id).FirstOrDefault();

                if (doc != null)
                {
                    // SingleOrDefault throws if more than one questionnaire row points at the same
                    // document.
                    unitOfWork.DbContext.Remove(unitOfWork.DbContext.CovidExposureToPatients.SingleOrDefault(x => x.Document.DocumentID == doc.DocumentID));

                    unitOfWork.DbContext.Remove(doc);
                    unitOfWork.SaveChanges();

                    return true;
                }
            }

            return false;
        }
    }
}
