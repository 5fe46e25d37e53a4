/*
 * Maps one logged activity record to the fitbitactivity table through Entity Framework attributes,
 * with a virtual Patient navigation property that ties each record to a patient.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion {
  [Table("fitbitactivity")]
  [Serializable]
  public class FitbitActivity {

    /// <summary>
    /// The [Key] attribute makes this the primary key, while ActivityId and LogId are stored as
    /// ordinary columns.
    /// </summary>
    [Key]
    public int FitbitActivityID { get; set; }
    public int ActivityId { get; set; }
    public int ActivityParentId { get; set; }
    public string ActivityParentName { get; set; }
    public int Calories { get; set; }
    public string Description { get; set; }
    public int DurationMinutes { get; set; }
    public string LogId { get; set; }
    public string Name { get; set; }
    public DateTime StartDateTime { get; set; }
    public int Steps { get; set; }

    // patient navigation property
    public virtual Patient Patient { get; set; }

  }
}
