/*
 * Code-behind for a pre-operative questionnaire web form that opens, creates, drafts, submits and
 * deletes questionnaire records tied to a patient document. Page_Load prepares the language menu,
 * lock rights, links and customize flag, then hands off to ProcessRequest; the OpenObject and
 * CreateObject overrides fill the form. LoadControls must run before UpdateControls, since it sets
 * the per-request flags (patient user, lock, share) that decide whether the toolbar shows edit,
 * cancel, draft and lock buttons. Each database touch opens its own UnitOfWorkScope, and hidden
 * fields carry ids, lock state and edit mode across postbacks to the browser.
 */
using AjaxControlToolkit;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace SecondOpinion.forms
{
    public class PreOPQuestionnaireForm : SOFormBasePage
    {
        /// <summary>
        /// Each protected field is bound by ASP.NET to the server control with the same ID in the
        /// page markup, so renaming one without the markup leaves it null at runtime.
        /// </summary>
        protected HtmlGenericControl pageTitle;
        protected Literal Literal305;
        protected HtmlForm Form1;
        protected ScriptManager ScriptManager1;
        /// <summary>
        /// Hidden fields round-trip to the browser on every postback; the flag-style ones are
        /// written as the strings "True" or "False", and hfId is what btnSubmit_Click parses to
        /// find the questionnaire again.
        /// </summary>
        protected HiddenField hfId;
        protected HiddenField hfIsLocked;
        protected HiddenField hfHasRightToLock;
        protected HiddenField hfLockedByUsername;
        protected HiddenField hfDocumentID;
        protected HiddenField hfPatientID;
        protected HiddenField hfReferralID;
        protected HiddenField hfIsEditing;
        protected HiddenField hfIsPatientUserOpening;
        protected HtmlInputHidden hidIsEditing;
        protected HiddenField hfDateFormat;
        protected HiddenField hidCanCustomize;
        protected HtmlGenericControl divLanguage;
        protected HtmlGenericControl divTopBarEdit;
        protected Literal Literal306;
        protected HtmlButton btnEdit;
        protected HtmlGenericControl divTopBarCancel;
        protected Literal Literal307;
        protected HtmlButton btnCancel;
        protected HtmlGenericControl divTopBarDraft;
        protected Literal Literal308;
        protected HtmlButton btnDraft;
        protected HtmlGenericControl divTopBarLock;
        protected Literal Literal309;
        protected HtmlGenericControl lblLockedBy;
        protected HtmlButton btnLock;
        protected HtmlGenericControl divTopBarSummary;
        protected HtmlGenericControl divTopBarPrint;
        protected Literal Literal310;
        protected HtmlGenericControl ddlLanguages;
        protected HtmlInputText txtPatientName;
        protected HtmlInputText txtPatientDOB;
        protected HtmlInputText txtMedicareNumber;
        protected HtmlInputText txtHospitalIdentificationNumber;
        protected HtmlInputText txtDateCreated;
        protected HtmlInputRadioButton rbQCompletedByPatient;
        protected HtmlInputRadioButton rbQCompletedByPartner;
        protected HtmlTextArea txtQCompletedByPartnerName;
        protected HtmlInputRadioButton rbQCompletedByOther;
        protected HtmlTextArea txtQCompletedByOtherDetails;
        protected HtmlInputRadioButton rbHavePrimaryCareProviderYes;
        protected HtmlInputText txtSurgicalConsultationPrimaryProvider;
        protected HtmlInputRadioButton rbHavePrimaryCareProviderNo;
        protected HtmlInputRadioButton rbPrivateHealthInsuranceYes;
        protected HtmlInputText txtPrivateHealthInsurance;
        protected HtmlInputRadioButton rbPrivateHealthInsuranceNo;
        protected HtmlInputText txtSurgicalConsultationDate;
        protected HtmlInputText txtSurgicalConsultationSurgeon;
        protected HtmlInputText txtPlannedSurgeryDate;
        protected HtmlInputCheckBox cbSurgeryPlannedLefJointReplacement;
        protected HtmlInputCheckBox cbSurgeryPlannedRightJointReplacement;
        protected HtmlInputCheckBox cbSurgeryPlannedTotalHipReplacement;
        protected HtmlInputRadioButton rbSurgeryPlannedTHRALateral;
        protected HtmlInputRadioButton rbSurgeryPlannedTHRAPosterior;
        protected HtmlInputRadioButton rbSurgeryPlannedTHRAAnterior;
        protected HtmlInputRadioButton rbSurgeryPlannedTHRAUnknown;
        protected HtmlInputCheckBox cbSurgeryPlannedRevisionOfTHR;
        protected HtmlInputText txtSurgeryPlannedDateOfPreviousTHRSurgery;
        protected HtmlInputCheckBox cbSurgeryPlannedTotalKneeReplacement;
        protected HtmlInputCheckBox cbSurgeryPlannedRevisionOfRKR;
        protected HtmlInputText txtSurgeryPlannedDateOfPreviousTKRSurgery;
        protected HtmlInputCheckBox cbGenHealthPrevOthoSurgery;
        protected HtmlTextArea txtGenHealthPrevOrthoSurgeryDetails;
        protected HtmlInputCheckBox cbGenHealthRheumOrOsteroInJoints;
        protected HtmlTextArea txtGenHealthRheumOrOsteroInJointsDetails;
        protected HtmlInputCheckBox cbGenHealthDiabetes;
        protected HtmlTextArea txtGenHealthDiabetesDetails;
        protected HtmlInputCheckBox cbGenHealthDeclineInMemoryOrThinking;
        protected HtmlTextArea txtGenHealthDeclineInMemoryOrThinkingDetails;
        protected HtmlInputCheckBox cbGenHealthCardiaCondition;
        protected HtmlTextArea txtGenHealthCardiacConditionDetails;
        protected HtmlInputCheckBox cbGenHealthNeuroCondition;
        protected HtmlTextArea txtGenHealthNeuroConditionDetails;
        protected HtmlInputCheckBox cbGenHealthObesity;
        protected HtmlTextArea txtGenHealthObesityDetails;
        protected HtmlInputCheckBox cbGenHealthOther;
        protected HtmlTextArea txtGenHealthOtherDetails;
        protected HtmlInputCheckBox cbReviewedForPrepNoMaterials;
        protected HtmlInputCheckBox cbReviewedForPrepAGuide;
        protected HtmlInputCheckBox cbReviewedForPrepWhatToKnow;
        protected HtmlAnchor hlPFDHipGuide;
        protected HtmlAnchor hlPFDKneeGuide;
        protected HtmlInputRadioButton rbStayAfterSurgCurrentHome;
        protected HtmlInputRadioButton rbStayAfterSurgUnknonw;
        protected HtmlInputRadioButton rbStayAfterSurgOther;
        protected HtmlTextArea txtStayAfterSurgOtherDetails;
        protected HtmlInputCheckBox cbSupportUnsure;
        protected HtmlInputCheckBox cbSupportLiveInPerson;
        protected HtmlInputCheckBox cbSupportLiveInWithHygiene;
        protected HtmlInputCheckBox cbSupportLiveInWithMealPrep;
        protected HtmlInputCheckBox cbSupportLiveInWithHomeCare;
        protected HtmlInputCheckBox cbSupportLiveInWithYardCare;
        protected HtmlInputCheckBox cbSupportLiveInWithPetCare;
        protected HtmlInputCheckBox cbSupportLiveInWithNecessaryErrands;
        protected HtmlInputRadioButton rbSupportLiveInConfirmedSupportYes;
        protected HtmlInputRadioButton rbSupportLiveInConfirmedSupportNo;
        protected HtmlTextArea txtSupportLiveInContactInfo;
        protected HtmlInputCheckBox cbSupportVisiting;
        protected HtmlInputCheckBox cbSupportVisitingWithHygeine;
        protected HtmlInputCheckBox cbSupportVisitingWithMealPrep;
        protected HtmlInputCheckBox cbSupportVisitingWithHomeCare;
        protected HtmlInputCheckBox cbSupportVisitingWithYardCare;
        protected HtmlInputCheckBox cbSupportVisitingWithPetCare;
        protected HtmlInputCheckBox cbSupportVisitingWithNecessaryErrands;
        protected HtmlInputRadioButton rbSupportVisitingConfirmedSupportYes;
        protected HtmlInputRadioButton rbSupportVisitingConfirmedSupportNo;
        protected HtmlTextArea txtSupportVisitingContactInfo;
        protected HtmlInputCheckBox cbSupportAssistLivingFacil;
        protected HtmlInputCheckBox cbSupportAssistLivingFacilWithHygiene;
        protected HtmlInputCheckBox cbSupportAssistLivingFacilWithMealPrep;
        protected HtmlInputCheckBox cbSupportAssistLivingFacilWithHomeCare;
        protected HtmlInputCheckBox cbSupportAssistLivingFacilWithYardCare;
        protected HtmlInputCheckBox cbSupportAssistLivingFacilWithPetCare;
        protected HtmlInputCheckBox cbSupportAssistLivingFacilWithNecessaryErrands;
        protected HtmlInputRadioButton cbSupportAssistLivingFacilConfirmedYes;
        protected HtmlInputRadioButton cbSupportAssistLivingFacilConfirmedNo;
        protected HtmlTextArea txtSupportAssistLivingFacilContactInfo;
        protected HtmlInputCheckBox cbSupportOther;
        protected HtmlTextArea txtSupportOtherDetails;
        protected HtmlInputRadioButton rbSupportOtherConfirmedYes;
        protected HtmlInputRadioButton rbSupportOtherConfirmedNo;
        protected HtmlTextArea txtSupportOtherContactInfo;
        protected HtmlAnchor hlPFDPerthPRWoodAndSurround;
        protected HtmlAnchor hlPFDFredOromAndSurround;
        protected HtmlAnchor hlCMHCRenForAccess;
        protected HtmlAnchor hlCMHCAccessHousingByDesing;
        protected HtmlInputCheckBox cbLivingStructApartmentOrCondo;
        protected HtmlInputCheckBox cbLivingStructAssistLiving;
        protected HtmlInputCheckBox cbLivingStructHouse;
        protected HtmlInputCheckBox cbLivingStructOther;
        protected HtmlTextArea txtLivingStructOtherDetails;
        protected HtmlInputRadioButton rbLivingStructOneLevelYes;
        protected HtmlInputRadioButton rbLivingStructOneLevelNo;
        protected HtmlInputCheckBox cbAccessLevelBasement;
        protected HtmlInputRadioButton rbAccessLevelBasementStairsNoRailingsNo;
        protected HtmlInputRadioButton rbAccessLevelBasementStairsYesRailingsNo;
        protected HtmlInputRadioButton rbAccessLevelBasementStairsYesRailingsBoth;
        protected HtmlInputRadioButton rbAccessLevelBasementStairsYesRailingsRight;
        protected HtmlInputRadioButton rbAccessLevelBasementStairsYesRailingsLeft;
        protected HtmlInputText txtAccessLevelBasementStairsCount;
        protected HtmlInputCheckBox cbAccessLevelMain;
        protected HtmlInputRadioButton rbAccessLevelMainStairsNoRailingsNo;
        protected HtmlInputRadioButton rbAccessLevelMainStairsYesRailingsNo;
        protected HtmlInputRadioButton rbAccessLevelMainStairsYesRailingsBoth;
        protected HtmlInputRadioButton rbAccessLevelMainStairsYesRailingsRight;
        protected HtmlInputRadioButton rbAccessLevelMainStairsYesRailingsLeft;
        protected HtmlInputText txtAccessLevelMainStairsCount;
        protected HtmlInputCheckBox cbAccessLevelUpper;
        protected HtmlInputRadioButton rbAccessLevelUpperStairsNoRailingsNo;
        protected HtmlInputRadioButton rbAccessLevelUpperStairsYesRailingsNo;
        protected HtmlInputRadioButton rbAccessLevelUpperStairsYesRailingsBoth;
        protected HtmlInputRadioButton rbAccessLevelUpperStairsYesRailingsRight;
        protected HtmlInputRadioButton rbAccessLevelUpperStairsYesRailingsLeft;
        protected HtmlInputText txtAccessLevelUpperStairsCount;
        protected HtmlInputCheckBox cbAccessLevelOther;
        protected HtmlTextArea txtAccessLevelOtherDetails;
        protected HtmlInputRadioButton rbAccessLevelOtherStairsNoRailingsNo;
        protected HtmlInputRadioButton rbAccessLevelOtherStairsYesRailingsNo;
        protected HtmlInputRadioButton rbAccessLevelOtherStairsYesRailingsBoth;
        protected HtmlInputRadioButton rbAccessLevelOtherStairsYesRailingsRight;
        protected HtmlInputRadioButton rbAccessLevelOtherStairsYesRailingsLeft;
        protected HtmlInputText txtAccessLevelOtherStairsCount;
        protected HtmlInputCheckBox cbEnterStructStairs;
        protected HtmlTextArea txtEnterStructStairsCount;
        protected HtmlInputRadioButton rbEnterStructStairsHaveRailingsNo;
        protected HtmlInputRadioButton rbEnterStructStairsHaveRailingsYesBoth;
        protected HtmlInputRadioButton rbEnterStructStairsHaveRailingsYesOnlyRight;
        protected HtmlInputRadioButton rbEnterStructStairsHaveRailingsYesOnlyLeft;
        protected HtmlInputCheckBox cbEnterStructRamp;
        protected HtmlInputCheckBox cbEnterStructElevator;
        protected HtmlInputText txtAccessLevelStairsCount;
        protected HtmlAnchor hlVWhoSellRentUpperRiver;
        protected HtmlAnchor hlVWhoSellRentFred;
        protected HtmlInputCheckBox cbMobilityAidNone;
        protected HtmlInputRadioButton rbMobilityAidCrutches;
        protected HtmlInputRadioButton rbMobilityAidCrutchesUsing;
        protected HtmlInputRadioButton rbMobilityAidWalkerNoWheels;
        protected HtmlInputRadioButton rbMobilityAidWalkerNoWheelsUsing;
        protected HtmlInputRadioButton rbMobilityAidCane;
        protected HtmlInputRadioButton rbMobilityAidCaneUsing;
        protected HtmlInputRadioButton rbMobilityAidQuadProngCane;
        protected HtmlInputRadioButton rbMobilityAidQuadProngCaneUsing;
        protected HtmlInputRadioButton rbMobilityAidWheelChair;
        protected HtmlInputRadioButton rbMobilityAidWheelChairUsing;
        protected HtmlInputRadioButton rbMobilityAidWalker2Wheels;
        protected HtmlInputRadioButton rbMobilityAidWalker2WheelsUsing;
        protected HtmlInputCheckBox cbShowerTypeJacuzziOrSoakerTub;
        protected HtmlInputCheckBox cbShowerTypeStandard;
        protected HtmlInputRadioButton rbShowerTypeStandardNoCurtainsNoSlidingDoor;
        protected HtmlInputRadioButton rbShowerTypeStandardCurtainsYes;
        protected HtmlInputRadioButton rbShowerTypeStandardSlidingDoorsYes;
        protected HtmlInputRadioButton rbShowerTypeStandardSlidingDoorRemovableTracksYes;
        protected HtmlInputRadioButton rbShowerTypeStandardSlidingDoorRemovableTracksNo;
        protected HtmlInputCheckBox cbShowerTypeWalkIn;
        protected HtmlInputRadioButton rbShowerTypeWalkInBuiltInSeatYes;
        protected HtmlInputText txtShowerTypeWalkInBuiltInSeatHeight;
        protected HtmlInputRadioButton rbShowerTypeWalkInBuiltInSeatNo;
        protected HtmlInputRadioButton rbShowerTypeWalkInShowerSlidingDoorAndCurtainsNone;
        protected HtmlInputRadioButton rbShowerTypeWalkInShowerCurtainsYes;
        protected HtmlInputRadioButton rbShowerTypeWalkInShowerSlidingDoorsYes;
        protected HtmlInputCheckBox cbShowerTypeWalkInTub;
        protected HtmlInputRadioButton rbShowerTypeWalkInTubBuiltInSeatYes;
        protected HtmlInputText txtShowerTypeWalkInTubBuiltInSeatHeight;
        protected HtmlInputRadioButton rbShowerTypeWalkInTubBuiltInSeatNo;
        protected HtmlInputCheckBox cbToiletingAidNone;
        protected HtmlInputCheckBox cbToiletingAidGrabBars;
        protected HtmlInputCheckBox cbToiletingAidComfortHeight;
        protected HtmlInputCheckBox cbToiletingAidRaisedToiletSeat;
        protected HtmlInputCheckBox cbToiletingAidRaisedToiletSeatWithArms;
        protected HtmlInputCheckBox cbToiletingAidToiletFrame;
        protected HtmlInputCheckBox cbToiletingAidCommodeChairOverToilet;
        protected HtmlInputCheckBox cbToiletingAidCommodeChairFreeStandWithWheels;
        protected HtmlInputCheckBox cbToiletingAidCommodeChairFreeStandWithOutWheels;
        protected HtmlInputRadioButton rbAddtnlToolsMoreInfoYes;
        protected HtmlInputRadioButton rbAddtnlToolsMoreInfoNo;
        protected HtmlInputRadioButton rbConcernsYes;
        protected HtmlTextArea txtConcernsDetails;
        protected HtmlInputRadioButton rbConcernsNo;
        protected HtmlInputCheckBox cbInterventionSelfReview;
        protected HtmlInputCheckBox cbInterventionOEducationGroup;
        protected HtmlInputRadioButton rbInterventionOEducationGroupVirtual;
        protected HtmlInputRadioButton rbInterventionOEducationGroupFaceToFace;
        protected HtmlInputRadioButton rbInterventionOEducationGroupTelephone;
        protected HtmlInputCheckBox cbInterventionOTCAppointment;
        protected HtmlInputRadioButton rbInterventionOTCAppointmentVirtual;
        protected HtmlInputRadioButton rbInterventionOTCAppointmentFaceToFace;
        protected HtmlInputRadioButton rbInterventionOTCAppointmentTelephone;
        protected HtmlInputText txtInterventionOTCAppointmentConsentFrom;
        protected HtmlInputRadioButton rbInterventionOTCAppointmentConsentVerbal;
        protected HtmlInputRadioButton rbInterventionOTCAppointmentConsentWritten;
        protected HtmlGenericControl lblQuestionnaireCompletedBy;
        protected HtmlGenericControl lblDateCompleted;
        protected HtmlGenericControl lblPrimaryCareProvider;
        protected HtmlGenericControl lblPrimaryHealthInsurance;
        protected HtmlGenericControl lblSurgicalConsultationDate;
        protected HtmlGenericControl lblPlannedSurgeryDate;
        protected HtmlGenericControl lblSurgicalConsultationSurgeon;
        protected HtmlGenericControl lblTypeOfSurgery;
        protected HtmlGenericControl lblGenHealthHistoryDetails;
        protected HtmlGenericControl lblResidentForRecovery;
        protected HtmlGenericControl lblSupportsInPlaceForRecovery;
        protected HtmlInputCheckBox cbNCIResourcesToSupportRecovery;
        protected HtmlGenericControl lblStayingOnOneLevelAfterDischarge;
        protected HtmlGenericControl lblTORTypeOfResidence;
        protected HtmlGenericControl lblTORHowPatientEnters;
        protected HtmlGenericControl lblTORHowManyLevelsToAccess;
        protected HtmlGenericControl lblTorHowManyStairs;
        protected HtmlInputCheckBox cbNCITypeOfResidence;
        protected HtmlGenericControl lblHHECurrentMobilityAides;
        protected HtmlGenericControl lblHHETypeOfBathtubOrShower;
        protected HtmlGenericControl lblHHETypeOfEquipmentForToileting;
        protected HtmlGenericControl lblHHEReqAddtnlToolsInfo;
        protected HtmlInputCheckBox cbNCIHomeHealthEquipment;
        protected HtmlInputRadioButton rbRequestParkingPermitYes;
        protected HtmlInputRadioButton rbRequestParkingPermitNo;
        protected HtmlGenericControl lblPatientConcerns;
        protected HtmlInputCheckBox cbNCIPatientConcerns;
        protected HtmlInputCheckBox cbInterventionCompletedRentPurchaseInfo;
        protected HtmlInputCheckBox cbInterventionCompletedPrescriptionInsurance;
        protected HtmlInputCheckBox cbInterventionCompletedPrescriptionLoanEgency;
        protected HtmlInputCheckBox cbInterventionCompletedPrescriptionInsuranceRedCross;
        protected HtmlInputCheckBox cbInterventionCompletedAppForDisabledParkingPermit;
        protected HtmlInputRadioButton rbFollowUpNone;
        protected HtmlInputRadioButton rbFollowUpRequired;
        protected HtmlInputText txtPrintTherapistSignatureField;
        protected DropDownList lstParentCategory;
        protected TextBox txtNewCategory;
        protected ListBox lstCategory;
        protected ListBox lstCategoryRemoved;

        /// <summary>
        /// ASP.NET calls this early in the page lifecycle, before Page_Load, so Lang is initialised
        /// before the base class applies the culture and before SetHyperLinks reads UICulture.
        /// </summary>
        protected override void InitializeCulture()
        {
            Lang.Init(true);
            base.InitializeCulture();
        }
        /// <summary>
        /// Shows the language block and fills the language menu with markup taken from
        /// Lang.ddlLanguages2 rather than building list items on the server.
        /// </summary>
        private void LoadLanguages()
        {
            divLanguage.Visible = true;
            ddlLanguages.InnerHtml = Lang.ddlLanguages2;
        }
        /// <summary>
        /// Per-request flags; a fresh page instance is built for each request, so they start at
        /// these defaults every time. A document counts as locked until isLocked clears
        /// lockedByLock, and as not share-blocked until isShared sets lockedByShare.
        /// </summary>
        private bool isPatientUserOpening = false;
        private bool isPatientFillingRequest = false;
        private bool lockedByLock = true;
        private bool lockedByShare = false;
        /// <summary>
        /// Event handlers are wired on every load because ASP.NET does not persist them between
        /// requests; ProcessRequest runs last so the hidden fields and links it may rely on are
        /// already set.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            btnEdit.ServerClick += new EventHandler(this.btnEdit_ServerClick);
            btnCancel.ServerClick += new EventHandler(this.btnCancel_ServerClick);
            LoadLanguages();
            HasRightToLock();
            SetHyperLinks();
            SetCanCustomizeForCategoryEditor();
            ProcessRequest();
        }
        /// <summary>
        /// Copies the current user's CustomizeAttr into hidCanCustomize as "True" or "False" for
        /// the category editor on the page.
        /// </summary>
        private void SetCanCustomizeForCategoryEditor()
        {
            Boolean canCanCustomizeForCategoryEditor = CurrentUser.CustomizeAttr;
            if (!CurrentUser.CustomizeAttr)
            {
                hidCanCustomize.Value = "False";
            }
            else
            {
                hidCanCustomize.Value = "True";
            }
        }

        /// <summary>
        /// Builds the document links for the page culture. It searches the supported cultures for
        /// one whose EnglishName equals UICulture; for a culture named "fr-CA" with EnglishName
        /// "French (Canada)", currentLanguage becomes "French" and shortLanguage "fr". With no
        /// match the defaults "English" and "en" are used.
        /// </summary>
        private void SetHyperLinks()
        {
            var currentLanguage = "English";
            var shortLanguage = "en";
            foreach (System.Globalization.CultureInfo ci in Lang.supportedCultures)
            {
                if (ci.EnglishName == UICulture)
                {
                    // The first word of the English name is the prefix of the localized PDF file
                    // names, and the part before the hyphen is the language segment of the
                    // external site paths.
                    currentLanguage = ci.EnglishName.Split(' ').FirstOrDefault();
                    shortLanguage = ci.Name.Split('-').FirstOrDefault();
                    break;
                }
            }
            // ResolveUrl turns the relative path into one valid from this page's location; the two
            // vendor handouts below are bilingual and so ignore the language.
            hlPFDFredOromAndSurround.HRef = ResolveUrl($"../images/preopImages/{currentLanguage} - 300000325 - Planning for Discharge - Fredericton Oromocto and Surrounding Area.pdf");
            hlPFDPerthPRWoodAndSurround.HRef = ResolveUrl($"../images/preopImages/{currentLanguage} - 300000324 - Planning for Discharge - Perth Andover Plaster Rock Woodstock and Surrounding Area.pdf");
            hlCMHCAccessHousingByDesing.HRef = $"https://www.cmhc-schl.gc.ca/{shortLanguage}/professionals/industry-innovation-and-leadership/industry-expertise/accessible-adaptable-housing/accessible-housing-by-design/accessible-housing-by-design-bathrooms";
            hlCMHCRenForAccess.HRef = $"https://www.cmhc-schl.gc.ca/{shortLanguage}/professionals/industry-innovation-and-leadership/industry-expertise/accessible-adaptable-housing/renovating-for-accessibility/building-circulation";
            hlVWhoSellRentUpperRiver.HRef = ResolveUrl("../images/preopImages/Equipment%20and%20Vendor%20Handout%20(URV)%20Bilingual.pdf");
            hlVWhoSellRentFred.HRef = ResolveUrl("../images/preopImages/Equipment%20and%20Vendor%20Handout%20(LRV)%20Bilingual.pdf");
            hlPFDHipGuide.HRef = ResolveUrl($"../images/preopImages/{currentLanguage} - A Guide for Patients Having Hip Replacement Surgery.pdf");
            hlPFDKneeGuide.HRef = ResolveUrl($"../images/preopImages/{currentLanguage} - A Guide for Patients Having Knee Replacement Surgery.pdf");
        }

        /// <summary>
        /// Lock right is granted to users with LockAttr or to the serviceadmin and supersiteadmin
        /// roles; with no current user the field is set to "False".
        /// </summary>
        protected void HasRightToLock()
        {
            if (CurrentUser != null)
            {
                if (CurrentUser.LockAttr || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                {
                    hfHasRightToLock.Value = "True";
                }
                else
                {
                    hfHasRightToLock.Value = "False";
                }
            }
            else
            {
                hfHasRightToLock.Value = "False";
            }
        }

        /// <summary>
        /// Cancelling leaves edit mode. A stored document (DocumentID above zero) is reloaded from
        /// the database so unsaved edits on the page are replaced by stored values; a form never
        /// saved is closed through RaiseFormCloseForDocument instead.
        /// </summary>
        private void btnCancel_ServerClick(object sender, EventArgs e)
        {
            InEditMode = false;
            if (DocumentID > 0)
            {
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    PreOPQuestionnaire preOPQuestionnaire = unitOfWork.DbContext.PreOPQuestionnaires.SingleOrDefault(x => x.Document.DocumentID == DocumentID);
                    this.Document = preOPQuestionnaire.Document;
                    LoadControls(preOPQuestionnaire, unitOfWork);
                }
                // UpdateControls runs after the scope is disposed but after LoadControls, which
                // has already set the lock, share and patient-user flags it reads.
                UpdateControls();
            }
            else
            {
                RaiseFormCloseForDocument();
            }
            // isPatientUserOpening is only set inside LoadControls, so this closes the browser
            // window only when a patient user cancelled an existing document they own.
            if (isPatientUserOpening)
            {
                String script = "try{window.close();}catch(exx){}";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "CloseWindow", script, true);
            }
        }

        /// <summary>
        /// Enters edit mode and reloads the questionnaire for the current DocumentID so
        /// LoadControls can refresh lock and share flags before UpdateControls picks the toolbar;
        /// SingleOrDefault throws if more than one questionnaire shares the document.
        /// </summary>
        private void btnEdit_ServerClick(object sender, EventArgs e)
        {
            InEditMode = true;
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                PreOPQuestionnaire preOPQuestionnaire = unitOfWork.DbContext.PreOPQuestionnaires.SingleOrDefault(x => x.Document.DocumentID == DocumentID);
                LoadControls(preOPQuestionnaire, unitOfWork);
            }
            UpdateControls();
        }

        /// <summary>
        /// Clears lockedByLock only for saved documents (DocumentID not -1). Admin roles are always
        /// cleared; a siteuser is cleared when they have ModifyAttr and the record is unlocked, or
        /// when they are the user who locked it. Any other role, such as patientuser, stays locked.
        /// </summary>
        private void isLocked(PreOPQuestionnaire sr, UnitOfWorkScope unitOfWork)
        {
            if (DocumentID != -1)
            {
                if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                {
                    lockedByLock = false;
                }
                else if (CurrentUser.Roles == "siteuser")
                {
                    // && binds tighter than ||, so this reads as (modify right and unlocked) or
                    // (locker is this user and locked).
                    if ((CurrentUser.ModifyAttr == true && sr.Locked == false) || CurrentUser.UserID == sr.LockedBy && sr.Locked == true)
                    {
                        lockedByLock = false;
                    }
                }
            }
        }
        /// <summary>
        /// Decides whether site sharing blocks editing. Admin roles are never blocked; for others
        /// with a patient present, lockedByShare is set and cleared only when the patient's site is
        /// in the expanded site set and also among the user's directly assigned sites. With no
        /// user, an unsaved document or no patient, the default stays.
        /// </summary>
        private void isShared(PreOPQuestionnaire sr, UnitOfWorkScope unitOfWork)
        {
            if (CurrentUser != null)
            {
                if (DocumentID != -1)
                {
                    IList<Site> userSites;
                    Patient patient = sr.Document.Patient;
                    if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                    {
                        lockedByShare = false;
                    }
                    else
                    {
                        if (patient!= null)
                        {
                            // Starts from the user's directly assigned sites; the loop below adds
                            // every descendant of each of them.
                            userSites = CurrentUser.Sites.ToList();
                            foreach (Site site in userSites)
                            {
                                // foreach keeps the enumerator of the list it started with, so
                                // reassigning userSites does not add to the loop. Only the user's
                                // directly assigned sites are expanded, each with all of its
                                // descendants.
                                userSites = userSites.Union(GetSiteSitesRecursive(site, unitOfWork)).ToList();
                            }
                            
                            lockedByShare = true;
                            if (userSites.Any(ss => ss.SiteID == patient.Site.SiteID))
                            {
                                if (CurrentUser.Sites.Any(cus => cus.SiteID == patient.Site.SiteID))
                                {
                                    lockedByShare = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns all descendants of a site, excluding the site itself, by depth-first recursion;
        /// a leaf returns an empty list. Example: if A has children B and C, and B has child D,
        /// then B yields [D], C yields [], and A yields [B, C] joined with [D] = [B, C, D]. Union
        /// drops repeats.
        /// </summary>
        private IList<Site> GetSiteSitesRecursive(Site site, UnitOfWorkScope unitOfWork)
        {
            IList<Site> descendants = site.Sites.ToList();
            IEnumerable<Site> childDescendants;
            foreach (Site childSite in site.Sites)
            {
                childDescendants = GetSiteSitesRecursive(childSite, unitOfWork);
                if (childDescendants.Count() > 0)
                    descendants = descendants.Union(childDescendants).ToList();
            }
            return descendants;
        }

        /// <summary>
        /// Fills the form's state from a stored questionnaire and sets the flags UpdateControls
        /// reads, so it must run before UpdateControls in every path. It writes the id and lock
        /// state to hidden fields, resolves the locker's name, recolors the lock and draft buttons,
        /// runs the lock and share checks, and detects a patient user opening their own record.
        /// </summary>
        private void LoadControls(PreOPQuestionnaire sr, UnitOfWorkScope unitOfWork)
        {
            hfId.Value = sr.PreOPQuestionnaireID.ToString();
            hfIsLocked.Value = sr.Locked ? "True" : "False";
            // The locker's id is exposed on the label as a data attribute even when unlocked, so
            // the page always has a value to compare against.
            lblLockedBy.Attributes.Add("data-LockedByUserID", sr.LockedBy.ToString());

            if (sr.Locked)
            {
                // The name is only shown if the locking user still exists; otherwise the label
                // keeps whatever text it had.
                User user = unitOfWork.DbContext.Users.Where(x => x.UserID == sr.LockedBy).FirstOrDefault();
                if (user != null)
                {
                    lblLockedBy.InnerText = "by: " + user.UserName;
                }
                // An active lock shows the button in its normal color; when unlocked it is greyed
                // with an inline color. The draft button below follows the same pattern.
                btnLock.Style.Remove("color");
            }
            else
            {
                lblLockedBy.InnerText = "";
                btnLock.Style.Add("color", "rgb(173, 181, 189)");
            }
            isLocked(sr, unitOfWork);
            isShared(sr, unitOfWork);

            if (sr.Document.isDraft)
            {
                btnDraft.Style.Remove("color");
            }
            else
            {
                btnDraft.Style.Add("color", "rgb(173, 181, 189)");
            }
            // A patient user is only treated as the opener when the document's patient is linked
            // to a user account with the current user's id; an open draft additionally marks this
            // as a patient filling a request, which forces edit mode in UpdateControls.
            if (CurrentUser.Roles == "patientuser")
            {
                if(sr.Document.Patient.PatientUser != null)
                {
                    if (sr.Document.Patient.PatientUser.UserID == CurrentUserID)
                    {
                        isPatientUserOpening = true;
                        hfIsPatientUserOpening.Value = isPatientUserOpening.ToString();
                        if (sr.Document.isDraft)
                        {
                            isPatientFillingRequest = true;
                        }
                    }
                }
            }
            hfDocumentID.Value = DocumentID.ToString();
            hfPatientID.Value = PatientID.ToString();
            hfReferralID.Value = ReferralID.ToString();

            // A site with no configured date format falls back to "MM/dd/yyyy",
            // month/day/four-digit year, the same default used throughout this page.
            hfDateFormat.Value = string.IsNullOrEmpty(this.Patient.Site.DateFormat) ? "MM/dd/yyyy" : this.Patient.Site.DateFormat;
            // The title is the localized resource title, the patient's full name and visible id,
            // and the date of birth, separated by " | ".
            pageTitle.InnerText = GetLocalResourceObject("PageResource1.Title") as string + " | " + Bus.GetPatientFullNameAndVisibleId(sr.Document.Patient, false) + " | " + GetPatientDateOfBirth(sr.Document.Patient);
            txtMedicareNumber.Value = sr.Document.Patient.SPatientID;
        }

        /// <summary>
        /// Formats the date of birth with the site's date format or the default; the fixed sentinel
        /// date compared here is shown as "DOB Not Available" instead of a formatted date.
        /// </summary>
        private string GetPatientDateOfBirth(Patient patient)
        {
            string dateFormat = string.IsNullOrEmpty(patient.Site.DateFormat) ? "MM/dd/yyyy" : patient.Site.DateFormat;
            return patient.DateOfBirth == new DateTime(1850, 9, 1) ? "DOB Not Available" : patient.DateOfBirth.ToString(dateFormat);
        }

        /// <summary>
        /// Opens an existing document in view mode. The questionnaire lookup uses DocumentID rather
        /// than objectID, so it relies on the state LoadExistingDocument leaves behind;
        /// FirstOrDefault returns the first match without checking for duplicates.
        /// </summary>
        protected override void OpenObject(int objectID)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                LoadExistingDocument(objectID);
                PreOPQuestionnaire preOPQuestionnaire = unitOfWork.DbContext.PreOPQuestionnaires.Where(x => x.Document.DocumentID == DocumentID).FirstOrDefault();
                LoadControls(preOPQuestionnaire, unitOfWork);
            }
            // Edit mode is set after LoadControls, so a patient filling a draft is still switched
            // back to edit mode by UpdateControls.
            InEditMode = false;
            UpdateControls();
        }

        /// <summary>
        /// Chooses which top-bar buttons show. A patient filling a draft is forced into edit mode,
        /// which shows only Cancel. In view mode Draft and Lock are hidden for patient users, and
        /// Edit is hidden first and then re-shown only if the lock and share flags are both clear
        /// and the user has ModifyAttr, an admin role or CoordinatorAttr.
        /// </summary>
        private void UpdateControls()
        {
            if (isPatientFillingRequest)
            {
                InEditMode = true;
            }
            if (InEditMode)
            {
                divTopBarEdit.Visible = false;
                divTopBarCancel.Visible = true;
                divTopBarDraft.Visible = divTopBarLock.Visible = false;
            }
            else
            {
                divTopBarEdit.Visible = true;
                divTopBarCancel.Visible = false;
                if (isPatientUserOpening)
                {
                    divTopBarDraft.Visible = divTopBarLock.Visible = false;
                }
                else
                {
                    divTopBarDraft.Visible = divTopBarLock.Visible = true;
                }
                // Edit starts hidden here on purpose; the two security checks below are the only
                // paths that make it visible again.
                divTopBarEdit.Visible = false;

                //security
                Int32 DocumentAuthorID = -1;
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    // Document is reloaded by its own id in a fresh scope, so this branch requires
                    // Document to be set before UpdateControls is called in view mode.
                    Document = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == Document.DocumentID).FirstOrDefault();
                    if (Document != null)
                    {
                        if (Document.Author != null)
                        {
                            DocumentAuthorID = Document.Author.UserID;
                        }
                    }
                }

                if (CurrentUser.ModifyAttr == true && lockedByLock == false && lockedByShare == false)
                {
                    divTopBarEdit.Visible = true;
                }
                if (lockedByLock == false && lockedByShare == false)
                {
                    if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin" || CurrentUser.CoordinatorAttr == true)
                    {
                        divTopBarEdit.Visible = true;
                    }
                }
            }
            // The final mode is echoed to the browser as "True" or "False" whichever branch ran.
            hfIsEditing.Value = InEditMode.ToString();
        }

        /// <summary>
        /// Prepares a blank form for a new questionnaire under a patient or a referral. For a
        /// referral the patient comes from the referral; any other parent type leaves Patient as it
        /// was, and the patient fields below then depend on that existing value.
        /// </summary>
        protected override void CreateObject(IDType parentIDType, int parentID)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                InEditMode = true;
                // UpdateControls runs in edit mode here, so it only toggles the Edit, Cancel,
                // Draft and Lock bars and does not reach the document lookup that needs Document.
                UpdateControls();
                switch (parentIDType)
                {
                    case IDType.Patient:
                        this.Patient = unitOfWork.DbContext.Patients
                            .Where(p => p.PatientID == parentID)
                            .FirstOrDefault();
                        break;
                    case IDType.Referral:
                        this.Referral = unitOfWork.DbContext.Referrals
                            .Where(r => r.ReferralID == parentID)
                            .FirstOrDefault();
                        this.Patient = this.Referral.Patient;
                        break;
                }
                txtPatientName.Value = Bus.GetPatientFullNameAndVisibleId(this.Patient, true);
                txtPatientDOB.Value = GetPatientDateOfBirth(this.Patient);
                txtMedicareNumber.Value = this.Patient.SPatientID;
                txtHospitalIdentificationNumber.Value = this.Patient.VisibleID;
                string dateFormat = string.IsNullOrEmpty(this.Patient.Site.DateFormat) ? "MM/dd/yyyy" : this.Patient.Site.DateFormat;
                // The creation date is stored as text already formatted with the site's date
                // format, not as a date value.
                txtDateCreated.Value = DateTime.Now.ToString(dateFormat);

                
            }
            // "-1" in the hidden field marks a form that has no stored document yet, matching the
            // -1 checks in isLocked and isShared.
            hfDocumentID.Value = "-1";
            hfPatientID.Value = PatientID.ToString();
            hfReferralID.Value = ReferralID.ToString();
        }

        private void SaveControls(PreOPQuestionnaire swq)
        {
            
            
        }

        /// <summary>
        /// Builds a new unlocked questionnaire for the given document, marks the document as a
        /// draft stamped with the current time, and adds it to the caller's context. No SaveChanges
        /// is called here, so persisting is left to whoever owns unitOfWork.
        /// </summary>
        public void CreateDraft(Document doc, UnitOfWorkScope unitOfWork)
        {
            PreOPQuestionnaire preOPQuestionnaire = unitOfWork.DbContext.Create<PreOPQuestionnaire>();
            preOPQuestionnaire.Document = doc;
            preOPQuestionnaire.Locked = false;
            preOPQuestionnaire.Document.isDraft = true;
            preOPQuestionnaire.Document.DraftDtTm = DateTime.Now;
            string dateFormat = string.IsNullOrEmpty(doc.Patient.Site.DateFormat) ? "MM/dd/yyyy" : doc.Patient.Site.DateFormat;
            // DateCreated is a string formatted with the patient site's date format, falling back
            // to "MM/dd/yyyy" like the other date fields.
            preOPQuestionnaire.DateCreated = DateTime.Now.ToString(dateFormat);
            SaveControls(preOPQuestionnaire);
            unitOfWork.DbContext.Add(preOPQuestionnaire);
        }

        /// <summary>
        /// hfId carries the questionnaire id across the postback. After the reload the form returns
        /// to view mode and document-changed listeners are raised; a form never saved (no id)
        /// stays in edit mode.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // TryParse leaves id at 0 when hfId is empty or not a number, and a failed parse
            // leaves preOPQuestionnaire null, which ends the handler through the return below.
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                PreOPQuestionnaire preOPQuestionnaire = null;
                Int32 id = -1;
                if (Int32.TryParse(hfId.Value, out id))
                {
                    preOPQuestionnaire = unitOfWork.DbContext.PreOPQuestionnaires.Where(x => x.PreOPQuestionnaireID == id).FirstOrDefault();
                    // Document, Patient and Referral are reset from the stored record because the
                    // postback may not carry them, and LoadControls and UpdateControls read them.
                    LoadExistingDocument(preOPQuestionnaire.Document.DocumentID);
                    this.Document = preOPQuestionnaire.Document;
                    this.Patient = this.Document.Patient;
                    this.Referral = this.Document.Referral;
                }
                if (preOPQuestionnaire == null)
                    return;
                InEditMode = false;
                LoadControls(preOPQuestionnaire, unitOfWork);
                UpdateControls();
                // Listeners are told the document changed only after the form has been reloaded in
                // view mode.
                RaiseFormChangedForDocument();
            }
            if (isPatientUserOpening)
            {
                // For a patient user the opener window's ReloadSection is called before closing;
                // the try/catch in the script keeps a missing opener from raising a browser error.
                String script = "try{window.opener.ReloadSection();window.close();}catch(exx){}";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ReloadPDocLstsAndClsWindow", script, true);
            }
        }

        /// <summary>
        /// Deletes a document and its questionnaire in one unit of work. Comments are copied to a
        /// list before removal so the collection is not changed while being enumerated; dependent
        /// rows go before the document they reference, and a single SaveChanges commits all.
        /// Returns false when no document has the given id.
        /// </summary>
        public bool delete(Int32 id)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                Document doc = unitOfWork.DbContext.Documents.Where(d => d.DocumentID == id).FirstOrDefault();
                if (doc != null)
                {
                    List<Comment> comments = doc.Comments.ToList();
                    foreach (Comment cmt in comments)
                    {
                        unitOfWork.DbContext.Remove(cmt);
                    }
                    PreOPQuestionnaire post = unitOfWork.DbContext.PreOPQuestionnaires.SingleOrDefault(a => a.Document.DocumentID == doc.DocumentID);
                    unitOfWork.DbContext.Remove(post);
                    unitOfWork.DbContext.Remove(doc);
                    unitOfWork.SaveChanges();
                    return true;
                }
            }
            return false;
        }

        protected void btnNext_Click(object sender, EventArgs e)
        {
            
        }

        protected void btnPrevious_Click(object sender, EventArgs e)
        {
            
        }
    }
}
