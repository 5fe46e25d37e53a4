/*
 * Entity mapped to the ouraringpatient table. It holds one patient's access and refresh tokens,
 * scope, expiry time, and a count of emailed authorization requests.
 */
namespace SecondOpinion
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    [Serializable]
    [Table("ouraringpatient")]
    public class OuraringPatient
    {
        [Key]
        public int OuraringPatientID { get; set; }

        public string AccessToken { get; set; }
        
        public string RefreshToken { get; set; }

        public string Scope { get; set; }

        public System.DateTime Expires { get; set; }

        public int PatientAuthRequestsEmailed { get; set; }


        /// <summary>
        /// Declared virtual so Entity Framework can load the related patient lazily when proxies
        /// are enabled.
        /// </summary>
        public virtual Patient Patient { get; set; }
    }
}
