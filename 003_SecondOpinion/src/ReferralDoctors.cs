namespace SecondOpinion
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// A doctor on a referral in a role ("Specialist", "Second Specialist", "Additional Specialist").
    /// </summary>
    [Serializable]
    [Table("referraldoctors")]
    public class ReferralDoctors
    {
        [Key]
        public int ReferralDoctorsID { get; set; }
        public string ReferralDoctorRoleType { get; set; }
        public int ReferralID { get; set; }

        [ForeignKey("ReferralID")]
        public virtual Referral Referral { get; set; }
        public virtual Doctor Doctor { get; set; }
    }
}
