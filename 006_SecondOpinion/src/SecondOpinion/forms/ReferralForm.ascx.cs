/*
 * Shows one referral in a read panel or an edit panel and saves it. The host calls OpenObject for
 * an existing referral or CreateObject for a new one under a patient; both check the user's
 * access, fill the urgency and specialty lists and set the mode. The patient's ID is kept in view
 * state and the referral's in ReferralID, so a later Submit knows whether to insert or update.
 * Submit writes the entity, records an audit entry and raises FormChanged; Cancel on an unsaved
 * referral raises FormClose instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SecondOpinion.forms
{
    /// <summary>
    /// The referral form (forms/ReferralForm.ascx, the seeded ViewControlName of the Referral
    /// type, loaded by reviewex for a referral tab and hosted by referral-form.aspx): opens a
    /// referral by its ID or creates one for a patient, with its summary, urgency (from
    /// referral_form.InitUrgencyList for the patient's site) and specialty. Locking, ready and
    /// complete stay with the web methods.
    /// </summary>
    public class ReferralForm : SOFormBaseUserControl
    {
        protected Label lblPatient;
        protected Label lblSite;
        protected Panel pnlRead;
        protected Label lblSummary;
        protected Label lblUrgency;
        protected Label lblSpecialty;
        protected Panel pnlEdit;
        protected TextBox txtSummary;
        protected DropDownList ddlUrgency;
        protected DropDownList ddlSpecialty;
        protected Button btnSubmit;
        protected Button btnEdit;
        protected Button btnCancel;

        /// <summary>
        /// View state keeps the patient across postbacks, with -1 meaning nothing has been stored
        /// yet; Submit of a new referral reads it to attach the patient.
        /// </summary>
        private int PatientID
        {
            get { return ViewState["PatientID"] == null ? -1 : Convert.ToInt32(ViewState["PatientID"]); }
            set { ViewState["PatientID"] = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Throws ApplicationException when the ID has no referral or the user cannot reach its
        /// patient. Lists are filled before LoadControls because LoadControls selects items in
        /// them, and a locked referral gets no Edit button.
        /// </summary>
        public override void OpenObject(int objectID)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                Referral referral = unitOfWork.DbContext.Referrals.SingleOrDefault(r => r.ReferralID == objectID);
                if (referral == null)
                    throw new ApplicationException("Unable to find referral ID " + objectID);
                if (!Bus.UserHasAccessToPatient(BasePage.CurrentUser, referral.Patient))
                    throw new ApplicationException("You do not have access to referral ID " + objectID);

                this.ReferralID = referral.ReferralID;
                this.PatientID = referral.Patient.PatientID;
                InEditMode = false;
                FillLists(referral.Patient, unitOfWork);
                LoadControls(referral);
                UpdateControls(referral.Locked);
            }
        }

        /// <summary>
        /// Starts a new referral in edit mode, accepting only a patient as parent; nothing is saved
        /// until Submit.
        /// </summary>
        public override void CreateObject(IDType parentIDType, int parentID)
        {
            if (parentIDType != IDType.Patient)
                throw new ArgumentOutOfRangeException("parentIDType", "The parent of a referral must be a patient.");

            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                Patient patient = unitOfWork.DbContext.Patients.SingleOrDefault(p => p.PatientID == parentID);
                if (patient == null)
                    throw new ApplicationException("Unable to find patient ID " + parentID);
                if (!Bus.UserHasAccessToPatient(BasePage.CurrentUser, patient))
                    throw new ApplicationException("You do not have access to patient ID " + parentID);

                this.PatientID = patient.PatientID;
                InEditMode = true;
                FillLists(patient, unitOfWork);

                // The specialty default is matched against item text and the urgency default
                // against item value; a default missing from its list leaves the list's first item
                // selected.
                ListItem specialty = ddlSpecialty.Items.FindByText(Bus.GetReferralSpecialtyDefault());
                if (specialty != null) ddlSpecialty.SelectedValue = specialty.Value;
                ListItem urgency = ddlUrgency.Items.FindByValue(Bus.GetReferralUrgencyDefault());
                if (urgency != null) ddlUrgency.SelectedValue = urgency.Value;

                UpdateControls(false);
            }
        }

        /// <summary>
        /// Clearing first matters because Edit and Cancel run OpenObject again, which would
        /// otherwise add every item a second time. Urgencies come from the patient's site;
        /// specialties are all of them, ordered by name and valued by ID.
        /// </summary>
        private void FillLists(Patient patient, UnitOfWorkScope unitOfWork)
        {
            lblPatient.Text = HttpUtility.HtmlEncode(patient.FirstName + " " + patient.LastName + " (" + patient.VisibleID + ")");
            lblSite.Text = HttpUtility.HtmlEncode(patient.Site == null ? "" : patient.Site.Name);

            Dictionary<int, string> urgencyList = new Dictionary<int, string>();
            ddlUrgency.Items.Clear();
            referral_form.InitUrgencyList(patient.Site.SiteID, ref urgencyList, ref ddlUrgency);

            ddlSpecialty.Items.Clear();
            foreach (Specialty s in unitOfWork.DbContext.Specialties.OrderBy(s => s.Name).ToList())
                ddlSpecialty.Items.Add(new ListItem(s.Name, s.SpecialtyID.ToString()));
        }

        /// <summary>
        /// Fills both panels: HTML-encoded labels for reading, the text box and lists for editing.
        /// An urgency missing from the site's list is shown as its number, e.g. 3, and left
        /// unselected, because setting SelectedValue to a value not in the list throws
        /// ArgumentOutOfRangeException. The same check guards the specialty.
        /// </summary>
        private void LoadControls(Referral referral)
        {
            ListItem urgency = ddlUrgency.Items.FindByValue(referral.Urgency.ToString());
            lblSummary.Text = HttpUtility.HtmlEncode(referral.Summary);
            lblUrgency.Text = HttpUtility.HtmlEncode(urgency != null ? urgency.Text : referral.Urgency.ToString());
            lblSpecialty.Text = HttpUtility.HtmlEncode(referral.Specialty == null ? "" : referral.Specialty.Name);

            txtSummary.Text = referral.Summary;
            if (urgency != null)
                ddlUrgency.SelectedValue = referral.Urgency.ToString();
            if (referral.Specialty != null && ddlSpecialty.Items.FindByValue(referral.Specialty.SpecialtyID.ToString()) != null)
                ddlSpecialty.SelectedValue = referral.Specialty.SpecialtyID.ToString();
        }

        /// <summary>
        /// Edit is offered only in read mode on an unlocked referral; Submit and Cancel appear only
        /// in edit mode.
        /// </summary>
        private void UpdateControls(bool locked)
        {
            btnSubmit.Visible = InEditMode;
            btnCancel.Visible = InEditMode;
            btnEdit.Visible = !InEditMode && !locked;
            pnlRead.Visible = !InEditMode;
            pnlEdit.Visible = InEditMode;
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                // A ReferralID of zero or less means this form has saved nothing yet, so a new row
                // is created.
                bool isNew = ReferralID <= 0;
                Referral referral;

                if (isNew)
                {
                    referral = unitOfWork.DbContext.Create<Referral>();
                    referral.CreatedDt = DateTime.Now;
                    referral.Author = unitOfWork.DbContext.Users.SingleOrDefault(u => u.UserID == BasePage.CurrentUserID);
                    referral.Patient = unitOfWork.DbContext.Patients.SingleOrDefault(p => p.PatientID == this.PatientID);
                    unitOfWork.DbContext.Add(referral);
                }
                else
                {
                    referral = unitOfWork.DbContext.Referrals.SingleOrDefault(r => r.ReferralID == this.ReferralID);
                    // The lock is checked again at save time, so a referral locked after the form
                    // was opened is refused.
                    if (referral.Locked)
                        throw new ApplicationException("Referral ID " + referral.ReferralID + " is locked.");
                }

                // An empty SelectedValue makes Convert.ToInt32 throw FormatException before any
                // change is saved.
                int specialtyID = Convert.ToInt32(ddlSpecialty.SelectedValue);
                referral.UpdatedDt = DateTime.Now;
                referral.Summary = txtSummary.Text;
                referral.Urgency = Convert.ToInt32(ddlUrgency.SelectedValue);
                referral.Specialty = unitOfWork.DbContext.Specialties.SingleOrDefault(s => s.SpecialtyID == specialtyID);
                unitOfWork.SaveChanges();

                // ReferralID is known only after the first save, so SecondaryID is copied from it
                // afterwards with a second save; storing it in ReferralID turns the next Submit
                // into an update.
                if (isNew)
                {
                    referral.SecondaryID = referral.ReferralID.ToString();
                    unitOfWork.SaveChanges();
                    this.ReferralID = referral.ReferralID;
                }

                // Records Create or Update with the site, patient and referral, using SecondaryID
                // as the referral's visible ID.
                Bus.AuditEntry(new AuditParams()
                {
                    Action = isNew ? "Create" : "Update",
                    Source = "Form",
                    CUID = BasePage.CurrentUserID,
                    CUUsername = BasePage.CurrentUser.UserName,
                    SiteID = referral.Patient.Site.SiteID,
                    SiteName = referral.Patient.Site.Name,
                    PatientID = referral.Patient.PatientID,
                    PatientVisibleID = referral.Patient.VisibleID,
                    ReferralID = referral.ReferralID,
                    ReferralVisibleID = referral.SecondaryID,
                    ObjectType = "Referral",
                    ObjectID = referral.ReferralID,
                    ObjectAddtnl = referral.SecondaryID
                });

                InEditMode = false;
                LoadControls(referral);
                UpdateControls(referral.Locked);

                // Tells the host that the referral under this patient changed, after the form has
                // returned to read mode.
                RaiseFormChanged(new FormEventArgs
                {
                    ParentObjectID = referral.Patient.PatientID,
                    ParentObjectIDType = IDType.Patient,
                    ObjectID = referral.ReferralID,
                    ObjectIDType = IDType.Referral
                });
            }
        }

        protected void btnEdit_Click(object sender, EventArgs e)
        {
            // Reloads from the database first, which rechecks access and drops stale values.
            // OpenObject sets read mode, so edit mode is set after it; passing false is enough
            // because Edit is hidden in edit mode anyway.
            OpenObject(ReferralID);
            InEditMode = true;
            UpdateControls(false);
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // A saved referral is reloaded, dropping unsaved edits; one never saved closes the
            // form with ObjectID -1.
            InEditMode = false;
            if (ReferralID > 0)
                OpenObject(ReferralID);
            else
                RaiseFormClose(new FormEventArgs { ParentObjectID = PatientID, ParentObjectIDType = IDType.Patient, ObjectID = -1, ObjectIDType = IDType.Referral });
        }
    }
}
