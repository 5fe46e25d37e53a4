/*
 * Entity for one row of the wcharacteristics table. It holds free-text wound details on size,
 * location, colour, odour, drainage, the surrounding wound area and pain, together with the
 * inherited QA comment, author and creation time. The class is marked serializable.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;


namespace WoundCAREProtocol
{
    [Serializable]
    [Table("wcharacteristics")]
    public class WCharacteristics:BaseQAProperties
    {
        public WCharacteristics()
        { 
        }

        /// <summary>
        /// WCharacteristicsID is the key, while DocumentID is a plain integer with no relationship
        /// declared here.
        /// </summary>
        [Key]
        public int WCharacteristicsID { set; get; } 
        
        public int DocumentID {set;get;}
        public string WoundDimens {set;get;}
        public string WoundLocation {set;get;}
        public string WoundColor {set;get;}
        public string WoundColorDesc {set;get;}
        public string WoundOdor {set;get;}
        public string WoundOdorDesc {set;get;}
        public string WoundDrainageColor {set;get;}
        public string WoundDrainageConsistency {set;get;}
        public string PeriWound {set;get;}
        public string PeriWoundDesc {set;get;}
        public string CharOfPain { set; get; }
        public string LevelOfPain { set; get; } 
    }
}
