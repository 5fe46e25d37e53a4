/*
 * Entity mapped to the `malegenitalexam` table, keyed by `MaleGenitalExamID` and linked to a
 * document through `DocumentID`. It holds eight free-text exam fields and inherits `QAComment`
 * from `BaseQAProperties`.
 */
using System;
using SecondOpinion;

using System.ComponentModel.DataAnnotations.Schema;

namespace DalneTra
{
    [Table("malegenitalexam")]
    [Serializable()]
    public class MaleGenitalExam : BaseQAProperties
    {

        [System.ComponentModel.DataAnnotations.Key]
        public int MaleGenitalExamID { get; set; }
        public int DocumentID { get; set; }
        public String CirCum { get; set; }
        public String UDisch { get; set; }
        public String Testes { get; set; }
        public String GPenis { get; set; }
        public String GPenisDesc { get; set; }
        public String UreathMeat { get; set; }
        public String UrMeatDesc { get; set; }
        public String MaleGenOth { get; set; }
    }
}
