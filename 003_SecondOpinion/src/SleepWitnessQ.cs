/*
 * Entity Framework entity for the sleepwitnessq table, holding one witness questionnaire for a
 * Document: free-text and yes/no answers plus fifteen behaviour references, each pointing to a
 * SleepWitnessQBehaviorChar row. The lock fields match those on the Epworth questionnaire entity.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;

namespace SecondOpinion
{
    [Serializable]
    [Table("sleepwitnessq")]
    public class SleepWitnessQ
    {
        [Key]
        public int SleepWitnessQID { get; set; }
        /// <summary>
        /// Most answers are strings, so no format or range is enforced here; callers decide what
        /// text is valid.
        /// </summary>
        public string ObservedSleep { get; set; }
        public bool SWBack { get; set; }
        public bool SWSide { get; set; }
        public bool SWAlcohol { get; set; }
        public bool SWFatigue { get; set; }
        public string FSDaytime { get; set; }
        public string FSExplain { get; set; }
        public string SleepPills { get; set; }
        public string SleepPillsPerWeek { get; set; }
        public string SleepPillsProblem { get; set; }
        public string SleepPillsProblemComment { get; set; }
        public string Alcohol { get; set; }
        public string AlcoholConsumption { get; set; }
        public string AlcoholBeforeBed { get; set; }
        public string AlcoholProb { get; set; }
        public string Drugs { get; set; }
        public string ShareUnderstanding { get; set; }
        /// <summary>
        /// Comments here is a single text column, not a collection of Comment entities.
        /// </summary>
        public string Comments { get; set; }

        /// <summary>
        /// Each behaviour property is a separate association to the same type, so EF gives each its
        /// own foreign key column; unset properties stay null.
        /// </summary>
        public virtual SleepWitnessQBehaviorChar BEHLightSnore { get; set; }
        public virtual SleepWitnessQBehaviorChar BEHOccLoudSnorts { get; set; }
        public virtual SleepWitnessQBehaviorChar BEHPauseInBreath { get; set; }
        public virtual SleepWitnessQBehaviorChar BEHSleepTalk { get; set; }
        public virtual SleepWitnessQBehaviorChar BEHBedWetting { get; set; }
        public virtual SleepWitnessQBehaviorChar BEHWakeWithPain { get; set; }
        public virtual SleepWitnessQBehaviorChar BEHGetOutOfBedNotAwake { get; set; }
        public virtual SleepWitnessQBehaviorChar BEHRigidOrShake { get; set; }
        public virtual SleepWitnessQBehaviorChar BEHLoudSnors { get; set; }
        public virtual SleepWitnessQBehaviorChar BEHChoking { get; set; }
        public virtual SleepWitnessQBehaviorChar BEHTwitchOrKickLeg { get; set; }
        public virtual SleepWitnessQBehaviorChar BEHGrindTeeth { get; set; }
        public virtual SleepWitnessQBehaviorChar BEHSitUpNotAwake { get; set; }
        public virtual SleepWitnessQBehaviorChar BEHHeadRockOrBang { get; set; }
        public virtual SleepWitnessQBehaviorChar BEHBiteTongue { get; set; }
        /// <summary>
        /// Behaviours outside the fifteen fixed ones go into this free-text field.
        /// </summary>
        public string BEHOther { get; set; }
        public bool Locked { get; set; }
        public int LockedBy { get; set; }
    
        /// <summary>
        /// Virtual so EF can load the owning Document lazily through a proxy when that is enabled.
        /// </summary>
        public virtual Document Document { get; set; }
    }
}
