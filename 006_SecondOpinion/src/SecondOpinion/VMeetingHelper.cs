/*
 * Adds, finds and removes the video meeting tied to a schedule appointment, reaching the database
 * through UnitOfWorkScope. addVMeeting copies the fields of a vMeetingInfo onto a new entity and
 * only queues it. deleteVMeeting saves at once, so the two differ in when their changes reach the
 * database.
 */
using System;
using System.Linq;

namespace SecondOpinion
{
    /// <summary>
    /// Stores the video meetings of appointments (in the ambient unit of work; the caller saves).
    /// </summary>
    public static class VMeetingHelper
    {
        /// <summary>
        /// Carries the values addVMeeting copies onto a new meeting. Type is kept on the entity as
        /// its integer value.
        /// </summary>
        public class vMeetingInfo
        {
            public ScheduleAppointment ScheduleAppointment { get; set; }
            public Referral Referral { get; set; }
            public string MeetingId { get; set; }
            public string Attendee { get; set; }
            public string JoinURL { get; set; }
            public int Duration { get; set; }
            public DateTime MeetingDateTime { get; set; }
            public string SecurityContext { get; set; }
            public VMeetingType Type { get; set; }
            public string MeetingPassword { get; set; }
            public string HostKey { get; set; }
        }

        /// <summary>
        /// A new meeting, not yet started (Status false).
        /// </summary>
        public static VMeeting addVMeeting(vMeetingInfo info)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                VMeeting vMeeting = unitOfWork.DbContext.Create<VMeeting>();
                vMeeting.id = info.MeetingId;
                vMeeting.Attendee = info.Attendee;
                vMeeting.JoinURL = info.JoinURL;
                vMeeting.Duration = info.Duration;
                vMeeting.DateTime = info.MeetingDateTime;
                vMeeting.Status = false;
                vMeeting.SecurityContext = info.SecurityContext;
                // The enum is stored as an int, so reordering the VMeetingType members would
                // change what existing rows mean.
                vMeeting.Type = (int)info.Type;
                vMeeting.MeetingPassword = info.MeetingPassword;
                vMeeting.HostKey = info.HostKey;
                vMeeting.Referral = info.Referral;
                vMeeting.SchedAppt = info.ScheduleAppointment;
                unitOfWork.DbContext.Add(vMeeting);
                // The entity's id is whatever the caller passed in MeetingId, not a key generated
                // by the database.
                return vMeeting;
            }
        }

        /// <summary>
        /// The meeting of an appointment, or null.
        /// </summary>
        public static VMeeting getVMeeting(int scheduleAppointmentID)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                // If an appointment has several meetings, FirstOrDefault returns one of them in no
                // set order.
                return unitOfWork.DbContext.VMeetings.Where(v => v.SchedAppt.ScheduleAppointmentID == scheduleAppointmentID).FirstOrDefault();
            }
        }

        public static void deleteVMeeting(VMeeting vMeeting)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                // Unlike addVMeeting, this saves the removal at once.
                unitOfWork.DbContext.Remove(vMeeting);
                unitOfWork.SaveChanges();
            }
        }
    }
}
