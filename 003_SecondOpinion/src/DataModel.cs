/*
 * Holds two entities mapped to tables through DataAnnotations. RstDevice stores a client device id
 * and a token, tied to an RstAppDeveloper and an authorized User. Race is a named row with
 * timestamps.
 */
using System;
using System.Security.Principal;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;
using System.Xml.Serialization;

using System.Data.Entity.Spatial;

namespace SecondOpinion
{
    [Serializable]
    [Table("rstdevices")]
    public class RstDevice
    {
        [Key]
        public int RstDeviceID { get; set; }
        public string ClientDeviceId { get; set; }
        public string AuthToken { get; set; }
        public DateTime CreatedDt { get; set; }
        public DateTime UpdatedDt { get; set; }
        /// <summary>
        /// Virtual navigation properties with no explicit foreign key fields, so Entity Framework
        /// supplies the key columns by convention.
        /// </summary>
        public virtual RstAppDeveloper RstAppDeveloper { get; set; }
        public virtual User AuthorizedUser { get; set; }
    }

    [Serializable]
    [Table("race")]
    public class Race
    {
        [Key]
        public int RaceID { get; set; }
        public string Name { get; set; }
        public DateTime CreatedDt { get; set; }
        public DateTime UpdatedDt { get; set; }

    }
}
