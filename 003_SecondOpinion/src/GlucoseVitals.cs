/*
 * One row of the glucosevitals table: a numeric Value with its Units, a Color string and the
 * TimeStamp of the reading.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Serializable]
    [Table("glucosevitals")]
    public class GlucoseVitals
    {
        [Key]
        public int GlucoseVitalID { get; set; }
        public double Value { get; set; }
        public string Units { get; set; }
        public string Color { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
