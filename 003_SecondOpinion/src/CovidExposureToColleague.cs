/*
 * Entity for the covidexposuretocolleague table that holds one exposure form's answers: masking
 * and eye-protection flags, each paired with free-text names, vaccine count and type, proximity
 * and recent-positive values, and a link to its Document.
 */
using System;
using System.ComponentModel.DataAnnotations;
using SecondOpinion.Migrations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion {
  [Serializable]
  [Table("covidexposuretocolleague")]
  public class CovidExposureToColleague
  {
    [Key]
    public int CovidExposureToColleagueID { get; set; }
    public bool WearingMaskAtAllTimes { get; set; }
    public string HCWNames { get; set; }
    public bool MaskingNotMaintained { get; set; }
    public string MaskingNotMaintainedHCWNames { get; set; }
    public bool WearingEyeFaceProtection { get; set; }
    public string WearingEyeFaceProtectionHCWNames { get; set; }
    public int VaccineCount { get; set; }
    public bool IsJJVaccine { get; set; }
    /// <summary>
    /// This date and TestedPositiveWithin90DaysDate are stored as strings, so the column enforces
    /// no date format or range.
    /// </summary>
    public string LastVaccinateDate { get; set; }
    public int Within6Feet { get; set; }
    public int TestedPositiveWithin90Days { get; set; }
    public string TestedPositiveWithin90DaysDate { get; set; }
    public DateTime CreatedDt { get; set; }

    /// <summary>
    /// Being virtual lets Entity Framework lazy-load the related Document through a proxy.
    /// </summary>
    public virtual Document Document { get; set; }
  }
}
