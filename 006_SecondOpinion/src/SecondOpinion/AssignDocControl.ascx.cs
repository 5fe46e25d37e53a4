/*
 * Shows a modal list of doctors that can be added to a referral and raises AssignDoctor when one
 * is picked. ShowDoctorsForSpeciality stores the IDs of the doctors passed in, in view state, and
 * binds lstvDoctors to a "Public" entry plus every other doctor the current user may see. It then
 * opens mpeSelectDoctor, and a later "AddDoctor" list command is parsed in lstvDoctors_ItemCommand
 * and passed to subscribers. A service admin sees all doctors, while other users see only doctors
 * who share a site with them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using SecondOpinion.Dal;

namespace SecondOpinion
{
    public partial class AssignDocControl : SOBaseUserControl
    {
        public event AssignDoctorEventHandler AssignDoctor;

        /// <summary>
        /// Kept in ViewState so the IDs survive postbacks; it stays null until
        /// ShowDoctorsForSpeciality first runs.
        /// </summary>
        private List<Int32> ReferralDoctors
        {
            get { return (ViewState["ReferralDoctors"] == null ? null : (List<int>) ViewState["ReferralDoctors"]); }
            set { ViewState["ReferralDoctors"] = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Row bound to lstvDoctors; the parameterless form is the "Public" entry with ID 0 that is
        /// always placed first in the list.
        /// </summary>
        public class docInfo
        {
            public Int32 DoctorId { get; set; }
            public String DoctorName { get; set; }

            public docInfo()
            {
                DoctorId = 0;
                DoctorName = "Public";
            }
            public docInfo(Doctor d)
            {
                DoctorId = d.DoctorID;
                // Adding a char between the strings joins them, so first name "Ann" and last name
                // "Lee" give "Ann Lee".
                DoctorName = d.User.FirstName + ' ' + d.User.LastName;
            }
        }

        public void ShowDoctorsForSpeciality(int specialtyID, List<Doctor> Doctors)
        {
            using (UnitOfWorkScope uow = new UnitOfWorkScope())
            {
                Specialty spec = BasePage.Bus.Dal.GetSpecialtyBySpecialtyID(specialtyID);
                var CurrentUser = BasePage.Bus.Dal.GetUserByUserID(CurrentUserID);

                // The specialty is only checked for existence; when it is not found nothing is
                // bound and the popup stays closed.
                if (spec != null)
                {

                    // Rebuilt on every call from the passed doctors, so those doctors are left out
                    // of the choices; passing doctors 3 and 5 with 3, 5 and 7 in the database
                    // offers Public and 7.
                    ReferralDoctors = new List<int>();

                    foreach (Doctor d in Doctors) {
                        ReferralDoctors.Add(d.DoctorID);
                    }

                    if (CurrentUser.Roles == "serviceadmin") {
                        IList<docInfo> items = new List<docInfo>(
                            new docInfo[] { new docInfo() }
                        );
                        // docInfo does not override equality, so Union compares by reference and
                        // here simply appends the filtered doctors after the Public entry.
                        items = items.Union(
                            uow.DbContext.Doctors.ToList().Where(t => !ReferralDoctors.Any(DoctorId => DoctorId == t.DoctorID)).Select(t => new docInfo(t))
                        ).ToList();
                        
                        lstvDoctors.DataSource = items;
                    } else {

                        var docs = uow.DbContext.Doctors.Select(d => d).ToList();
                        var docUsers = docs.Select(d => d.User).ToList<User>();
                        // Keeps doctor users with at least one site ID that is also among the
                        // current user's sites; a user at site 1 sees a doctor at sites 1 and 2,
                        // but not one who is only at site 2.
                        docUsers = docUsers.Where(u => u.Sites.Any(uu => CurrentUser.Sites.Any(cus => cus.SiteID == uu.SiteID))).ToList();

                        var docsToDisplay = docs.Where(d => docUsers.Any(du => du.UserID == d.User.UserID));

                        IList<docInfo> items = new List<docInfo>(
                            new docInfo[] { new docInfo() }
                        );
                        items = items.Union(
                            docsToDisplay.ToList().Where(t => !ReferralDoctors.Any(DoctorId => DoctorId == t.DoctorID)).Select(t => new docInfo(t))
                        ).ToList();

                        lstvDoctors.DataSource = items;

                    }
                    
                    lstvDoctors.DataBind();
                    mpeSelectDoctor.Show();
                }
            }
        }
     

        protected void lstvDoctors_ItemCommand(object sender, ListViewCommandEventArgs e)
        {
            switch (e.CommandName)
            {
                case "AddDoctor":
                    int DoctorID;

                    // A command argument that is not an integer is ignored, and the event is
                    // raised only when something has subscribed to it.
                    if (Int32.TryParse(e.CommandArgument.ToString(), out DoctorID))
                    {
                        if (AssignDoctor != null)
                        {
                            AssignDoctorEventArgs args = new AssignDoctorEventArgs();
                            args.DoctorID = DoctorID;
                            AssignDoctor(this, args);
                        }
                    }
                    break;
            }
        }

        public class AssignDoctorEventArgs
        {
            public Int32 DoctorID;
        }

        public delegate void AssignDoctorEventHandler(object sender, AssignDoctorEventArgs e);
    }
}
