/*
 * Code-behind for a dashboard page that lists the incomplete referrals visible to the current
 * user, limited to the sites returned by CDM.GetSitesToUse. For coordinators and service or
 * super-site admins, a dropdown filters the list by author. Page_Load fills that dropdown once,
 * then rebuilds the list on every request through GetReferralsCreated. That call reads the
 * dropdown's current selection, so the dropdown must be populated before the list is queried. The
 * ListView's ItemDataBound handler wires client-side navigation scripts into each row and adds one
 * button per completed consultation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using SecondOpinion.DataModel;

namespace SecondOpinion.Dashboard
{
    public class WReferralsIHaveCreated1 : SOBasePage
    {
        /// <summary>
        /// Row model bound to the ListView; every display value is pre-formatted as a string, image
        /// path or client script so the markup only needs to bind it.
        /// </summary>
        [Serializable]
        private class ReferralsIHaveCreatedInfo
        {
            public string Summary { get; set; }
            public string Urgency { get; set; }
            public string Patient { get; set; }
            public string SiteName { get; set; }
            public string Specialty { get; set; }
            public string CreatedDt { get; set; }
            public int ReferralID { get; set; }
            public string Ready { get; set; }
            public string ReadyString { get; set; }
            public string Complete { get; set; }
            public string CompleteString { get; set; }
            public string patientID { get; set; }
            public string ToggleReferralReadyClick { get; set; }
            public string ToggleReferralCompleteClick { get; set; }
            public int Covid19Id { get; set; }
        }
        /// <summary>
        /// Value/text pair used as the data source for the author dropdown.
        /// </summary>
        private class DDL
        {
            public string Value { get; set; }
            public string Text { get; set; }
        }
        /// <summary>
        /// Rows built by loadList for the current request; they are rebuilt on every load.
        /// </summary>
        private IList<ReferralsIHaveCreatedInfo> referralsIHaveCreated;
        protected HtmlForm form1;
        protected HtmlGenericControl divSpecialistAndUserFilter;
        protected DropDownList ddlSpecialistAndUserFilter;
        protected ListView lstvReferralsIHaveCreated;

        /// <summary>
        /// The markup's script URL ("/js/Global.js" under the application root).
        /// </summary>
        protected string Where(string path)
        {
            return SecondOpinion.Web.WebPaths.Where(path);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The filter's visibility is set on every request, before any query runs.
            // GetReferralsCreated branches on the dropdown's Visible, which reports false while
            // this parent div is hidden.
            divSpecialistAndUserFilter.Visible = CurrentUser.CoordinatorAttr || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin" ? true : false;

            // The dropdown is filled only on the first request, so a postback keeps the user's
            // selection from view state.
            if (!Page.IsPostBack)
            {
                LoadSpecialistAndUserFilter();
            }

            loadList();
        }
        /// <summary>
        /// Builds the author filter from every incomplete referral in the user's sites, keeping one
        /// entry per author UserID. Example: authors Smith and Adams give the items Me, Anyone,
        /// Adams, Smith.
        /// </summary>
        private void LoadSpecialistAndUserFilter()
        {
            List<DDL> list = new List<DDL>();
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                // loadingAll is true here so the query ignores the dropdown's still-empty
                // selection.
                var rcs = GetReferralsCreated(unitOfWork, true);
                foreach (Referral r in rcs)
                {
                    if (r.Author != null)
                    {
                        // Skips an author whose UserID is already in the list, so each author
                        // appears once however many referrals they wrote.
                        if (list.Where(x => x.Value == r.Author.UserID.ToString()).FirstOrDefault() == null)
                        {
                            list.Add(new DDL { Value = r.Author.UserID.ToString(), Text = r.Author.LastName + ", " + r.Author.FirstName + " (" + r.Author.UserName + ")" });
                        }
                    }
                }
            }
            ddlSpecialistAndUserFilter.DataTextField = "Text";
            ddlSpecialistAndUserFilter.DataValueField = "Value";
            ddlSpecialistAndUserFilter.DataSource = list.OrderBy(x => x.Text);
            ddlSpecialistAndUserFilter.DataBind();
            // The fixed entries are inserted after DataBind so they stay at indexes 0 and 1 above
            // the sorted authors. GetReferralsCreated relies on index 1 meaning "Anyone".
            ddlSpecialistAndUserFilter.Items.Insert(0, new ListItem { Value = CurrentUser.UserID.ToString(), Text = "Me" });
            ddlSpecialistAndUserFilter.Items.Insert(1, new ListItem { Value = "All", Text = "Anyone" });
        }
        /// <summary>
        /// Returns the incomplete referrals of patients at the allowed sites, narrowed by author.
        /// With the filter shown, it returns everyone's referrals for "Anyone" or when loadingAll
        /// is set; otherwise it returns only the selected author's. With the filter hidden, it
        /// returns only the current user's own referrals.
        /// </summary>
        private List<Referral> GetReferralsCreated(UnitOfWorkScope unitOfWork,bool loadingAll)
        {
            var sitesToUse = CDM.GetSitesToUse(Request, CurrentUser, Bus, unitOfWork);
            var list = new List<Referral>();
            if (ddlSpecialistAndUserFilter.Visible)
            {
                if (ddlSpecialistAndUserFilter.SelectedIndex == 1 || loadingAll)
                {
                    list = unitOfWork.DbContext.Patients
                                    .SelectMany(p => p.Referrals, (p, r) => new { p, r })
                                    .Where(h => !h.r.Complete && sitesToUse.Contains(h.p.Site.SiteID))
                                    .Select(h => h.r).ToList();
                }
                else
                {
                    // Reached only for an index other than 1, so the value is a UserID: "Me"
                    // carries the current user's own ID and the other entries carry author IDs.
                    int selectedUserId = Int32.Parse(ddlSpecialistAndUserFilter.SelectedItem.Value);
                    list = unitOfWork.DbContext.Patients
                                               .SelectMany(p => p.Referrals, (p, r) => new { p, r })
                                               .Where(h => h.r.Author.UserID == selectedUserId && !h.r.Complete && sitesToUse.Contains(h.p.Site.SiteID))
                                               .Select(h => h.r).ToList();
                }
            }
            else
            {
                list = unitOfWork.DbContext.Patients
                                    .SelectMany(p => p.Referrals, (p, r) => new { p, r })
                                    .Where(h => h.r.Author.UserID == CurrentUser.UserID && !h.r.Complete && sitesToUse.Contains(h.p.Site.SiteID))
                                    .Select(h => h.r)
                                    .ToList();
            }
            return list;
        }
        private void loadList()
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                var sitesToUse = CDM.GetSitesToUse(Request, CurrentUser, Bus, unitOfWork);
                // Rows are projected and materialized with ToList inside the unit of work, because
                // GetToggleCompleteFunc runs further queries through the same scope for each
                // referral.
                referralsIHaveCreated = GetReferralsCreated(unitOfWork,false).Select(r => new ReferralsIHaveCreatedInfo
                {
                    Summary = r.Summary,
                    Patient = (string.IsNullOrEmpty(r.Patient.LastName) ? r.Patient.FirstName : r.Patient.LastName + ", " + r.Patient.FirstName) + " (" + r.Patient.VisibleID + ")",
                    SiteName = r.Patient == null ? "" : r.Patient.Site.Name,
                    Specialty = r.Specialty.Name,
                    CreatedDt = r.CreatedDt.ToString("MM/dd/yyyy"),
                    Urgency = CDM.GetUrgencyName(r.Urgency, r.Patient.Site.SiteID),
                    ReferralID = r.ReferralID,
                    Ready = r.Ready ? "~/images/active-16.png" : "~/images/inactive-16.png",
                    ReadyString = r.Ready ? "TRUE" : "FALSE",
                    Complete = r.Complete ? "~/images/active-16.png" : "~/images/inactive-16.png",
                    CompleteString = r.Complete ? "TRUE" : "FALSE",
                    patientID = r.Patient.PatientID.ToString(),
                    ToggleReferralReadyClick = (r.Consultations.Any(rc => rc.Complete)) ? "return false" : "Toggle('" + r.ReferralID.ToString() + "', this, 'ToggleReferralReady');return false;",
                    ToggleReferralCompleteClick = GetToggleCompleteFunc(r, unitOfWork)
                }).ToList();
            }
            lstvReferralsIHaveCreated.DataSource = referralsIHaveCreated;
            lstvReferralsIHaveCreated.DataBind();
        }
        /// <summary>
        /// Builds the client script for the Complete toggle. A referral whose document of the fixed
        /// document type has a COVID19 record gets ToggleIntermediate with that record's ID; any
        /// other referral gets the plain Toggle call.
        /// </summary>
        private string GetToggleCompleteFunc(Referral r, UnitOfWorkScope unitOfWork)
        {
            string retval = "Toggle('" + r.ReferralID.ToString() + "', this, 'ToggleReferralComplete');return false;";
            // SingleOrDefault yields null when the referral has no document of this type and
            // throws when it has more than one.
            int retCovid19Id = GetCovid19Id(r.Documents.SingleOrDefault(x => x.DocumentType.GUID == "90b5bef8-4409-41c5-804a-b04c987e1604"), unitOfWork);
            if (retCovid19Id > -1)
            {
                retval = "ToggleIntermediate('" + r.ReferralID.ToString() + "', this, 'ToggleReferralComplete', '" + retCovid19Id + "');return false;";
            }

            return retval;
        }
        /// <summary>
        /// Returns the ID of the COVID19 record attached to the given document, or -1 when the
        /// document is null or has no record. Callers test the result with "&gt; -1".
        /// </summary>
        private int GetCovid19Id(Document covidDoc, UnitOfWorkScope unitOfWork)
        {
            if (covidDoc != null)
            {
                COVID19 c = unitOfWork.DbContext.COVID19s.Where(x => x.Document.DocumentID == covidDoc.DocumentID).FirstOrDefault();
                if (c != null)
                {
                    return c.COVID19ID;
                }
            }

            return -1;
        }
        protected void lstvReferralsIHaveCreated_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            // Header, empty and separator rows carry no referral data and are left alone.
            if (e.Item.ItemType == ListViewItemType.DataItem)
            {
                LinkButton lnkPatient = (LinkButton)(e.Item.FindControl("lnkPatient"));
                if (lnkPatient != null)
                {
                    // The patient ID comes from an attribute the markup binds on the link. The
                    // click then opens the patient in the host frame's ObjHandler two windows up.
                    string patientID = lnkPatient.Attributes["patientID"].ToString();
                    lnkPatient.OnClientClick = "parent.parent.ObjHandler.navigate('Patient', '" + patientID + "', false);parent.parent.ObjHandler.selectHomeTab();return false;";
                }
                LinkButton lnkSummary = (LinkButton)(e.Item.FindControl("lnkSummary"));
                if (lnkSummary != null)
                {
                    int referralID = Int32.Parse(lnkSummary.Attributes["referralID"].ToString());
                    lnkSummary.OnClientClick = "parent.parent.ObjHandler.navigate('Referral', '" + referralID.ToString() + "', false);parent.parent.ObjHandler.selectHomeTab();return false;";

                    Panel pnlReferralConsultations = (Panel)(e.Item.FindControl("pnlReferralConsultations"));
                    if (pnlReferralConsultations != null)
                    {
                        // The panel is filled only while it holds exactly one child control, so a
                        // panel that already has consultation buttons is not filled again.
                        if (pnlReferralConsultations.Controls.Count == 1)
                        {
                            using (var unitOfWork = new UnitOfWorkScope())
                            {
                                // Runs one query per bound row, in its own unit of work, for the
                                // completed consultations on this referral.
                                var referrals = unitOfWork.DbContext.Consultations.Where(c => c.Document.Referral.ReferralID == referralID && c.Complete).ToList();
                                int count = 0;
                                foreach (Consultation c in referrals)
                                {
                                    ImageButton ib = new ImageButton();
                                    ib.Attributes.Add("ConsultationID", c.ConsultationID.ToString());
                                    ib.ImageUrl = "~/images/doctor-16.png";
                                    ib.ToolTip = "Open Consultation";
                                    ib.CommandName = "Open";
                                    // The click opens the consultation document and navigates to
                                    // its referral, then returns false so the button does not post
                                    // back.
                                    ib.OnClientClick = "parent.parent.ObjHandler.openDocument('" + c.Document.DocumentID + "','Consultation','false','consultation-form.aspx');parent.parent.ObjHandler.navigate('Referral', '" + c.Document.Referral.ReferralID.ToString() + "', false);return false;";

                                    // Line breaks go between buttons, not before the first. Three
                                    // consultations give button, break, button, break, button.
                                    if (count == 0)
                                    {
                                        pnlReferralConsultations.Controls.Add(ib);
                                    }
                                    else
                                    {
                                        pnlReferralConsultations.Controls.Add(new LiteralControl("<br />"));
                                        pnlReferralConsultations.Controls.Add(ib);
                                    }
                                    count += 1;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
