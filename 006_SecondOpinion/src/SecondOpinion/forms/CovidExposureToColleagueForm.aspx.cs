/*
 * Runs a COVID colleague-exposure questionnaire page in two modes chosen by role: a patient user
 * fills in a blank form, and any other user sees a saved form read-only, chosen by the id request
 * value. Page_Load checks authentication and then calls RestrictFormForUsers, which must come
 * first because it clears the isPatientUser flag that the later steps branch on. On submit, the
 * answers set a risk level, and a referral, a document and the form record are saved in that order
 * within one unit of work. The patient's stored risk level is then updated, with a notification
 * sent when it changes. A separate delete method removes a saved form together with its document.
 */
using System;
using System.Linq;
using System.Web.UI;
using Newtonsoft.Json;
using SecondOpinion;
using SecondOpinion.bStrap;
using SecondOpinion.Redirectors;

namespace SecondOpinion.forms {
    public partial class CovidExposureToColleagueForm : SOBasePage {
        /// <summary>
        /// Lang.Init runs ahead of the base call, the lifecycle step where the page culture is
        /// settled before controls load.
        /// </summary>
        protected override void InitializeCulture() {
            Lang.Init(true);
            base.InitializeCulture();
        }
        /// <summary>
        /// Starts true and is cleared only by RestrictFormForUsers. The language picker, the data
        /// loading and the read-only switch all depend on it, so that method must run before them.
        /// </summary>
        private bool isPatientUser = true;
        private void LoadLanguages() {
            if (isPatientUser) {
                divLanguage.Visible = true;
                ddlLanguages.InnerHtml = Lang.ddlLanguages2;
            }
            else {
                divLanguage.Visible = false;
            }

        }

        void AddTranslatedTextForJS() {
            var dict = new System.Collections.Generic.Dictionary<string, string>
            {
                {"ValidationError", GetLocalResourceObject("ValidationError") as string}

            };
            // Localized strings reach client script as JSON in a hidden field named
            // hfJSTranslations. If the lookup yields no string, the value serializes as null.
            ClientScript.RegisterHiddenField("hfJSTranslations", JsonConvert.SerializeObject(dict));
        }



        /// <summary>
        /// Cached parsed id. A value of zero or less means it has not been parsed yet.
        /// </summary>
        private int _DocumentId { get; set; }
        public int DocumentId {
            get {
                // Parses the id request value on first use and caches it. With no id the result
                // stays 0, which matches no document, and a non-numeric id throws. A parsed value
                // of 0 or below is stored but parsed again on every access, because the cache test
                // fails for it.
                if (_DocumentId <= 0) {
                    if (Request["id"] != null) {
                        int id = -1;
                        if (!Int32.TryParse(Request["id"], out id))
                            throw new ArgumentOutOfRangeException("id", "Invalid parameter.");
                        else
                            _DocumentId = id;
                    }
                }
                return _DocumentId;
            }
        }

        protected void Page_Load(object sender, EventArgs e) {
            Security.VerifyUserIsAuthenticated();
            // Must come before LoadLanguages and LoadPatient, which branch on the isPatientUser
            // flag this call sets.
            RestrictFormForUsers();
            imgLoginLogo.ImageUrl = Bus.GetSOEBStrapHeaderLogo();
            LoadLanguages();
            LoadPatient();
            AddTranslatedTextForJS();
            lnkPrivacyPolicy.HRef = Bus.GetPrivacyPolicyLink();
        }

