/*
 * Entity Framework entity stored in the fitbitpatient table. It holds a patient's access and
 * refresh tokens, their scope and expiry, and a count of authorization requests emailed.
 */
namespace SecondOpinion
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Serializable]
    [Table("fitbitpatient")]
    public class FitbitPatient
    {
        [Key]
        public int FitbitPatientID { get; set; }

        public string AccessToken { get; set; }

        public string RefreshToken { get; set; }

        public string FitbitUserID { get; set; }

        public string Scope { get; set; }

        public DateTime Expires { get; set; }

        public int PatientAuthRequestsEmailed { get; set; }

        /// <summary>
        /// Virtual, so Entity Framework can lazy-load the linked patient through a proxy.
        /// </summary>
        public virtual Patient Patient { get; set; }
    }
}
