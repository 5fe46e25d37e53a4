/*
 * Shared constants for the data model: user roles and statuses, address and phone labels, site
 * status, a server variable key, virtual meeting kinds, and peer review codes. The values are
 * plain literals, so any code that stores or compares them depends on their exact spelling and
 * case.
 */
namespace SecondOpinion
{
    public static class UserRoles
    {
        /// <summary>
        /// Role names are all lowercase, unlike the capitalised status and type labels below.
        /// </summary>
        public const string ServiceAdmin = "serviceadmin";
        public const string SuperSiteAdmin = "supersiteadmin";
        public const string SiteAdmin = "siteadmin";
        public const string SiteUser = "siteuser";
        public const string PatientUser = "patientuser";
    }

    public static class UserStatus
    {
        public const string Active = "Active";
        public const string Disabled = "Disabled";
    }

    public static class AddressType
    {
        public const string Home = "Home";
        public const string Work = "Work";
        public const string Other = "Other";
    }

    public static class PhoneNumberType
    {
        public const string Mobile = "Mobile";
        public const string Home = "Home";
        /// <summary>
        /// Contains a space, as do the fax labels, so the value differs from its member name.
        /// </summary>
        public const string Home2 = "Home 2";
        public const string Work = "Work";
        public const string Work2 = "Work 2";
        public const string Company = "Company";
        public const string Pager = "Pager";
        public const string HomeFax = "Home Fax";
        public const string WorkFax = "Work Fax";
    }

    public static class SiteStatus
    {
        public const string Active = "Active";
        public const string Disabled = "Disabled";
    }

    public static class ServerVarType
    {
        public const string LFExtension = "LFExtension";

    }

    /// <summary>
    /// Explicit numbers fix each member's integer value, and None is 0, which is also the enum's
    /// default.
    /// </summary>
    public enum VMeetingType
    {
        None = 0,
        Zoom = 1,
        Other = 2
    }

    /// <summary>
    /// These are int constants rather than an enum, so they convert to and from plain int values
    /// without a cast.
    /// </summary>
    public static class PeerReviewStatuses
    {
        public const int Open = 1;
        public const int Closed = 2;
    }

    public static class PeerReviewAssignmentRecipientTypes
    {
        public const int User = 1;
        public const int Site = 2;
    }

    /// <summary>
    /// Codes run from 1 to 5 with no zero entry, so a default int of 0 matches none of them.
    /// </summary>
    public static class PeerReviewActivityTypes
    {
        public const int Created = 1;
        public const int CommentAdded = 2;
        public const int CommentEdited = 3;
        public const int CommentDeleted = 4;
        public const int Closed = 5;
    }
}
