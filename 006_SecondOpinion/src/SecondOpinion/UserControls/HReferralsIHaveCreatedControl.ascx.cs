/*
 * Lists the completed referrals that the current user authored, keeps that list in ViewState, and
 * lets the user re-sort it, toggle a referral's completion, and open linked patients, referrals
 * and consultations in the opener window. Page_Load rebuilds the list from the database on every
 * request, sorts it and binds it. PreRender binds the ViewState copy again, so changes made by
 * click handlers are shown. On postback the sort column and direction come from two cookies; on
 * first load rows are ordered by creation date. Each bound row gets client-side scripts and, for
 * each referral, image buttons for its completed consultations.
 */
namespace SecondOpinion.UserControls
{
    using SecondOpinion;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    public class HReferralsIHaveCreatedControl : UserControl
    {
        protected Timer tmrUpdate;

        protected ListView lstvHReferralsIHaveCreated;

        /// <summary>
        /// A separate SOBasePage instance, not the page hosting this control; it is used here only
        /// for its Bus and CurrentUser members.
        /// </summary>
        private SOBasePage basePage = new SOBasePage();

        /// <summary>
        /// Stored in ViewState so the list survives postbacks; it reads as null until assigned,
        /// which Page_Load does on every request through LoadView.
        /// </summary>
        private IList<HReferralsIHaveCreatedInfo> hreferralsIHaveCreated
        {
            get
            {
                if (ViewState["hreferralsIHaveCreated"] == null)
                {
                    return null;
                }
                else
                {
                    return (IList<HReferralsIHaveCreatedInfo>)ViewState["hreferralsIHaveCreated"];
                }
            }

            set
            {
                ViewState["hreferralsIHaveCreated"] = value;
            }
        }

        /// <summary>
        /// Binds again after all event handlers have run, so a sort or toggle done in a click
        /// handler replaces the list that Page_Load bound earlier.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            lstvHReferralsIHaveCreated.DataSource = hreferralsIHaveCreated;
            lstvHReferralsIHaveCreated.DataBind();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            LoadView();
        }

        /// <summary>
        /// Marked Serializable because lists of it are stored in ViewState; it holds display-ready
        /// strings built from one Referral row.
        /// </summary>
        [Serializable]
        private class HReferralsIHaveCreatedInfo
        {
            public string Summary { get; set; }

            public string Urgency { get; set; }

            public string Patient { get; set; }

            public string Specialty { get; set; }

            public string SubSpecialty { get; set; }

            public DateTime CreatedDt { get; set; }

            public int ReferralID { get; set; }

            /// <summary>
            /// Complete holds an image URL for the row, while CompleteString carries the flag as
            /// the text TRUE or FALSE.
            /// </summary>
            public string Complete { get; set; }

            public string CompleteString { get; set; }

            public string patientID { get; set; }
        }

        private void LoadView()
        {
            loadHReferralsIHaveCreated();
        }

        /// <summary>
        /// Flips the Complete flag of the referral whose ID is in the button's CommandArgument,
        /// saves it, and rebuilds the list. Only completed referrals are listed, so a row switched
        /// to incomplete drops out. CommandArgument must be numeric or Int32.Parse throws, and an
        /// unknown ID changes nothing.
        /// </summary>
        protected void ReferralComplete_Click(object sender, ImageClickEventArgs e)
        {
            var ib = (ImageButton)sender;
            using (var unitOfWork = new UnitOfWorkScope())
            {
                int referralID = Int32.Parse(ib.CommandArgument);
                Referral referral = basePage.Bus.Dal.GetReferralByReferralID(referralID);

                if (referral != null)
                {
                    referral.Complete = !referral.Complete;

                    unitOfWork.SaveChanges();

                    LoadView();
                }
            }
        }

