/*
 * Entity mapped to the registration table and keyed by RegistrationID. It holds a document id, an
 * age, an exam date kept as a string, and signature data whose image width and height are also
 * strings.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Xml.Serialization;
namespace WoundCAREProtocol
{
    [Serializable, Table("registration")]
    public class Registration : BaseQAProperties
    {
        public Registration()
        { }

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
