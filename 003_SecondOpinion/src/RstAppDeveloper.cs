/*
 * Maps the rstappdevelopers table. Each row pairs an AppName and a DeveloperName with an
 * AppDeveloperKey string, stamped with creation and update times.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Serializable]
    [Table("rstappdevelopers")]
    public class RstAppDeveloper
    {
        [Key]
        public int RstAppDeveloperID { get; set; }
        public string AppName { get; set; }
        public string DeveloperName { get; set; }
        public string AppDeveloperKey { get; set; }
        public DateTime CreatedDt { get; set; }
        public DateTime UpdatedDt { get; set; }
    }
}
