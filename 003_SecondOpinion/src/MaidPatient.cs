namespace SecondOpinion
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// The token a patient's form link carries (read by ws/utility.ChatTopics).
    /// </summary>
    [Serializable]
    [Table("maidpatient")]
    public class MaidPatient
    {
        [Key]
        public int MaidPatientID { get; set; }
        public int PatientID { get; set; }
        public string ReferralToken { get; set; }
    }
}
