/*
 * Lists consultations on referrals for the dashboard's sites, filtered by creation date range and,
 * for some roles, by author. Page_Load reads the user's date format and, on the first request
 * only, fills in a default date range and the author dropdown. It then rebuilds the list on every
 * request. GetConsultations is the single query behind both the dropdown and the list. loadList
 * turns each consultation into a row of display strings and binds it to the ListView, and
 * ItemDataBound adds client-side navigation scripts to each row's links using IDs read from their
 * attributes.
 */
using SecondOpinion.Dal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using SecondOpinion;

namespace SecondOpinion.Dashboard
{
    public partial class HConsultationsIHaveCreated : SOBasePage
    {
        /// <summary>
        /// One list row: values are already formatted as strings or image paths for binding, and
        /// the type is serializable so the ListView can keep it.
        /// </summary>
        [Serializable]
        private class HConsultationsIHaveCreatedInfo
        {
            public string Body { get; set; }
            public string Patient { get; set; }
            public string SiteName { get; set; }
            public string CreatedDt { get; set; }
            public int ConsultationID { get; set; }
            public string Complete { get; set; }
            public string CompleteString { get; set; }
            public string patientID { get; set; }
            public string documentID { get; set; }
            public string referralID { get; set; }
            public string ReferralSummary { get; set; }
            public string ToggleConsultationCompleteClick { get; set; }
            public string ReferralComplete { get; set; }
            public string ReferralCompleteString { get; set; }
        }

        private IList<HConsultationsIHaveCreatedInfo> hconsultationsIHaveCreated;

        protected HtmlForm form1;
        protected HiddenField hfDateFormat;
        protected HiddenField hidIsEditing;
        protected HtmlGenericControl divSpecialistFilter;
        protected DropDownList ddlSpecialistFilter;
        protected TextBox txtDateFilterStart;
        protected TextBox txtDateFilterEnd;
        protected ListView lstvHConsultationsIHaveCreated;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The author filter is shown only to coordinators, service admins and super site
            // admins; GetConsultations uses this visibility to decide whether to limit results to
            // the current user's own consultations.
            divSpecialistFilter.Visible = (CurrentUser.CoordinatorAttr || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin");

            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                User me = scope.DbContext.Users.Where(x => x.UserID == CurrentUser.UserID).FirstOrDefault();
                // Without a default site the hidden field keeps its existing value, which then
                // governs both formatting and parsing of the date boxes.
                if (me.DefaultSite != null)
                {
                    hfDateFormat.Value = me.DefaultSite.DateFormat;
                }
            }
            // Defaults are set only on the first request, so dates the user typed survive
            // postbacks.
            if (!this.IsPostBack)
            {
                txtDateFilterStart.Text = DateTime.Now.AddMonths(-3).ToString(hfDateFormat.Value);
                txtDateFilterEnd.Text = DateTime.Now.ToString(hfDateFormat.Value);
                txtDateFilterStart.TextChanged += txtDateFilter_TextChanged;
                txtDateFilterEnd.TextChanged += txtDateFilter_TextChanged;
				// Must run after the date boxes are filled, because its query reads them.
				LoadSpecialistFilter();
            }
            // Runs on every request, so the list is always rebound with the current filter values.
            loadList();

        }

		private void LoadSpecialistFilter()
		{
            List<DDL> Specialists = new List<DDL>();
			using (UnitOfWorkScope scope = new UnitOfWorkScope())
			{
				// Passing true ignores the current dropdown choice, so every author with a
				// consultation in the date range and sites is offered.
				List<Consultation> Consults = GetConsultations(scope, true);
				foreach (Consultation c in Consults)
				{
					// Consultations without an author add no dropdown entry.
					if (c.Document.Author != null)
					{
						// Deduplicates by UserID, so three consultations by the same author
						// produce one entry.
						if (Specialists.Where(x => x.Value == c.Document.Author.UserID.ToString()).FirstOrDefault() == null) {
							Specialists.Add(new DDL() {
								Value = c.Document.Author.UserID.ToString(),
                                Text = c.Document.Author.LastName + ", " + c.Document.Author.FirstName + " (" + c.Document.Author.UserName + ")"
							});
						}
					}
				}
			}

			ddlSpecialistFilter.DataTextField = "Text";
			ddlSpecialistFilter.DataValueField = "Value";
			ddlSpecialistFilter.DataSource = Specialists.OrderBy(x => x.Text);
			ddlSpecialistFilter.DataBind();
			// Inserted at index 0 after binding; GetConsultations treats index 0 or no selection
			// as any author.
			ddlSpecialistFilter.Items.Insert(0, new ListItem() {
				Value = "All",
				Text = "Anyone"
			});
		}

