/*
 * Entity Framework entity mapped to the epsleepscale table, holding eight integer answers for one
 * questionnaire plus a lock flag, tied to a single Document.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;

namespace SecondOpinion
{
    [Serializable]
    [Table("epsleepscale")]
    public class EpworthSleepinessScale
    {
        [Key]
        public int EpworthSleepinessScaleID { get; set; }
        public int SittingAndReading { get; set; }
        public int WatchingTV { get; set; }
        public int SittingInPubPlace { get; set; }
        public int Passenger { get; set; }
        public int LyingDown { get; set; }
        public int SittingAndTalking { get; set; }
        public int SittingAfterLunch { get; set; }
        public int InTrafficStopped { get; set; }
        /// <summary>
        /// Locked and LockedBy are stored as plain columns; this class does not check them before
        /// the answers change.
        /// </summary>
        public bool Locked { get; set; }
        public int LockedBy { get; set; }
    
        public virtual Document Document { get; set; }
    }
}
