/*
 * Entity Framework maps this class to the sleeprecord table. Each row holds a free-text total
 * sleep time and 48 separately named SleepRecordChar slots, Time0 through Time47. It also carries
 * a lock flag, the id of the locker, and a link to its Document. Each slot and the Document are
 * virtual navigation properties, so Entity Framework can load each one on its own.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.Spatial;

namespace SecondOpinion
{
    [Serializable]
    [Table("sleeprecord")]
    public class SleepRecord
    {

        /// <summary>
        /// SleepRecordID is the primary key that Entity Framework uses to identify and update the
        /// row.
        /// </summary>
        [Key]
        public int SleepRecordID { get; set; }

        /// <summary>
        /// TotalSleepTime is a plain string, not a number or TimeSpan, and this class never works
        /// it out from the slots, so it holds whatever value was assigned.
        /// </summary>
        public string TotalSleepTime{ get; set; }
        /// <summary>
        /// The slots are 48 separate properties rather than a collection, so code that needs slot n
        /// has to choose the property by name, for example Time5 for n = 5. Each slot may be null
        /// until it is set or loaded.
        /// </summary>
        public virtual SleepRecordChar Time0 { get; set; }
        public virtual SleepRecordChar Time1 { get; set; }
        public virtual SleepRecordChar Time2 { get; set; }
        public virtual SleepRecordChar Time3 { get; set; }
        public virtual SleepRecordChar Time4 { get; set; }
        public virtual SleepRecordChar Time5 { get; set; }
        public virtual SleepRecordChar Time6 { get; set; }
        public virtual SleepRecordChar Time7 { get; set; }
        public virtual SleepRecordChar Time8 { get; set; }
        public virtual SleepRecordChar Time9 { get; set; }
        public virtual SleepRecordChar Time10 { get; set; }
        public virtual SleepRecordChar Time11 { get; set; }
        public virtual SleepRecordChar Time12 { get; set; }
        public virtual SleepRecordChar Time13 { get; set; }
        public virtual SleepRecordChar Time14 { get; set; }
        public virtual SleepRecordChar Time15 { get; set; }
        public virtual SleepRecordChar Time16 { get; set; }
        public virtual SleepRecordChar Time17 { get; set; }
        public virtual SleepRecordChar Time18 { get; set; }
        public virtual SleepRecordChar Time19 { get; set; }
        public virtual SleepRecordChar Time20 { get; set; }
        public virtual SleepRecordChar Time21 { get; set; }
        public virtual SleepRecordChar Time22 { get; set; }
        public virtual SleepRecordChar Time23 { get; set; }
        public virtual SleepRecordChar Time24 { get; set; }
        public virtual SleepRecordChar Time25 { get; set; }
        public virtual SleepRecordChar Time26 { get; set; }
        public virtual SleepRecordChar Time27 { get; set; }
        public virtual SleepRecordChar Time28 { get; set; }
        public virtual SleepRecordChar Time29 { get; set; }
        public virtual SleepRecordChar Time30 { get; set; }
        public virtual SleepRecordChar Time31 { get; set; }
        public virtual SleepRecordChar Time32 { get; set; }
        public virtual SleepRecordChar Time33 { get; set; }
        public virtual SleepRecordChar Time34 { get; set; }
        public virtual SleepRecordChar Time35 { get; set; }
        public virtual SleepRecordChar Time36 { get; set; }
        public virtual SleepRecordChar Time37 { get; set; }
        public virtual SleepRecordChar Time38 { get; set; }
        public virtual SleepRecordChar Time39 { get; set; }
        public virtual SleepRecordChar Time40 { get; set; }
        public virtual SleepRecordChar Time41 { get; set; }
        public virtual SleepRecordChar Time42 { get; set; }
        public virtual SleepRecordChar Time43 { get; set; }
        public virtual SleepRecordChar Time44 { get; set; }
        public virtual SleepRecordChar Time45 { get; set; }
        public virtual SleepRecordChar Time46 { get; set; }
        public virtual SleepRecordChar Time47 { get; set; }
        /// <summary>
        /// Locked and LockedBy are set independently, and nothing here keeps them consistent.
        /// LockedBy is a non-nullable int, so it reads 0 until it is assigned.
        /// </summary>
        public bool Locked { get; set; }
        public int LockedBy { get; set; }

        /// <summary>
        /// The Document link is virtual, so Entity Framework can fetch it lazily when this property
        /// is first read.
        /// </summary>
        public virtual Document Document { get; set; }

    }

}
