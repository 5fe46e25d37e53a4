/*
 * Entity mapped to the capturedimagesInfo table, keyed by CapturedImagesInfoID and linked to a
 * document through DocumentID.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace DalneTra
{
    [Serializable]
    [Table("capturedimagesInfo")]
    public class CapturedImagesInfo : BaseQAProperties
    {
        [Key]
        public int CapturedImagesInfoID { get; set; }
        public int DocumentID { get; set; }

    }
}
