/*
 * Entity mapped to the chatthreadrecipient table that records one recipient attached to a chat
 * thread, whether it is active, and who added or removed it and when.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace SecondOpinion
{
    [Table("chatthreadrecipient")]
    [Serializable]
    public class ChatThreadRecipient
    {
        [Key]
        public int ChatThreadRecipientID { get; set; }
        public int ChatThreadID { get; set; }
        public int RecipientType { get; set; }
        public int RecipientID { get; set; }
        public bool IncludeChildSites { get; set; }
        public bool IsActive { get; set; }
        public int AddedByUserID { get; set; }
        /// <summary>
        /// Nullable, unlike AddedByUserID and AddedDt, so the removal fields can stay empty.
        /// </summary>
        public int? RemovedByUserID { get; set; }
        public DateTime AddedDt { get; set; }
        public DateTime? RemovedDt { get; set; }

        public virtual ChatThread ChatThread { get; set; }
    }
}