        /// <summary>
        /// Consultations on referrals of the dashboard's sites created in the date range, by the
        /// author chosen in the filter ("Anyone" or loadingAll: any author; filter hidden: me).
        /// </summary>
        private List<Consultation> GetConsultations(UnitOfWorkScope scope, bool loadingAll)
        {
            // A consultation matches only if its patient's site ID is in this list.
            List<int> sitesToUse = CDM.GetSitesToUse(Request, CurrentUser, Bus, scope);
            DateTime start, end;
            // An unparseable start date removes the lower bound.
            if (!DateTime.TryParseExact(txtDateFilterStart.Text, hfDateFormat.Value, null, System.Globalization.DateTimeStyles.None, out start))
                start = DateTime.MinValue;
            // One day below MaxValue, so the AddDays(1) below cannot overflow.
            if (!DateTime.TryParseExact(txtDateFilterEnd.Text, hfDateFormat.Value, null, System.Globalization.DateTimeStyles.None, out end))
                end = DateTime.MaxValue.AddDays(-1);
            // The end bound is exclusive at midnight after the chosen day: an end of 15 March
            // keeps everything created before 16 March 00:00.
            end = end.Date.AddDays(1);
            int authorID = CurrentUser.UserID;
            // With the filter hidden this is false and authorID stays the current user, so those
            // users see only their own consultations.
            bool anyAuthor = divSpecialistFilter.Visible && (loadingAll || ddlSpecialistFilter.SelectedIndex <= 0);
            if (divSpecialistFilter.Visible && !anyAuthor)
                authorID = int.Parse(ddlSpecialistFilter.SelectedValue);
            // ToList runs the query while the caller's scope is still open.
            return scope.DbContext.Consultations
                .Where(c => c.Document.Referral != null && sitesToUse.Contains(c.Document.Patient.Site.SiteID)
                    && c.CreatedDt >= start && c.CreatedDt < end
                    && (anyAuthor || c.Document.Author.UserID == authorID))
                .ToList();
        }

		/// <summary>
		/// Text/value pair bound to the author dropdown.
		/// </summary>
		private class DDL
		{
            public string Value { get; set; }
            public string Text { get; set; }
		}

        private void txtDateFilter_TextChanged(object sender, EventArgs e)
        {
            loadList();
        }

        private void loadList()
        {
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                // Body keeps at most the first 30 characters of the description, so a 45-character
                // description shows 30. Patient shows "LastName, FirstName (VisibleID)", or only
                // the first name when there is no last name. CreatedDt always uses MM/dd/yyyy, not
                // the site date format.
                var consultations = GetConsultations(scope, false).Select(c => new HConsultationsIHaveCreatedInfo()
                {
                    Body = c.Document.Description.Length >= 30 ? c.Document.Description.Substring(0, 30) : c.Document.Description,
                    Patient = (String.IsNullOrEmpty(c.Document.Patient.LastName) ? c.Document.Patient.FirstName : c.Document.Patient.LastName + ", " + c.Document.Patient.FirstName) + " (" + c.Document.Patient.VisibleID + ")",
                    SiteName = c.Referral.Patient == null ? "" : c.Referral.Patient.Site.Name,
                    CreatedDt = c.CreatedDt.ToString("MM/dd/yyyy"),
                    ConsultationID = c.ConsultationID,
                    Complete = c.Complete ? "~/images/active-16.png" : "~/images/inactive-16.png",
                    CompleteString = c.Complete ? "TRUE" : "FALSE",
                    patientID = c.Document.Patient.PatientID.ToString(),
                    documentID = c.Document.DocumentID.ToString(),
                    referralID = c.Document.Referral.ReferralID.ToString(),
                    ReferralSummary = c.Document.Referral.Summary,
                    ToggleConsultationCompleteClick = "Toggle('" + c.ConsultationID.ToString() + "', this, 'ToggleConsultationComplete'); return false;",
                    ReferralComplete = c.Referral.Complete ? "~/images/active-16.png" : "~/images/inactive-16.png",
                    ReferralCompleteString = c.Referral.Complete ? "TRUE" : "FALSE"
                }).ToList();
                // The projection has already run, so the rows hold only strings and ints and can
                // be used after the scope is disposed.
                hconsultationsIHaveCreated = consultations;
            }

            lstvHConsultationsIHaveCreated.DataSource = hconsultationsIHaveCreated;
            lstvHConsultationsIHaveCreated.DataBind();

        }

        protected void lstvHConsultationsIHaveCreated_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            // Header, separator and empty templates are skipped; only data rows get scripts.
            if (e.Item.ItemType == ListViewItemType.DataItem)
            {

                LinkButton lnkPatient = (LinkButton)e.Item.FindControl("lnkPatient");
                if (lnkPatient != null)
                {
                    // The patient ID comes from the link's own attribute, not from the bound row
                    // object.
                    var patientID = lnkPatient.Attributes["patientID"].ToString();
                    lnkPatient.OnClientClick = "parent.parent.ObjHandler.navigate('Patient', '" + patientID + "', false);parent.parent.ObjHandler.selectHomeTab();return false;";
                }

                LinkButton lnkBody = (LinkButton)e.Item.FindControl("lnkBody");
                if (lnkBody != null)
                {
                    // Each row loads its document in a separate scope to find the referral ID, so
                    // binding costs one lookup per row.
                    var documentID = int.Parse(lnkBody.Attributes["documentID"].ToString());
                    using (UnitOfWorkScope scope = new UnitOfWorkScope())
                    {
                        Document co = Bus.Dal.GetDocumentByDocumentID(documentID);
                        // Opens the consultation form and then moves to its referral; returning
                        // false stops the link from posting back.
                        lnkBody.OnClientClick = "parent.parent.ObjHandler.openDocument('" + documentID + "','Consultation','false','consultation-form.aspx');parent.parent.ObjHandler.navigate('Referral', '" + co.Referral.ReferralID.ToString() + "', false);return false;";
                    }
                }

                LinkButton lnkReferral = (LinkButton)e.Item.FindControl("lnkReferral");
                if (lnkReferral != null)
                {
                    var referralID = lnkReferral.Attributes["referralID"].ToString();
                    // As with the patient link, this navigates and switches to the home tab, then
                    // returns false to stop a postback.
                    lnkReferral.OnClientClick = "parent.parent.ObjHandler.navigate('Referral', '" + referralID + "', false);parent.parent.ObjHandler.selectHomeTab();return false;";
               }

           }
        }

    }
}
