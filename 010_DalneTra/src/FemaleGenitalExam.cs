/*
 * Entity for one female genital exam record tied to a document, inheriting the QA comment, author
 * and creation date. Each finding except FemGenOth is stored as a pair of strings, a value and its
 * description; FemGenOth is a single string with no paired description.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DalneTra
{
    /// <summary>
    /// Serializable allows runtime serialization of instances, and Table maps the class to the
    /// femalegenitalexam table.
    /// </summary>
    [Serializable]
    [Table("femalegenitalexam")]
    public class FemaleGenitalExam : BaseQAProperties
    {
        /// <summary>
        /// Key marks this column, not DocumentID, as the primary key.
        /// </summary>
        [Key]
        public int FemaleGenitalExamID { get; set; }
        public int DocumentID { get; set; }
        public string LabMaj { get; set; }
        public string LabMajDesc { get; set; }
        public string LabMin { get; set; }
        public string LabMinDesc { get; set; }
        public string CHood { get; set; }
        public string CHoodDesc { get; set; }
        public string FemCir { get; set; }
        public string FemCirDesc { get; set; }
        public string Vestibule { get; set; }
        public string VestDesc { get; set; }
        public string Urethra { get; set; }
        public string UrethDesc { get; set; }
        public string FossaNav { get; set; }
        public string FossaDesc { get; set; }
        public string PCFour { get; set; }
        public string PCFourDesc { get; set; }
        public string Vagina { get; set; }
        public string VagDesc { get; set; }
        public string Hymen { get; set; }
        public string HymenDesc { get; set; }
        public string HymenShape { get; set; }
        public string HymenShapeDesc { get; set; }
        public string VagDisch { get; set; }
        public string VagDDesc { get; set; }
        public string Cervix { get; set; }
        public string CervixDesc { get; set; }
        public string FemGenOth { get; set; }
        public FemaleGenitalExam() { }
    }
}
