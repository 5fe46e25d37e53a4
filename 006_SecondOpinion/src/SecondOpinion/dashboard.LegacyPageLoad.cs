using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SecondOpinion.Bus;
using SecondOpinion.DataModel;
using SecondOpinion.Dal;
using System.Net.Mail;
using log4net;
using System.Web.Security;
using System.Web.Script.Serialization;
using System.Security.Cryptography;
using LanraZo.Web;

namespace SecondOpinion
{
    public partial class dashboard : SOBasePage
    {
        /// <summary>
        /// Display row for a claimed share. Every value except CreatedDt is kept as a ready-made
        /// string. [Serializable] lets instances be stored in view state or session.
        /// </summary>
        [Serializable]
        private class SharesIHaveClaimedInfo
        {
            public string Name { get; set; }
            public DateTime CreatedDt { get; set; }
            public string ShareID { get; set; }
            public string ExpireDate { get; set; }
            public string DaysLeft { get; set; }
            public string Active { get; set; }
            public string ActiveString { get; set; }
        }


#if false // left out: a repeat of Page_Load in default.aspx.cs (one copy is built), on types that exist nowhere
        /// <summary>
        /// Event to handle page load which contains logic to set user info and load recent searches for logged in user
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            SetSignOutCookie();

            // Response.Redirect(string) ends the response. A blocked user's session and forms
            // ticket are therefore cleared before anything else on the page runs.
            if (CurrentUser.AdminStatus == User.UserAdminStatus.BlockedByAdmin)
            {
                Session.Abandon();
                FormsAuthentication.SignOut();
                Response.Redirect("default.aspx");
            }

            // The cookie is added only when absent, so an existing value is not overwritten on
            // later loads.
            if ( (CurrentUser.AuthServer == User.LDAPServerType.MELLEREN || CurrentUser.AuthServer == User.LDAPServerType.LDAPS) && HttpContext.Current.Request.Cookies["MELLERENAdfsResult"] == null)
            {
                //Creating a cookie for the ADFS authentication result if it has not been created
                Response.Cookies.Add(new HttpCookie("MELLERENAdfsResult", true.ToString()));
            }

            // Mobile devices leave before any referral data is queried.
            if (MyDeviceInfo.IsMobile())
            {
                Response.Redirect("dashboard-mobile.aspx");
                return;
            }

            // Users who have never logged in are sent to their profile first. Because the redirect
            // ends the request, LogUserLogin below never runs for them on this visit.
            if (CurrentUser.LastLogin == null)
            {
                Response.Redirect("ProfilePage.aspx");
            }

            Util.Util.HandleBannerMessage(this);

