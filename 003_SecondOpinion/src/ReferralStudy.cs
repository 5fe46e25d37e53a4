using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    /// <summary>
    /// The DICOM study a document belongs to (Document.ReferralStudy), as the image viewer list
    /// (utility GetImagesForAdvImageViewer) reads it.
    /// </summary>
    [Serializable]
    [Table("referralstudy")]
    public class ReferralStudy
    {
        [Key]
        public int ReferralStudyID { get; set; }
    }
}