        /// <summary>
        /// For non-patient users, hides sign-out and submit and disables every input, so the page
        /// becomes a read-only view of a saved form. It also removes the class attribute from
        /// covidBody.
        /// </summary>
        private void RestrictFormForUsers() {
            if (!User.IsInRole("patientuser")) {
                isPatientUser = false;
                covidBody.Attributes.Remove("class");
                hlSignOut.Visible = false;
                btnSubmit.Visible = false;
                spanSubmitNote.Visible = false;
                rbWearingMaskAtAllTimesYes.Disabled = true;
                rbWearingMaskAtAllTimesNo.Disabled = true;
                txtMaskingNotMaintainedHCWNames.Disabled = true;
                txtWearingEyeFaceProtectionHCWNames.Disabled = true;
                txtWearingMaskAtAllTimesHCWNames.Disabled = true;
                rbMaskingNotMaintainedYes.Disabled = true;
                rbMaskingNotMaintainedNo.Disabled = true;
                rbWearingEyeFaceProtectionYes.Disabled = true;
                rbWearingEyeFaceProtectionNo.Disabled = true;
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
        /// Patient users get today's date plus their own name and site, found through their user
        /// ID. Other users get the created date, the patient name and the answers of the document
        /// selected by DocumentId. When no matching patient or document exists, the labels are left
        /// unset.
        /// </summary>
        private void LoadPatient() {
            using (var unitOfWork = new UnitOfWorkScope()) {
                if (isPatientUser) {
                    headerTitle.Visible = false;
                    var today = DateTime.Now;
                    lblDateCreatedOrToday.InnerText = today.Date.ToShortDateString();
                    var patient = unitOfWork.DbContext.Patients.Where(x => x.PatientUser.UserID == CurrentUserID).FirstOrDefault();
                    if (patient != null) {
                        lblPatientName.InnerText = GetPatientName(patient);
                        // The patient's Site must be present, because its name is read here
                        // without a check.
                        pSiteInfo.InnerText = "Site: "+patient.Site.Name;
                    }
                } else {
                    imgLoginLogo.Visible = false;
                    footer.Visible = false;
                    var document = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == DocumentId).FirstOrDefault();
                    if (document != null) {
                        lblDateCreatedOrToday.InnerText = document.CreatedDt.ToShortDateString();
                        lblPatientName.InnerText = GetPatientName(document.Patient);
                        // The answer row is matched through its document's ID. LoadDocument reads
                        // it directly, so a displayed document needs its CovidExposureToColleague
                        // row.
                        var d = unitOfWork.DbContext.CovidExposureToColleagues.Where(x => x.Document.DocumentID == document.DocumentID).FirstOrDefault();
                        LoadDocument(d);
                    }
                }

            }
        }

        /// <summary>
        /// Copies saved answers into the controls. Boolean answers set each Yes/No pair as
        /// complements. Integer answers check a radio only for the values 0 to 3, or 0 and 1, so a
        /// stored -1 (no choice) leaves every radio in that group unchecked.
        /// </summary>
        private void LoadDocument(CovidExposureToColleague cd) {
            rbWearingMaskAtAllTimesYes.Checked = cd.WearingMaskAtAllTimes;
            rbWearingMaskAtAllTimesNo.Checked = !cd.WearingMaskAtAllTimes;
            txtWearingMaskAtAllTimesHCWNames.InnerText = cd.HCWNames;
            rbMaskingNotMaintainedYes.Checked = cd.MaskingNotMaintained;
            rbMaskingNotMaintainedNo.Checked = !cd.MaskingNotMaintained;
            txtMaskingNotMaintainedHCWNames.InnerText = cd.MaskingNotMaintainedHCWNames;
            rbWearingEyeFaceProtectionYes.Checked = cd.WearingEyeFaceProtection;
            rbWearingEyeFaceProtectionNo.Checked = !cd.WearingEyeFaceProtection;
            txtWearingEyeFaceProtectionHCWNames.InnerText = cd.WearingEyeFaceProtectionHCWNames;
            rbVaccineCount0.Checked = cd.VaccineCount == 0;
            rbVaccineCount1.Checked = cd.VaccineCount == 1;
            rbVaccineCount2.Checked = cd.VaccineCount == 2;
            rbVaccineCount3.Checked = cd.VaccineCount == 3;
            rbIsJJVaccineYes.Checked = cd.IsJJVaccine;
            rbIsJJVaccineNo.Checked = !cd.IsJJVaccine;
            txtLastVaccinateDate.InnerText = cd.LastVaccinateDate;
            rbWithin6FeetNo.Checked = cd.Within6Feet == 0;
            rbWithin6FeetYes.Checked = cd.Within6Feet == 1;
            rbTestedPositiveWith90DaysNo.Checked = cd.TestedPositiveWithin90Days == 0;
            rbTestedPositiveWith90DaysYes.Checked = cd.TestedPositiveWithin90Days == 1;
            txtLastDateTestedPositive.InnerText = cd.TestedPositiveWithin90DaysDate;
        }


        /// <summary>
        /// Builds "Last, First (VisibleID)" and drops any empty part with its separator. For
        /// example, last name L, no first name and ID 7 gives "L (7)"; if all three are empty the
        /// result is an empty string.
        /// </summary>
        private string GetPatientName(Patient patient) {
            string result = "";
            if (!string.IsNullOrEmpty(patient.LastName))
                result = patient.LastName;
            if (!string.IsNullOrEmpty(patient.FirstName)) {
                if (string.IsNullOrEmpty(result))
                    result = patient.FirstName;
                else
                    result = result + ", " + patient.FirstName;
            }
            if (!string.IsNullOrEmpty(patient.VisibleID)) {
                if (string.IsNullOrEmpty(result))
                    result = "(" + patient.VisibleID + ")";
                else
                    result = result + " (" + patient.VisibleID + ")";
            }
            return result;
        }

        /// <summary>
        /// Signals high risk when the colleague was not masked at all times, when zero doses were
        /// recorded, or when exactly one dose was recorded with the IsJJVaccine No radio checked.
        /// </summary>
        private bool HasAlert() {
            if (rbWearingMaskAtAllTimesNo.Checked) return true;
            if (rbVaccineCount0.Checked) return true;
            if (rbVaccineCount1.Checked && rbIsJJVaccineNo.Checked) return true;
            return false;
        }

        private bool FieldsAreValid() {
            return true;
        }

        /// <summary>
        /// The submit button is visible only to patient users. The patient is found from the
        /// signed-in user, and nothing is saved if none is found.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e) {
            using (var unitOfWork = new UnitOfWorkScope()) {
                if (FieldsAreValid()) {
                    var patient = unitOfWork.DbContext.Patients.Where(x => x.PatientUser.UserID == CurrentUserID).FirstOrDefault();
                    if (patient != null) {
                        // Later checks override earlier ones, so the last one that applies wins:
                        // the default is 1, HasAlert gives 5, not within six feet gives 2, and a
                        // positive test within 90 days gives 7. For example, unmasked but not
                        // within six feet ends at 2, while a prior positive always ends at 7.
                        int riskLevel = 1;
                        string Remarks = "UNDETERMINED - Covid Exposure";
                        if (HasAlert()) {
                            riskLevel = 5;
                            Remarks = "HIGH - Covid Exposure";
                        }
                        if (rbWithin6FeetNo.Checked) {
                            riskLevel = 2; //not significant
                            Remarks = "Not Significant - Covid Exposure";
                        }
                        if (rbTestedPositiveWith90DaysYes.Checked) {
                            riskLevel = 7;
                            Remarks = "Prior PCR Positive - Covid Exposure";
                        }
                        Referral referral = null;
                        referral = unitOfWork.DbContext.Create<Referral>();
                        referral.CreatedDt = DateTime.Now;
                        referral.Author = patient.PatientUser;
                        referral.Urgency = riskLevel;
                        // SingleOrDefault leaves Specialty null when no specialty is named Other,
                        // and throws if more than one has that name.
                        referral.Specialty = unitOfWork.DbContext.Specialties.SingleOrDefault(x => x.Name == "Other");//covid specialty (Other)
                        referral.Ready = true;
                        referral.Summary = Remarks;
                        referral.Patient = patient;
                        referral.isPublic = true;
                        unitOfWork.DbContext.Add(referral);
                        // Saved before the document is built, so the document can reference the
                        // stored referral.
                        unitOfWork.DbContext.SaveChanges();//save

                        // referral is non-null here, so the parent type passed is always
                        // "Referral". The GUID selects the document type through Bus.Dal.
                        var document = CreateDocument(unitOfWork, patient, referral, "a23e9363-3749-4eeb-ab9a-acc8ef8ce4ab", referral == null ? "Patient" : "Referral");
                        document.CreatedDt = document.UpdatedDt = DateTime.Now;
                        unitOfWork.SaveChanges();

                        var form = unitOfWork.DbContext.Create<CovidExposureToColleague>();
                        form = unitOfWork.DbContext.Create<CovidExposureToColleague>();
                        form.CreatedDt = DateTime.Now;
                        form.Document = document;
                        // The form row is first saved with only its date and document, then filled
                        // from the controls and saved again.
                        unitOfWork.DbContext.Add(form);
                        unitOfWork.DbContext.SaveChanges();

                        form.WearingMaskAtAllTimes = rbWearingMaskAtAllTimesYes.Checked;
                        form.HCWNames = txtWearingMaskAtAllTimesHCWNames.InnerText;
                        form.MaskingNotMaintained = rbMaskingNotMaintainedYes.Checked;
                        form.MaskingNotMaintainedHCWNames = txtMaskingNotMaintainedHCWNames.InnerText;
                        form.WearingEyeFaceProtection = rbWearingEyeFaceProtectionYes.Checked;
                        form.WearingEyeFaceProtectionHCWNames = txtWearingEyeFaceProtectionHCWNames.InnerText;
                        // Maps the checked radio to its dose count, storing -1 when none is
                        // checked. Within6Feet and TestedPositiveWithin90Days below use the same
                        // 0/1/-1 scheme that LoadDocument reads back.
                        form.VaccineCount = rbVaccineCount0.Checked ? 0 :
                                            rbVaccineCount1.Checked ? 1 :
                                            rbVaccineCount2.Checked ? 2 :
                                            rbVaccineCount3.Checked ? 3 : -1;
                        form.IsJJVaccine = rbIsJJVaccineYes.Checked;
                        form.LastVaccinateDate = txtLastVaccinateDate.InnerText;
                        form.Within6Feet = rbWithin6FeetNo.Checked ? 0 : rbWithin6FeetYes.Checked ? 1 : -1;
                        form.TestedPositiveWithin90Days = rbTestedPositiveWith90DaysNo.Checked ? 0 : rbTestedPositiveWith90DaysYes.Checked ? 1 : -1;
                        form.TestedPositiveWithin90DaysDate = txtLastDateTestedPositive.InnerText;
                        unitOfWork.DbContext.SaveChanges();
                        patient.CovidExposureNextFormGUID = null;
                        unitOfWork.DbContext.SaveChanges();
                        // The notification is sent and the set date stamped only when the new
                        // level differs from the stored one. The level itself is written in either
                        // case.
                        if (patient.CovidExposureRiskLevel != riskLevel) {
                            CovidExposureNotifications.SendRiskExposureEmailOrText(patient, riskLevel);
                            patient.CovidExposureRiskLevelSetDate = DateTime.Now;
                        }
                        patient.CovidExposureRiskLevel = riskLevel;
                        unitOfWork.SaveChanges();
                        // The redirector runs before the sign-out redirect. Response.Redirect then
                        // ends the request, sending the browser to sign out with the sign-in page
                        // as the return URL.
                        CovidExposurePatientRedirector.HandleNavigationToAllOtherPatientProfiles(this.Page, patient, unitOfWork);
                        Response.Redirect("../signout.aspx?returnurl=/bstrap/signin.aspx");
                    }
                }
            }
        }

