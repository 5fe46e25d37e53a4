/*
 * Holds the values for one audit entry as plain mutable properties. These cover the action and its
 * source, the acting user by CUID and CUUsername, the site, patient and referral involved, and the
 * affected object. A second class carries meeting details such as the scheduled time and old and
 * new meeting IDs. Neither class validates or links its fields, so callers set what they know and
 * leave the rest at their defaults.
 */
using System;

namespace SecondOpinion
{
    /// <summary>
    /// Every property is a plain get/set over its own backing field, so an unset int reads 0 and an
    /// unset string reads null.
    /// </summary>
    public class AuditParams
    {
        private string _Action;
        public string Action
        {
            get { return _Action; }
            set { _Action = value; }
        }

        private string _Source;
        public string Source
        {
            get { return _Source; }
            set { _Source = value; }
        }

        private int _CUID;
        public int CUID
        {
            get { return _CUID; }
            set { _CUID = value; }
        }

        private string _CUUsername;
        public string CUUsername
        {
            get { return _CUUsername; }
            set { _CUUsername = value; }
        }

        private int _SiteID;
        public int SiteID
        {
            get { return _SiteID; }
            set { _SiteID = value; }
        }

        private string _SiteName;
        public string SiteName
        {
            get { return _SiteName; }
            set { _SiteName = value; }
        }

        /// <summary>
        /// Patient and referral each carry two identifiers, an int ID and a separate string visible
        /// ID, and setting one does not fill in the other.
        /// </summary>
        private int _PatientID;
        public int PatientID
        {
            get { return _PatientID; }
            set { _PatientID = value; }
        }

        private string _PatientVisibleID;
        public string PatientVisibleID
        {
            get { return _PatientVisibleID; }
            set { _PatientVisibleID = value; }
        }

        private int _ReferralID;
        public int ReferralID
        {
            get { return _ReferralID; }
            set { _ReferralID = value; }
        }

        private string _ReferralVisibleID;
        public string ReferralVisibleID
        {
            get { return _ReferralVisibleID; }
            set { _ReferralVisibleID = value; }
        }

        private string _ObjectType;
        public string ObjectType
        {
            get { return _ObjectType; }
            set { _ObjectType = value; }
        }

        private int _ObjectID;
        public int ObjectID
        {
            get { return _ObjectID; }
            set { _ObjectID = value; }
        }

        /// <summary>
        /// ObjectAddtnl is a free-form string kept next to ObjectType and ObjectID, and nothing
        /// here constrains its format.
        /// </summary>
        private string _ObjectAddtnl;
        public string ObjectAddtnl
        {
            get { return _ObjectAddtnl; }
            set { _ObjectAddtnl = value; }
        }
    }

    public class AuditVmeetingObjectAddtnl
    {
        /// <summary>
        /// An unset DateTime reads DateTime.MinValue rather than null, so a null check cannot tell
        /// whether the schedule was ever set.
        /// </summary>
        private DateTime _ScheduledDateTime;
        public DateTime ScheduledDateTime
        {
            get { return _ScheduledDateTime; }
            set { _ScheduledDateTime = value; }
        }

        private string _MeetingID;
        public string MeetingID
        {
            get { return _MeetingID; }
            set { _MeetingID = value; }
        }

        private string _OldMeetingID;
        public string OldMeetingID
        {
            get { return _OldMeetingID; }
            set { _OldMeetingID = value; }
        }

        private string _NewTZIANA;
        public string NewTZIANA
        {
            get { return _NewTZIANA; }
            set { _NewTZIANA = value; }
        }
    }
}
