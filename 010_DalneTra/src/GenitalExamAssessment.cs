/*
 * Entity mapped to the genitalexamassessment table, holding one assessment string per row, keyed
 * by GenitalExamAssessmentID and carrying a DocumentID.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DalneTra
{
    [Table("genitalexamassessment")]
    [Serializable]
    public class GenitalExamAssessment:BaseQAProperties
    {
        public GenitalExamAssessment()
        {
        }

        
        [Key]
        public int GenitalExamAssessmentID { get; set; }
        public int DocumentID { get; set; }
        public String GenExAsses { get; set; }
    }
}