        #region Document
        /// <summary>
        /// Creates and adds a document without saving it; the caller must save. The document is
        /// tied to the referral and patient, authored by the current user, and named and described
        /// after its document type.
        /// </summary>
        protected Document CreateDocument(UnitOfWorkScope unitOfWork, Patient patient, Referral referral, string documentTypeGUID, string parentIDType = null) {
            var d = unitOfWork.DbContext.Create<Document>();
            d.CreatedDt = d.UpdatedDt = DateTime.Now;
            d.Referral = referral;
            d.Patient = patient;
            d.Author = CurrentUser;
            d.DocumentType = Bus.Dal.GetDocumentTypeByDocumentTypeGUID(documentTypeGUID, parentIDType);
            d.FileName = d.DocumentType.Name;
            d.Description = d.FileName;

            
            unitOfWork.DbContext.Add(d);
            return d;
        }
        #endregion
        #region Revoke
        /// <summary>
        /// Removes the form's answer row and its document in one save, then returns true. It
        /// returns false when no document has that ID or when any step throws, because exceptions
        /// are caught and discarded.
        /// </summary>
        public bool delete(int id) {
            using (var unitOfWork = new UnitOfWorkScope()) {
                try {
                    var doc = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == id).FirstOrDefault();
                    if (doc != null) {
                        unitOfWork.DbContext.Remove(unitOfWork.DbContext.CovidExposureToColleagues.SingleOrDefault(x => x.Document.DocumentID == doc.DocumentID));
                        unitOfWork.DbContext.Remove(doc);
                        unitOfWork.SaveChanges();
                        return true;
                    }
                } catch (Exception ex) {
                }
                return false;
            }
        }
        #endregion
    }
}
