/*
 * Lists the current user's referrals that are not yet complete, with sorting, links to open
 * patients and referrals in the opener window, and buttons that toggle a referral's Ready and
 * Complete flags. On each load the referrals are queried, turned into display rows, stored in
 * ViewState, sorted and bound to the ListView. Page_PreRender binds again from ViewState, after
 * click handlers have run, so the final sort is what renders. Every data-bound row gets client
 * scripts and, for completed consultations, extra open buttons built in ItemDataBound.
 */
using SecondOpinion.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SecondOpinion.UserControls
{
    public partial class WReferralsIHaveCreatedControl : UserControl
    {
        /// <summary>
        /// A fresh SOBasePage used here only for CurrentUser and Bus; it is not the page hosting
        /// this control.
        /// </summary>
        SOBasePage basePage = new SOBasePage();
        #region Properties

        /// <summary>
        /// Marked serializable because the whole list of rows is kept in ViewState between
        /// requests.
        /// </summary>
        [Serializable]
        private class ReferralsIHaveCreatedInfo
        {
            public string Summary { get; set; }

            /// <summary>
            /// Display text built from the numeric urgency level, not the number itself.
            /// </summary>
            public string Urgency { get; set; }

            public string Patient { get; set; }

            public string Specialty { get; set; }

            public string SubSpecialty { get; set; }

            public DateTime CreatedDt { get; set; }

            public int ReferralID { get; set; }

            /// <summary>
            /// Holds an image path; ReadyString carries the same flag as "TRUE" or "FALSE".
            /// </summary>
            public string Ready { get; set; }

            public string ReadyString { get; set; }

            public string Complete { get; set; }

            public string CompleteString { get; set; }

            public string patientID { get; set; }
        }

        /// <summary>
        /// Reads null until the first load stores a list; every sort replaces the stored list
        /// rather than reordering it in place.
        /// </summary>
        private IList<ReferralsIHaveCreatedInfo> referralsIHaveCreated
        {
            get
            {
                if (ViewState["referralsIHaveCreated"] == null)
                    return null;
                else
                    return (IList<ReferralsIHaveCreatedInfo>)ViewState["referralsIHaveCreated"];
            }
            set
            {
                ViewState["referralsIHaveCreated"] = value;
            }
        }

        #endregion

        #region Event Handlers

        #region Page Events

        /// <summary>
        /// Runs after any click handler, so the list bound here already reflects a toggle or sort
        /// done in this request.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            lstvReferralsIHaveCreated.DataSource = referralsIHaveCreated;
            lstvReferralsIHaveCreated.DataBind();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            LoadView();
        }

        #endregion

        private void LoadView()
        {
            loadReferralsIHaveCreated();
        }

        private void loadReferralsIHaveCreated()
        {
            using (UnitOfWorkScope UOW = new UnitOfWorkScope())
            {
                // The projection stays inside the scope because it reads Author, Patient,
                // Specialty and SubSpecialty through the context. Urgency 1 to 4 maps to text, for
                // example 3 gives "High Urgency", and any other value gives an empty string. Only
                // referrals whose Complete is false are kept.
                referralsIHaveCreated = UOW.DbContext.Referrals.ToList().Where(r => r.Author.UserID == basePage.CurrentUser.UserID && r.Complete == false).Select(r => new ReferralsIHaveCreatedInfo
                {
                    Summary = r.Summary,
                    Patient = r.Patient.FirstName + " " + r.Patient.LastName + " (" + r.Patient.VisibleID + ")",
                    Specialty = r.Specialty.Name,
                    SubSpecialty = r.SubSpecialty.Name,
                    CreatedDt = r.CreatedDt,
                    Urgency = r.Urgency == 1 ? "Low Urgency" : r.Urgency == 2 ? "Medium Urgency" : (r.Urgency == 3 ? "High Urgency" : (r.Urgency == 4 ? "Very High Urgency" : "")),
                    ReferralID = r.ReferralID,
                    Ready = r.Ready ? "~/images/active-16.png" : "~/images/inactive-16.png",
                    ReadyString = r.Ready ? "TRUE" : "FALSE",
                    Complete = r.Complete ? "~/images/check-16.png" : "~/images/check-16.png",
                    CompleteString = r.Complete ? "TRUE" : "FALSE",
                    patientID = r.Patient.PatientID.ToString()
                }).ToList();
            }
            //get cookies when click event...
            if(referralsIHaveCreated.Count > 0)
            {
                // An empty list is left unsorted.
                fixWRIHCSort();
            }
            // Binding here fires ItemDataBound for each row; PreRender binds once more later.
            lstvReferralsIHaveCreated.DataSource = referralsIHaveCreated;
            lstvReferralsIHaveCreated.DataBind();
        }

        private void fixWRIHCSort()
        {
            // A postback reloads the list from the database, so the sort named by the cookies is
            // applied again; a missing or empty cookie leaves the query order.
            if (this.Page.IsPostBack)
            {
                string WRIHCCommandName = "";
                string WRIHCCommandArgument = "";

                if (Request.Cookies["WRIHCCommandName"] != null)
                {
                    WRIHCCommandName = Request.Cookies["WRIHCCommandName"].Value;
                    // A cookie value shorter than 10 characters applies no sort. Its first 10 are
                    // dropped, and the rest must match a case name in WRIHCSort or no sort is
                    // applied.
                    WRIHCCommandName = WRIHCCommandName.Length >= 10 ? WRIHCCommandName.Substring(10, WRIHCCommandName.Length - 10) : string.Empty;
                }
                if (Request.Cookies["WRIHCCommandArgument"] != null)
                {
                    WRIHCCommandArgument = Request.Cookies["WRIHCCommandArgument"].Value;
                }
                if (WRIHCCommandName != string.Empty && WRIHCCommandArgument != string.Empty)
                {
                        WRIHCSort(WRIHCCommandName, WRIHCCommandArgument);
                }
            }
            else
            {
                // The first request orders by creation date, oldest first.
                referralsIHaveCreated = referralsIHaveCreated.OrderBy(r => r.CreatedDt).ToList();
            }
        }

        /// <summary>
        /// Called for every row on every DataBind, which happens at least twice per request here.
        /// </summary>
        protected void lstvReferralsIHaveCreated_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            if (e.Item.ItemType == ListViewItemType.DataItem)
            {
                LinkButton lnkPatient = (LinkButton)e.Item.FindControl("lnkPatient");
                if (lnkPatient != null)
                {
                    // Requires the markup to set a patientID attribute on the link; the value is
                    // placed inside a single-quoted script argument.
                    string patientID = lnkPatient.Attributes["patientID"].ToString();
                    lnkPatient.OnClientClick = "parent.opener.ObjHandler.navigate('Patient', '" + patientID + "');window.opener.focus();parent.opener.titleAlert();";
                }

                LinkButton lnkSummary = (LinkButton)e.Item.FindControl("lnkSummary");
                if (lnkSummary != null)
                {
                    // The attribute must parse as an integer, so only a number is written into the
                    // script and used in the query below.
                    int referralID = int.Parse(lnkSummary.Attributes["referralID"].ToString());
                    lnkSummary.OnClientClick = "parent.opener.ObjHandler.navigate('Referral', '" + referralID.ToString() + "');window.opener.focus();parent.opener.titleAlert();";

                    Panel pnlReferralConsultations = (Panel)e.Item.FindControl("pnlReferralConsultations");
                    if (pnlReferralConsultations != null)
                    {
                        // Buttons are added only while the panel holds exactly one control, so a
                        // panel already filled with buttons is not filled again.
                        if (pnlReferralConsultations.Controls.Count == 1)
                        {
                            using (UnitOfWorkScope UOW = new UnitOfWorkScope())
                            {
                                // Only completed consultations whose document belongs to this
                                // referral are shown.
                                List<Consultation> consults = UOW.DbContext.Consultations.Where(c => c.Document.Referral.ReferralID == referralID && c.Complete == true).ToList();
                                int count = 0;

                                foreach (Consultation consult in consults)
                                {
                                    ImageButton ibn = new ImageButton();
                                    ibn.ImageUrl = "~/images/doctor-16.png";
                                    ibn.ToolTip = "Open";
                                    ibn.CommandName = "Open";


                                    // Opens the consultation's document in the opener window and
                                    // then moves focus there.
                                    ibn.OnClientClick = "parent.opener.ObjHandler.openDocument('"+ consult.Document.DocumentID + "','Consultation','false','consultation-form.aspx'); window.opener.focus(); parent.opener.titleAlert();";

                                    // A line break goes between buttons but not before the first;
                                    // three consultations give button, break, button, break,
                                    // button.
                                    if (count == 0)
                                    {
                                        pnlReferralConsultations.Controls.Add(ibn);
                                    }
                                    else
                                    {
                                        pnlReferralConsultations.Controls.Add(new LiteralControl("<br />"));
                                        pnlReferralConsultations.Controls.Add(ibn);
                                    }
                                    count++;
                                }
                            }
                        }
                    }
                }
            }
        }

        #region Sorting

        /// <summary>
        /// An argument of "Dec" orders with OrderBy and any other value with OrderByDescending. An
        /// unknown command name leaves the order unchanged but still rebinds. The cookie path
        /// passes no button, so only a click flips the stored argument.
        /// </summary>
        private void WRIHCSort(string commandName, string commandArgument, LinkButton lnkBtn = null)
        {
            switch (commandName)
            {
                case "WRIHCSummary":
                    if (commandArgument == "Dec")
                    {
                        referralsIHaveCreated = referralsIHaveCreated.OrderBy(r => r.Summary).ToList();
                    }
                    else
                    {
                        referralsIHaveCreated = referralsIHaveCreated.OrderByDescending(r => r.Summary).ToList();
                    }
                    break;
                // Patient sorts on the combined "first last (visible id)" text, so first name
                // decides first.
                case "WRIHCPatient":
                    if (commandArgument == "Dec")
                    {
                        referralsIHaveCreated = referralsIHaveCreated.OrderBy(r => r.Patient).ToList();
                    }
                    else
                    {
                        referralsIHaveCreated = referralsIHaveCreated.OrderByDescending(r => r.Patient).ToList();
                    }
                    break;
                case "WRIHCSpecialty":
                    if (commandArgument == "Dec")
                    {
                        referralsIHaveCreated = referralsIHaveCreated.OrderBy(r => r.Specialty).ToList();

                    }
                    else
                    {
                        referralsIHaveCreated = referralsIHaveCreated.OrderByDescending(r => r.Specialty).ToList();
                    }
                    break;
                case "WRIHCSubSpecialty":
                    if (commandArgument == "Dec")
                    {
                        referralsIHaveCreated = referralsIHaveCreated.OrderBy(r => r.SubSpecialty).ToList();

                    }
                    else
                    {
                        referralsIHaveCreated = referralsIHaveCreated.OrderByDescending(r => r.SubSpecialty).ToList();
                    }
                    break;
                // Urgency sorts on its display text, not the level: "High Urgency", "Low Urgency",
                // "Medium Urgency", "Very High Urgency", with empty text before all of them.
                case "WRIHCUrgency":
                    if (commandArgument == "Dec")
                    {
                        referralsIHaveCreated = referralsIHaveCreated.OrderBy(r => r.Urgency).ToList();
                    }
                    else
                    {
                        referralsIHaveCreated = referralsIHaveCreated.OrderByDescending(r => r.Urgency).ToList();
                    }
                    break;
                // The only case that sorts on a date rather than on text.
                case "WRIHCCreated":
                    if (commandArgument == "Dec")
                    {
                        referralsIHaveCreated = referralsIHaveCreated.OrderBy(r => r.CreatedDt).ToList();

                    }
                    else
                    {
                        referralsIHaveCreated = referralsIHaveCreated.OrderByDescending(r => r.CreatedDt).ToList();
                    }
                    break;
            }

            // Flipping the argument makes the next click reverse the order: a link holding "Dec"
            // sorts with OrderBy and becomes "Asc", then the next click sorts descending and
            // becomes "Dec".
            if (lnkBtn != null)
            {
                if (lnkBtn.CommandArgument == "Dec")
                {
                    lnkBtn.CommandArgument = "Asc";

                }
                else
                {
                    lnkBtn.CommandArgument = "Dec";
                }
            }

            lstvReferralsIHaveCreated.DataSource = referralsIHaveCreated;
            lstvReferralsIHaveCreated.DataBind();
        }

        /// <summary>
        /// Page_Load has already reloaded the list in this postback, so the sort applies to fresh
        /// data.
        /// </summary>
        protected void WRIHCSort_Click(object sender, EventArgs e)
        {
            LinkButton lnkBtn = (LinkButton)sender;
            WRIHCSort(lnkBtn.CommandName, lnkBtn.CommandArgument, lnkBtn);
        }

        #endregion

        #endregion

        /// <summary>
        /// The button's CommandArgument must parse as the referral id. After saving, LoadView
        /// rereads the list so the row shows the new Ready image.
        /// </summary>
        protected void ToggleActive_Click(object sender, ImageClickEventArgs e)
        {
            ImageButton ibn = (ImageButton)sender;

            using (UnitOfWorkScope UOW = new UnitOfWorkScope())
            {
                int referralID = int.Parse(ibn.CommandArgument);
                Referral referral = basePage.Bus.Dal.GetReferralByReferralID(referralID);
                if (referral != null)
                {
                    // Flips the flag instead of setting it, so two clicks return the referral to
                    // its first state.
                    referral.Ready = !referral.Ready;
                    UOW.SaveChanges();
                    LoadView();
                }
            }
        }

        /// <summary>
        /// Because the list keeps only incomplete referrals, marking one complete drops it from the
        /// reloaded list.
        /// </summary>
        protected void ReferralComplete_Click(object sender, ImageClickEventArgs e)
        {
            ImageButton ibn = (ImageButton)sender;

            using (UnitOfWorkScope UOW = new UnitOfWorkScope())
            {
                int referralID = int.Parse(ibn.CommandArgument);
                Referral referral = basePage.Bus.Dal.GetReferralByReferralID(referralID);
                if (referral != null)
                {
                    referral.Complete = !referral.Complete;
                    UOW.SaveChanges();
                    LoadView();
                }
            }
        }
    }
}
