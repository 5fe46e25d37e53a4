namespace SecondOpinion
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// The token a patient's form link carries (read by ws/utility.ChatTopics).
    /// </summary>
    [Serializable]
    [Table("sanepatient")]
    public class SanePatient
    {
        [Key]
        public int SanePatientID { get; set; }
        public int PatientID { get; set; }
        public string ReferralToken { get; set; }
    }
}
