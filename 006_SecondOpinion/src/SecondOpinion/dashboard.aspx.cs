/*
 * Code-behind for a dashboard page with two ListViews: referrals the current user created, and
 * referrals assigned to the current user. Each list is bound from an in-memory list field
 * (referralsIHaveCreated, referralsAssignedToMe), and the sort methods reorder that field and
 * rebind it. Row binding attaches client-side navigation scripts to the patient and summary links
 * and fills a per-row panel with consultation icon buttons. For the assigned list, each row also
 * gets a "mark as complete" button. Every button in those panels is stored in Session, paired with
 * its panel, so createWRATMConsultationButtonFromList can add them again and attach
 * WRATMConsultationComplete_Click on a later request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ButtonInfo = SecondOpinion.Dashboard.WReferralsAssignedToMe.ButtonInfo;

using SecondOpinion;

namespace SecondOpinion
{
    public partial class dashboard : SOBasePage
    {
        #region ReferralsIHaveCreated List
        /// <summary>
        /// Runs for each row of the created-referrals list; header and other item types are
        /// ignored. The links' custom attributes patientID and referralID must be present, since
        /// ToString is called on the indexer result, and referralID must parse as an int or
        /// int.Parse throws.
        /// </summary>
        protected void lstvReferralsIHaveCreated_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            if (e.Item.ItemType == ListViewItemType.DataItem)
            {
                LinkButton lnkPatient=(LinkButton)e.Item.FindControl("lnkPatient");
                if (lnkPatient != null)
                {
                    string patientId=lnkPatient.Attributes["patientID"].ToString();
                    // The click script calls navigate on the parent window's ObjHandler for the
                    // patient, then selectHomeTab, so the frame host does the navigation.
                    lnkPatient.OnClientClick = "parent.ObjHandler.navigate('Patient', '" + patientId + "', false);" +"parent.ObjHandler.selectHomeTab();";
                }

                LinkButton lnkSummary=(LinkButton)e.Item.FindControl("lnkSummary");
                if (lnkSummary != null)
                {
                    int referralID = int.Parse(lnkSummary.Attributes["referralID"].ToString());

                    // The referral ID round-trips through int.Parse and ToString, so the script
                    // receives the normalised number rather than the raw attribute text.
                    lnkSummary.OnClientClick = "parent.ObjHandler.navigate('Referral', '"+referralID.ToString()+ "', false);" + "parent.ObjHandler.selectHomeTab();";
                    
                    Panel pnlReferralConsultations=(Panel)e.Item.FindControl("pnlReferralConsultations");
                    if (pnlReferralConsultations != null)
                    {
                        // The panel is filled only while it holds exactly one child control. Once
                        // icons are appended the count grows, so this block does not run a second
                        // time for the same panel instance.
                        if (pnlReferralConsultations.Controls.Count == 1)
                        {
                            // Each bound row opens its own unit of work and runs its own query, so
                            // a list of N referrals issues N consultation queries.
                            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                            {
                                // Only consultations flagged Complete are shown here. ToList
                                // materialises them before the scope is disposed at the end of the
                                // using block.
                                IEnumerable<Consultation> consultations=
                                    (from c in unitOfWork.DbContext.Consultations
                                     where c.Document.Referral.ReferralID == referralID
                                     &&c.Complete
                                     select c).ToList();

                                int count=0;
                                foreach (Consultation consultation in consultations)
                                {
                                    ImageButton imgOpenConsultation=new ImageButton();
                                    imgOpenConsultation.ImageUrl="~/images/doctor-16.png";
                                    imgOpenConsultation.ToolTip="Open Consultation";
                                    imgOpenConsultation.CommandName = "Open";
                                    // The click script opens the consultation document in
                                    // consultation-form.aspx, then navigates to its referral.
                                    imgOpenConsultation.OnClientClick = "parent.ObjHandler.openDocument('"+consultation.Document.DocumentID
                                                                        +"','Consultation','false','consultation-form.aspx');"
                                                                        +"parent.ObjHandler.navigate('Referral', '"+consultation.Document.Referral.ReferralID.ToString()+ "', false);";

                                    // Icons are separated by line breaks. For example, three
                                    // consultations render as icon, br, icon, br, icon.
                                    if (count == 0)
                                    {
                                        pnlReferralConsultations.Controls.Add(imgOpenConsultation);
                                    }
                                    else
                                    {
                                        pnlReferralConsultations.Controls.Add(new LiteralControl("<br />"));
                                        pnlReferralConsultations.Controls.Add(imgOpenConsultation);
                                    }

                                    count++;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reorders referralsIHaveCreated by the column named in commandName and rebinds the list.
        /// The argument "Dec" selects OrderBy and any other value selects OrderByDescending. An
        /// unknown command name leaves the order unchanged but still rebinds.
        /// </summary>
        private void WRIHCSort(string commandName, string commandArgument, LinkButton lnkBtn = null)
        {
            switch (commandName)
            {
                case "WRIHCSummary":
                    if (commandArgument == "Dec")
                    {
                        // LINQ OrderBy is stable, so rows with equal values keep their previous
                        // relative order.
                        referralsIHaveCreated = referralsIHaveCreated.OrderBy(r => r.Summary).ToList();
                    }
                    else
                    {
                        referralsIHaveCreated = referralsIHaveCreated.OrderByDescending(r => r.Summary).ToList();
                    }
                    break;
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

            // Flips the clicked link's argument so the next click sorts the other way. For
            // example, "Dec" sorts with OrderBy and sets the link to "Asc"; the next click then
            // uses OrderByDescending and sets it back to "Dec". With no link passed, nothing is
            // toggled.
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
        /// Each sortable header link carries the column in CommandName and the current direction in
        /// CommandArgument.
        /// </summary>
        protected void WRIHCSort_Click(object sender, EventArgs e)
        {
            LinkButton lnkBtn = (LinkButton)sender;
            WRIHCSort(lnkBtn.CommandName, lnkBtn.CommandArgument, lnkBtn);
        }
        #endregion

        #region ReferralsAssignedToMe List
        /// <summary>
        /// Builds the assigned-to-me list: referrals where the current user is among the doctors,
        /// with Ready set and Complete not set. Referrals where one of the user's own consultations
        /// is already complete are then dropped, and the rest are sorted and bound.
        /// </summary>
        private void loadReferralsAssignedToMe()
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                // Referrals.ToList() loads the referrals before filtering, so the where clause and
                // the projection run as LINQ to Objects. That is what lets them call
                // GetUrgencyName and build nested lists. The inner Documents and Consultations
                // ToList calls are evaluated once per matching referral.
                referralsAssignedToMe = (from r in unitOfWork.DbContext.Referrals.ToList()
                                         where r.Doctors.Any(rd => rd.User.UserID == CurrentUser.UserID)
                                             && r.Ready
                                             && !r.Complete
                                         select new ReferralsAssignedToMeInfo()
                                         {
                                             // myConsultations yields one list per doctor entry
                                             // that matches the current user, then takes the
                                             // First. That entry always exists because the outer
                                             // where clause already required a matching doctor.
                                             // The inner join keeps type-2 documents on this
                                             // referral authored by the current user.
                                             Summary = r.Summary,
                                             ReferralID = r.ReferralID,
                                             PatientID = r.Patient.PatientID,
                                             Patient = r.Patient.FirstName + " " + r.Patient.LastName,
                                             NodeID = 23,
                                             Specialty = r.Specialty.Name,
                                             SubSpecialty = r.SubSpecialty == null ? "" : r.SubSpecialty.Name,
                                             Urgency = Dashboard.CDM.GetUrgencyName(r.Urgency, r.Patient.Site.SiteID),
                                             CreatedDt = r.CreatedDt,
                                             myConsultations = (from c in r.Doctors
                                                                where c.User.UserID == CurrentUser.UserID
                                                                select (from d in unitOfWork.DbContext.Documents.ToList()
                                                                     from p in unitOfWork.DbContext.Consultations.ToList()
                                                                     where d.Referral != null && d.Referral.ReferralID == r.ReferralID
                                                                        && d.DocumentType.DocumentTypeID == 2
                                                                        && d.Author.UserID == CurrentUser.UserID
                                                                        && d.DocumentID == p.Document.DocumentID
                                                                     select p).ToList()).First().ToList()
                                         }).ToList();

                // Matches are collected first and removed in a second loop, because removing from
                // the list while enumerating it would throw InvalidOperationException.
                IList<ReferralsAssignedToMeInfo> completeReferrals = new List<ReferralsAssignedToMeInfo>();

                foreach (ReferralsAssignedToMeInfo rAssToMe in referralsAssignedToMe)
                {
                    var tempRAssToMe = rAssToMe;
                    // A referral with two complete consultations is added twice. Its second Remove
                    // finds nothing and returns false, so the result is the same.
                    foreach (Consultation myConsult in tempRAssToMe.myConsultations)
                    {
                        if (myConsult.Complete)
                        {
                            completeReferrals.Add(tempRAssToMe);
                        }
                    }
                }

                foreach (ReferralsAssignedToMeInfo rAssToMe in completeReferrals)
                {
                    var tempRAssToMe = rAssToMe;
                    referralsAssignedToMe.Remove(tempRAssToMe);
                }
            }

            // Sorting is skipped for an empty list, which is then bound as is.
            if (referralsAssignedToMe.Count > 0)
            {
                fixWRATMSort();
            }

            // Update control.
            lstvReferralsAssignedToMe.DataSource = referralsAssignedToMe;
            lstvReferralsAssignedToMe.DataBind();
        }
        protected void xdivReferralsAssignedToMe_Click(object sender, EventArgs e)
        {
            loadReferralsAssignedToMe();
        }
        /// <summary>
        /// On postback, restores the assigned-list sort from the cookies WRATMCommandName and
        /// WRATMCommandArgument. On first load it sorts by CreatedDt ascending.
        /// </summary>
        private void fixWRATMSort()
        {
            if (this.Page.IsPostBack)
            {
                string commandName = "";
                string commandArgumnet = "";
                if (Request.Cookies["WRATMCommandName"] != null)
                {
                    commandName = Request.Cookies["WRATMCommandName"].Value;
                    // Drops the first ten characters of the cookie value. For example, a
                    // 14-character value keeps its last 4. A value shorter than ten characters
                    // makes Substring throw ArgumentOutOfRangeException.
                    commandName = commandName.Substring(10, commandName.Length - 10);
                }
                if (Request.Cookies["WRATMCommandArgument"] != null)
                {
                    commandArgumnet = Request.Cookies["WRATMCommandArgument"].Value;
                }
                // Both cookies must be present and non-empty; otherwise the list stays in query
                // order.
                if (commandName != string.Empty && commandArgumnet != string.Empty)
                {
                    WRATMSort(commandName, commandArgumnet, null);
                }
            }
            else
            {
                referralsAssignedToMe = referralsAssignedToMe.OrderBy(r => r.CreatedDt).ToList();
            }
        }
        /// <summary>
        /// Same link wiring as the created list. Here the panel shows the current user's type-2
        /// consultations on the referral whether or not they are complete, and each one gets a
        /// toggle button beside its open icon.
        /// </summary>
        protected void lstvReferralsAssignedToMe_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            if (e.Item.ItemType == ListViewItemType.DataItem)
            {
                LinkButton lnkPatient = (LinkButton)e.Item.FindControl("lnkPatient");
                if (lnkPatient != null)
                {
                    string patientId = lnkPatient.Attributes["patientID"].ToString();
                    lnkPatient.OnClientClick = "parent.ObjHandler.navigate('Patient', '" + patientId + "', false);" + "parent.ObjHandler.selectHomeTab();";
                }

                LinkButton lnkSummary = (LinkButton)e.Item.FindControl("lnkSummary");
                if (lnkSummary != null)
                {
                    int referralID = int.Parse(lnkSummary.Attributes["referralID"].ToString());

                    lnkSummary.OnClientClick = "parent.ObjHandler.navigate('Referral', '" + referralID.ToString() + "', false);" + "parent.ObjHandler.selectHomeTab();";

                    Panel pnlWRATMReferralConsultations = (Panel)e.Item.FindControl("pnlWRATMReferralConsultations");
                    if (pnlWRATMReferralConsultations != null)
                    {
                        if (pnlWRATMReferralConsultations.Controls.Count == 1)
                        {
                            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                            {
                                // Unlike the created list, there is no Complete filter, so
                                // completed consultations also appear with their toggle.
                                IEnumerable<Consultation> consultations =
                                    (from c in unitOfWork.DbContext.Consultations
                                     where c.Document.Referral.ReferralID == referralID
                                        && c.Document.DocumentType.DocumentTypeID == 2
                                        && c.Document.Author.UserID == CurrentUser.UserID
                                     select c).ToList();

                                int count = 0;
                                foreach (Consultation consultation in consultations)
                                {
                                    ImageButton imgOpenConsultation = new ImageButton();
                                    imgOpenConsultation.ImageUrl = "~/images/doctor-16.png";
                                    imgOpenConsultation.ToolTip = "Open Consultation";
                                    imgOpenConsultation.CommandName = "Open";
                                    imgOpenConsultation.OnClientClick = "parent.ObjHandler.openDocument('" + consultation.Document.DocumentID
                                                                        + "','Consultation','false','consultation-form.aspx');"
                                                                        + "parent.ObjHandler.navigate('Referral', '" + consultation.Document.Referral.ReferralID.ToString() + "', false); ";

                                    ImageButton imgCompleteCheckbox = new ImageButton();
                                    imgCompleteCheckbox.ImageUrl = "~/images/inactive-16.png";
                                    imgCompleteCheckbox.ToolTip = "Mark as complete";
                                    // CommandName "completeConsult" is matched by
                                    // lstvReferralsAssignedToMe_ItemCommand, and CommandArgument
                                    // carries the consultation ID that both toggle handlers parse.
                                    imgCompleteCheckbox.CommandName = "completeConsult";
                                    imgCompleteCheckbox.CommandArgument = consultation.ConsultationID.ToString();
                                    // No Click handler here: the stored button is re-added on a later
                                    // request and gets that page's handler there; it keeps any added here.

                                    ButtonInfo bi = new ButtonInfo();
                                    bi.imgBtn = imgCompleteCheckbox;
                                    bi.placeToAdd = pnlWRATMReferralConsultations;

                                    // Each consultation renders as open icon, spacing literal,
                                    // toggle button; entries after the first are preceded by a
                                    // line break.
                                    if (count == 0)
                                    {
                                        pnlWRATMReferralConsultations.Controls.Add(imgOpenConsultation);
                                        pnlWRATMReferralConsultations.Controls.Add(new LiteralControl("&nbsp&nbsp&nbsp"));
                                        pnlWRATMReferralConsultations.Controls.Add(imgCompleteCheckbox);
                                    }
                                    else
                                    {
                                        pnlWRATMReferralConsultations.Controls.Add(new LiteralControl("<br />"));
                                        pnlWRATMReferralConsultations.Controls.Add(imgOpenConsultation);
                                        pnlWRATMReferralConsultations.Controls.Add(new LiteralControl("&nbsp&nbsp&nbsp"));
                                        pnlWRATMReferralConsultations.Controls.Add(imgCompleteCheckbox);
                                    }

                                    count++;
                                }

                                // Called once per bound row, and each call rescans the whole form.
                                // After the last row, Session holds the buttons of every filled
                                // panel on the page.
                                saveWRATMConsultationButtons();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Flips Complete on the consultation named by the button's CommandArgument, saves, calls
        /// LoadView, and registers a startup script for the client.
        /// </summary>
        protected void WRATMConsultationComplete_Click(object sender, ImageClickEventArgs e)
        {
            ImageButton imgCompleteCheckbox = (ImageButton)sender;

            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                int consultationID=int.Parse(imgCompleteCheckbox.CommandArgument);

                Consultation consultation=Bus.Dal.GetConsultationByConsultationID(consultationID);

                if (consultation != null)
                {
                    // A toggle, not a set: two clicks restore the original value.
                    consultation.Complete = !consultation.Complete;
                    bool complete = consultation.Complete;

                    unitOfWork.SaveChanges();

                    LoadView();

                    // Document has been saved.  Tell the client to reload the documents and consultations.
                    String updateClients = "UpdateClientDashboards('divReferralsIHaveCreated');" +
                                           "UpdateConsultationComplete('" + consultationID.ToString() + "', '" + complete + "','" + false + "');";
                    // The script string passes the consultation ID, the new state as "True" or
                    // "False" (bool.ToString), and the literal "False". Registering under the
                    // fixed key "UpdateClients" means only one such script is emitted per
                    // response.
                    ScriptManager.RegisterStartupScript(this, GetType(), "UpdateClients", updateClients, true);
                }
            }
        }
        
        /// <summary>
        /// Re-adds the button instances stored in Session under their saved panel's ID. Only
        /// buttons whose CommandName is not "Open" get the complete-click handler; open icons are
        /// added without one. Nothing happens when no list is stored.
        /// </summary>
        private void createWRATMConsultationButtonFromList()
        {
            if (Session["WRATMConsultationButtons"] != null)
            {
                IList<ButtonInfo> lbi = (IList<ButtonInfo>)Session["WRATMConsultationButtons"];

                foreach (ButtonInfo bi in lbi)
                {
                    ImageButton imgBtn = bi.imgBtn;

                    if (imgBtn.CommandName != "Open")
                    {
                        imgBtn.Click += new ImageClickEventHandler(WRATMConsultationComplete_Click);

                        // The panel is looked up by ID in the current page's form. If no control
                        // with that ID is found, the button is skipped.
                        Control c = FindControlRecursive(this.Form, bi.placeToAdd.ID);
                        if (c != null)
                        {
                            c.Controls.Add(imgBtn);
                        }
                    }
                    else
                    {
                        Control c = FindControlRecursive(this.Form, bi.placeToAdd.ID);
                        if (c != null)
                        {
                            c.Controls.Add(imgBtn);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Walks the form for every control with ID pnlWRATMReferralConsultations and stores each
        /// ImageButton child, paired with its panel, through saveWRATMConsultationButton.
        /// </summary>
        private void saveWRATMConsultationButtons()
        {
            // The stored list is reset on every call, so it holds only the buttons found in the
            // panels on this call.
            Session["WRATMConsultationButtons"] = null;

            IList<Control> placesToAdd = new List<Control>();
            findWRATMPanels(this.Form, "pnlWRATMReferralConsultations", placesToAdd);
            foreach (Control placeToAdd in placesToAdd)
            foreach (Control control in placeToAdd.Controls)
            {
                // Casting a non-ImageButton child, such as a LiteralControl spacer, throws
                // InvalidCastException, which the empty catch swallows. As a result, only image
                // buttons are stored, open icons and toggles alike.
                try
                {
                    ImageButton imgBtn = (ImageButton)control;
                    if (imgBtn != null)
                    {
                        ButtonInfo bi = new ButtonInfo();
                        bi.imgBtn = imgBtn;
                        bi.placeToAdd = placeToAdd;
                        saveWRATMConsultationButton(bi);
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Depth-first search from root that adds every descendant whose ID equals id, in document
        /// order. It keeps descending below a match, so nested matches are found too.
        /// </summary>
        private void findWRATMPanels(Control root, string id, IList<Control> found)
        {
            foreach (Control child in root.Controls)
            {
                if (child.ID == id)
                {
                    found.Add(child);
                }
                findWRATMPanels(child, id, found);
            }
        }
        /// <summary>
        /// Appends one entry to the Session list, creating a new list when none is stored; the list
        /// is written back to Session either way.
        /// </summary>
        private void saveWRATMConsultationButton(ButtonInfo bi)
        {
            IList<ButtonInfo> lbi = null;
            if (Session["WRATMConsultationButtons"] == null)
            {
                lbi = new List<ButtonInfo>();

                lbi.Add(bi);
            }
            else
            {
                lbi = (IList<ButtonInfo>)Session["WRATMConsultationButtons"];

                lbi.Add(bi);
            }

            Session["WRATMConsultationButtons"] = lbi;
        }
        /// <summary>
        /// Handles commands bubbled up from buttons inside list rows. "completeConsult" flips the
        /// consultation's Complete flag and saves; other commands are ignored. Unlike
        /// WRATMConsultationComplete_Click, it neither reloads the view nor sends a client script.
        /// </summary>
        protected void lstvReferralsAssignedToMe_ItemCommand(object sender, ListViewCommandEventArgs e)
        {
            if (e.CommandName == "completeConsult")
            {
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    // The as cast yields null for any other command source, in which case nothing
                    // is changed.
                    ImageButton imgBtn = e.CommandSource as ImageButton;
                    if (imgBtn != null)
                    {
                        Consultation consultation = Bus.Dal.GetConsultationByConsultationID(int.Parse(imgBtn.CommandArgument));
                        if (consultation != null)
                        {
                            consultation.Complete = !consultation.Complete;

                            unitOfWork.SaveChanges();
                        }
                    }
                }
            }
        }
        #endregion
    }
}
