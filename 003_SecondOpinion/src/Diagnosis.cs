namespace SecondOpinion
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Serializable]
    [Table("diagnosis")]
    public class Diagnosis
    {
        [Key]
        public int DiagnosisID { get; set; }
        /// <summary>
        /// Starts empty, not null: callers search (r.Diagnosis1 ?? new Diagnosis()).Description.
        /// </summary>
        public string Description { get; set; } = "";
    }
}
