/*
 * A row of the comment table, keyed by CommentID, holding text content, a current flag and
 * timestamps. Its virtual navigation properties point to a User author and to a Referral,
 * Document, Patient and CommunityFile.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Serializable]
    [Table("comment")]
    public class Comment
    {
        [Key]
        public int CommentID { get; set; }
        public int Key { get; set; }
        public int ParentKey { get; set; }
        public bool IsCurrent { get; set; }
        public string Content { get; set; }
        public DateTime CreatedDt { get; set; }
        public DateTime UpdatedDt { get; set; }

        public virtual User Author { get; set; }
        public virtual Referral Referral { get; set; }
        public virtual Document Document { get; set; }
        public virtual Patient Patient { get; set; }
        public virtual CommunityFile CommunityFile { get; set; }
    }
}
