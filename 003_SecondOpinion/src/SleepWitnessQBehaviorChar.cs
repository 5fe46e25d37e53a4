/*
 * Entity mapped to the sleepwitnessqbehaviorchar table that stores HowOften, Times and an IsSevere
 * flag, and links to one Document through a virtual navigation property.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Serializable]
    [Table("sleepwitnessqbehaviorchar")]
    public class SleepWitnessQBehaviorChar
    {
        [Key]
        public int SleepWitnessQBehaviorCharID { get; set; }

        public string HowOften { get; set; }
        public string Times { get; set; }
        public bool IsSevere { get; set; }

        public virtual Document document { get; set; }
    }
}
