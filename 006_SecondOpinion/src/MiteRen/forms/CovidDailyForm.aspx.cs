/*
 * Runs a daily symptom questionnaire page in one of two modes, chosen by role. Users in the
 * "patientuser" role fill in and submit today's answers; any other user sees a read-only copy of a
 * stored answer set, picked by the "id" request value. Page_Load fixes the order: the role check
 * runs first and sets isPatientUser, which LoadLanguages and LoadPatient then read. On submit,
 * HasAlert scores the yes/no radio pairs, and a positive result first creates a referral. A
 * Document row and a CovidDaily row holding every answer are then saved, the answers are sent to
 * the WHOGoData API as a follow-up questionnaire, and the user is signed out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using MiteRen.DataModel;
using MiteRen.Bus;
using SecondOpinion.integrations.WHOGoData;
using static SecondOpinion.integrations.WHOGoData.WHOGDRequests;
using static SecondOpinion.integrations.WHOGoData.WHOGDResponses;
using Newtonsoft.Json;


namespace MiteRen.forms
{
    public partial class CovidDailyForm : SOBasePage
    {
        /// <summary>
        /// Starts as true and is cleared only by RestrictFormForUsers, so that method must run
        /// before anything that reads this flag. Each request builds a new page instance, so the
        /// value is set again on every postback.
        /// </summary>
        private bool isPatientUser = true;
        protected override void InitializeCulture()
        {
            // Runs Lang.Init before the base culture setup; InitializeCulture runs early in the
            // page life cycle, ahead of Page_Load and the control events.
            Lang.Init(true);
            base.InitializeCulture();
        }

        /// <summary>
        /// Shows the language picker only to patient users. The dropdown content is a ready-made
        /// HTML string from Lang.ddlLanguages2, set as inner HTML rather than bound as list items.
        /// </summary>
        private void LoadLanguages()
        {
            if (isPatientUser)
            {
                divLanguage.Visible = true;
                this.ddlLanguages.InnerHtml = Lang.ddlLanguages2;
            }
            else
                divLanguage.Visible = false;
        }

        private void AddTranslatedTextForJS()
        {

            // Passes localized strings to client script as one JSON object in a hidden field named
            // hfJSTranslations, e.g. {"ValidationError":"..."}. The text comes from the page's
            // local resources, so adding a key here also needs a matching resource entry.
            Dictionary<string, string> jsTranslations = new Dictionary<string, string>();
            jsTranslations.Add("ValidationError", GetLocalResourceObject("ValidationError") as string);

            ClientScript.RegisterHiddenField(
                    "hfJSTranslations", JsonConvert.SerializeObject(jsTranslations));
        }

        /// <summary>
        /// Backing value for DocumentId; stays 0 until the property reads the request value.
        /// </summary>
        private int _DocumentId { get; set; }

        /// <summary>
        /// Parses the "id" request value on first read and caches it. For example, id=42 returns
        /// 42, no id returns 0, and id=abc throws ArgumentOutOfRangeException. A parsed value of 0
        /// or below leaves the cache at or below 0, so the parsing repeats on the next read.
        /// </summary>
        public int DocumentId
        {
            get
            {

                if (_DocumentId <= 0 && Request["id"] != null)
                {
                    int parsedInt = -1;
                    if (!int.TryParse(Request["id"], out parsedInt))
                    {
                        throw new ArgumentOutOfRangeException("id", "Invalid parameter.");
                    }
                    _DocumentId = parsedInt;
                }
                return _DocumentId;
            }
        }

        /// <summary>
        /// Runs on every request, postbacks included, so the page is set up again before
        /// btnSubmit_Click fires. RestrictFormForUsers must come before LoadLanguages and
        /// LoadPatient, because both branch on isPatientUser.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Security.VerifyUserIsAuthenticated();
            RestrictFormForUsers();
            this.imgLoginLogo.ImageUrl = Bus.GetSOEBStrapHeaderLogo();
            LoadLanguages();
            LoadPatient();
            AddTranslatedTextForJS();

            lnkPrivacyPolicy.HRef = Bus.GetPrivacyPolicyLink();
        }

        /// <summary>
        /// Turns the page into a view-only display for users outside the "patientuser" role. It
        /// clears the patient flag, removes the body's class attribute, and hides sign-out, submit
        /// and the submit note. It also disables every answer radio and the three acknowledgement
        /// checkboxes. Patients keep the page as the markup defines it.
        /// </summary>
        private void RestrictFormForUsers()
        {
            if (!this.User.IsInRole("patientuser"))
            {
                this.isPatientUser = false;
                this.covidBody.Attributes.Remove("class");
                this.hlSignOut.Visible = false;
                this.btnSubmit.Visible = false;
                this.spanSubmitNote.Visible = false;
                this.rbCoughNewOrWorseNo.Disabled = true;
                this.rbCoughNewOrWorseYes.Disabled = true;
                this.rbDiarrheaNo.Disabled = true;
                this.rbDiarrheaYes.Disabled = true;
                this.rbFeverNo.Disabled = true;
                this.rbFeverYes.Disabled = true;
                this.rbHeadacheNo.Disabled = true;
                this.rbHeadacheYes.Disabled = true;
                this.rbNauseaOrVomitingNo.Disabled = true;
                this.rbNauseaOrVomitingYes.Disabled = true;
                this.rbNewFatigueNo.Disabled = true;
                this.rbNewFatigueYes.Disabled = true;
                this.rbNewMusclePainNo.Disabled = true;
                this.rbNewMusclePainYes.Disabled = true;
                this.rbRunnyNoseNo.Disabled = true;
                this.rbRunnyNoseYes.Disabled = true;
                this.rbSelfIsolatingNo.Disabled = true;
                this.rbSelfIsolatingYes.Disabled = true;
                this.rbShortBreathNo.Disabled = true;
                this.rbShortBreathYes.Disabled = true;
                this.rbSoreThroatNo.Disabled = true;
                this.rbSoreThroatYes.Disabled = true;
                this.rbTastOrSmellLostNo.Disabled = true;
                this.rbTastOrSmellLostYes.Disabled = true;
                this.rbUseOfFeverReducingMedsNo.Disabled = true;
                this.rbUseOfFeverReducingMedsYes.Disabled = true;
                this.rbFeverishChillsNo.Disabled = true;
                this.rbFeverishChillsYes.Disabled = true;
                this.rbIrritabilityConfusionNo.Disabled = true;
                this.rbIrritabilityConfusionYes.Disabled = true;
                this.chkCorrectAndFullyDiscloses.Disabled = true;
                this.chkOffense.Disabled = true;
                this.chkStored.Disabled = true;
            }
        }

        /// <summary>
        /// Fills in the header for the current mode inside one unit of work. Patients see today's
        /// date and their own name, found by matching the patient's user to CurrentUserID; if there
        /// is no match, the name stays empty. Other users see the creation date, the patient name
        /// and the stored answers of the document picked by DocumentId. If no document matches, the
        /// form stays blank.
        /// </summary>
        private void LoadPatient()
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                if (this.isPatientUser)
                {
                    headerTitle.Visible = false;
                    lblDateCreatedOrToday.InnerText = DateTime.Now.Date.ToShortDateString();
                    var patient = unitOfWork.DbContext.Patients.Where(x => x.PatientUser.UserID == CurrentUserID).FirstOrDefault();
                    if (patient != null)
                    {
                        this.lblPatientName.InnerText = this.GetPatientName(patient);
                    }
                }
                else
                {
                    imgLoginLogo.Visible = false;
                    footer.Visible = false;
                    var document = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == this.DocumentId).FirstOrDefault();
                    if (document != null)
                    {
                        lblDateCreatedOrToday.InnerText = document.CreatedDt.ToShortDateString();
                        this.lblPatientName.InnerText = GetPatientName(document.Patient);
                        // Only the first answer row linked to the document is shown.
                        CovidDaily cd = unitOfWork.DbContext.CovidDailys.Where(x => x.Document.DocumentID == document.DocumentID).FirstOrDefault();
                        LoadDocument(cd);
                    }
                }
            }
        }

        /// <summary>
        /// Copies stored answers into the controls. Each question is a Yes/No radio pair, so Yes
        /// gets the stored flag and No gets its opposite; a stored false therefore shows as a
        /// checked No, not as unanswered. The three acknowledgements map to single checkboxes.
        /// </summary>
        private void LoadDocument(CovidDaily cd)
        {
            this.rbCoughNewOrWorseNo.Checked = !cd.CoughNewOrWorse;
            this.rbCoughNewOrWorseYes.Checked = cd.CoughNewOrWorse;
            this.rbDiarrheaNo.Checked = !cd.Diarrhea;
            this.rbDiarrheaYes.Checked = cd.Diarrhea;
            this.rbFeverNo.Checked = !cd.Fever;
            this.rbFeverYes.Checked = cd.Fever;
            this.rbHeadacheNo.Checked = !cd.Headache;
            this.rbHeadacheYes.Checked = cd.Headache;
            this.rbNauseaOrVomitingNo.Checked = !cd.NauseaOrVomiting;
            this.rbNauseaOrVomitingYes.Checked = cd.NauseaOrVomiting;
            this.rbNewFatigueNo.Checked = !cd.NewFatigue;
            this.rbNewFatigueYes.Checked = cd.NewFatigue;
            this.rbNewMusclePainNo.Checked = !cd.NewMusclePain;
            this.rbNewMusclePainYes.Checked = cd.NewMusclePain;
            this.rbRunnyNoseNo.Checked = !cd.RunnyNose;
            this.rbRunnyNoseYes.Checked = cd.RunnyNose;
            this.rbSelfIsolatingNo.Checked = !cd.SelfIsolating;
            this.rbSelfIsolatingYes.Checked = cd.SelfIsolating;
            this.rbShortBreathNo.Checked = !cd.ShortBreath;
            this.rbShortBreathYes.Checked = cd.ShortBreath;
            this.rbSoreThroatNo.Checked = !cd.SoreThroat;
            this.rbSoreThroatYes.Checked = cd.SoreThroat;
            this.rbTastOrSmellLostNo.Checked = !cd.TastOrSmellLost;
            this.rbTastOrSmellLostYes.Checked = cd.TastOrSmellLost;
            this.rbUseOfFeverReducingMedsNo.Checked = !cd.UseOfFeverReducingMeds;
            this.rbUseOfFeverReducingMedsYes.Checked = cd.UseOfFeverReducingMeds;
            this.rbFeverishChillsNo.Checked = !cd.FeverishChills;
            this.rbFeverishChillsYes.Checked = cd.FeverishChills;
            this.rbIrritabilityConfusionNo.Checked = !cd.IrritabilityConfusion;
            this.rbIrritabilityConfusionYes.Checked = cd.IrritabilityConfusion;
            this.chkCorrectAndFullyDiscloses.Checked = cd.AWKFullyDisclose;
            this.chkOffense.Checked = cd.AWKOffense;
            this.chkStored.Checked = cd.AWKSecureDatabase;
        }

        /// <summary>
        /// Builds a display name from whichever of last name, first name and VisibleID are
        /// non-empty. For example, "L", "F" and "V1" give "L, F (V1)"; with only "F" and "V1" the
        /// result is "F (V1)"; with only "V1" it is "(V1)"; with none it is an empty string.
        /// </summary>
        private string GetPatientName(Patient patient)
        {
            string strPatientName = "";

            if (!string.IsNullOrEmpty(patient.LastName))
            {
                strPatientName = patient.LastName;
            }
            if (!string.IsNullOrEmpty(patient.FirstName))
            {
                if (string.IsNullOrEmpty(strPatientName))
                {
                    strPatientName = patient.FirstName;
                }
                else
                {
                    strPatientName += ", " + patient.FirstName;
                }
            }
            if (!string.IsNullOrEmpty(patient.VisibleID))
            {
                if (string.IsNullOrEmpty(strPatientName))
                {
                    strPatientName = "(" + patient.VisibleID + ")";
                }
                else
                {
                    strPatientName = strPatientName + " (" + patient.VisibleID + ")";
                }
            }
            return strPatientName;
        }

        /// <summary>
        /// Returns true as soon as any symptom question, or the fever-reducing medication question,
        /// has Yes checked. It reads only the checked state, so a pair left unanswered counts as no
        /// alert. For example, all No with self-isolation Yes gives false, but all No gives true
        /// because of the self-isolation rule below.
        /// </summary>
        private bool HasAlert()
        {
            if (this.rbCoughNewOrWorseYes.Checked) 
            { 
                return true; 
            }
            else if (this.rbDiarrheaYes.Checked) 
            { 
                return true; 
            }
            else if (this.rbFeverYes.Checked) 
            { 
                return true; 
            }
            else if (this.rbHeadacheYes.Checked) 
            { 
                return true; 
            }
            else if (this.rbNauseaOrVomitingYes.Checked) 
            { 
                return true; 
            }
            else if (this.rbNewFatigueYes.Checked) 
            { 
                return true; 
            }
            else if (this.rbNewMusclePainYes.Checked) 
            { 
                return true; 
            }
            else if (this.rbRunnyNoseYes.Checked) 
            { 
                return true; 
            }
            else if (this.rbSelfIsolatingNo.Checked) 
            { 
                // Self-isolation is the one question where a No raises the alert.
                return true; 
            }
            else if (this.rbShortBreathYes.Checked) 
            { 
                return true; 
            }
            else if (this.rbSoreThroatYes.Checked) 
            { 
                return true; 
            }
            else if (this.rbTastOrSmellLostYes.Checked) 
            { 
                return true; 
            }
            else if (this.rbFeverishChillsYes.Checked) 
            { 
                return true; 
            }
            else if (this.rbIrritabilityConfusionYes.Checked) 
            { 
                return true; 
            }
            else if (this.rbUseOfFeverReducingMedsYes.Checked) 
            { 
                return true; 
            }
            else 
                return false;
        }

        /// <summary>
        /// Saves a patient's submission. The patient is found from CurrentUserID; if there is none,
        /// nothing is saved and the user is not redirected. SaveChanges runs after each step in
        /// turn: the optional referral, then the document, then the CovidDaily row, then its
        /// answers. This way the referral exists before the document that links to it, and the
        /// document exists before the answer row that points to it.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                Patient patient = unitOfWork.DbContext.Patients.Where(x => x.PatientUser.UserID == CurrentUserID).FirstOrDefault();
                if (patient != null)
                {
                    Referral referral = null;

                    // An alert creates a referral with fixed values: urgency 4, the specialty
                    // named "Other", summary "COVID Follow-up", marked ready and public, and
                    // authored by the patient's own user. The specialty is null if no specialty
                    // has that name, and the lookup throws if several do.
                    if (this.HasAlert())
                    {
                        referral = unitOfWork.DbContext.Create<Referral>();
                        referral.CreatedDt = DateTime.Now;
                        referral.Author = patient.PatientUser;
                        referral.Urgency = 4;
                        referral.Specialty = unitOfWork.DbContext.Specialties.SingleOrDefault(x => x.Name == "Other");
                        referral.Ready = true;
                        referral.Summary = "COVID Follow-up";
                        referral.Patient = patient;
                        referral.isPublic = true;
                        unitOfWork.DbContext.Add(referral);
                        unitOfWork.DbContext.SaveChanges();
                    }

                    // Looks up the document type by a fixed GUID and a parent kind: "Referral"
                    // when a referral was just created, "Patient" otherwise.
                    Document doc = CreateDocument(unitOfWork, patient, referral, "9c0bb8fb-09c1-43dd-8efa-a27244ed6bc9", referral == null ? "Patient" : "Referral");
                    doc.CreatedDt = doc.UpdatedDt = DateTime.Now;
                    unitOfWork.SaveChanges();

                    CovidDaily cd;
                    cd = unitOfWork.DbContext.Create<CovidDaily>();
                    cd = unitOfWork.DbContext.Create<CovidDaily>();
                    cd.CreatedDt = DateTime.Now;
                    cd.Document = doc;
                    unitOfWork.DbContext.Add(cd);
                    unitOfWork.DbContext.SaveChanges();
                    // Each answer is taken from the Yes radio of its pair, so an unanswered
                    // question is stored as false.
                    cd.CoughNewOrWorse = this.rbCoughNewOrWorseYes.Checked;
                    cd.Diarrhea = this.rbDiarrheaYes.Checked;
                    cd.Fever = this.rbFeverYes.Checked;
                    cd.Headache = this.rbHeadacheYes.Checked;
                    cd.NauseaOrVomiting = this.rbNauseaOrVomitingYes.Checked;
                    cd.NewFatigue = this.rbNewFatigueYes.Checked;
                    cd.NewMusclePain = this.rbNewMusclePainYes.Checked;
                    cd.RunnyNose = this.rbRunnyNoseYes.Checked;
                    cd.SelfIsolating = this.rbSelfIsolatingYes.Checked;
                    cd.ShortBreath = this.rbShortBreathYes.Checked;
                    cd.SoreThroat = this.rbSoreThroatYes.Checked;
                    cd.TastOrSmellLost = this.rbTastOrSmellLostYes.Checked;
                    cd.UseOfFeverReducingMeds = this.rbUseOfFeverReducingMedsYes.Checked;
                    
                    cd.FeverishChills = this.rbFeverishChillsYes.Checked;
                    cd.IrritabilityConfusion = this.rbIrritabilityConfusionYes.Checked;
                    cd.AWKFullyDisclose = this.chkCorrectAndFullyDiscloses.Checked;
                    cd.AWKOffense = this.chkOffense.Checked;
                    cd.AWKSecureDatabase = this.chkStored.Checked;
                    unitOfWork.DbContext.SaveChanges();

                    // The answers are sent on before the redirect. Passing false to Redirect lets
                    // the request finish instead of aborting the thread, and the target signs the
                    // user out with a return to the sign-in page.
                    this.SaveToGoData(cd);
                    Response.Redirect("../signout.aspx?returnurl=/bstrap/signin.aspx", false);
                }
            }
        }

        /// <summary>
        /// Maps the saved answers onto a FollowUpRequest and passes it to
        /// API.SaveFollowUpQuestionnaire under the patient's VisibleID. It opens its own unit of
        /// work and looks the patient up again by CurrentUserID; if there is no match, nothing is
        /// sent. HasAlert is read again from the posted controls and sets both the status
        /// (Seen_Not_Ok or Seen_Ok) and the symptomatic answer. Each answer is a one-item list.
        /// </summary>
        private void SaveToGoData(CovidDaily cd)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                Patient patient = unitOfWork.DbContext.Patients.Where(x => x.PatientUser.UserID == CurrentUserID).FirstOrDefault();
                if (patient != null)
                {
                    var fups = new FollowUpRequest();
                    // The "o" format gives a round-trip ISO 8601 string; because the time is UTC,
                    // it ends in Z.
                    fups.date = DateTime.UtcNow.ToString("o");
                    fups.statusId = this.HasAlert() ? FollowUpRequest.Status.Seen_Not_Ok.Value : FollowUpRequest.Status.Seen_Ok.Value;
                    fups.targeted = true;
                    fups.questionnaireAnswers = new FollowUpRequest.QuestionnaireAnswers()
                    {
                        CNF_symptomatic_asymptomatic = new List<FollowUpRequest.QuestionnaireAnswers.QAnswere>() { (this.HasAlert() ? new FollowUpRequest.QuestionnaireAnswers.QAnswere(true) : new FollowUpRequest.QuestionnaireAnswers.QAnswere(false)) },
                        CNF_cough = new List<FollowUpRequest.QuestionnaireAnswers.QAnswere>() { new FollowUpRequest.QuestionnaireAnswers.QAnswere(cd.CoughNewOrWorse) },
                        CNF_fever = new List<FollowUpRequest.QuestionnaireAnswers.QAnswere>() { new FollowUpRequest.QuestionnaireAnswers.QAnswere(cd.Fever) },
                        CNF_chills = new List<FollowUpRequest.QuestionnaireAnswers.QAnswere>() { new FollowUpRequest.QuestionnaireAnswers.QAnswere(cd.FeverishChills) },
                        CNF_runny_nose = new List<FollowUpRequest.QuestionnaireAnswers.QAnswere>() { new FollowUpRequest.QuestionnaireAnswers.QAnswere(cd.RunnyNose) },
                        CNF_sore_throat = new List<FollowUpRequest.QuestionnaireAnswers.QAnswere>() { new FollowUpRequest.QuestionnaireAnswers.QAnswere(cd.SoreThroat) },
                        CNF_short_breath = new List<FollowUpRequest.QuestionnaireAnswers.QAnswere>() { new FollowUpRequest.QuestionnaireAnswers.QAnswere(cd.ShortBreath) },
                        CNF_muscle_pain = new List<FollowUpRequest.QuestionnaireAnswers.QAnswere>() { new FollowUpRequest.QuestionnaireAnswers.QAnswere(cd.NewMusclePain) },
                        CNF_fatigue = new List<FollowUpRequest.QuestionnaireAnswers.QAnswere>() { new FollowUpRequest.QuestionnaireAnswers.QAnswere(cd.NewFatigue) },
                        CNF_headache = new List<FollowUpRequest.QuestionnaireAnswers.QAnswere>() { new FollowUpRequest.QuestionnaireAnswers.QAnswere(cd.Headache) },
                        CNF_nausea_vomitting = new List<FollowUpRequest.QuestionnaireAnswers.QAnswere>() { new FollowUpRequest.QuestionnaireAnswers.QAnswere(cd.NauseaOrVomiting) },
                        CNF_diarrhea = new List<FollowUpRequest.QuestionnaireAnswers.QAnswere>() { new FollowUpRequest.QuestionnaireAnswers.QAnswere(cd.Diarrhea) },
                        CNF_irritability_confusion = new List<FollowUpRequest.QuestionnaireAnswers.QAnswere>() { new FollowUpRequest.QuestionnaireAnswers.QAnswere(cd.IrritabilityConfusion) },
                        CNF_fever_reducing_medication = new List<FollowUpRequest.QuestionnaireAnswers.QAnswere>() { new FollowUpRequest.QuestionnaireAnswers.QAnswere(cd.UseOfFeverReducingMeds) },
                        CNF_loss_of_tase_or_smell = new List<FollowUpRequest.QuestionnaireAnswers.QAnswere>() { new FollowUpRequest.QuestionnaireAnswers.QAnswere(cd.TastOrSmellLost) },
                        CNF_symptoms_other = new List<FollowUpRequest.QuestionnaireAnswers.QAnswere>() { new FollowUpRequest.QuestionnaireAnswers.QAnswere("Self Isolating: " + (cd.SelfIsolating ? "Yes" : "No")) }
                    };

                    API.SaveFollowUpQuestionnaire(patient.VisibleID, fups);
                }
            }
        }

        /// <summary>
        /// Creates a Document and adds it to the context without saving it, so the caller must call
        /// SaveChanges. The author is the logged-in user, and the type comes from Bus.Dal by GUID
        /// and parent kind. File name and description both take the type's name. A null referral
        /// leaves the document tied only to the patient.
        /// </summary>
        protected Document CreateDocument(UnitOfWorkScope unitOfWork, Patient patient, Referral referral, string documentTypeGUID, string parentIDType = null)
        {
            Document doc = unitOfWork.DbContext.Create<Document>();
            doc.CreatedDt = doc.UpdatedDt = DateTime.Now;
            doc.Referral = referral;
            doc.Patient = patient;
            doc.Author = base.CurrentUser;
            doc.DocumentType = Bus.Dal.GetDocumentTypeByDocumentTypeGUID(documentTypeGUID, parentIDType);
            doc.FileName = doc.DocumentType.Name;
            doc.Description = doc.FileName;
            unitOfWork.DbContext.Add(doc);

            return doc;
        }

        /// <summary>
	    /// Deletes a COVID daily document and its answers.
	    /// </summary>
	    /// <param name="id">The identifier of the document to delete.</param>
	    /// <returns>True when the document was found and deleted, otherwise false.</returns>
	    public bool delete(int id)
	    {
            // Removes the answer row and then its document within one unit of work, and saves
            // once. An id with no matching document returns false and changes nothing. The answer
            // lookup throws if more than one row links to the document.
            using (var unitOfWork = new UnitOfWorkScope())
            {
                var doc = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == id).FirstOrDefault();
                if (doc != null)
                {
                    unitOfWork.DbContext.Remove(unitOfWork.DbContext.CovidDailys.SingleOrDefault(x => x.Document.DocumentID == doc.DocumentID));
                    unitOfWork.DbContext.Remove(doc);
                    unitOfWork.SaveChanges();                     
                    
                    return true;
                }
            }
            return false;
        }

	}
    
}
