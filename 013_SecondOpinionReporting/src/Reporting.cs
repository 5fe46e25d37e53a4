/*
 * Maps the "reporting" table, where each row is a named report and its SQL text, keyed by
 * ReportingID.
 */
using System;
using System.Data.Entity;
using System.Web;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion.Reporting
{
    [Serializable]
    [Table("reporting")]
    public class Reporting
    {
        [Key]
        public int ReportingID { get; set; }
        public string Name { get; set; }
        public string Query { get; set; } // the SQL of the report

        public Reporting() { }
    }
}
