/*
 * The form removes every user whose Status is "Disabled" on a fixed list of sites, along with the
 * records that point at each user, and logs each removal in txtOutput. The button handler opens
 * one UnitOfWorkScope and finds each site by name. For each disabled user it removes, in order,
 * the doctor, the RstDevices, the schedule availabilities, the appointments with their VMeetings,
 * the addresses and the phone numbers, then the user, and calls SaveChanges once per user. Any
 * exception ends the run and its message chain is written to the same text box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Data;
using System.Windows.Forms;
using MiteRen;
using SecondOpinion;

namespace WindowsFormsApplication47
{
    public partial class Form7 : Form
    {
        public Form7()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens a UnitOfWorkScope and disposes it straight away, with no work done inside it.
        /// </summary>
        private void Form7_Load(object sender, EventArgs e)
        {

            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                    
                
            }

        }

        private void btnDeleteUsers_Click(object sender, EventArgs e)
        {
            // The try wraps the whole scope, so an exception from any lookup, Remove or
            // SaveChanges stops all remaining sites and users and is reported in txtOutput instead
            // of reaching the caller.
            try
            {
                // Only the names in this list are processed. With the single entry "Example Site",
                // the outer loop runs once and matches that exact Name.
                List<String> siteNames = new List<String>() { "Example Site" };
                using (UnitOfWorkScope scope = new UnitOfWorkScope())
                {
                    foreach (String s in siteNames)
                    {
                        // FirstOrDefault takes only the first site with a matching name, so other
                        // sites that share the name are not touched.
                        Site site = scope.DbContext.Sites.Where(x => x.Name == s).FirstOrDefault();
                        if (site == null)
                        {
                            // After this message the loop moves on to the next name, because the
                            // following check fails when site is null.
                            txtOutput.AppendText("Site not found." + Environment.NewLine);
                        }
                        if (site != null)
                        {
                            var inactiveUsers = site.Users.Where(x => x.Status == "Disabled").ToList();
                            // The IDs are copied to a list before the loop, so the loop walks a
                            // fixed snapshot while entities are being removed from the context.
                            var inactiveUserIds = inactiveUsers.Select(x => x.UserID).ToList();
                            foreach (int inactiveUserId in inactiveUserIds)
                            {
                                // The user is loaded again by ID from the context, and its
                                // ScheduleAvailabilities, ScheduleAppointments, Addresses and
                                // PhoneNumbers collections are read below.
                                User user = scope.DbContext.Users.Where(y => y.UserID == inactiveUserId).FirstOrDefault();
                                // At most one doctor is removed per user: the first one whose User
                                // has this ID.
                                Doctor doctor = scope.DbContext.Doctors.Where(y => y.User.UserID == inactiveUserId).FirstOrDefault();
                                if (doctor != null)
                                {
                                    txtOutput.AppendText("Removing DoctorID: " + doctor.DoctorID.ToString() + Environment.NewLine);
                                    scope.DbContext.Remove(doctor);
                                }

                                // ToList loads every device authorized for this user before any
                                // Remove call, so the loop does not enumerate the query while
                                // removing.
                                var rstDevices = scope.DbContext.RstDevices.Where(y => y.AuthorizedUser.UserID == inactiveUserId).ToList();
                                foreach (RstDevice rstDevice in rstDevices)
                                {
                                    txtOutput.AppendText("Removing RstDeviceID: " + rstDevice.RstDeviceID.ToString() + Environment.NewLine);
                                    scope.DbContext.Remove(rstDevice);
                                }

                                // Each collection is copied with ToList, and each entity to remove
                                // is taken from that copy by ID rather than from the live
                                // navigation collection.
                                var schedAvailsRst = user.ScheduleAvailabilities.ToList();
                                var schedAvailsRstIds = schedAvailsRst.Select(y => y.ScheduleAvailabilityID).ToList();
                                foreach (int schedAvailsRstId in schedAvailsRstIds)
                                {
                                    var schedAvailRst = schedAvailsRst.Where(z => z.ScheduleAvailabilityID == schedAvailsRstId).FirstOrDefault();
                                    txtOutput.AppendText("Removing ScheduleAvailabilityID: " + schedAvailRst.ScheduleAvailabilityID.ToString() + Environment.NewLine);
                                    scope.DbContext.Remove(schedAvailRst);
                                }

                                var schedApptsRst = user.ScheduleAppointments.ToList();
                                var schedApptsRstIds = schedApptsRst.Select(y => y.ScheduleAppointmentID).ToList();
                                foreach (int schedApptsRstId in schedApptsRstIds)
                                {
                                    // The VMeetings of each appointment are removed before the
                                    // appointment itself, so the appointment is removed only after
                                    // the rows that reference it.
                                    var vMeetingsRst = scope.DbContext.VMeetings.Where(z => z.SchedAppt.ScheduleAppointmentID == schedApptsRstId).ToList();
                                    var vMeetingRstIds = vMeetingsRst.Select(z => z.VMeetingID).ToList();
                                    foreach (int vMeetingRstId in vMeetingRstIds)
                                    {
                                        var vMeetingRstRemove = vMeetingsRst.Where(a => a.VMeetingID == vMeetingRstId).FirstOrDefault();
                                        txtOutput.AppendText("Removing VMeetingID: " + vMeetingRstRemove.VMeetingID.ToString() + Environment.NewLine);
                                        scope.DbContext.Remove(vMeetingRstRemove);
                                    }
                                    var schedApptRstRemove = schedApptsRst.Where(a => a.ScheduleAppointmentID == schedApptsRstId).FirstOrDefault();
                                    txtOutput.AppendText("Removing ScheduleAppointmentID: " + schedApptRstRemove.ScheduleAppointmentID.ToString() + Environment.NewLine);
                                    scope.DbContext.Remove(schedApptRstRemove);
                                }

                                var addresses = user.Addresses.ToList();
                                var addressIds = addresses.Select(y => y.AddressID).ToList();
                                foreach (int addressId in addressIds)
                                {
                                    var address = addresses.Where(z => z.AddressID == addressId).FirstOrDefault();
                                    txtOutput.AppendText("Removing AddressID: " + address.AddressID.ToString() + Environment.NewLine);
                                    scope.DbContext.Remove(address);
                                }

                                var phoneNumbers = user.PhoneNumbers.ToList();
                                var phoneNumberIds = phoneNumbers.Select(y => y.PhoneNumberID).ToList();
                                foreach (int phoneNumberId in phoneNumberIds)
                                {
                                    var phoneNumber = phoneNumbers.Where(z => z.PhoneNumberID == phoneNumberId).FirstOrDefault();
                                    txtOutput.AppendText("Removing PhoneNumberID: " + phoneNumber.PhoneNumberID.ToString() + Environment.NewLine);
                                    scope.DbContext.Remove(phoneNumber);
                                }

                                // The user is removed only after all the dependent records above.
                                txtOutput.AppendText("Removing UserID: " + user.UserID.ToString() + Environment.NewLine);
                                scope.DbContext.Remove(user);
                                // Changes are saved once per user. If one user's save throws, the
                                // catch block ends the run and the users after it are not
                                // processed.
                                scope.DbContext.SaveChanges();
                            }
                        }
                    }

              
                }
            }
            catch (Exception ex)
            {
                txtOutput.AppendText("Error: " + Environment.NewLine);
                txtOutput.AppendText(ex.Message + Environment.NewLine);
                // Walks the InnerException chain until it is null. An exception wrapping one inner
                // exception prints "Error:", the outer message, "InnerException:" and then the
                // inner message.
                var innerException = ex.InnerException;
                while (innerException != null)
                {
                    txtOutput.AppendText("InnerException: " + Environment.NewLine);
                    txtOutput.AppendText(innerException.Message);
                    innerException = innerException.InnerException;
                }
            }
        }

    }

}
