/*
 * Entity Framework maps this class to the covid19 table: one row per screening form, with its
 * answers kept as free-text strings, several dates, and a link to the Document it belongs to.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.Spatial;

namespace SecondOpinion

{
    [Serializable]
    [Table("covid19")]
    public class COVID19 
    {
        /// <summary>
        /// The Key attribute makes COVID19ID the primary key that Entity Framework uses to find and
        /// update this row.
        /// </summary>
        [Key]
        public int COVID19ID { get; set; }

        public string PCPhysician { get; set; }
        public string PCPhone { get; set; }

        public string NatureOfVisit { get; set; }
        public string MeetEVDCompatSymptoms { get; set; }


        public string TraveledONAOrContact { get; set; }
        public string MeetCaseDef { get; set; }
        public string TravelDestination { get; set; }
        public string ContactWithConfirmedOrProbable { get; set; }

        public string AssessmentCenter { get; set; }
                                                                      
        public string Tested { get; set; }
        public string TestedAddtnlInfo { get; set; }

        /// <summary>
        /// DateTime is not nullable, so a date that is never assigned stays at DateTime.MinValue
        /// instead of being empty.
        /// </summary>
        public DateTime DateOfSymptomOnset { get; set; }
        public DateTime DateReturnedToCanada { get; set; }
        public DateTime DateLeftCanada { get; set; }
        public DateTime DateReceived { get; set; }


        public DateTime CreatedDt { get; set;}
        public DateTime UpdatedDt { get; set; }



        /// <summary>
        /// Because this navigation property is virtual, Entity Framework can load the linked
        /// Document lazily through a proxy.
        /// </summary>
        public virtual Document Document { get; set; }


    }

}
