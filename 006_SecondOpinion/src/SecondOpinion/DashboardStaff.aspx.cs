/*
 * Part of the staff dashboard page, with two list views: referrals assigned to the current user
 * and consultations the current user wrote. Row binding gives links client-side navigation
 * scripts. For assigned referrals it also builds an open button and a completion-toggle button for
 * each consultation and keeps them in Session under "HRATMConsultationButtons", so
 * createHRATMConsultationButtonFromList can re-add them on a later request. The toggle handlers
 * flip a consultation's Complete flag, save it, call LoadView and register a browser script.
 * Column sorting reorders the bound list and flips the direction held on the clicked link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ButtonInfo = SecondOpinion.Dashboard.WReferralsAssignedToMe.ButtonInfo;
using System.Collections;

namespace SecondOpinion
{
    public partial class dashboard : SOBasePage
    {
        /// <summary>
        /// For each data row, points the patient and summary links at client navigation scripts.
        /// When the row's consultation panel still holds only its single original control, it fills
        /// the panel with buttons for the current user's consultations on that referral.
        /// </summary>
        protected void lstvHReferralsAssignedToMe_ItemDataBound(object sender, System.Web.UI.WebControls.ListViewItemEventArgs e)
        {
            if (e.Item.ItemType == ListViewItemType.DataItem)
            {
                LinkButton lnkPatient = (LinkButton)e.Item.FindControl("lnkPatient");
                if (lnkPatient != null)
                {
                    // Expects the markup to set a patientID attribute on the link; its value goes
                    // straight into the script string.
                    string patientID = lnkPatient.Attributes["patientID"].ToString();
                    lnkPatient.OnClientClick = "parent.ObjHandler.navigate('Patient', '" + patientID + "', false);parent.ObjHandler.selectHomeTab();";
                }
                LinkButton lnkSummary = (LinkButton)e.Item.FindControl("lnkSummary");
                if (lnkSummary != null)
                {
                    // The referralID attribute must hold an integer string, or int.Parse throws;
                    // the parsed value also filters the consultation query below.
                    int referralID = int.Parse(lnkSummary.Attributes["referralID"].ToString());
                    lnkSummary.OnClientClick = "parent.ObjHandler.navigate('Referral', '" + referralID.ToString() + "', false);parent.ObjHandler.selectHomeTab();";
                    Panel pnlHRATMReferralConsultations = (Panel)e.Item.FindControl("pnlHRATMReferralConsultations");
                    if (pnlHRATMReferralConsultations != null)
                    {
                        // A count of exactly one means no buttons have been added yet, so the same
                        // row's panel is not filled twice.
                        if (pnlHRATMReferralConsultations.Controls.Count == 1)
                        {
                            ImageButton consultOpenIB;
                            ImageButton consultCompleteIB;

                            using (var scope = new UnitOfWorkScope())
                            {
                                // Keeps the consultations on this referral whose document has type
                                // ID 2 and whose author is the current user. An empty result adds
                                // no buttons, but the Session list is still rebuilt below.
                                List<Consultation> consultations = scope.DbContext.Consultations.Where(c =>
                                    c.Document.Referral.ReferralID == referralID
                                    && c.Document.DocumentType.DocumentTypeID == 2
                                    && c.Document.Author.UserID == CurrentUser.UserID).ToList<Consultation>();

                                // Counts the consultations placed so far, so only rows after the
                                // first are preceded by a line break.
                                int cntr = 0;
                                foreach (Consultation con in consultations)
                                {
                                    consultOpenIB = new ImageButton();
                                    consultOpenIB.ImageUrl = "~/images/doctor-16.png";
                                    consultOpenIB.ToolTip = "Open Consultation";
                                    consultOpenIB.CommandName = "Open";
                                    // Opening happens only in the browser: the script opens the
                                    // consultation form for the document and then navigates to its
                                    // referral.
                                    consultOpenIB.OnClientClick = "parent.ObjHandler.openDocument('" + con.Document.DocumentID + "','Consultation','false','consultation-form.aspx');" + "parent.ObjHandler.navigate('Referral', '" + con.Document.Referral.ReferralID.ToString() + "', false); ";

                                    consultCompleteIB = new ImageButton();

                                    // The icon shows the current state, and the tooltip names the
                                    // action a click would take.
                                    if (con.Complete)
                                    {
                                        consultCompleteIB.ImageUrl = "~/images/active-16.png";
                                        consultCompleteIB.ToolTip = "Mark as Incomplete";
                                    }
                                    else
                                    {
                                        consultCompleteIB.ImageUrl = "~/images/inactive-16.png";
                                        consultCompleteIB.ToolTip = "Mark as Complete";
                                    }

                                    consultCompleteIB.CommandName = "completeConsult";
                                    // The consultation ID travels in CommandArgument; both toggle
                                    // handlers parse it back with int.Parse.
                                    consultCompleteIB.CommandArgument = con.ConsultationID.ToString();
                                    // No Click handler here: the button can be clicked only on a
                                    // later request, where it is re-added from Session and gets the
                                    // handler of that request's page. The in-process session keeps
                                    // this very button, so a handler added here would run as well.

                                    ButtonInfo bi = new ButtonInfo();
                                    bi.imgBtn = consultCompleteIB;
                                    bi.placeToAdd = pnlHRATMReferralConsultations;

                                    // With three consultations, the panel gets open, spacer,
                                    // toggle, and then for each of the other two a break, open,
                                    // spacer, toggle, so each pair sits on its own line.
                                    if (cntr == 0)
                                    {
                                        pnlHRATMReferralConsultations.Controls.Add(consultOpenIB);
                                        pnlHRATMReferralConsultations.Controls.Add(new LiteralControl("&nbsp&nbsp&nbsp"));
                                        pnlHRATMReferralConsultations.Controls.Add(consultCompleteIB);
                                    }
                                    else
                                    {
                                        pnlHRATMReferralConsultations.Controls.Add(new LiteralControl("<br />"));
                                        pnlHRATMReferralConsultations.Controls.Add(consultOpenIB);
                                        pnlHRATMReferralConsultations.Controls.Add(new LiteralControl("&nbsp&nbsp&nbsp"));
                                        pnlHRATMReferralConsultations.Controls.Add(consultCompleteIB);
                                    }

                                    cntr++;
                                }

                                // Runs once per data row, after that row's buttons are added. Each
                                // call empties the Session list and rebuilds it from the panel it
                                // finds.
                                saveHRATMConsultationButtons();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Server Click handler attached to stored toggle buttons when they are re-added. It flips
        /// the consultation's completion, saves it, reloads the view and sends the new state to the
        /// browser.
        /// </summary>
        protected void HRATMConsultationComplete_Click(object sender, ImageClickEventArgs e)
        {
            ImageButton imgBtn = (ImageButton)sender;

            using (var scope = new UnitOfWorkScope())
            {
                int consultationID = int.Parse(imgBtn.CommandArgument);
                Consultation consult = Bus.Dal.GetConsultationByConsultationID(consultationID);

                // A missing consultation changes nothing and registers no script.
                if (consult != null)
                {
                    //toggle complete
                    consult.Complete = !consult.Complete;
                    bool isCompleted = consult.Complete;
                    scope.SaveChanges();
                    LoadView();

                    // Booleans concatenate as "True" or "False". For consultation 17 just marked
                    // complete, this builds
                    // UpdateClientDashboards('divReferralsIHaveCreated');UpdateConsultationComplete('17',
                    // 'True','False');
                    string jsCode = "UpdateClientDashboards"
                        + "('" + "divReferralsIHaveCreated" + "')"
                        + ";" + "UpdateConsultationComplete"
                        + "('" + consultationID + "', '" + isCompleted + "'," + "'" + false + "')" + ";";

                    // With the fixed key "UpdateClients", only one script under this key and type
                    // is registered per response.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "UpdateClients", jsCode, true);
                }
            }
        }

        /// <summary>
        /// Re-adds each stored button to the control whose ID matches its saved placeholder,
        /// searched for under Form. It does nothing when Session holds no list, and it skips a
        /// button whose placeholder is not found.
        /// </summary>
        private void createHRATMConsultationButtonFromList()
        {
            if (Session["HRATMConsultationButtons"] != null)
            {
                IList<ButtonInfo> btnInfos = (IList<ButtonInfo>)Session["HRATMConsultationButtons"];
                ImageButton imgBtn;
                Control plc;

                foreach (ButtonInfo bi in btnInfos)
                {
                    imgBtn = bi.imgBtn;

                    // Open buttons act only in client script. Complete buttons get their server
                    // Click handler here, for this page; they are stored without one, as the
                    // stored button keeps every handler added to it.
                    if (imgBtn.CommandName != "Open")
                    {
                        imgBtn.Click += HRATMConsultationComplete_Click;

                        // The lookup uses only the saved control's ID, so the button goes into
                        // whichever matching control FindControlRecursive returns from this
                        // request's control tree.
                        plc = FindControlRecursive(Form, bi.placeToAdd.ID);

                        if (plc != null)
                        {
                            plc.Controls.Add(imgBtn);
                        }
                    }
                    else
                    {
                        plc = FindControlRecursive(Form, bi.placeToAdd.ID);

                        if (plc != null)
                        {
                            plc.Controls.Add(imgBtn);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the Session list with the image buttons currently inside the control found by
        /// the ID "pnlHRATMReferralConsultations". The spacer and break literals are left out.
        /// </summary>
        private void saveHRATMConsultationButtons()
        {
            Session["HRATMConsultationButtons"] = null;
            Control plc = FindControlRecursive(Form, "pnlHRATMReferralConsultations");

            // The panel must exist under Form, because a null lookup result would make this loop
            // throw.
            foreach (Control con in plc.Controls)
            {
                // Casting a LiteralControl to ImageButton throws InvalidCastException, and the
                // empty catch swallows it; that is how only image buttons reach the list.
                try
                {
                    ImageButton ib = (ImageButton)con;

                    if (ib != null)
                    {
                        ButtonInfo bi = new ButtonInfo();

                        bi.imgBtn = ib;
                        bi.placeToAdd = plc;

                        saveHRATMConsultationButton(bi);
                    }
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Appends one entry to the Session list, creating a new list when the key is empty, and
        /// writes the list back under the same key.
        /// </summary>
        private void saveHRATMConsultationButton(ButtonInfo bi)
        {
            IList<ButtonInfo> buttonInfos = null;

            if (Session["HRATMConsultationButtons"] == null)
            {
                buttonInfos = new List<ButtonInfo>();
                buttonInfos.Add(bi);
            }
            else
            {
                buttonInfos = (IList<ButtonInfo>)Session["HRATMConsultationButtons"];
                buttonInfos.Add(bi);
            }

            Session["HRATMConsultationButtons"] = buttonInfos;
        }

        /// <summary>
        /// Handles commands from the list view; only "completeConsult" acts. It flips and saves the
        /// consultation's Complete flag without reloading the view or sending a script, and ignores
        /// other command names.
        /// </summary>
        protected void lstvHReferralsAssignedToMe_ItemCommand(object sender, ListViewCommandEventArgs e)
        {
            if (e.CommandName == "completeConsult")
            {
                using (var scope = new UnitOfWorkScope())
                {
                    // The as cast yields null for any other command source, which skips the
                    // update.
                    ImageButton imgBtn = e.CommandSource as ImageButton;

                    if (imgBtn != null)
                    {
                        Consultation cons = Bus.Dal.GetConsultationByConsultationID(int.Parse(imgBtn.CommandArgument));

                        if (cons != null)
                        {
                            cons.Complete = !cons.Complete;
                            scope.SaveChanges();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reorders hreferralsAssignedToMe by the column named in commandName and rebinds the list
        /// view. An unknown name leaves the order unchanged but still rebinds.
        /// </summary>
        private void HRATMSort(string commandName, string commandArgument, LinkButton lnkBtn = null)
        {
            switch (commandName)
            {
                case "HRATMSummary":
                    // An argument of "Dec" sorts ascending and anything else sorts descending; the
                    // same rule repeats for each column below.
                    if (commandArgument == "Dec")
                    {
                        hreferralsAssignedToMe = hreferralsAssignedToMe.OrderBy(r => r.Summary).ToList();
                    }
                    else
                    {
                        hreferralsAssignedToMe = hreferralsAssignedToMe.OrderByDescending(r => r.Summary).ToList();
                    }
                    break;
                case "HRATMPatient":
                    if (commandArgument == "Dec")
                    {
                        hreferralsAssignedToMe = hreferralsAssignedToMe.OrderBy(r => r.Patient).ToList();
                    }
                    else
                    {
                        hreferralsAssignedToMe = hreferralsAssignedToMe.OrderByDescending(r => r.Patient).ToList();
                    }
                    break;
                case "HRATMSpecialty":
                    if (commandArgument == "Dec")
                    {
                        hreferralsAssignedToMe = hreferralsAssignedToMe.OrderBy(r => r.Specialty).ToList();
                    }
                    else
                    {
                        hreferralsAssignedToMe = hreferralsAssignedToMe.OrderByDescending(r => r.Specialty).ToList();
                    }
                    break;
                case "HRATMSubSpecialty":
                    if (commandArgument == "Dec")
                    {
                        hreferralsAssignedToMe = hreferralsAssignedToMe.OrderBy(r => r.SubSpecialty).ToList();
                    }
                    else
                    {
                        hreferralsAssignedToMe = hreferralsAssignedToMe.OrderByDescending(r => r.SubSpecialty).ToList();
                    }
                    break;
                case "HRATMAuthor":
                    if (commandArgument == "Dec")
                    {
                        hreferralsAssignedToMe = hreferralsAssignedToMe.OrderBy(r => r.Author).ToList();
                    }
                    else
                    {
                        hreferralsAssignedToMe = hreferralsAssignedToMe.OrderByDescending(r => r.Author).ToList();
                    }
                    break;
                case "HRATMCreated":
                    if (commandArgument == "Dec")
                    {
                        hreferralsAssignedToMe = hreferralsAssignedToMe.OrderBy(r => r.CreatedDt).ToList();
                    }
                    else
                    {
                        hreferralsAssignedToMe = hreferralsAssignedToMe.OrderByDescending(r => r.CreatedDt).ToList();
                    }
                    break;
            }

            // Flips the link's argument so the next click reverses the order. A link holding "Dec"
            // sorts ascending and becomes "Asc"; the next click then sorts descending and sets it
            // back to "Dec". Without a link, no direction is stored.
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
            lstvHReferralsAssignedToMe.DataSource = hreferralsAssignedToMe;
            lstvHReferralsAssignedToMe.DataBind();
        }

        /// <summary>
        /// Sort links carry the column as CommandName and the direction as CommandArgument. The
        /// link itself is passed so its direction can be flipped.
        /// </summary>
        protected void HRATMSort_Click(object sender, EventArgs e)
        {
            LinkButton lb = (LinkButton)sender;
            HRATMSort(lb.CommandName, lb.CommandArgument, lb);
        }

        /// <summary>
        /// Builds the current user's consultation rows, applies the saved or default sort, and
        /// binds them to lstvHConsultationsIHaveCreated.
        /// </summary>
        private void loadHConsultationsIHaveCreated()
        {
            using (var scope = new UnitOfWorkScope())
            {
                // ToList runs before Where, so every consultation is loaded and the author filter
                // runs in memory. Body keeps its first 30 characters: a 45-character body shows
                // 30, and a 12-character one shows all 12. Complete becomes an image path, which
                // row binding later reads to pick the tooltip.
                hconsultationsIHaveCreated = scope.DbContext.Consultations.ToList().
                    Where(c => c.Document.Author.UserID == CurrentUser.UserID).
                    Select(c => new HConsultationsIHaveCreatedInfo
                    {
                        Body = (c.Body.Length >= 30 ? c.Body.Substring(0, 30) : c.Body),
                        Patient = c.Document.Patient.FirstName + " " + c.Document.Patient.LastName + " (" + c.Document.Patient.VisibleID + ")",
                        CreatedDt = c.CreatedDt,
                        ConsultationID = c.ConsultationID,
                        Complete = c.Complete ? "~/images/active-16.png" : "~/images/inactive-16.png",
                        CompleteString = c.Complete ? "TRUE" : "FALSE",
                        patientID = c.Document.Patient.PatientID.ToString(),
                        documentID = c.Document.DocumentID.ToString(),
                        referralID = c.Document.Referral.ReferralID.ToString(),
                        ReferralSummary = c.Document.Referral.Summary
                    }).ToList();
            }

            // The sort step is skipped when the list is empty.
            if (hconsultationsIHaveCreated.Count > 0)
            {
                fixHCIHCSort();
            }

            lstvHConsultationsIHaveCreated.DataSource = hconsultationsIHaveCreated;
            lstvHConsultationsIHaveCreated.DataBind();
        }

        /// <summary>
        /// Reloads and rebinds the consultations list on click.
        /// </summary>
        protected void xdivHConsultationsIHaveCreated_Click(object sender, EventArgs e)
        {
            loadHConsultationsIHaveCreated();
        }

        /// <summary>
        /// Points each consultation row's links at client navigation scripts and sets the
        /// completion button's tooltip from its current image.
        /// </summary>
        protected void lstvHConsultationsIHaveCreated_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            if (e.Item.ItemType == ListViewItemType.DataItem)
            {
                LinkButton lnkPatient = (LinkButton)e.Item.FindControl("lnkPatient");
                if (lnkPatient != null)
                {
                    string patientID = lnkPatient.Attributes["patientID"].ToString();
                    lnkPatient.OnClientClick = "parent.ObjHandler.navigate('Patient', '" + patientID + "', false);parent.ObjHandler.selectHomeTab();";
                }

                LinkButton lnkBody = (LinkButton)e.Item.FindControl("lnkBody");
                if (lnkBody != null)
                {
                    // The documentID attribute must be an integer string. The document is looked
                    // up only to get its referral ID for the navigate call.
                    int documentID = int.Parse(lnkBody.Attributes["documentID"].ToString());

                    using (var scope = new UnitOfWorkScope())
                    {
                        Document doc = Bus.Dal.GetDocumentByDocumentID(documentID);
                        lnkBody.OnClientClick = "parent.ObjHandler.openDocument('" + documentID + "','Consultation','false','consultation-form.aspx');" + "parent.ObjHandler.navigate('Referral', '" + doc.Referral.ReferralID.ToString() + "', false); ";
                    }
                }

                LinkButton lnkReferral = (LinkButton)e.Item.FindControl("lnkReferral");
                if (lnkReferral != null)
                {
                    string referralID = lnkReferral.Attributes["referralID"].ToString();
                    lnkReferral.OnClientClick = "parent.ObjHandler.navigate('Referral', '" + referralID + "', false);parent.ObjHandler.selectHomeTab();";
                }

                ImageButton imgbtnComplete = (ImageButton)e.Item.FindControl("imgbtnComplete");
                if (imgbtnComplete != null)
                {
                    // The image path set during loading contains "inactive" only for incomplete
                    // consultations, so those get the offer to mark complete.
                    if (imgbtnComplete.ImageUrl.Contains("inactive"))
                    {
                        imgbtnComplete.ToolTip = "Mark as Complete";
                    }
                    else
                    {
                        imgbtnComplete.ToolTip = "Mark as Incomplete";
                    }
                }
            }
        }

        /// <summary>
        /// Toggle handler with the same steps as HRATMConsultationComplete_Click: it flips and
        /// saves the flag, calls LoadView and registers the same two script calls under the same
        /// key.
        /// </summary>
        protected void ConsultationComplete_Click(object sender, ImageClickEventArgs e)
        {
            ImageButton imgBtn = (ImageButton)sender;

            using (var scope = new UnitOfWorkScope())
            {
                int consultationID = int.Parse(imgBtn.CommandArgument);
                Consultation consult = Bus.Dal.GetConsultationByConsultationID(consultationID);

                if (consult != null)
                {
                    //toggle complete
                    consult.Complete = !consult.Complete;
                    bool isCompleted = consult.Complete;
                    scope.SaveChanges();
                    LoadView();

                    string jsCode = "UpdateClientDashboards"
                        + "('" + "divReferralsIHaveCreated" + "')"
                        + ";" + "UpdateConsultationComplete"
                        + "('" + consultationID + "', '" + isCompleted + "'," + "'" + false + "')" + ";";

                    ScriptManager.RegisterStartupScript(this, this.GetType(), "UpdateClients", jsCode, true);
                }
            }
        }

        /// <summary>
        /// Sorts the consultations list. On a postback it replays the column and direction stored
        /// in the HCIHCCommandName and HCIHCCommandArgument cookies; on first load it orders by
        /// CreatedDt ascending.
        /// </summary>
        private void fixHCIHCSort()
        {
            if (this.Page.IsPostBack)
            {
                string commandName = "";
                string commandArgument = "";

                if (Request.Cookies["HCIHCCommandName"] != null)
                {
                    commandName = Request.Cookies["HCIHCCommandName"].Value;
                    // Drops the first 10 characters of the cookie value, so a 22-character value
                    // leaves its last 12 as the command name. The value must be at least 10
                    // characters long, or Substring throws.
                    commandName = commandName.Substring(10, commandName.Length - 10);
                }
                if (Request.Cookies["HCIHCCommandArgument"] != null)
                {
                    commandArgument = Request.Cookies["HCIHCCommandArgument"].Value;
                }

                // Both values must be non-empty; otherwise the list keeps its loaded order on
                // postback.
                if (commandName != string.Empty && commandArgument != string.Empty)
                {
                    HCIHCSort(commandName, commandArgument, null);
                }
            }
            else
            {
                hconsultationsIHaveCreated = hconsultationsIHaveCreated.OrderBy(r => r.CreatedDt).ToList();
            }
        }
    }
}
