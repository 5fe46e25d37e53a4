/*
 * Lists the referrals on the dashboard that are ready, not complete and at the sites given by
 * CDM.GetSitesToUse. Coordinators, service admins and super site admins can narrow the list by
 * assigned specialist; other users see only referrals they are a doctor on. Page_Load sets whether
 * the filter is visible, fills the dropdown only on the first request, and then rebuilds and binds
 * the list on every request. As each row is bound, client-side navigation scripts and one pair of
 * image buttons per consultation by the current user are added. Each database read opens its own
 * UnitOfWorkScope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


namespace SecondOpinion.Dashboard
{
    public class WReferralsAssignedToMe : SOBasePage
    {
        /// <summary>
        /// Holds the flattened rows built by loadList on each request and used as the ListView data
        /// source.
        /// </summary>
        private IList<ReferralsAssignedToMeInfo> referralsAssignedToMe;

        protected HtmlForm form1;
        protected HtmlGenericControl divSpecialistFilter;
        protected DropDownList ddlSpecialistFilter;
        protected ListView lstvReferralsAssignedToMe;

        /// <summary>
        /// One list row, with names and the date already formatted as strings so the markup can
        /// bind them directly.
        /// </summary>
        [Serializable]
        private class ReferralsAssignedToMeInfo
        {
            public string Summary { get; set; }
            public string Urgency { get; set; }
            public string Patient { get; set; }
            public string SiteName { get; set; }
            public string Specialty { get; set; }
            public string Author { get; set; }
            public int AuthorID { get; set; }
            public string CreatedDt { get; set; }
            public int ReferralID { get; set; }
            /// <summary>
            /// Only consultations whose document author is the current user.
            /// </summary>
            public IList<Consultation> myConsultations { get; set; }
            public string patientID { get; set; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // This must run before loadList on every request, because GetReferralsAssigned picks
            // its query from ddlSpecialistFilter.Visible. The role names are compared as exact
            // strings.
            divSpecialistFilter.Visible = (CurrentUser.CoordinatorAttr || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin");
            // Rebinding on a postback would clear the items and reset the selection to index 0, so
            // the dropdown is filled only once.
            if (!Page.IsPostBack)
            {
                LoadSpecialistFilter();
            }
            
            // Runs on postbacks too, so a changed specialist selection is applied when the list is
            // rebuilt.
            loadList();
        }

        private void LoadSpecialistFilter()
        {
            List<DDL> ddlA = new List<DDL>();
            using (var unitOfWork = new UnitOfWorkScope())
            {
                // loadingAll true builds the options from every assigned referral, whatever is
                // currently selected. Referrals the current user has already completed a
                // consultation on are still left out.
                List<Referral> r = GetReferralsAssigned(unitOfWork, true);
                foreach (Referral x in r)
                {
                    foreach (Doctor y in x.Doctors)
                    {
                        // Removes duplicates by UserID, so a doctor assigned to several referrals
                        // appears once.
                        if (ddlA.Where(z => z.Value == y.User.UserID.ToString()).FirstOrDefault() == null)
                        {
                            // The text has the form "Last, First (UserName)".
                            ddlA.Add(new DDL { Value = y.User.UserID.ToString(), Text = y.User.LastName + ", " + y.User.FirstName + " (" + y.User.UserName + ")" });
                        }
                    }
                }
            }

            ddlSpecialistFilter.DataTextField = "Text";
            ddlSpecialistFilter.DataValueField = "Value";
            // Sorting on the display text orders the options by last name.
            ddlSpecialistFilter.DataSource = ddlA.OrderBy(x => x.Text);
            ddlSpecialistFilter.DataBind();
            // Inserted after DataBind so that it stays first. GetReferralsAssigned treats
            // SelectedIndex 0 as no specialist filter, so this item must stay at index 0.
            ddlSpecialistFilter.Items.Insert(0, new ListItem() { Value = "All", Text = "Anyone" });
        }

        private class DDL
        {
            public string Value { get; set; }
            public string Text { get; set; }
        }

        /// <summary>
        /// With the filter visible, index 0 or loadingAll returns every referral that has any
        /// doctor, and any other selection returns only that specialist's referrals. With the
        /// filter hidden, only referrals the current user is a doctor on are returned.
        /// </summary>
        private List<Referral> GetReferralsAssigned(UnitOfWorkScope unitOfWork, bool loadingAll)
        {
            List<int> sitesToUse = CDM.GetSitesToUse(Request, CurrentUser, Bus, unitOfWork);
            List<Referral> rr = new List<Referral>();

            if (ddlSpecialistFilter.Visible)
            {
                if (ddlSpecialistFilter.SelectedIndex == 0 || loadingAll)
                {
                    rr = (from p in unitOfWork.DbContext.Patients
                          from r in p.Referrals
                          where r.Doctors.Count() > 0 &&
                             r.Ready == true &&
                             r.Complete == false &&
                             sitesToUse.Contains(p.Site.SiteID)
                          select r).ToList();
                }
                else
                {
                    // The item value is the UserID string written by LoadSpecialistFilter.
                    int selectedSpecialistUserId = Int32.Parse(ddlSpecialistFilter.SelectedItem.Value);
                    rr = (from p in unitOfWork.DbContext.Patients
                          from r in p.Referrals
                          where r.Ready == true && r.Complete == false && r.Doctors.Any(rd => rd.User.UserID == selectedSpecialistUserId) &&
                              sitesToUse.Contains(p.Site.SiteID)//because this is a dashboard item
                          select r).ToList();
                }
            }
            else // there is no filter, so if you are not an "anyone" then there is an assigned.
            {
                rr = (from p in unitOfWork.DbContext.Patients
                      from r in p.Referrals
                      where r.Ready == true && r.Complete == false && r.Doctors.Any(rd => rd.User.UserID == CurrentUser.UserID) &&
                          sitesToUse.Contains(p.Site.SiteID)//because this is a dashboard item
                      select r).ToList();
            }

            // Applied in memory after the query. It drops any referral with a completed
            // consultation written by the current user, so finished work leaves the list.
            rr = rr.Where(x => x.Consultations.Any(y => y.Complete == true && y.Document.Author.UserID == CurrentUserID) == false).ToList();

            return rr;
        }

        private void loadList()
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                List<int> sitesToUse = CDM.GetSitesToUse(Request, CurrentUser, Bus, unitOfWork);

                // Patient shows "Last, First (VisibleID)", or "First (VisibleID)" when the last
                // name is empty. The created date uses MM/dd/yyyy, and the urgency name is looked
                // up for the patient's site.
                referralsAssignedToMe = GetReferralsAssigned(unitOfWork, false).Select(r => new ReferralsAssignedToMeInfo
                {
                    Summary = r.Summary,
                    Patient = (String.IsNullOrEmpty(r.Patient.LastName) ? r.Patient.FirstName : r.Patient.LastName + ", " + r.Patient.FirstName) + " (" + r.Patient.VisibleID + ")",
                    SiteName = (r.Patient == null) ? "" : r.Patient.Site.Name,
                    Specialty = r.Specialty.Name,
                    Author = (String.IsNullOrEmpty(r.Author.LastName) ? r.Author.FirstName : r.Author.LastName + ", " + r.Author.FirstName),
                    AuthorID = (r.Author == null) ? -1 : r.Author.UserID,
                    CreatedDt = r.CreatedDt.ToString("MM/dd/yyyy"),
                    Urgency = CDM.GetUrgencyName(r.Urgency, r.Patient.Site.SiteID),
                    ReferralID = r.ReferralID,
                    myConsultations = r.Consultations.Where(rc => rc.Document != null && rc.Document.Author != null && rc.Document.Author.UserID == CurrentUser.UserID).ToList(),
                    patientID = r.Patient.PatientID.ToString()
                }).ToList();
            }

            // Binding raises lstvReferralsAssignedToMe_ItemDataBound once for each row.
            lstvReferralsAssignedToMe.DataSource = referralsAssignedToMe;
            lstvReferralsAssignedToMe.DataBind();
        }

        /// <summary>
        /// Header and other template items are skipped, and only data rows are wired.
        /// </summary>
        protected void lstvReferralsAssignedToMe_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            if (e.Item.ItemType == ListViewItemType.DataItem)
            {
                LinkButton patientLink = (LinkButton)e.Item.FindControl("lnkPatient");
                if (patientLink != null)
                {
                    // The patient id comes from an attribute set in the markup. The script
                    // navigates the frame two levels up and returns false, which stops the
                    // LinkButton postback.
                    string patientID = patientLink.Attributes["patientID"].ToString();
                    patientLink.OnClientClick = "parent.parent.ObjHandler.navigate('Patient', '" + patientID + "', false);parent.parent.ObjHandler.selectHomeTab();return false;";
                }

                LinkButton summaryLink = (LinkButton)e.Item.FindControl("lnkSummary");
                if (summaryLink != null)
                {
                    // Int32.Parse throws if the referralID attribute is missing or not numeric.
                    int referralID = Int32.Parse(summaryLink.Attributes["referralID"].ToString());
                    summaryLink.OnClientClick = "parent.parent.ObjHandler.navigate('Referral', '" + referralID.ToString() + "', false);parent.parent.ObjHandler.selectHomeTab();return false;";

                    Panel pnlConsults = (Panel)e.Item.FindControl("pnlWRATMReferralConsultations");
                    // Buttons are added only while the panel holds exactly its one original child,
                    // so a panel that already holds buttons is not filled again.
                    if (pnlConsults != null && pnlConsults.Controls.Count == 1)
                    {
                        using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                        {
                            // Runs a separate query for each bound row and gets this user's
                            // consultations on this referral.
                            IEnumerable<Consultation> consults = unitOfWork.DbContext.Consultations.Where(c => c.Document.Referral.ReferralID == referralID && c.Document.Author.UserID == CurrentUser.UserID).ToList();
                            int count = 0;
                            foreach (Consultation cc in consults)
                            {
                                // The open button's script opens the consultation form and then
                                // shows the referral. Returning false cancels the postback, so the
                                // Open command does not reach the server on a click.
                                ImageButton imgBtn = new ImageButton();
                                imgBtn.Attributes.Add("ConsultationID", cc.ConsultationID.ToString());
                                imgBtn.ImageUrl = "~/images/doctor-16.png";
                                imgBtn.ToolTip = "Open Consultation";
                                imgBtn.CommandName = "Open";
                                imgBtn.OnClientClick = "parent.parent.ObjHandler.openDocument('" + cc.Document.DocumentID + "','Consultation','false','consultation-form.aspx');" +
                                    "parent.parent.ObjHandler.navigate('Referral', '" + cc.Document.Referral.ReferralID.ToString() + "', false);return false;";


                                // The ID includes ConsultationID so each toggle button is unique
                                // within the panel. The image shows whether the consultation is
                                // complete, and the client Toggle function is given the
                                // consultation id and the action name.
                                ImageButton imgBtn2 = new ImageButton();
                                imgBtn2.ID = "completeConsult" + cc.ConsultationID.ToString();
                                imgBtn2.ImageUrl = (cc.Complete) ? "~/images/active-16.png" : "~/images/inactive-16.png";
                                imgBtn2.ToolTip = "Toggle complete";
                                imgBtn2.CommandName = "completeConsult";
                                imgBtn2.CommandArgument = cc.ConsultationID.ToString();
                                imgBtn2.OnClientClick = "Toggle('" + cc.ConsultationID.ToString() + "', this, 'ToggleConsultationComplete'); return false;";

                                ButtonInfo bi = new ButtonInfo() { imgBtn = imgBtn2, placeToAdd = pnlConsults };

                                // The first pair goes in without a break and each later pair is
                                // preceded by <br />, which gives one line per consultation: open
                                // button, spaces, toggle button.
                                if (count == 0)
                                {
                                    pnlConsults.Controls.Add(imgBtn);
                                    pnlConsults.Controls.Add(new LiteralControl("&nbsp&nbsp&nbsp"));
                                    pnlConsults.Controls.Add(imgBtn2);
                                }
                                else
                                {
                                    pnlConsults.Controls.Add(new LiteralControl("<br />"));
                                    pnlConsults.Controls.Add(imgBtn);
                                    pnlConsults.Controls.Add(new LiteralControl("&nbsp&nbsp&nbsp"));
                                    pnlConsults.Controls.Add(imgBtn2);
                                }
                                count++;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pairs an image button with the control it is to be placed in.
        /// </summary>
        public class ButtonInfo
        {
            public ImageButton imgBtn { get; set; }

            public Control placeToAdd { get; set; }
        }
    }
}