            // Grids and labels are filled only on the first request. Postbacks rely on view state
            // to keep them.
            if (!Page.IsPostBack)
            {
                // All queries below share one context while it is open, so lazy navigation
                // properties such as Patient and Specialty can still load.
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    LogUserLogin(CurrentUser);

                    AdminController ac = (AdminController)Application["AdminController"];
                    // ToList runs the query first, so sorting by CreatedDt happens in memory.
                    Referrals.DataSource = ac.GetMyOpenReferrals(unitOfWork.DbContext, CurrentUser).ToList().OrderByDescending(m => m.CreatedDt);
                    Referrals.DataBind();
                    OptionalReferrals.DataSource = ac.GetAllOpenReferrals(unitOfWork.DbContext, CurrentUser).ToList().OrderByDescending(m => m.CreatedDt);
                    OptionalReferrals.DataBind();

                    if (Request.QueryString["shareToken"] != null)
                    {
                        Share share = unitOfWork.DbContext.Shares.Where(m => m.LinkToken == Request.QueryString["shareToken"]).FirstOrDefault();
                        if (share != null)
                        {
                            // A share with no users is unclaimed. It is claimed only if the
                            // current user has not created a share with the same name. If they
                            // have, no message is shown.
                            if (share.Users.Count == 0) //claim the share
                            {
                                //check if the current user actually owns the share
                                Share usrShare = unitOfWork.DbContext.Shares.Where(m => m.Name == share.Name && m.CreatedBy.UserID == CurrentUser.UserID).FirstOrDefault();
                                if (usrShare == null)
                                {
                                    // A null result means the claim was refused.
                                    Share _share = ac.ClaimShare(unitOfWork.DbContext, share.ShareID, CurrentUser);
                                    if (_share != null) //success
                                        Response.Redirect("Share.aspx?shareID=" + _share.ShareID);
                                    else //fail
                                        dashboardalerts.Show("Unable to claim this share. Either this share is already claimed, expired or you already own this share.");
                                }
                            }
                            else //share already claimed
                            {
                                //just redirect the user to the share if the user have access to the share
                                if (share.Users.Any(m => m.UserID == CurrentUser.UserID))
                                    Response.Redirect("Share.aspx?shareID=" + share.ShareID);
                                else //the user does not have access to the share. Then we will just print a message saying that the share is already claimed 
                                    dashboardalerts.Show("Unable to claim this share. Either this share is already claimed by someone else, expired or you already own this share.");
                            }
                        }
                        else //invalid link
                            dashboardalerts.Show("Invalid link. Please check your link.");
                    }

                    // Direct patients and each group's patients are summed without removing
                    // duplicates. A patient who is in two groups is counted twice.
                    lblYourPatients.Text = string.Format("Your Patients ({0})", CurrentUser.Patients.Count + CurrentUser.GroupsIBelongTo.Sum(g => g.Patients.Count));

                    // A missing doctor type means unrestricted. Any type other than employed or
                    // administrator limits the list to the user's own specialties.
                    bool isRestrictedSpecialist = CurrentUser.DoctorType != null && !(CurrentUser.DoctorType.DoctorTypeID == (int)DataAccess.DoctorType.Value.kEmployed || CurrentUser.DoctorType.DoctorTypeID == (int)DataAccess.DoctorType.Value.kAdministrator);
                    List<Specialty> usersSpecialties = CurrentUser.Specialties.ToList();

                    // A row is kept only if its patient's site is one of the user's sites, it is
                    // ready and not complete, and it is public, has no doctor list, or lists this
                    // user. Urgency 1–4 maps to a label and any other value shows blank.
                    // myConsultations pairs each type-2 document authored by this user with the
                    // consultation that has the same DocumentID. Every consultation is loaded once
                    // per document to make that match.
                    ReferralsAssignedToPublic.DataSource = ac.GetRefferalsAssignedToMeAndUnclaimed(unitOfWork.DbContext).Where(r => (isRestrictedSpecialist ? usersSpecialties.Any(us => us.SpecialtyID == r.Specialty.SpecialtyID) : true) && CurrentUser.Sites.Any(cs => cs.SiteID == r.Patient.Site.SiteID) && r.Ready && !r.Complete && (r.isPublic || (r.Doctors == null || r.Doctors.Any(rd => rd.User.UserID == CurrentUser.UserID)))).Select(r => new ReferralsAssignedToPublicInfo()
                    {
                        Summary = r.Summary,
                        Patient = r.Patient.FirstName + " " + r.Patient.LastName + " (" + r.Patient.VisibleID + ")",
                        Specialty = r.Specialty.Name,
                        SubSpecialty = r.SubSpecialty == null ? "" : r.SubSpecialty.Name,
                        Author = r.Author.UserName,
                        CreatedDt = r.CreatedDt,
                        Urgency = r.Urgency == 1 ? "Low Urgency" : r.Urgency == 2 ? "Medium Urgency" : r.Urgency == 3 ? "High Urgency" : r.Urgency == 4 ? "Very High Urgency" : "",
                        ReferralID = r.ReferralID,
                        myConsultations = r.Documents.SelectMany(rd => unitOfWork.DbContext.Consultations.ToList(), (rd, c) => new { rd = rd, c = c }).Where(a => a.rd.Author.UserID == CurrentUser.UserID && a.rd.DocumentType.DocumentTypeID == 2 && a.rd.DocumentID == a.c.Document.DocumentID).Select(a => a.c).ToList(),
                        patientID = r.Patient.PatientID.ToString()
                    }).ToList().OrderByDescending(m => m.CreatedDt);
                    ReferralsAssignedToPublic.DataBind();

                    // Same projection as above, but the source is only the referrals assigned to
                    // this user.
                    ReferralsAssignedToMe.DataSource = ac.GetMyReferralsAssignedToMe(unitOfWork.DbContext, CurrentUser).ToList().Select(r => new ReferralsAssignedToMeInfo()
                    {
                        Summary = r.Summary,
                        Patient = r.Patient.FirstName + " " + r.Patient.LastName + " (" + r.Patient.VisibleID + ")",
                        Specialty = r.Specialty.Name,
                        SubSpecialty = r.SubSpecialty == null ? "" : r.SubSpecialty.Name,
                        Author = r.Author.UserName,
                        CreatedDt = r.CreatedDt,
                        Urgency = r.Urgency == 1 ? "Low Urgency" : r.Urgency == 2 ? "Medium Urgency" : r.Urgency == 3 ? "High Urgency" : r.Urgency == 4 ? "Very High Urgency" : "",
                        ReferralID = r.ReferralID,
                        myConsultations = r.Documents.SelectMany(rd => unitOfWork.DbContext.Consultations.ToList(), (rd, c) => new { rd = rd, c = c }).Where(a => a.rd.Author.UserID == CurrentUser.UserID && a.rd.DocumentType.DocumentTypeID == 2 && a.rd.DocumentID == a.c.Document.DocumentID).Select(a => a.c).ToList(),
                        patientID = r.Patient.PatientID.ToString()
                    }).OrderByDescending(m => m.CreatedDt);
                    ReferralsAssignedToMe.DataBind();

                    // History view of the same referrals, including completed ones. Complete holds
                    // an icon path and CompleteString the matching text.
                    HReferralsAssignedToMe.DataSource = ac.GetMyReferralsAssignedToMe(unitOfWork.DbContext, CurrentUser).ToList().Select(r => new HReferralsAssignedToMeInfo()
                    {
                        Summary = r.Summary,
                        Patient = r.Patient.FirstName + " " + r.Patient.LastName + " (" + r.Patient.VisibleID + ")",
                        Specialty = r.Specialty.Name,
                        SubSpecialty = r.SubSpecialty == null ? "" : r.SubSpecialty.Name,
                        Author = r.Author.UserName,
                        CreatedDt = r.CreatedDt,
                        Complete = r.Complete ? "~/images/active-16.png" : "~/images/inactive-16.png",
                        CompleteString = r.Complete ? "TRUE" : "FALSE",
                        Urgency = r.Urgency == 1 ? "Low Urgency" : r.Urgency == 2 ? "Medium Urgency" : r.Urgency == 3 ? "High Urgency" : r.Urgency == 4 ? "Very High Urgency" : "",
                        ReferralID = r.ReferralID,
                        myConsultations = r.Documents.SelectMany(rd => unitOfWork.DbContext.Consultations.ToList(), (rd, c) => new { rd = rd, c = c }).Where(a => a.rd.Author.UserID == CurrentUser.UserID && a.rd.DocumentType.DocumentTypeID == 2 && a.rd.DocumentID == a.c.Document.DocumentID).Select(a => a.c).ToList(),
                        patientID = r.Patient.PatientID.ToString()
                    }).OrderByDescending(m => m.CreatedDt);
                    HReferralsAssignedToMe.DataBind();

                    // Codes 1–4 map to audience labels. Any other code leaves the span with its
                    // markup default.
                    if(CurrentUser.DefaultShareSettingship != null )
                    {
                        ShareSettings ss = CurrentUser.DefaultShareSettingship;

                        if (ss.ShareMeetingNotes == 1)
                            spnShareMeeting.InnerText = "Doctors";
                        else if (ss.ShareMeetingNotes == 2)
                            spnShareMeeting.InnerText = "St. Bratavan Doctors";
                        else if (ss.ShareMeetingNotes == 3)
                            spnShareMeeting.InnerText = "Patient";
                        else if (ss.ShareMeetingNotes == 4)
                            spnShareMeeting.InnerText = "Others";

                        if (ss.ShareDataCollectionConsulationNotes == 1)
                            spnShareDataCollection.InnerText = "Doctors";
                        else if ( ss.ShareDataCollectionConsulationNotes == 2)
                            spnShareDataCollection.InnerText = "St. Bratavan Doctors";
                        else if (ss.ShareDataCollectionConsulationNotes == 3)
                            spnShareDataCollection.InnerText = "Patient";
                        else if (ss.ShareDataCollectionConsulationNotes == 4)
                            spnShareDataCollection.InnerText = "Others";
                    }
                }
            }
        }
#endif
    }
}
