/*
 * Builds, sorts and binds the dashboard's referral lists, each kept in a page-level list field and
 * shown in a ListView. The loaders read referrals through a UnitOfWorkScope and keep only complete
 * ones tied to the current user. They project each into a row info object, sort it, then bind.
 * Column LinkButtons call the sort handlers, which reorder the field, flip the button's
 * CommandArgument so the next click reverses, and rebind. On postback the loaders restore the last
 * column and direction from per-list cookies; otherwise they sort by creation date.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Web.Services;
using SecondOpinion.Utilities;
using System.Net.Mail;
using System.Web.Security;
using Newtonsoft.Json;

namespace SecondOpinion {
    public partial class dashboard : SOBasePage {

        #region register-with-web-task-lists

        /// <summary>
        /// Reorders referralsAssignedToMe by the column in commandName and rebinds
        /// lstvReferralsAssignedToMe. An argument of "Dec" sorts ascending by that column and any
        /// other value sorts descending. An unknown commandName leaves the order unchanged, but the
        /// button is still flipped and the list is still rebound. Pass lnkBtn as null when
        /// restoring a saved sort, so that no button state changes.
        /// </summary>
        private void WRATMSort(string commandName, string commandArgument, LinkButton lnkBtn = null){
            
            switch (commandName) {
                case "WRATMSummary":
                    if (commandArgument == "Dec") {
                        referralsAssignedToMe = referralsAssignedToMe.OrderBy(r => r.Summary).ToList();
                    } else {
                        referralsAssignedToMe = referralsAssignedToMe.OrderByDescending(r => r.Summary).ToList();
                    }
                    break;
                case "WRATMPatient":
                    if (commandArgument == "Dec") {
                        referralsAssignedToMe = referralsAssignedToMe.OrderBy(r => r.Patient).ToList();
                    } else {
                        referralsAssignedToMe = referralsAssignedToMe.OrderByDescending(r => r.Patient).ToList();
                    }
                    break;
                case "WRATMSpecialty":
                    if (commandArgument == "Dec") {
                        referralsAssignedToMe = referralsAssignedToMe.OrderBy(r => r.Specialty).ToList();
                    } else {
                        referralsAssignedToMe = referralsAssignedToMe.OrderByDescending(r => r.Specialty).ToList();
                    }
                    break;
                case "WRATMSubSpecialty":
                    if (commandArgument == "Dec") {
                        referralsAssignedToMe = referralsAssignedToMe.OrderBy(r => r.SubSpecialty).ToList();
                    } else {
                        referralsAssignedToMe = referralsAssignedToMe.OrderByDescending(r => r.SubSpecialty).ToList();
                    }
                    break;
                case "WRATMAuthor":
                    if (commandArgument == "Dec") {
                        referralsAssignedToMe = referralsAssignedToMe.OrderBy(r => r.Author).ToList();
                    } else {
                        referralsAssignedToMe = referralsAssignedToMe.OrderByDescending(r => r.Author).ToList();
                    }
                    break;
                case "WRATMCreated":
                    if (commandArgument == "Dec") {
                        referralsAssignedToMe = referralsAssignedToMe.OrderBy(r => r.CreatedDt).ToList();
                    } else {
                        referralsAssignedToMe = referralsAssignedToMe.OrderByDescending(r => r.CreatedDt).ToList();
                    }
                    break;
            }

            // Flipping after sorting makes clicks alternate. A button holding "Dec" sorts
            // ascending and becomes "Asc", so the next click sorts descending and sets it back to
            // "Dec".
            if (lnkBtn != null) {
                if (lnkBtn.CommandArgument == "Dec") {
                    lnkBtn.CommandArgument = "Asc";
                } else {
                    lnkBtn.CommandArgument = "Dec";
                }
            }

            // Rebinding is needed here because the ListView shows only what was last bound, not
            // later changes to the field.
            lstvReferralsAssignedToMe.DataSource = referralsAssignedToMe;
            lstvReferralsAssignedToMe.DataBind();

        }

        /// <summary>
        /// Sends the clicked header button's own CommandName and CommandArgument, plus the button,
        /// so its direction flips for the next click.
        /// </summary>
        protected void WRATMSort_Click(Object sender, EventArgs e) {
            LinkButton btn = (LinkButton)sender;
            WRATMSort(btn.CommandName, btn.CommandArgument, btn);
        }

        #endregion register-with-web-task-lists

        #region have-referrals-assigned-to-me-task-lists

        /// <summary>
        /// Reloading on each click means the list reflects the database at that moment, not a
        /// cached copy.
        /// </summary>
        protected void xdivHReferralsAssignedToMe_Click(object sender, EventArgs e) {
            loadHReferralsAssignedToMe();
        }

        /// <summary>
        /// Fills hreferralsAssignedToMe with complete referrals where the current user is one of
        /// the linked doctors, then sorts and binds lstvHReferralsAssignedToMe.
        /// </summary>
        private void loadHReferralsAssignedToMe() {

            using (var unitOfWork = new UnitOfWorkScope()) {
                // The first ToList loads every referral before the Where runs, so the filter and
                // projection run in memory. Because only complete referrals pass, Complete is
                // always the active image and CompleteString is always "TRUE". Patient reads as
                // first name, last name and VisibleID in parentheses. A missing SubSpecialty
                // becomes an empty string.
                hreferralsAssignedToMe = unitOfWork.DbContext.Referrals.ToList().Where(r => r.Doctors.Any(rd => rd.User.UserID == CurrentUser.UserID) && r.Complete).Select(r => new HReferralsAssignedToMeInfo {
                    Summary = r.Summary,
                    Patient = r.Patient.FirstName + " " + r.Patient.LastName + " (" + r.Patient.VisibleID + ")",
                    Specialty = r.Specialty.Name,
                    SubSpecialty = r.SubSpecialty == null ? "" : r.SubSpecialty.Name,
                    CreatedDt = r.CreatedDt,
                    Author = r.Author.FirstName + " " + r.Author.LastName,
                    ReferralID = r.ReferralID,
                    Complete = r.Complete ? "~/images/active-16.png" : "~/images/inactive-16.png",
                    CompleteString = r.Complete ? "TRUE" : "FALSE",
                    patientID = r.Patient.PatientID.ToString()
                }).ToList();
            }

            // When the list is empty, sorting is skipped and an empty source is bound.
            if (hreferralsAssignedToMe.Count > 0) {
                fixHRATMSort();
            }

            lstvHReferralsAssignedToMe.DataSource = hreferralsAssignedToMe;
            lstvHReferralsAssignedToMe.DataBind();

        }

        /// <summary>
        /// Applies the starting order for the assigned list. On a postback it replays the sort
        /// saved in cookies through HRATMSort. On the first request it orders by CreatedDt
        /// ascending.
        /// </summary>
        private void fixHRATMSort() {
            if (this.Page.IsPostBack) {
                string sortString = "";
                string argString = "";
                if (Request.Cookies["HRATMCommandName"] != null) {
                    sortString = Request.Cookies["HRATMCommandName"].Value;
                    // The first 10 characters of the stored value are dropped, so a 22-character
                    // value leaves its last 12 as the command name. A value shorter than 10
                    // characters makes Substring throw ArgumentOutOfRangeException.
                    sortString = sortString.Substring(10, sortString.Length - 10);
                }
                if (Request.Cookies["HRATMCommandArgument"] != null) {
                    argString = Request.Cookies["HRATMCommandArgument"].Value;
                }
                // A saved sort is replayed only when both cookies give non-empty values. Otherwise
                // the list keeps the order the query produced.
                if (sortString != String.Empty && argString != String.Empty) {
                    HRATMSort(sortString, argString, null);
                }
            } else {
                hreferralsAssignedToMe = hreferralsAssignedToMe.OrderBy(r => r.CreatedDt).ToList();
            }
        }

        #endregion have-referrals-assigned-to-me-task-lists

        #region i-have-created

        /// <summary>
        /// Reloads the created-referrals list from the database on each click.
        /// </summary>
        protected void xdivHReferralsIHaveCreated_Click(object sender, EventArgs e) {
            loadHReferralsIHaveCreated();
        }

        /// <summary>
        /// Fills hreferralsIHaveCreated with complete referrals whose author is the current user,
        /// then sorts and binds lstvHReferralsIHaveCreated.
        /// </summary>
        private void loadHReferralsIHaveCreated() {
            
            using (var unitOfWork = new UnitOfWorkScope()) {
                // Urgency codes 1 to 4 map to Low, Medium, High and Very High labels, and any
                // other code maps to an empty string. Sorting happens on these label strings, not
                // on the codes.
                hreferralsIHaveCreated = unitOfWork.DbContext.Referrals.ToList().Where(r => r.Author.UserID == CurrentUser.UserID && r.Complete).Select(r => new HReferralsIHaveCreatedInfo {
                    Summary = r.Summary,
                    Patient = r.Patient.FirstName + " " + r.Patient.LastName + " (" + r.Patient.VisibleID + ")",
                    Specialty = r.Specialty.Name,
                    SubSpecialty = r.SubSpecialty == null ? "" : r.SubSpecialty.Name,
                    CreatedDt = r.CreatedDt,
                    Urgency = r.Urgency == 1 ? "Low Urgency" : r.Urgency == 2 ? "Medium Urgency" : r.Urgency == 3 ? "High Urgency": r.Urgency == 4 ? "Very High Urgency" : "", 
                    ReferralID = r.ReferralID,
                    Complete = r.Complete ? "~/images/active-16.png" : "~/images/inactive-16.png",
                    CompleteString = r.Complete ? "TRUE" : "FALSE",
                    patientID = r.Patient.PatientID.ToString()
                }).ToList();
            }

            // Skips sorting for an empty result, as the assigned list does.
            if (hreferralsIHaveCreated.Count > 0) {
                fixHRIHCSort();
            }

            lstvHReferralsIHaveCreated.DataSource = hreferralsIHaveCreated;
            lstvHReferralsIHaveCreated.DataBind();

        }

        /// <summary>
        /// Wires client-side navigation onto each data row's patient and summary links. It also
        /// fills the row's consultation panel with one icon per complete consultation of that
        /// referral.
        /// </summary>
        protected void lstvHReferralsIHaveCreated_ItemDataBound(object sender, ListViewItemEventArgs e) {
            if (e.Item.ItemType == ListViewItemType.DataItem) {
                LinkButton lnkPatient = (LinkButton)e.Item.FindControl("lnkPatient");
                if (lnkPatient != null) {
                    // The patient id comes from the link's patientID attribute, not from the data
                    // item, and is placed straight into the script string.
                    String patientId = lnkPatient.Attributes["patientID"].ToString();
                    lnkPatient.OnClientClick = "parent.ObjHandler.navigate('Patient', '" + patientId + "', false);parent.ObjHandler.selectHomeTab();";
                }
                LinkButton lnkSummary = (LinkButton)e.Item.FindControl("lnkSummary");
                if (lnkSummary != null) {
                    // Int32.Parse throws if the referralID attribute is not numeric, which stops
                    // the whole bind.
                    int referralID = Int32.Parse(lnkSummary.Attributes["referralID"].ToString());
                    lnkSummary.OnClientClick = "parent.ObjHandler.navigate('Referral', '" + referralID.ToString() + "', false);parent.ObjHandler.selectHomeTab();";
                    Panel pnlHReferralConsultations = (Panel)e.Item.FindControl("pnlHReferralConsultations");
                    if (pnlHReferralConsultations != null) {
                        // Icons are added only when the panel holds exactly one child control. A
                        // panel that already holds more gets no new icons from this handler.
                        if (pnlHReferralConsultations.Controls.Count == 1) {
                            using (var unitOfWork = new UnitOfWorkScope()) {
                                // One query runs for each row that has a panel, selecting complete
                                // consultations whose document belongs to this referral.
                                var consultations = unitOfWork.DbContext.Consultations.Where(c => c.Document.Referral.ReferralID == referralID && c.Complete).ToList();
                                int cnt = 0;
                                foreach (var consultation in consultations) {
                                    ImageButton lnkOpenConsultation = new ImageButton();
                                    lnkOpenConsultation.ImageUrl = "~/images/doctor-16.png";
                                    lnkOpenConsultation.ToolTip = "Open Consultation";
                                    lnkOpenConsultation.CommandName = "Open";
                                    // A click opens the consultation document in
                                    // consultation-form.aspx and then navigates to its referral,
                                    // all in client script.
                                    lnkOpenConsultation.OnClientClick = "parent.ObjHandler.openDocument('" + consultation.Document.DocumentID + "','Consultation','false','consultation-form.aspx');parent.ObjHandler.navigate('Referral', '" + consultation.Document.Referral.ReferralID.ToString() + "', false); ";
                                    // Every icon after the first is preceded by a line break, so
                                    // icons stack one per line with no leading break.
                                    if (cnt == 0) {
                                        pnlHReferralConsultations.Controls.Add(lnkOpenConsultation);
                                    } else {
                                        pnlHReferralConsultations.Controls.Add(new LiteralControl("<br />"));
                                        pnlHReferralConsultations.Controls.Add(lnkOpenConsultation);
                                    }
                                    cnt += 1;
                                }
                                
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does the same as fixHRATMSort but reads the HRIHC cookies and replays through HRIHCSort.
        /// It applies the same 10-character trim, which throws on shorter values.
        /// </summary>
        private void fixHRIHCSort() {
            if (this.Page.IsPostBack) {
                string sortString = "";
                string argString = "";
                if (Request.Cookies["HRIHCCommandName"] != null) {
                    sortString = Request.Cookies["HRIHCCommandName"].Value;
                    sortString = sortString.Substring(10, sortString.Length - 10);
                }
                if (Request.Cookies["HRIHCCommandArgument"] != null) {
                    argString = Request.Cookies["HRIHCCommandArgument"].Value;
                }
                if (sortString != String.Empty && argString != String.Empty) {
                    HRIHCSort(sortString, argString, null);
                }
            } else {
                hreferralsIHaveCreated = hreferralsIHaveCreated.OrderBy(r => r.CreatedDt).ToList();
            }
        }

        /// <summary>
        /// Sorts and rebinds the created-referrals list like WRATMSort does, with "Dec" meaning
        /// ascending. It adds an Urgency column, which sorts by label text. Ascending gives empty,
        /// High, Low, Medium, Very High, not the order of urgency.
        /// </summary>
        private void HRIHCSort(string commandName, string commandArgument, LinkButton lnkBtn = null) {

            switch (commandName) {
                case "HRIHCSummary":
                    if (commandArgument == "Dec") {
                        hreferralsIHaveCreated = hreferralsIHaveCreated.OrderBy(r => r.Summary).ToList();
                    } else {
                        hreferralsIHaveCreated = hreferralsIHaveCreated.OrderByDescending(r => r.Summary).ToList();
                    }
                    break;
                case "HRIHCPatient":
                    if (commandArgument == "Dec") {
                        hreferralsIHaveCreated = hreferralsIHaveCreated.OrderBy(r => r.Patient).ToList();
                    } else {
                        hreferralsIHaveCreated = hreferralsIHaveCreated.OrderByDescending(r => r.Patient).ToList();
                    }
                    break;
                case "HRIHCSpecialty":
                    if (commandArgument == "Dec") {
                        hreferralsIHaveCreated = hreferralsIHaveCreated.OrderBy(r => r.Specialty).ToList();
                    } else {
                        hreferralsIHaveCreated = hreferralsIHaveCreated.OrderByDescending(r => r.Specialty).ToList();
                    }
                    break;
                case "HRIHCSubSpecialty":
                    if (commandArgument == "Dec") {
                        hreferralsIHaveCreated = hreferralsIHaveCreated.OrderBy(r => r.SubSpecialty).ToList();
                    } else {
                        hreferralsIHaveCreated = hreferralsIHaveCreated.OrderByDescending(r => r.SubSpecialty).ToList();
                    }
                    break;
                case "HRIHCUrgency":
                    if (commandArgument == "Dec") {
                        hreferralsIHaveCreated = hreferralsIHaveCreated.OrderBy(r => r.Urgency).ToList();
                    } else {
                        hreferralsIHaveCreated = hreferralsIHaveCreated.OrderByDescending(r => r.Urgency).ToList();
                    }
                    break;
                case "HRIHCCreated":
                    if (commandArgument == "Dec") {
                        hreferralsIHaveCreated = hreferralsIHaveCreated.OrderBy(r => r.CreatedDt).ToList();
                    } else {
                        hreferralsIHaveCreated = hreferralsIHaveCreated.OrderByDescending(r => r.CreatedDt).ToList();
                    }
                    break;
            }

            if (lnkBtn != null) {
                if (lnkBtn.CommandArgument == "Dec") {
                    lnkBtn.CommandArgument = "Asc";
                } else {
                    lnkBtn.CommandArgument = "Dec";
                }
            }

            lstvHReferralsIHaveCreated.DataSource = hreferralsIHaveCreated;
            lstvHReferralsIHaveCreated.DataBind();

        }

        /// <summary>
        /// Passes the clicked button so that HRIHCSort flips its direction after sorting.
        /// </summary>
        protected void HRIHCSort_Click(object sender, EventArgs e) {
            LinkButton btn = (LinkButton)sender;
            HRIHCSort(btn.CommandName, btn.CommandArgument, btn);
        }

        #endregion i-have-created
    }
}
