/*
 * Entity Framework entity mapped by data annotations to the "registration" table and keyed by
 * RegistrationID; the web service finds a row by DocumentID and writes QA comment fields inherited
 * from BaseQAProperties.
 */
using Newtonsoft.Json;
using System;
using System.Web;
using SecondOpinion;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DalneTra
{
    [Serializable]
    [Table("registration")]
    public class Registration : BaseQAProperties
    {

        [Key]
        public int RegistrationID { get; set; }
        public int DocumentID { get; set; }
        public int Age { get; set; }
        public string ExamDate { get; set; }
        public string TopazSig { get; set; }
        public string TopazSigImgWidth { get; set; }
        public string TopazSigImgHeight { get; set; }
    }
}
