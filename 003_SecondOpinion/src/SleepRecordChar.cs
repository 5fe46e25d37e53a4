/*
 * Entity class for the sleeprecordchar table, holding four yes/no flags, two integers and a link
 * to a Document row, keyed by SleepRecordCharID.
 */
namespace SecondOpinion
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Serializable]
    [Table("sleeprecordchar")]
    public class SleepRecordChar
    {
        [Key]
        public int SleepRecordCharID { get; set; }
        public bool AlcholicDrink { get; set; }
        public bool CaffeinatedDrink { get; set; }
        public bool Meal { get; set; }
        public bool Excercise { get; set; }
        public int DownUp { get; set; }
        public int SleepWake { get; set; }
        /// <summary>
        /// Virtual, so Entity Framework can load the related document on demand.
        /// </summary>
        public virtual Document document { get; set; }
    }
}