        /// <summary>
        /// Builds the row list, sorts it when it has rows, and binds it; runs on every load and
        /// after each completion toggle.
        /// </summary>
        private void loadHReferralsIHaveCreated()
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                // get the completed referrals created by this user
                var referrals = unitOfWork.DbContext.Referrals.ToList();
                // Loads all referrals, then filters in memory to the current user's completed
                // ones. Each row shows the patient as "First Last (VisibleID)" and an empty
                // subspecialty when none is set. Urgency codes 1 to 4 become Low, Medium, High and
                // Very High Urgency, and any other code, such as 0 or 5, becomes an empty string.
                hreferralsIHaveCreated = referrals.Where(r => r.Author.UserID == basePage.CurrentUser.UserID && r.Complete == true).Select(r => new HReferralsIHaveCreatedInfo
                {
                    Summary = r.Summary,
                    Patient = r.Patient.FirstName + " " + r.Patient.LastName + " (" + r.Patient.VisibleID + ")",
                    Specialty = r.Specialty.Name,
                    SubSpecialty = r.SubSpecialty == null ? "" : r.SubSpecialty.Name,
                    CreatedDt = r.CreatedDt,
                    Urgency = r.Urgency == 1 ? "Low Urgency" : r.Urgency == 2 ? "Medium Urgency" : r.Urgency == 3 ? "High Urgency" : r.Urgency == 4 ? "Very High Urgency" : "",
                    ReferralID = r.ReferralID,
                    Complete = (r.Complete == true ? "~/images/check-16.png" : "~/images/check-16.png"),
                    CompleteString = r.Complete == true ? "TRUE" : "FALSE",
                    patientID = r.Patient.PatientID.ToString()
                }).ToList();
            }

            // Sorting is skipped for an empty list.
            if (hreferralsIHaveCreated.Count > 0)
            {
                fixHRIHCSort();
            }

            // Binding here as well as in PreRender makes ItemDataBound run for the fresh rows
            // during Page_Load.
            lstvHReferralsIHaveCreated.DataSource = hreferralsIHaveCreated;
            lstvHReferralsIHaveCreated.DataBind();
        }

        /// <summary>
        /// Reapplies the last stored sort on postback so a rebuilt list keeps the user's order; on
        /// first load it orders oldest first.
        /// </summary>
        private void fixHRIHCSort()
        {
            // special sorting if post back
            if (this.Page.IsPostBack)
            {
                string commandName = "";
                string commandArgument = "";
                if (Request.Cookies["HRIHCCommandName"] != null)
                {
                    commandName = Request.Cookies["HRIHCCommandName"].Value;
                    // Drops the first ten characters of the cookie value, so
                    // "xxxxxxxxxxHRIHCPatient" yields "HRIHCPatient"; a value shorter than ten
                    // characters makes Substring throw.
                    commandName = commandName.Substring(10, commandName.Length - 10);
                }

                if (Request.Cookies["HRIHCCommandArgument"] != null)
                {
                    commandArgument = Request.Cookies["HRIHCCommandArgument"].Value;
                }

                // Both cookies must be present and non-empty; otherwise the list keeps the order
                // in which it was loaded.
                if (commandName != string.Empty && commandArgument != string.Empty)
                {
                    HRIHCSort(commandName, commandArgument);
                }
            }

            // if not post, sort by created date
            else
            {
                hreferralsIHaveCreated = hreferralsIHaveCreated.OrderBy(r => r.CreatedDt).ToList();
            }
        }

        /// <summary>
        /// Runs for each bound row. It expects the markup to give lnkPatient a patientID attribute
        /// and lnkSummary a numeric referralID attribute.
        /// </summary>
        protected void lstvHReferralsIHaveCreated_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            if (e.Item.ItemType == ListViewItemType.DataItem)
            {
                // for opening patient profile from the link button
                var li1 = (LinkButton)e.Item.FindControl("lnkPatient");
                if (li1 != null)
                {
                    string passedPatientID = li1.Attributes["patientID"].ToString();
                    // The script tells the opener window to navigate to the patient, focuses that
                    // window and calls its titleAlert.
                    li1.OnClientClick = "parent.opener.ObjHandler.navigate('Patient', '" + passedPatientID + "');window.opener.focus();parent.opener.titleAlert();";
                }

                // for opening the referral from the link button
                var li2 = (LinkButton)e.Item.FindControl("lnkSummary");
                if (li2 != null)
                {
                    int referralID = Int32.Parse(li2.Attributes["referralID"].ToString());
                    li2.OnClientClick = "parent.opener.ObjHandler.navigate('Referral', '" + referralID.ToString() + "');window.opener.focus();parent.opener.titleAlert();";
                    var pan = (Panel)e.Item.FindControl("pnlHReferralConsultations");

                    // Consultation buttons are added only when the panel holds exactly one child
                    // control.
                    if (pan != null && pan.Controls.Count == 1)
                    {
                        // populate consults listed, if any
                        using (var unitOfWork = new UnitOfWorkScope())
                        {
                            // Lists only completed consultations whose document belongs to this
                            // referral.
                            var cs = unitOfWork.DbContext.Consultations.Where(c => c.Document.Referral.ReferralID == referralID && c.Complete == true).ToList();
                            var iter = 0;
                            foreach (Consultation gc in cs)
                            {
                                // create a dynamic control button to read that particular document
                                var imgBut = new ImageButton();
                                imgBut.Attributes.Add("ConsultationID", gc.ConsultationID.ToString());
                                imgBut.ImageUrl = "~/images/doctor-16.png";
                                imgBut.ToolTip = "Open";
                                imgBut.CommandName = "Open";
                                // Clicking asks the opener window to open the consultation's
                                // document in consultation-form.aspx, then focuses that window.
                                imgBut.OnClientClick = "parent.opener.ObjHandler.openDocument('" + gc.Document.DocumentID + "','Consultation','false','consultation-form.aspx'); window.opener.focus(); parent.opener.titleAlert();";
                                // check if first
                                if (iter == 0)
                                {
                                    pan.Controls.Add(imgBut);
                                }
                                else
                                {
                                    // Each button after the first is preceded by a line break, so
                                    // three consultations render as button, break, button, break,
                                    // button.
                                    pan.Controls.Add(new LiteralControl("<br />"));
                                    pan.Controls.Add(imgBut);
                                }

                                iter += 1;
                            }
                        }
                    }
                }
            }
        }

        // direction must be either "Asc" or "Dec"
        private void HRIHCSort(string commandName, string commandArgument, LinkButton lnkBtn = null)
        {
            // Sorts the ViewState list by the column named in commandName. The argument "Dec"
            // gives ascending order and any other value gives descending order. An unrecognised
            // commandName leaves the order unchanged, but the list is still rebound.
            switch (commandName)
            {
                case "HRIHCSummary":
                    if (commandArgument == "Dec")
                    {
                        hreferralsIHaveCreated = hreferralsIHaveCreated.OrderBy(r => r.Summary).ToList();
                    }
                    else
                    {
                        hreferralsIHaveCreated = hreferralsIHaveCreated.OrderByDescending(r => r.Summary).ToList();
                    }

                    break;
                // Sorts by the combined display string, so the order follows first name, then last
                // name, then visible ID.
                case "HRIHCPatient":
                    if (commandArgument == "Dec")
                    {
                        hreferralsIHaveCreated = hreferralsIHaveCreated.OrderBy(r => r.Patient).ToList();
                    }
                    else
                    {
                        hreferralsIHaveCreated = hreferralsIHaveCreated.OrderByDescending(r => r.Patient).ToList();
                    }

                    break;
                case "HRIHCSpecialty":
                    if (commandArgument == "Dec")
                    {
                        hreferralsIHaveCreated = hreferralsIHaveCreated.OrderBy(r => r.Specialty).ToList();
                    }
                    else
                    {
                        hreferralsIHaveCreated = hreferralsIHaveCreated.OrderByDescending(r => r.Specialty).ToList();
                    }

                    break;
                case "HRIHCSubSpecialty":
                    if (commandArgument == "Dec")
                    {
                        hreferralsIHaveCreated = hreferralsIHaveCreated.OrderBy(r => r.SubSpecialty).ToList();
                    }
                    else
                    {
                        hreferralsIHaveCreated = hreferralsIHaveCreated.OrderByDescending(r => r.SubSpecialty).ToList();
                    }

                    break;
                case "HRIHCUrgency":
                    if (commandArgument == "Dec")
                    {
                        hreferralsIHaveCreated = hreferralsIHaveCreated.OrderBy(r => r.Urgency).ToList();
                    }
                    else
                    {
                        hreferralsIHaveCreated = hreferralsIHaveCreated.OrderByDescending(r => r.Urgency).ToList();
                    }

                    break;
                case "HRIHCCreated":
                    if (commandArgument == "Dec")
                    {
                        hreferralsIHaveCreated = hreferralsIHaveCreated.OrderBy(r => r.CreatedDt).ToList();
                    }
                    else
                    {
                        hreferralsIHaveCreated = hreferralsIHaveCreated.OrderByDescending(r => r.CreatedDt).ToList();
                    }

                    break;
            }

            // When a header link calls this method, its CommandArgument is flipped so the next
            // click reverses the order; fixHRIHCSort passes no button, so nothing is flipped in
            // that case.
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

            lstvHReferralsIHaveCreated.DataSource = hreferralsIHaveCreated;
            lstvHReferralsIHaveCreated.DataBind();
        }

        /// <summary>
        /// Handler for header links: the button's CommandName picks the column and its
        /// CommandArgument the direction.
        /// </summary>
        protected void HRIHCSort_Click(object sender, EventArgs e)
        {
            LinkButton lnkBtn = (LinkButton)sender;
            HRIHCSort(lnkBtn.CommandName, lnkBtn.CommandArgument, lnkBtn);
        }
    }
}
