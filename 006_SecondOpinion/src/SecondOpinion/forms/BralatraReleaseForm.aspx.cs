/*
 * Code-behind for a release-of-records form tied to a patient document. OpenObject loads an
 * existing BralatraRelease row into the page, CreateObject prefills a new form from the Patient
 * record, and the Edit, Submit and Cancel buttons move the page between read-only and edit mode.
 * Each database step runs in its own UnitOfWorkScope, and LoadControls and SaveControls copy the
 * same fields in opposite directions between the controls and the entity. hfDateFormat is shared
 * state: it must be set from the patient's site before any date is written to a control.
 * UpdateControls must run after every change to InEditMode so that the buttons, the inputs and
 * hidIsEditing all match it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using log4net;
using LanraZo.Util;
using SecondOpinion.Bus;
using SecondOpinion.DataModel;

namespace SecondOpinion.forms
{
    public partial class BralatraReleaseForm : SOFormBasePage
    {
        private LanraZo.Web.FormInput.FormInputManager _FormInputManager;
        protected void Page_Load(object sender, EventArgs e)
        {
            ProcessRequest();

            _FormInputManager = LanraZo.Web.FormInput.FormInputManager.InitInstance(this);
            
            Master.CommentControl.Visible = false;

            // hidCanCustomize carries the user's CustomizeAttr flag to the page as the literal
            // string "True" or "False".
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
        /// Opens a saved form. objectID must be positive, and both the Document and its
        /// BralatraRelease row must exist; otherwise an exception is thrown.
        /// </summary>
        protected override void OpenObject(int objectID)
        {
            if (objectID <= 0)
                throw new ArgumentOutOfRangeException("objectID", "The ID of the Bralatra Release Form is required.");
            using(UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                // FirstOrDefault returns null instead of throwing, and the check below turns that
                // null into an ApplicationException.
                Document = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == objectID).FirstOrDefault();
                if (Document == null)
                {
                    throw new ApplicationException("Unable to find Document with ID " + objectID);
                }
                Patient = Document.Patient;
                // The date format comes from the patient's site and falls back to "MM/dd/yyyy"
                // when the site has none; it has to be set before LoadControls, which formats
                // UpdatedDt with it.
                hfDateFormat.Value = (string.IsNullOrEmpty(Patient.Site.DateFormat)) ? "MM/dd/yyyy" : Patient.Site.DateFormat;

                var data = unitOfWork.DbContext.BralatraReleases.Where(x => x.Document.DocumentID == objectID).FirstOrDefault();
                if(data == null)
                {
                    throw new ApplicationException("Unable to find the Bralatra Release Form");
                }
                
                // InEditMode is not changed here, so the form opens in whatever mode the base page
                // holds, and UpdateControls then applies that mode.
                LoadControls(unitOfWork, data);
                UpdateControls();
            }
        }

        /// <summary>
        /// Copies every stored field of the release row into the controls. SaveControls writes the
        /// same fields back, except the signature date, so a field added to one method needs adding
        /// to the other.
        /// </summary>
        private void LoadControls(UnitOfWorkScope unitOfWork, BralatraRelease data)
        {
            txtPatientname.Value = data.PatientName;
            txtPatientRecordNumber.Value = data.PatientRecordNumber;
            txtPatientGuardian.Value = data.PatientGuardian;
            txtPatientGuardianType.Value = data.PatientGuardianRelationship;
            txtPatientDOB.Value = data.PatientDateOfBirth;
            txtPatientPhone.Value = data.PatientPhone;
            txtPatientAddress.Value = data.PatientAddress;

            txtAdvCenter.Value = data.AdvocacyCenter;
            txtAdvCenterName.Value = data.AdvocacyCenterName;
            txtAdvCenterAddress.Value = data.AdvocacyCenterAddress;
            txtAdvCenterPhone.Value = data.AdvocacyCenterPhone;
            txtAdvCenterFax.Value = data.AdvocacyCenterFax;

            txtReleaseToName.Value = data.ReleaseToName;
            txtReleaseToOrg.Value = data.ReleaseToOrganization;
            txtReleaseToAddress.Value = data.ReleaseToAddress;
            txtReleaseToPhone.Value = data.ReleaseToPhone;
            txtReleaseToFax.Value = data.ReleaseToFax;

            // Each Yes/No radio pair is set from a single bool, so exactly one of the two is
            // checked on load.
            rbAllDocsYes.Checked = data.PermissionAllDocs;
            rbAllDocsNo.Checked = !data.PermissionAllDocs;

            rbMRFromOtherProvidersYes.Checked = data.PermissionMRFromOtherProviders;
            rbMRFromOtherProvidersNo.Checked = !data.PermissionMRFromOtherProviders;

            rbAllPhotoAndVideoYes.Checked = data.PermissionAllPhotoAndVideo;
            rbAllPhotoAndVideoNo.Checked = !data.PermissionAllPhotoAndVideo;

            rbAllLabsYes.Checked = data.PermissionAllLabs;
            rbAllLabsNo.Checked = !data.PermissionAllLabs;

            rbHIVYes.Checked = data.PermissionHIV;
            rbHIVNo.Checked = !data.PermissionHIV;

            txtOtherPermission.Value = data.PermissionOther;

            cbAtMyRequest.Checked = data.ReasonAtMyRequest;
            cbContOfCare.Checked = data.ReasonContOfCare;
            cbLegalPuposes.Checked = data.ReasonLegalPurposes;
            txtOtherReason.Value = data.ReasonOther;

            txtPermissionValidUntil.Value = data.PermissionValidUntil;
            txtInterpreter.Value = data.Interpreter;

            txtSigPrintedName.Value = data.SigPrintedName;
            topazSigRaw.Value = data.TopazSig;
            topazSigRawImgHeight.Value = data.TopazSigImgHeight;
            topazSigRawImgWidth.Value = data.TopazSigImgWidth;

            // The signature date shown is the row's last update time, formatted with the site date
            // format; SaveControls never reads it back.
            txtSigDate.Value = data.UpdatedDt.ToString(hfDateFormat.Value);

            chkAddressPhoneOmittedForSecurity.Checked = data.OmittedAddressAndPhone;
        }

         

       
        /// <summary>
        /// Writes the control values into data and saves through the scope passed in; both callers
        /// pass a row they obtained from that same scope.
        /// </summary>
        private void SaveControls(UnitOfWorkScope unitOfWork, BralatraRelease data) //to database
        {
            data.PatientName = txtPatientname.Value;
            data.PatientRecordNumber = txtPatientRecordNumber.Value;
            data.PatientGuardian = txtPatientGuardian.Value;
            data.PatientGuardianRelationship = txtPatientGuardianType.Value;
            data.PatientDateOfBirth = txtPatientDOB.Value;
            data.PatientPhone = txtPatientPhone.Value;
            data.PatientAddress = txtPatientAddress.Value;

            data.AdvocacyCenter = txtAdvCenter.Value;
            data.AdvocacyCenterName = txtAdvCenterName.Value;
            data.AdvocacyCenterAddress = txtAdvCenterAddress.Value;
            data.AdvocacyCenterPhone = txtAdvCenterPhone.Value;
            data.AdvocacyCenterFax = txtAdvCenterFax.Value;

            data.ReleaseToName = txtReleaseToName.Value;
            data.ReleaseToOrganization = txtReleaseToOrg.Value;
            data.ReleaseToAddress = txtReleaseToAddress.Value;
            data.ReleaseToPhone = txtReleaseToPhone.Value;
            data.ReleaseToFax = txtReleaseToFax.Value;

            // Only the Yes button of each pair is read, so an unchecked Yes is stored as false
            // whether or not No is checked.
            data.PermissionAllDocs = rbAllDocsYes.Checked;

            data.PermissionMRFromOtherProviders = rbMRFromOtherProvidersYes.Checked;

            data.PermissionAllPhotoAndVideo = rbAllPhotoAndVideoYes.Checked;

            data.PermissionAllLabs = rbAllLabsYes.Checked;

            data.PermissionHIV = rbHIVYes.Checked;

            data.PermissionOther = txtOtherPermission.Value;

            data.ReasonAtMyRequest = cbAtMyRequest.Checked;
            data.ReasonContOfCare = cbContOfCare.Checked;
            data.ReasonLegalPurposes = cbLegalPuposes.Checked;
            data.ReasonOther = txtOtherReason.Value;

            data.PermissionValidUntil = txtPermissionValidUntil.Value;
            data.Interpreter = txtInterpreter.Value;

            data.SigPrintedName = txtSigPrintedName.Value;
            data.TopazSig = topazSigRaw.Value;
            data.TopazSigImgWidth = topazSigRawImgWidth.Value;
            data.TopazSigImgHeight = topazSigRawImgHeight.Value;

            data.OmittedAddressAndPhone = chkAddressPhoneOmittedForSecurity.Checked;

            // Stamped with local server time on every save; LoadControls later shows this value as
            // the signature date.
            data.UpdatedDt = DateTime.Now;

            unitOfWork.DbContext.SaveChanges();
        }

       

        /// <summary>
        /// Starts a new, unsaved form for the patient whose ID is parentID; parentIDType is not
        /// consulted. If no patient matches, the form still opens in edit mode with empty fields,
        /// and hfDateFormat keeps whatever value it already had.
        /// </summary>
        protected override void CreateObject(IDType parentIDType, int parentID)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                Patient = unitOfWork.DbContext.Patients.Where(x => x.PatientID == parentID).FirstOrDefault();
                if (Patient != null)
                {
                    // Must come before LoadPatientInfo, which formats the date of birth with it.
                    hfDateFormat.Value = (string.IsNullOrEmpty(Patient.Site.DateFormat)) ? "MM/dd/yyyy" : Patient.Site.DateFormat;

                    LoadPatientInfo(unitOfWork, Patient);
                }
                // A new form opens straight in edit mode, and nothing is stored until Submit.
                InEditMode = true;
                
                UpdateControls();
            }
        }

        /// <summary>
        /// Prefills only the patient section from the Patient record; every other section starts
        /// empty.
        /// </summary>
        private void LoadPatientInfo(UnitOfWorkScope unitOfWork, Patient patient)
        {
            txtPatientname.Value = patient.FirstName + " " + patient.LastName;
            txtPatientRecordNumber.Value = patient.VisibleID;
			txtPatientGuardian.Value = patient.GuardianName;
            txtPatientGuardianType.Value = patient.GuardianRelationship;
            // A birth date equal to 1850-09-01 is shown as blank; any other date is formatted with
            // hfDateFormat.
            txtPatientDOB.Value = (patient.DateOfBirth == new DateTime(1850, 9, 1)) ? "" : patient.DateOfBirth.ToString(hfDateFormat.Value);

            // Only the first phone number and the first address are used, and a null or empty
            // collection gives an empty field.
            var patientPhone = ((patient.PhoneNumbers == null) || (patient.PhoneNumbers.Count == 0)) ? null : patient.PhoneNumbers.FirstOrDefault();
            txtPatientPhone.Value = (patientPhone == null) ? "" : patientPhone.Number;

            var patientAddress = ((patient.Addresses != null) && (patient.Addresses.Count > 0)) ? patient.Addresses.FirstOrDefault() : null;
            // Street2 is added only when present. For example, Street1 "S1", Street2 "S2", City
            // "C", State "ST" and PostalCode "P" give "S1, S2, C, ST P"; without Street2 the
            // result is "S1, C, ST P".
            txtPatientAddress.Value = (patientAddress == null) ? "" : patientAddress.Street1 + ((string.IsNullOrEmpty(patientAddress.Street2)) ? "" : ", " + patientAddress.Street2) + ", " + patientAddress.City + ", " + patientAddress.State + " " + patientAddress.PostalCode;
        }
         

        /// <summary>
        /// Switches to edit mode and reloads Document and Patient through the release row for
        /// DocumentID; the controls themselves are not refilled here.
        /// </summary>
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            this.InEditMode = true;
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                var data = unitOfWork.DbContext.BralatraReleases.Where(x => x.Document.DocumentID == this.DocumentID).FirstOrDefault();
                
                Document = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == data.Document.DocumentID).FirstOrDefault();
                Patient = Document.Patient;
            }
            UpdateControls();
        }

        protected void btnSubmit_Click(object sender, EventArgs e) //save data after ediit
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                // A DocumentID of zero or less means the form has never been saved, the same test
                // btnCancel_Click uses.
                bool isNewDocument = (this.DocumentID <= 0);
                BralatraRelease data = null;
                if (isNewDocument)
                {
                    // The document and an empty BralatraRelease row are created and saved first,
                    // so the row already exists when SaveControls fills it and saves a second
                    // time.
                    Document document = CreateDocument(unitOfWork, "14aa6f06-cf0c-4441-bf24-e60eb8144e6f", string.Empty, "Patient");
                    data = unitOfWork.DbContext.Create<BralatraRelease>();
                    // CreatedDt is set only here; later saves change only UpdatedDt.
                    data.CreatedDt = DateTime.Now;
                    data.Document = document;
                    unitOfWork.DbContext.Add(data);
                    unitOfWork.SaveChanges();

                    Document = document;
                    Patient = document.Patient;

                }
                else
                {
                    data = unitOfWork.DbContext.BralatraReleases.Where(x => x.Document.DocumentID == this.DocumentID).FirstOrDefault();
                    Document = data.Document;
                    Patient = data.Document.Patient;
                }

                // New and existing forms share the same save path from this point on.
                SaveControls(unitOfWork, data);

                //Back to Read-Only
                this.InEditMode = false;

                // Reloading from the saved entity refreshes txtSigDate with the new UpdatedDt, and
                // UpdateControls below then locks the inputs.
                LoadControls(unitOfWork, data);
            }
            UpdateControls();
            //need to post the modify document message to the parent window
            this.RaiseFormChangedForDocument();
        }

        /// <summary>
        /// Deletes the document with the given ID, together with its comments and its
        /// BralatraRelease row, in a single SaveChanges. Returns false when no document has that
        /// ID.
        /// </summary>
        public bool delete(int id)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                var doc = unitOfWork.DbContext.Documents.Where(d => d.DocumentID == id).FirstOrDefault();

                if (doc != null)
                {

                    // ToList copies the comments first, so removing them does not alter the
                    // collection being looped over.
                    var comments = doc.Comments.ToList();

                    foreach (var comment in comments)
                    {
                        unitOfWork.DbContext.Remove(comment);
                    }

                    // SingleOrDefault throws if more than one release row points at the document.
                    unitOfWork.DbContext.Remove(unitOfWork.DbContext.BralatraReleases.SingleOrDefault(a => a.Document.DocumentID == doc.DocumentID));
                    unitOfWork.DbContext.Remove(doc);
                    unitOfWork.SaveChanges();

                    return true;
                }


            }

            return false;
        }
        /// <summary>
        /// On a form that was never saved, Cancel closes its tab. On a saved form, it reloads the
        /// stored row, discarding any edits, and returns to read-only mode.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            this.InEditMode = false;
            if (this.DocumentID <= 0) //new document cancelled
            {
                this.RaiseFormCloseForPatient();//when the form cancelled, update the patient grid and close it
            }
            else
            {
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    var data = unitOfWork.DbContext.BralatraReleases.Where(x => x.Document.DocumentID == this.DocumentID).FirstOrDefault();

                    this.Document = data.Document;
                    LoadControls(unitOfWork, data);
                }
                UpdateControls();
            }
        }

        /// <summary>
        /// Mirrors InEditMode into hidIsEditing for the page's script and into button visibility:
        /// Edit shows only in read-only mode, while Submit and Cancel show only in edit mode.
        /// </summary>
        private void UpdateControls()
        {
            hidIsEditing.Value = this.InEditMode ? "True" : "False";

            btnEdit.Visible = !this.InEditMode;
            btnSubmit.Visible = this.InEditMode;
            btnCancel.Visible = this.InEditMode;

            // Only these text inputs and text areas are disabled in read-only mode; the radio
            // buttons, checkboxes and signature fields are left as they are.
            txtPatientname.Disabled = !this.InEditMode;
            txtPatientRecordNumber.Disabled = !this.InEditMode;
            txtPatientGuardian.Disabled = !this.InEditMode;
            txtPatientGuardianType.Disabled = !this.InEditMode;            
            txtPatientDOB.Disabled = !this.InEditMode;
            txtPatientPhone.Disabled =  !this.InEditMode;
            txtPatientAddress.Disabled =  !this.InEditMode;

            txtAdvCenter.Disabled =  !this.InEditMode;
            txtAdvCenterName.Disabled =  !this.InEditMode;
            txtAdvCenterAddress.Disabled =  !this.InEditMode;
            txtAdvCenterPhone.Disabled =  !this.InEditMode;
            txtAdvCenterFax.Disabled =  !this.InEditMode;

            txtReleaseToName.Disabled =  !this.InEditMode;
            txtReleaseToOrg.Disabled =  !this.InEditMode;
            txtReleaseToAddress.Disabled =  !this.InEditMode;
            txtReleaseToPhone.Disabled =  !this.InEditMode;
            txtReleaseToFax.Disabled =  !this.InEditMode;

            txtOtherPermission.Disabled =  !this.InEditMode;
            
            txtOtherReason.Disabled =  !this.InEditMode;

            txtPermissionValidUntil.Disabled =  !this.InEditMode;
            txtInterpreter.Disabled =  !this.InEditMode;

            txtSigPrintedName.Disabled =  !this.InEditMode;

        }

        /// <summary>
        /// Builds a call to the parent window's ObjHandler.updateDocument with the name of
        /// IDType.Patient, PatientID and TabName, and registers it as a startup script under the
        /// key "UpdateDocument".
        /// </summary>
        private void RaiseFormChangedForPatient(Patient patient)
        {
            var updateDocumentScript = "parent.ObjHandler.updateDocument('"+IDType.Patient.ToString()+"',"+PatientID+",'"+this.TabName+"');";
            
            
            ScriptManager.RegisterStartupScript(this, this.GetType(), "UpdateDocument", updateDocumentScript, true);
        }

        /// <summary>
        /// Asks the parent window to refresh its object list and close a tab. The tab index is
        /// taken from the request only when it parses as an integer, and is -1 otherwise:
        /// tabIndex=3 yields closeTabByIndex(3), while tabIndex=x yields closeTabByIndex(-1).
        /// </summary>
        private void RaiseFormCloseForPatient()
        {
            string tabIndex = "-1";
            if (Request["tabIndex"] != null)
            {
				int parsedTabIndex;
				if (int.TryParse(Request["tabIndex"].ToString(), out parsedTabIndex))
				{
					tabIndex = parsedTabIndex.ToString();
				}
            }
            string scriptMsg = "parent.ObjHandler.getObjectList();parent.ObjHandler.closeTabByIndex("+tabIndex+");";
            ScriptManager.RegisterStartupScript(this, this.GetType(), "UpdateObjectList", scriptMsg, true);
        }

        /// <summary>
        /// Typed access to the master page; the cast throws if the page runs under a master of
        /// another type.
        /// </summary>
        public new SiteForm Master
        {
            get
            {
                return (SiteForm)base.Master;
            }
        }
	#region Variables

		protected System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;
		/// <summary>
		/// Holds "True" or "False", as set by UpdateControls.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidIsEditing;
		/// <summary>
		/// These hidden fields carry the signature data and its image width and height between the
		/// browser and the TopazSig fields of the release row.
		/// </summary>
		protected System.Web.UI.WebControls.HiddenField topazSigRaw;
		protected System.Web.UI.WebControls.HiddenField topazSigRawImgWidth;
		protected System.Web.UI.WebControls.HiddenField topazSigRawImgHeight;
		protected System.Web.UI.WebControls.HiddenField hfOverrideSig;
		/// <summary>
		/// Date format used for the birth date and the signature date, set from the patient's site.
		/// </summary>
		protected System.Web.UI.WebControls.HiddenField hfDateFormat;
		protected System.Web.UI.WebControls.HiddenField hidCanCustomize;


		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.Button btnEdit;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.LinkButton lnkPrint;

        //ADVOCACY CENTER INFO
		protected System.Web.UI.HtmlControls.HtmlInputText txtAdvCenter;
		protected System.Web.UI.HtmlControls.HtmlInputText txtAdvCenterName;
		protected System.Web.UI.HtmlControls.HtmlInputText txtAdvCenterAddress;
		protected System.Web.UI.HtmlControls.HtmlInputText txtAdvCenterPhone;
		protected System.Web.UI.HtmlControls.HtmlInputText txtAdvCenterFax;

        //PATIENT INFO
		protected System.Web.UI.HtmlControls.HtmlInputText txtPatientname;
		protected System.Web.UI.HtmlControls.HtmlInputText txtPatientDOB;
		protected System.Web.UI.HtmlControls.HtmlInputText txtPatientAddress;
		protected System.Web.UI.HtmlControls.HtmlInputText txtPatientPhone;
		protected System.Web.UI.HtmlControls.HtmlInputText txtPatientRecordNumber;
		protected System.Web.UI.HtmlControls.HtmlInputText txtPatientGuardian;
		protected System.Web.UI.HtmlControls.HtmlInputText txtPatientGuardianType;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox chkAddressPhoneOmittedForSecurity;
        //PEDIATRIC PATIENT ADVOCACY CENTER RELEASE
		protected System.Web.UI.HtmlControls.HtmlInputText txtReleaseToName;
		protected System.Web.UI.HtmlControls.HtmlInputText txtReleaseToOrg;
		protected System.Web.UI.HtmlControls.HtmlInputText txtReleaseToAddress;
		protected System.Web.UI.HtmlControls.HtmlInputText txtReleaseToPhone;
		protected System.Web.UI.HtmlControls.HtmlInputText txtReleaseToFax;

		//Reasons for Release:
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox cbAtMyRequest;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox cbContOfCare;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox cbLegalPuposes;

		protected System.Web.UI.HtmlControls.HtmlTextArea txtOtherReason;

        //Permission
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton rbAllDocsYes;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton rbAllDocsNo;

		protected System.Web.UI.HtmlControls.HtmlInputRadioButton rbAllLabsYes;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton rbAllLabsNo;

		protected System.Web.UI.HtmlControls.HtmlInputRadioButton rbMRFromOtherProvidersYes;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton rbMRFromOtherProvidersNo;

		protected System.Web.UI.HtmlControls.HtmlInputRadioButton rbAllPhotoAndVideoYes;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton rbAllPhotoAndVideoNo;

		protected System.Web.UI.HtmlControls.HtmlInputRadioButton rbHIVYes;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton rbHIVNo;

		protected System.Web.UI.HtmlControls.HtmlTextArea txtOtherPermission;

        //Permission Valid Until:
		protected System.Web.UI.HtmlControls.HtmlTextArea txtPermissionValidUntil;

        //Interpreter:
		protected System.Web.UI.HtmlControls.HtmlInputText txtInterpreter;

        //Signature:
		protected System.Web.UI.HtmlControls.HtmlInputText txtSigPrintedName;
		/// <summary>
		/// Filled only from UpdatedDt, in LoadControls.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputText txtSigDate;

		protected System.Web.UI.WebControls.DropDownList lstParentCategory;
		protected System.Web.UI.WebControls.TextBox txtNewCategory;
		protected System.Web.UI.WebControls.ListBox lstCategory;
		protected System.Web.UI.WebControls.ListBox lstCategoryRemoved;
        protected System.Web.UI.WebControls.Button UseSelectedCategories;
	
	#endregion	//variables
    }
}
